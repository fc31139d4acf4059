/*
 * Maps Category rows, an Id and a Name, to and from objects for the Leafing.Data handler base.
 * Loads read Id and then Name, either by ordinal or by column name, in the order of the select
 * lists. Id serves as the key: the key methods read it, report it under "Id" and set it from any
 * convertible value. Insert and update send only Name, and update goes through AddKeyValue, which
 * also receives the object and the column name.
 */
namespace DataMappers {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Leafing.Data.Model.Handler;
	using OrmCommon;
	
	public class CategoryDbHandler : EmitObjectHandlerBase, IDbObjectHandler {
	
		public override object CreateInstance() { return new global::OrmCommon.Category(); }
	
		protected override void LoadSimpleValuesByIndex(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.Category)o;			
			typedObj.Id = dr.GetInt64(0);
			typedObj.Name = dr.GetString(1);
		}
	
		/// <summary>
		/// A DBNull in either column fails the direct cast with InvalidCastException.
		/// </summary>
		protected override void LoadSimpleValuesByName(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.Category)o;
			typedObj.Id = (System.Int64)dr["Id"];
			typedObj.Name = (System.String)dr["Name"];
		}
	
		protected override void LoadRelationValuesByIndex(object o, System.Data.IDataReader dr) {
		}
	
		protected override void LoadRelationValuesByName(object o, System.Data.IDataReader dr) {
		}
	
		protected override void LoadRelationValuesByIndexNoLazy(object o, System.Data.IDataReader dr) {
		}
		protected override void LoadRelationValuesByNameNoLazy(object o, System.Data.IDataReader dr) {
		}
	
		protected override object GetKeyValueDirect(object o) { return ((global::OrmCommon.Category)o).Id; }
	
		protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o) {
			var typedObj = (global::OrmCommon.Category)o;
			// Dictionary.Add throws ArgumentException if dic already holds an "Id" entry, so each
			// call needs a dictionary without one.
			dic.Add("Id", typedObj.Id);
		}
	
		/// <summary>
		/// Convert.ToInt64 accepts any convertible key: a boxed Int32 42 or the string "42" both
		/// become 42L, and null becomes 0.
		/// </summary>
		protected override void SetKeyValueDirect(object obj, object key) { ((global::OrmCommon.Category)obj).Id = System.Convert.ToInt64(key); }
	
		protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("Id", null));
			keys.Add(new KeyValuePair<string, string>("Name", null));
		}
	
		protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("Id", null));
			keys.Add(new KeyValuePair<string, string>("Name", null));
		}
	
		/// <summary>
		/// Id is left out, so Name takes index 0 even though it is the second selected column.
		/// </summary>
		protected override void SetValuesForInsertDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.Category)o;			
			values.Add(NewKeyValue(0, typedObj.Name));
		}
	
		protected override void SetValuesForUpdateDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.Category)o;
			// The values list must actually be a KeyValueCollection, or the cast throws
			// InvalidCastException.
			AddKeyValue((Leafing.Data.SqlEntry.KeyValueCollection)values, typedObj, "Name", 0, typedObj.Name);
		}
	}
}
