/*
 * Maps UserInfo and UserLogInfo objects to and from database rows for the Leafing.Data object
 * layer. Each model has one object handler. It builds instances and fills their properties from an
 * IDataReader by column ordinal or by column name. It reports the primary key and lists the
 * columns for select, insert and update. Each property also gets a small member handler that reads
 * or writes that one property on an untyped object. The select column order is the order the
 * by-index loader assumes. Insert and update number the non-key columns from zero in that same
 * order.
 */
#pragma warning disable 1591

namespace Server.Entities.Models
{
	using System;

	/// <summary>UserInfo定义</summary>
	public class UserInfoHandler : Leafing.Data.Model.Handler.EmitObjectHandlerBase, Leafing.Data.Model.Handler.IDbObjectHandler {
		#region 方法
		/// <summary>
		/// Public parameterless constructor; the handler holds no fields, so one instance can serve
		/// any number of UserInfo objects.
		/// </summary>
		public UserInfoHandler() {}

		/// <summary>
		/// Returns a new UserInfo from its public constructor; the loaders then fill it through the
		/// property setters, which record each column whose value changes.
		/// </summary>
		public override object CreateInstance()
			{ return new global::Server.Entities.Models.UserInfo(); }

		/// <summary>
		/// Reads by ordinal, so the reader's columns must arrive in the order
		/// SetValuesForSelectDirect lists: Id at 0 through UpdatedOn at 8. Moving a column in one
		/// place but not the other puts values into the wrong properties or breaks a typed getter.
		/// For example, swapping Enabled and RealName would call GetBoolean on a text column.
		/// Ordinals 0 to 7 use typed getters and are expected to hold non-null values.
		/// </summary>
		protected override void LoadSimpleValuesByIndex(object o, System.Data.IDataReader dr) {
			var bizObj = (global::Server.Entities.Models.UserInfo)o;
			bizObj.Id = dr.GetInt64(0);
			bizObj.LoginName = dr.GetString(1);
			bizObj.LoginPassword = dr.GetString(2);
			bizObj.Enabled = dr.GetBoolean(3);
			bizObj.RealName = dr.GetString(4);
			bizObj.JobNumber = dr.GetString(5);
			bizObj.PhoneNumber = dr.GetString(6);
			bizObj.CreatedOn = dr.GetDateTime(7);
			// UpdatedOn is the one nullable column, so the raw value at ordinal 8 goes through
			// GetNullable and is cast to DateTime? instead of using a typed getter.
			bizObj.UpdatedOn = (DateTime?)GetNullable(dr[8], 0);
		}

		/// <summary>
		/// Same mapping as the ordinal loader, but looked up by name, so column order does not
		/// matter while the names must match exactly. Each indexer result is unboxed to the exact
		/// property type. A DBNull in any column but UpdatedOn makes the cast throw
		/// InvalidCastException, and so would an Id that comes back as int rather than long.
		/// </summary>
		protected override void LoadSimpleValuesByName(object o, System.Data.IDataReader dr) {
			var bizObj = (global::Server.Entities.Models.UserInfo)o;
			bizObj.Id = (long)dr["Id"];
			bizObj.LoginName = (string)dr["LoginName"];
			bizObj.LoginPassword = (string)dr["LoginPassword"];
			bizObj.Enabled = (bool)dr["Enabled"];
			bizObj.RealName = (string)dr["RealName"];
			bizObj.JobNumber = (string)dr["JobNumber"];
			bizObj.PhoneNumber = (string)dr["PhoneNumber"];
			bizObj.CreatedOn = (DateTime)dr["CreatedOn"];
			bizObj.UpdatedOn = (DateTime?)GetNullable(dr["UpdatedOn"], 0);
		}

		/// <summary>
		/// UserInfo declares no related-object members, so all four relation loaders have nothing
		/// to fill and stay empty.
		/// </summary>
		protected override void LoadRelationValuesByIndex(object o, System.Data.IDataReader dr) { }

		protected override void LoadRelationValuesByName(object o, System.Data.IDataReader dr) { }
		
		protected override void LoadRelationValuesByIndexNoLazy(object o, System.Data.IDataReader dr) { }

		protected override void LoadRelationValuesByNameNoLazy(object o, System.Data.IDataReader dr) { }
		
		/// <summary>
		/// The key is the single Id property, returned boxed as a long.
		/// </summary>
		protected override object GetKeyValueDirect(object o)
			{ return ((global::Server.Entities.Models.UserInfo)o).Id; }

		/// <summary>
		/// Adds the key under the name "Id"; Dictionary.Add throws if the caller's dictionary
		/// already holds that name.
		/// </summary>
		protected override void GetKeyValuesDirect(
			System.Collections.Generic.Dictionary<string, object> dic, object o) {
			var bizObj = (global::Server.Entities.Models.UserInfo)o;
			dic.Add("Id", bizObj.Id);
		}

		/// <summary>
		/// Converts rather than unboxes, so a boxed int 42, a decimal 42m or the string "42" all
		/// become 42L. A null key becomes 0, a value outside the long range throws
		/// OverflowException, and a non-numeric string throws FormatException.
		/// </summary>
		protected override void SetKeyValueDirect(object obj, object key) {
			var bizObj = (global::Server.Entities.Models.UserInfo)obj;
			bizObj.Id = Convert.ToInt64(key);
		}

		/// <summary>
		/// Lists the nine selected columns in ordinal order, which is the order
		/// LoadSimpleValuesByIndex reads against; the second element of every pair is null.
		/// </summary>
		protected override void SetValuesForSelectDirect(
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> keys) {
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Id", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("LoginName", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("LoginPassword", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Enabled", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("RealName", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("JobNumber", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("PhoneNumber", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("CreatedOn", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("UpdatedOn", null));
		}

		/// <summary>
		/// Repeats SetValuesForSelectDirect exactly, since no relation members add columns on the
		/// non-lazy path; the two lists must change together.
		/// </summary>
		protected override void SetValuesForSelectDirectNoLazy(
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> keys) {
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Id", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("LoginName", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("LoginPassword", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Enabled", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("RealName", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("JobNumber", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("PhoneNumber", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("CreatedOn", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("UpdatedOn", null));
		}

		/// <summary>
		/// Builds the INSERT values. Id is not written, and slots count the non-key columns from 0
		/// in select order, so LoginName is 0 and PhoneNumber is 5.
		/// </summary>
		protected override void SetValuesForInsertDirect(
			System.Collections.Generic.List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var bizObj = (global::Server.Entities.Models.UserInfo)o;
			values.Add(NewKeyValue(0, bizObj.LoginName));
			values.Add(NewKeyValue(1, bizObj.LoginPassword));
			values.Add(NewKeyValue(2, bizObj.Enabled));
			values.Add(NewKeyValue(3, bizObj.RealName));
			values.Add(NewKeyValue(4, bizObj.JobNumber));
			values.Add(NewKeyValue(5, bizObj.PhoneNumber));
			// Slot 6 is CreatedOn in that numbering (6 CreatedOn, 7 UpdatedOn). Its value comes
			// from NewSpKeyValueDirect rather than from the object, matching the SpecialName mark
			// on CreatedOn. UpdatedOn gets no insert value.
			values.Add(NewSpKeyValueDirect(6, 2));
		}

		/// <summary>
		/// Builds the UPDATE values for the six ordinary columns. Each call passes the same column
		/// name the model's setter gives to m_ColumnUpdated, along with the slot number and current
		/// value. Id and CreatedOn are not written.
		/// </summary>
		protected override void SetValuesForUpdateDirect(
			System.Collections.Generic.List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var bizObj = (global::Server.Entities.Models.UserInfo)o;
			AddKeyValue(values, bizObj, "LoginName", 0, bizObj.LoginName);
			AddKeyValue(values, bizObj, "LoginPassword", 1, bizObj.LoginPassword);
			AddKeyValue(values, bizObj, "Enabled", 2, bizObj.Enabled);
			AddKeyValue(values, bizObj, "RealName", 3, bizObj.RealName);
			AddKeyValue(values, bizObj, "JobNumber", 4, bizObj.JobNumber);
			AddKeyValue(values, bizObj, "PhoneNumber", 5, bizObj.PhoneNumber);
			// Slot 7 is UpdatedOn, supplied by NewSpKeyValueDirect instead of the property, the
			// update counterpart of slot 6 on insert.
			values.Add(NewSpKeyValueDirect(7, 2));
		}
		#endregion
	}

	/// <summary>Id定义</summary>
	public class UserInfoIdMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoIdMemberHandler() {}

		/// <summary>
		/// Unboxes straight to long, so the value must already be a boxed long: a boxed int 5
		/// throws InvalidCastException, unlike SetKeyValueDirect, which converts; null throws too.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).Id = (long)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).Id; }
	}

	/// <summary>LoginName定义</summary>
	public class UserInfoLoginNameMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoLoginNameMemberHandler() {}

		/// <summary>
		/// The string cast accepts null, which clears LoginName; any non-string value throws
		/// InvalidCastException. Assignment runs the setter, so only a changed value marks the
		/// column.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).LoginName = (string)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).LoginName; }
	}

	/// <summary>LoginPassword定义</summary>
	public class UserInfoLoginPasswordMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoLoginPasswordMemberHandler() {}

		/// <summary>
		/// Same string rule as LoginName: null is stored, other types throw.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).LoginPassword = (string)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).LoginPassword; }
	}

	/// <summary>Enabled定义</summary>
	public class UserInfoEnabledMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoEnabledMemberHandler() {}

		/// <summary>
		/// Needs a boxed bool; a boxed int 1 or the string "true" throws InvalidCastException
		/// instead of being converted.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).Enabled = (bool)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).Enabled; }
	}

	/// <summary>RealName定义</summary>
	public class UserInfoRealNameMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoRealNameMemberHandler() {}

		/// <summary>
		/// String cast; null clears RealName.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).RealName = (string)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).RealName; }
	}

	/// <summary>JobNumber定义</summary>
	public class UserInfoJobNumberMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoJobNumberMemberHandler() {}

		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).JobNumber = (string)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).JobNumber; }
	}

	/// <summary>PhoneNumber定义</summary>
	public class UserInfoPhoneNumberMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoPhoneNumberMemberHandler() {}

		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).PhoneNumber = (string)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).PhoneNumber; }
	}

	/// <summary>CreatedOn定义</summary>
	public class UserInfoCreatedOnMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoCreatedOnMemberHandler() {}

		/// <summary>
		/// Needs a boxed DateTime; null throws because CreatedOn is not nullable.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).CreatedOn = (DateTime)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).CreatedOn; }
	}

	/// <summary>UpdatedOn定义</summary>
	public class UserInfoUpdatedOnMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserInfoUpdatedOnMemberHandler() {}

		/// <summary>
		/// The DateTime? cast accepts both null, which clears UpdatedOn, and a boxed DateTime.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserInfo)obj).UpdatedOn = (DateTime?)value; }

		/// <summary>
		/// A null UpdatedOn returns a null reference; a set one returns a boxed DateTime, not a
		/// boxed Nullable.
		/// </summary>
		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserInfo)obj).UpdatedOn; }
	}

	/// <summary>UserLogInfo定义</summary>
	public class UserLogInfoHandler : Leafing.Data.Model.Handler.EmitObjectHandlerBase, Leafing.Data.Model.Handler.IDbObjectHandler {
		#region 方法
		public UserLogInfoHandler() {}

		/// <summary>
		/// Returns a new UserLogInfo from its public constructor for the loaders to fill.
		/// </summary>
		public override object CreateInstance()
			{ return new global::Server.Entities.Models.UserLogInfo(); }

		/// <summary>
		/// Ordinals 0 to 5 follow SetValuesForSelectDirect below, Id through CreatedOn. All six are
		/// typed reads, since this table has no nullable column, so a database null in any of them
		/// fails the read.
		/// </summary>
		protected override void LoadSimpleValuesByIndex(object o, System.Data.IDataReader dr) {
			var bizObj = (global::Server.Entities.Models.UserLogInfo)o;
			bizObj.Id = dr.GetInt64(0);
			bizObj.UserId = dr.GetInt64(1);
			bizObj.Action = dr.GetString(2);
			bizObj.Content = dr.GetString(3);
			bizObj.Result = dr.GetBoolean(4);
			bizObj.CreatedOn = dr.GetDateTime(5);
		}

		/// <summary>
		/// Name-based twin of the ordinal loader; each result is unboxed to the exact property
		/// type, so UserId must come back as long, not int.
		/// </summary>
		protected override void LoadSimpleValuesByName(object o, System.Data.IDataReader dr) {
			var bizObj = (global::Server.Entities.Models.UserLogInfo)o;
			bizObj.Id = (long)dr["Id"];
			bizObj.UserId = (long)dr["UserId"];
			bizObj.Action = (string)dr["Action"];
			bizObj.Content = (string)dr["Content"];
			bizObj.Result = (bool)dr["Result"];
			bizObj.CreatedOn = (DateTime)dr["CreatedOn"];
		}

		/// <summary>
		/// UserId is held as a plain long, not as a related object, so there are no relation values
		/// to load.
		/// </summary>
		protected override void LoadRelationValuesByIndex(object o, System.Data.IDataReader dr) { }

		protected override void LoadRelationValuesByName(object o, System.Data.IDataReader dr) { }
		
		protected override void LoadRelationValuesByIndexNoLazy(object o, System.Data.IDataReader dr) { }

		protected override void LoadRelationValuesByNameNoLazy(object o, System.Data.IDataReader dr) { }
		
		protected override object GetKeyValueDirect(object o)
			{ return ((global::Server.Entities.Models.UserLogInfo)o).Id; }

		/// <summary>
		/// Adds "Id" to the caller's dictionary; Dictionary.Add throws if that name is already
		/// present.
		/// </summary>
		protected override void GetKeyValuesDirect(
			System.Collections.Generic.Dictionary<string, object> dic, object o) {
			var bizObj = (global::Server.Entities.Models.UserLogInfo)o;
			dic.Add("Id", bizObj.Id);
		}

		/// <summary>
		/// Same conversion as for UserInfo: 7 in any numeric type, or "7", becomes 7L, and null
		/// becomes 0.
		/// </summary>
		protected override void SetKeyValueDirect(object obj, object key) {
			var bizObj = (global::Server.Entities.Models.UserLogInfo)obj;
			bizObj.Id = Convert.ToInt64(key);
		}

		/// <summary>
		/// Six columns in the order LoadSimpleValuesByIndex assumes; the non-lazy list below
		/// repeats it and must stay identical.
		/// </summary>
		protected override void SetValuesForSelectDirect(
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> keys) {
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Id", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("UserId", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Action", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Content", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Result", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("CreatedOn", null));
		}

		protected override void SetValuesForSelectDirectNoLazy(
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> keys) {
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Id", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("UserId", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Action", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Content", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("Result", null));
			keys.Add(new System.Collections.Generic.KeyValuePair<string, string>("CreatedOn", null));
		}

		/// <summary>
		/// Non-key slots are 0 UserId, 1 Action, 2 Content, 3 Result and 4 CreatedOn; Id is not
		/// inserted.
		/// </summary>
		protected override void SetValuesForInsertDirect(
			System.Collections.Generic.List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var bizObj = (global::Server.Entities.Models.UserLogInfo)o;
			values.Add(NewKeyValue(0, bizObj.UserId));
			values.Add(NewKeyValue(1, bizObj.Action));
			values.Add(NewKeyValue(2, bizObj.Content));
			values.Add(NewKeyValue(3, bizObj.Result));
			// CreatedOn at slot 4 comes from NewSpKeyValueDirect, not from the object, matching
			// its SpecialName mark.
			values.Add(NewSpKeyValueDirect(4, 2));
		}

		/// <summary>
		/// Writes only the four ordinary columns. There is no UpdatedOn column, so no special value
		/// is appended, and CreatedOn is not written on update.
		/// </summary>
		protected override void SetValuesForUpdateDirect(
			System.Collections.Generic.List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
			var bizObj = (global::Server.Entities.Models.UserLogInfo)o;
			AddKeyValue(values, bizObj, "UserId", 0, bizObj.UserId);
			AddKeyValue(values, bizObj, "Action", 1, bizObj.Action);
			AddKeyValue(values, bizObj, "Content", 2, bizObj.Content);
			AddKeyValue(values, bizObj, "Result", 3, bizObj.Result);
		}
		#endregion
	}

	/// <summary>Id定义</summary>
	public class UserLogInfoIdMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserLogInfoIdMemberHandler() {}

		/// <summary>
		/// Unboxes to long; the value must be a boxed long exactly, and null throws.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserLogInfo)obj).Id = (long)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserLogInfo)obj).Id; }
	}

	/// <summary>UserId定义</summary>
	public class UserLogInfoUserIdMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserLogInfoUserIdMemberHandler() {}

		/// <summary>
		/// Same exact-long rule as Id: a boxed int user id throws InvalidCastException.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserLogInfo)obj).UserId = (long)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserLogInfo)obj).UserId; }
	}

	/// <summary>Action定义</summary>
	public class UserLogInfoActionMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserLogInfoActionMemberHandler() {}

		/// <summary>
		/// String cast: null is stored, other types throw.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserLogInfo)obj).Action = (string)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserLogInfo)obj).Action; }
	}

	/// <summary>Content定义</summary>
	public class UserLogInfoContentMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserLogInfoContentMemberHandler() {}

		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserLogInfo)obj).Content = (string)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserLogInfo)obj).Content; }
	}

	/// <summary>Result定义</summary>
	public class UserLogInfoResultMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserLogInfoResultMemberHandler() {}

		/// <summary>
		/// Needs a boxed bool; no conversion is attempted.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserLogInfo)obj).Result = (bool)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserLogInfo)obj).Result; }
	}

	/// <summary>CreatedOn定义</summary>
	public class UserLogInfoCreatedOnMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public UserLogInfoCreatedOnMemberHandler() {}

		/// <summary>
		/// Needs a boxed DateTime; null throws.
		/// </summary>
		public void SetValue(object obj, object value)
			{ ((global::Server.Entities.Models.UserLogInfo)obj).CreatedOn = (DateTime)value; }

		public object GetValue(object obj)
			{ return ((global::Server.Entities.Models.UserLogInfo)obj).CreatedOn; }
	}
}

#pragma warning restore 1591
