/*
 * Maps SampleData objects to and from database rows without reflection: CreateInstance makes an
 * empty object, the Load methods fill it from a data reader, and the SetValues methods build the
 * column lists for select, insert and update. Column positions are fixed. Reads use ordinals 0 to
 * 5 in the order Id, Name, JoinDate, Enabled, Addon, Next, which is also the order the select
 * lists name them. Insert and update use indices 0 to 4 for the five non-key columns, and the key
 * Id is handled only by the key methods.
 */
using System;
using System.Collections.Generic;
using Leafing.Data.Model;
using Leafing.Data.Model.Handler;
using Leafing.Data.Model.Member;
using System.Data;
using Leafing.Data.Builder.Clause;
using Leafing.Data.SqlEntry;
namespace Mapping
{
	public class SampleDataInstanceHandler : EmitObjectHandlerBase , IDbObjectHandler
	{
		public SampleDataInstanceHandler()
		{
		}
		public override object CreateInstance()
		{
			return new global::OrmD.SampleData();
		}
		/// <summary>
		/// Reads by ordinal, so the reader's columns must arrive in the select list's order; a
		/// DBNull in any column makes its typed Get call throw.
		/// </summary>
		protected override void LoadSimpleValuesByIndex(object o, IDataReader dr)
		{
			global::OrmD.SampleData obj = (global::OrmD.SampleData)o;
			obj.Id = dr.GetInt64(0);
			obj.Name = dr.GetString(1);
			obj.JoinDate = dr.GetDateTime(2);
			obj.Enabled = dr.GetBoolean(3);
			obj.Addon = dr.GetString(4);
			obj.Next = dr.GetInt32(5);
		}
		/// <summary>
		/// Unboxing or casting a DBNull value to these types throws, so every column must hold a
		/// non-null value of the matching type.
		/// </summary>
		protected override void LoadSimpleValuesByName(object o, IDataReader dr)
		{
			global::OrmD.SampleData obj = (global::OrmD.SampleData)o;
			obj.Id = (long)dr["Id"];
			obj.Name = (string)dr["Name"];
			obj.JoinDate = (DateTime)dr["JoinDate"];
			obj.Enabled = (bool)dr["Enabled"];
			obj.Addon = (string)dr["Addon"];
			obj.Next = (int)dr["Next"];
		}
		/// <summary>
		/// SampleData declares no relation members, so all four relation loaders do nothing.
		/// </summary>
		protected override void LoadRelationValuesByIndex(object o, IDataReader dr)
		{
		}
		protected override void LoadRelationValuesByName(object o, IDataReader dr)
		{
		}
		protected override void LoadRelationValuesByIndexNoLazy(object o, IDataReader dr)
		{
		}
		protected override void LoadRelationValuesByNameNoLazy(object o, IDataReader dr)
		{
		}
		protected override object GetKeyValueDirect(object o)
		{
			return ((global::OrmD.SampleData)o).Id;
		}
		protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o)
		{
			global::OrmD.SampleData obj = (global::OrmD.SampleData)o;
			dic.Add("Id", obj.Id);
		}
		/// <summary>
		/// Convert.ToInt64 accepts any convertible key, so a boxed int 7 or the string "7" both set
		/// Id to 7.
		/// </summary>
		protected override void SetKeyValueDirect(object obj, object key)
		{
			((global::OrmD.SampleData)obj).Id = Convert.ToInt64(key);
		}
		protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys)
		{
			keys.Add(new KeyValuePair<string, string>("Id", null));
			keys.Add(new KeyValuePair<string, string>("Name", null));
			keys.Add(new KeyValuePair<string, string>("JoinDate", null));
			keys.Add(new KeyValuePair<string, string>("Enabled", null));
			keys.Add(new KeyValuePair<string, string>("Addon", null));
			keys.Add(new KeyValuePair<string, string>("Next", null));
		}
		protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys)
		{
			keys.Add(new KeyValuePair<string, string>("Id", null));
			keys.Add(new KeyValuePair<string, string>("Name", null));
			keys.Add(new KeyValuePair<string, string>("JoinDate", null));
			keys.Add(new KeyValuePair<string, string>("Enabled", null));
			keys.Add(new KeyValuePair<string, string>("Addon", null));
			keys.Add(new KeyValuePair<string, string>("Next", null));
		}
		/// <summary>
		/// Id is left out, so inserts never write the key column; indices 0 to 4 follow the select
		/// order minus Id.
		/// </summary>
		protected override void SetValuesForInsertDirect(List<KeyOpValue> values, object o)
		{
			global::OrmD.SampleData obj = (global::OrmD.SampleData)o;
			values.Add(NewKeyValue(0, obj.Name));
			values.Add(NewKeyValue(1, obj.JoinDate));
			values.Add(NewKeyValue(2, obj.Enabled));
			values.Add(NewKeyValue(3, obj.Addon));
			values.Add(NewKeyValue(4, obj.Next));
		}
		/// <summary>
		/// Uses the same names and indices as the insert list, so the two lists must be changed
		/// together.
		/// </summary>
		protected override void SetValuesForUpdateDirect(List<KeyOpValue> values, object o)
		{
			global::OrmD.SampleData obj = (global::OrmD.SampleData)o;
			AddKeyValue((KeyValueCollection)values, obj, "Name", 0, obj.Name);
			AddKeyValue((KeyValueCollection)values, obj, "JoinDate", 1, obj.JoinDate);
			AddKeyValue((KeyValueCollection)values, obj, "Enabled", 2, obj.Enabled);
			AddKeyValue((KeyValueCollection)values, obj, "Addon", 3, obj.Addon);
			AddKeyValue((KeyValueCollection)values, obj, "Next", 4, obj.Next);
		}
	}
}
