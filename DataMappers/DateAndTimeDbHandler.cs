/*
 * Maps DateAndTime rows, an Id key plus a start date and a start time, to and from objects for the
 * Leafing.Data handler base. Loads read the three columns by ordinal or by name in the order of
 * the select lists. Id is the key: it is read, reported under "Id" and set from a converted value,
 * but it is never sent on insert or update. Insert numbers the two date members 0 and 1, and
 * update passes the same numbers to AddKeyValue along with each column name.
 */
namespace DataMappers {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Leafing.Data.Model.Handler;
	using OrmCommon;
	
	public class DateAndTimeDbHandler : EmitObjectHandlerBase, IDbObjectHandler {
	
		public override object CreateInstance() { return new global::OrmCommon.DateAndTime(); }
	
		/// <summary>
		/// Both StartDate and StartTime come through GetDateTime, at ordinals 1 and 2, so both
		/// columns must hold values the reader can return as DateTime.
		/// </summary>
		protected override void LoadSimpleValuesByIndex(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.DateAndTime)o;			
			typedObj.Id = dr.GetInt64(0);
			typedObj.StartDate = dr.GetDateTime(1);
			typedObj.StartTime = dr.GetDateTime(2);
		}
	
		protected override void LoadSimpleValuesByName(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.DateAndTime)o;
			typedObj.Id = (System.Int64)dr["Id"];
			typedObj.StartDate = (System.Date)dr["StartDate"];
			typedObj.StartTime = (System.Time)dr["StartTime"];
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
		/// Returns the Id boxed as Int64; GetKeyValuesDirect reports the same value under the name
		/// "Id".
		/// </summary>
		protected override object GetKeyValueDirect(object o) { return ((global::OrmCommon.DateAndTime)o).Id; }
	
		protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o) {
			var typedObj = (global::OrmCommon.DateAndTime)o;
			dic.Add("Id", typedObj.Id);
		}
	
		/// <summary>
		/// The key passes through Convert.ToInt64, so a boxed Int32 7 becomes 7L and null becomes
		/// 0.
		/// </summary>
		protected override void SetKeyValueDirect(object obj, object key) { ((global::OrmCommon.DateAndTime)obj).Id = System.Convert.ToInt64(key); }
	
		/// <summary>
		/// Both select lists name the same three columns with no second names, so the by-name
		/// loader reads the columns under their plain names.
		/// </summary>
		protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("Id", null));
			keys.Add(new KeyValuePair<string, string>("StartDate", null));
			keys.Add(new KeyValuePair<string, string>("StartTime", null));
		}
	
		protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("Id", null));
			keys.Add(new KeyValuePair<string, string>("StartDate", null));
			keys.Add(new KeyValuePair<string, string>("StartTime", null));
		}
	
		/// <summary>
		/// With Id left out, the numbering starts at StartDate: StartDate is 0 and StartTime is 1.
		/// </summary>
		protected override void SetValuesForInsertDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.DateAndTime)o;			
			values.Add(NewKeyValue(0, typedObj.StartDate));
			values.Add(NewKeyValue(1, typedObj.StartTime));
		}
	
		/// <summary>
		/// Update reuses the insert numbering and also passes each column name and the object; the
		/// list must be a KeyValueCollection, or the cast throws.
		/// </summary>
		protected override void SetValuesForUpdateDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.DateAndTime)o;
			AddKeyValue((Leafing.Data.SqlEntry.KeyValueCollection)values, typedObj, "StartDate", 0, typedObj.StartDate);
			AddKeyValue((Leafing.Data.SqlEntry.KeyValueCollection)values, typedObj, "StartTime", 1, typedObj.StartTime);
		}
	}
}
