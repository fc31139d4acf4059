/*
 * Maps BookInfo objects to and from database rows for the Leafing.Data handler base class.
 * CreateInstance supplies a blank object, the two select lists name the four columns, and the load
 * methods fill the object from a reader either by ordinal or by column name. The insert and update
 * methods send the same four members, in the same order, as numbered values. BookInfo reports no
 * key, so all four columns are written on both insert and update.
 */
namespace DataMappers {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Leafing.Data.Model.Handler;
	using OrmCommon;
	
	public class BookInfoDbHandler : EmitObjectHandlerBase, IDbObjectHandler {
	
		public override object CreateInstance() { return new global::OrmCommon.BookInfo(); }
	
		/// <summary>
		/// Ordinals 0 to 3 follow the order of SetValuesForSelectDirect, so reordering one list
		/// without the other puts values into the wrong members.
		/// </summary>
		protected override void LoadSimpleValuesByIndex(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.BookInfo)o;			
			typedObj.BookName = dr.GetString(0);
			typedObj.ISBN = dr.GetString(1);
			typedObj.BuyDate = dr.GetDateTime(2);
			typedObj.Count = dr.GetInt64(3);
		}
	
		/// <summary>
		/// Each cell is cast straight to the member type, so a DBNull cell throws
		/// InvalidCastException instead of leaving a default value.
		/// </summary>
		protected override void LoadSimpleValuesByName(object o, System.Data.IDataReader dr) {
			var typedObj = (global::OrmCommon.BookInfo)o;
			typedObj.BookName = (System.String)dr["Book Name"];
			typedObj.ISBN = (System.String)dr["ISBN"];
			typedObj.BuyDate = (System.Date)dr["BuyDate"];
			typedObj.Count = (System.Int64)dr["Count"];
		}
	
		/// <summary>
		/// All four relation loaders, lazy and NoLazy, are empty, so loading fills only the four
		/// simple members.
		/// </summary>
		protected override void LoadRelationValuesByIndex(object o, System.Data.IDataReader dr) {
		}
	
		protected override void LoadRelationValuesByName(object o, System.Data.IDataReader dr) {
		}
	
		protected override void LoadRelationValuesByIndexNoLazy(object o, System.Data.IDataReader dr) {
		}
		protected override void LoadRelationValuesByNameNoLazy(object o, System.Data.IDataReader dr) {
		}
	
		/// <summary>
		/// Returns null, and the two key methods below do nothing, so callers get no key for a
		/// BookInfo.
		/// </summary>
		protected override object GetKeyValueDirect(object o) { return null; }
	
		protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o) {
		}
	
		protected override void SetKeyValueDirect(object obj, object key) {}
	
		/// <summary>
		/// Each pair is a column name and an optional second name, null when there is none.
		/// </summary>
		protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("Book Name", "BookName"));
			keys.Add(new KeyValuePair<string, string>("ISBN", null));
			keys.Add(new KeyValuePair<string, string>("BuyDate", null));
			keys.Add(new KeyValuePair<string, string>("Count", null));
		}
	
		/// <summary>
		/// Matches the lazy list, so lazy and eager loads read the same four columns.
		/// </summary>
		protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys) {
			keys.Add(new KeyValuePair<string, string>("Book Name", "BookName"));
			keys.Add(new KeyValuePair<string, string>("ISBN", null));
			keys.Add(new KeyValuePair<string, string>("BuyDate", null));
			keys.Add(new KeyValuePair<string, string>("Count", null));
		}
	
		/// <summary>
		/// Values are numbered 0 to 3 in the same order as the select list and the by-index loader.
		/// </summary>
		protected override void SetValuesForInsertDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.BookInfo)o;
			values.Add(NewKeyValue(0, typedObj.BookName));
			values.Add(NewKeyValue(1, typedObj.ISBN));
			values.Add(NewKeyValue(2, typedObj.BuyDate));
			values.Add(NewKeyValue(3, typedObj.Count));
		}
	
		/// <summary>
		/// Same as the insert list: with no key to leave out, an update sets every column, BookName
		/// included.
		/// </summary>
		protected override void SetValuesForUpdateDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var typedObj = (global::OrmCommon.BookInfo)o;
			values.Add(NewKeyValue(0, typedObj.BookName));
			values.Add(NewKeyValue(1, typedObj.ISBN));
			values.Add(NewKeyValue(2, typedObj.BuyDate));
			values.Add(NewKeyValue(3, typedObj.Count));
		}
	}
}
