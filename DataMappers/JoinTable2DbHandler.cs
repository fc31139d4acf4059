/*
 * Maps JoinTable2 rows with six members for the Leafing.Data handler base, drawing columns from
 * two tables. Id and Name are qualified as SampleData columns and keep their own names, while
 * EnumName is taken from LeafingEnum.Name under the name EnumName. Both loaders read the six
 * columns in select order, and the by-index loader casts Role from Int32 to UserRole. The handler
 * reports no key, so insert and update both send all six members, numbered 0 to 5, EnumName
 * included.
 */
namespace DataMappers {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Leafing.Data.Model.Handler;
	using OrmCommon;
	
	public class JoinTable2DbHandler : EmitObjectHandlerBase, IDbObjectHandler {
	
		public override object CreateInstance() { return new global::OrmCommon.JoinTable2(); }
	
		protected override void LoadSimpleValuesByIndex(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.JoinTable2)o;			
			typedObj.Id = dr.GetInt64(0);
			typedObj.Name = dr.GetString(1);
			// The Int32 at ordinal 2 becomes the enum directly, so a stored 1 becomes (UserRole)1.
			typedObj.Role = (global::OrmCommon.UserRole)dr.GetInt32(2);
			typedObj.JoinDate = dr.GetDateTime(3);
			typedObj.Age = dr.GetInt32(4);
			// Ordinal 5 is the LeafingEnum.Name column, the last entry in the select list.
			typedObj.EnumName = dr.GetString(5);
		}
	
		protected override void LoadSimpleValuesByName(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.JoinTable2)o;
			// The qualified columns are read by the aliases that the select list gives them.
			typedObj.Id = (System.Int64)dr["Id"];
			typedObj.Name = (System.String)dr["Name"];
			typedObj.Role = (global::OrmCommon.UserRole)dr["Role"];
			typedObj.JoinDate = (System.DateTime)dr["JoinDate"];
			typedObj.Age = (System.Int32)dr["Age"];
			typedObj.EnumName = (System.String)dr["EnumName"];
		}
	
		protected override void LoadRelationValuesByIndex(object o, System.Data.IDataReader dr) {
		}
	
		protected override void LoadRelationValuesByName(object o, System.Data.IDataReader dr) {
		}
	
		protected override void LoadRelationValuesByIndexNoLazy(object o, System.Data.IDataReader dr) {
		}
		protected override void LoadRelationValuesByNameNoLazy(object o, System.Data.IDataReader dr) {
		}
	
		/// <summary>
		/// No key is reported or set, so the handler exposes no key for JoinTable2.
		/// </summary>
		protected override object GetKeyValueDirect(object o) { return null; }
	
		protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o) {
		}
	
		protected override void SetKeyValueDirect(object obj, object key) {}
	
		protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys) {
			// Both Id and Name are qualified with SampleData; LeafingEnum also has a Name column,
			// which is listed separately below as EnumName.
			keys.Add(new KeyValuePair<string, string>("SampleData.Id", "Id"));
			keys.Add(new KeyValuePair<string, string>("SampleData.Name", "Name"));
			keys.Add(new KeyValuePair<string, string>("Role", null));
			keys.Add(new KeyValuePair<string, string>("JoinDate", null));
			keys.Add(new KeyValuePair<string, string>("Age", null));
			// The second name EnumName is the one the by-name loader reads this column under.
			keys.Add(new KeyValuePair<string, string>("LeafingEnum.Name", "EnumName"));
		}
	
		/// <summary>
		/// Same six entries as the lazy list, so both load modes read identical columns.
		/// </summary>
		protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("SampleData.Id", "Id"));
			keys.Add(new KeyValuePair<string, string>("SampleData.Name", "Name"));
			keys.Add(new KeyValuePair<string, string>("Role", null));
			keys.Add(new KeyValuePair<string, string>("JoinDate", null));
			keys.Add(new KeyValuePair<string, string>("Age", null));
			keys.Add(new KeyValuePair<string, string>("LeafingEnum.Name", "EnumName"));
		}
	
		protected override void SetValuesForInsertDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.JoinTable2)o;
			// Id is sent at index 0 like any other member, because no key is excluded.
			values.Add(NewKeyValue(0, typedObj.Id));
			values.Add(NewKeyValue(1, typedObj.Name));
			values.Add(NewKeyValue(2, typedObj.Role));
			values.Add(NewKeyValue(3, typedObj.JoinDate));
			values.Add(NewKeyValue(4, typedObj.Age));
			// EnumName is sent at index 5 along with the five SampleData members.
			values.Add(NewKeyValue(5, typedObj.EnumName));
		}
	
		protected override void SetValuesForUpdateDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.JoinTable2)o;
			// The update list repeats the insert list, so Id and EnumName are both set on update.
			values.Add(NewKeyValue(0, typedObj.Id));
			values.Add(NewKeyValue(1, typedObj.Name));
			values.Add(NewKeyValue(2, typedObj.Role));
			values.Add(NewKeyValue(3, typedObj.JoinDate));
			values.Add(NewKeyValue(4, typedObj.Age));
			values.Add(NewKeyValue(5, typedObj.EnumName));
		}
	}
}
