/*
 * Maps JoinTable1 rows with five members, Id, Name, Role, JoinDate and Age, for the Leafing.Data
 * handler base. The select lists qualify only Id, as SampleData.Id, and leave the other four
 * columns bare. Both loaders read the columns in select order, and Role arrives as an integer that
 * is cast to the UserRole enum. The handler reports no key, so Id travels as an ordinary value and
 * insert and update both send all five members, numbered 0 to 4.
 */
namespace DataMappers {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Leafing.Data.Model.Handler;
	using OrmCommon;
	
	public class JoinTable1DbHandler : EmitObjectHandlerBase, IDbObjectHandler {
	
		public override object CreateInstance() { return new global::OrmCommon.JoinTable1(); }
	
		protected override void LoadSimpleValuesByIndex(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.JoinTable1)o;			
			typedObj.Id = dr.GetInt64(0);
			typedObj.Name = dr.GetString(1);
			// The by-index path reads Role as Int32 and casts it, so a stored 2 becomes
			// (UserRole)2.
			typedObj.Role = (global::OrmCommon.UserRole)dr.GetInt32(2);
			typedObj.JoinDate = dr.GetDateTime(3);
			typedObj.Age = dr.GetInt32(4);
		}
	
		protected override void LoadSimpleValuesByName(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.JoinTable1)o;
			// The select list qualifies the Id column by its table and aliases it back to Id, so the
			// reader names it Id.
			typedObj.Id = (System.Int64)dr["Id"];
			typedObj.Name = (System.String)dr["Name"];
			// Here the boxed cell is unboxed directly to UserRole, with no explicit Int32 step.
			typedObj.Role = (global::OrmCommon.UserRole)dr["Role"];
			typedObj.JoinDate = (System.DateTime)dr["JoinDate"];
			typedObj.Age = (System.Int32)dr["Age"];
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
		/// Null key; the two methods below add nothing and ignore the key, so the handler exposes
		/// no key for JoinTable1.
		/// </summary>
		protected override object GetKeyValueDirect(object o) { return null; }
	
		protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o) {
		}
	
		protected override void SetKeyValueDirect(object obj, object key) {}
	
		protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys) {
			// Only Id is qualified with a table name; the other four columns stay bare.
			keys.Add(new KeyValuePair<string, string>("SampleData.Id", "Id"));
			keys.Add(new KeyValuePair<string, string>("Name", null));
			keys.Add(new KeyValuePair<string, string>("Role", null));
			keys.Add(new KeyValuePair<string, string>("JoinDate", null));
			keys.Add(new KeyValuePair<string, string>("Age", null));
		}
	
		protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("SampleData.Id", "Id"));
			keys.Add(new KeyValuePair<string, string>("Name", null));
			keys.Add(new KeyValuePair<string, string>("Role", null));
			keys.Add(new KeyValuePair<string, string>("JoinDate", null));
			keys.Add(new KeyValuePair<string, string>("Age", null));
		}
	
		protected override void SetValuesForInsertDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.JoinTable1)o;
			// Id is sent as a plain value at index 0, since the key methods report no key for this
			// type.
			values.Add(NewKeyValue(0, typedObj.Id));
			values.Add(NewKeyValue(1, typedObj.Name));
			values.Add(NewKeyValue(2, typedObj.Role));
			values.Add(NewKeyValue(3, typedObj.JoinDate));
			values.Add(NewKeyValue(4, typedObj.Age));
		}
	
		protected override void SetValuesForUpdateDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.JoinTable1)o;
			// The update list repeats the insert list, so an update sets Id along with the other
			// four columns.
			values.Add(NewKeyValue(0, typedObj.Id));
			values.Add(NewKeyValue(1, typedObj.Name));
			values.Add(NewKeyValue(2, typedObj.Role));
			values.Add(NewKeyValue(3, typedObj.JoinDate));
			values.Add(NewKeyValue(4, typedObj.Age));
		}
	}
}
