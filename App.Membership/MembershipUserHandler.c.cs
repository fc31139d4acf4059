/*
 * Maps DbEntryMembershipUser objects to and from database rows for the Leafing data layer.
 * CreateInstance yields an empty user, which LoadSimpleValuesByIndex or LoadSimpleValuesByName
 * then fills from a data reader, either by ordinals 0 to 20 or by column name. Both select lists
 * name the same 21 columns in the order the ordinal loader reads them. Insert and update pass
 * values by position number and leave out Id, which is written through SetKeyValueDirect and read
 * back through the two key getters. Insert also adds a special entry at the CreatedOn position,
 * and update has no such entry. The handler declares no fields, so its calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using Leafing.Core;
using Leafing.Data;
using Leafing.Data.Definition;
using Leafing.Data.Builder;
using Leafing.Data.Builder.Clause;
using Leafing.Data.Common;
using Leafing.Data.Model.Member;
using Leafing.Data.Model.Handler;
using Leafing.Data.SqlEntry;
using Leafing.Data.Model;
using Leafing.Membership;

namespace App.Membership {
/// <summary>
/// Each override casts its object argument with as, so any object that is not a
/// DbEntryMembershipUser leaves obj null and throws NullReferenceException at the first property
/// access.
/// </summary>
public class MembershipUserHandler : EmitObjectHandlerBase, IDbObjectHandler {
    public MembershipUserHandler(){}
    /// <summary>
    /// Returns a user with default property values for the loaders below to fill in.
    /// </summary>
    public override object CreateInstance() { return new DbEntryMembershipUser(); }
    /// <summary>
    /// Reads by ordinal, so reader column i must be the i-th name in SetValuesForSelectDirect; for
    /// example, ordinal 11 is LastLoginDate in both. Adding or reordering a column means changing
    /// this loader, both select lists and these ordinals together.
    /// </summary>
    protected override void LoadSimpleValuesByIndex(object o, IDataReader dr) {
        var obj = o as DbEntryMembershipUser;
        obj.Id = dr.GetInt64(0);
        obj.UserName = dr.GetString(1);
        obj.Password = dr.GetString(2);
        obj.PasswordFormat = dr.GetInt32(3);
        obj.PasswordSalt = dr.GetString(4);
        // Five string columns go through GetNullable on the raw value instead of a typed getter:
        // Email, LoweredEmail, PasswordQuestion, PasswordAnswer and Comment, at ordinals 5 to 8
        // and 18. Every other column is read with a typed getter.
        obj.Email = (System.String)GetNullable(dr[5], 0);
        obj.LoweredEmail = (System.String)GetNullable(dr[6], 0);
        obj.PasswordQuestion = (System.String)GetNullable(dr[7], 0);
        obj.PasswordAnswer = (System.String)GetNullable(dr[8], 0);
        obj.IsApproved = dr.GetBoolean(9);
        obj.IsLockedOut = dr.GetBoolean(10);
        obj.LastLoginDate = dr.GetDateTime(11);
        obj.LastPasswordChangedDate = dr.GetDateTime(12);
        obj.LastLockoutDate = dr.GetDateTime(13);
        obj.FailedCount = dr.GetInt32(14);
        obj.FailedStart = dr.GetDateTime(15);
        obj.FailedAnswerCount = dr.GetInt32(16);
        obj.FailedAnswerStart = dr.GetDateTime(17);
        obj.Comment = (System.String)GetNullable(dr[18], 0);
        obj.LastActivityDate = dr.GetDateTime(19);
        obj.CreatedOn = dr.GetDateTime(20);
        }
    /// <summary>
    /// Column order does not matter here because each column is looked up by name. Each direct cast
    /// still needs the exact runtime type: a DBNull, or an Int32 in the Id column, throws
    /// InvalidCastException when unboxed to Int64.
    /// </summary>
    protected override void LoadSimpleValuesByName(object o, IDataReader dr){
        var obj = o as DbEntryMembershipUser;
        obj.Id = (System.Int64)dr["Id"];
        obj.UserName = (System.String)dr["UserName"];
        obj.Password = (System.String)dr["Password"];
        obj.PasswordFormat = (System.Int32)dr["PasswordFormat"];
        obj.PasswordSalt = (System.String)dr["PasswordSalt"];
        obj.Email = (System.String)GetNullable(dr["Email"], 0);
        obj.LoweredEmail = (System.String)GetNullable(dr["LoweredEmail"], 0);
        obj.PasswordQuestion = (System.String)GetNullable(dr["PasswordQuestion"], 0);
        obj.PasswordAnswer = (System.String)GetNullable(dr["PasswordAnswer"], 0);
        obj.IsApproved = (System.Boolean)dr["IsApproved"];
        obj.IsLockedOut = (System.Boolean)dr["IsLockedOut"];
        obj.LastLoginDate = (System.DateTime)dr["LastLoginDate"];
        obj.LastPasswordChangedDate = (System.DateTime)dr["LastPasswordChangedDate"];
        obj.LastLockoutDate = (System.DateTime)dr["LastLockoutDate"];
        obj.FailedCount = (System.Int32)dr["FailedCount"];
        obj.FailedStart = (System.DateTime)dr["FailedStart"];
        obj.FailedAnswerCount = (System.Int32)dr["FailedAnswerCount"];
        obj.FailedAnswerStart = (System.DateTime)dr["FailedAnswerStart"];
        obj.Comment = (System.String)GetNullable(dr["Comment"], 0);
        obj.LastActivityDate = (System.DateTime)dr["LastActivityDate"];
        obj.CreatedOn = (System.DateTime)dr["CreatedOn"];
    }
    /// <summary>
    /// Users have no relation fields, so the four relation loaders load nothing.
    /// </summary>
    protected override void LoadRelationValuesByIndex(object o, IDataReader dr) {
    }
    protected override void LoadRelationValuesByName(object o, IDataReader dr) {
    }
    protected override void LoadRelationValuesByIndexNoLazy(object o, IDataReader dr) {
    }
    protected override void LoadRelationValuesByNameNoLazy(object o, IDataReader dr) {
    }
    /// <summary>
    /// Returns the single key, Id, boxed as an Int64.
    /// </summary>
    protected override object GetKeyValueDirect(object o) {
        return (o as DbEntryMembershipUser).Id;
    }
    /// <summary>
    /// Dictionary.Add throws ArgumentException if dic already holds an "Id" entry, so the
    /// dictionary passed in must not contain one.
    /// </summary>
    protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o) {
        var obj = o as DbEntryMembershipUser;
        dic.Add("Id", obj.Id);
        }
    /// <summary>
    /// Convert.ToInt64 accepts whatever convertible numeric type the key arrives as; an Int32 42 or
    /// a decimal 42 both become 42L, and a null key becomes 0.
    /// </summary>
    protected override void SetKeyValueDirect(object obj, object key) {
        (obj as DbEntryMembershipUser).Id = Convert.ToInt64(key);
    }
    /// <summary>
    /// Lists all 21 columns in the ordinal order LoadSimpleValuesByIndex reads them, with null as
    /// the second element of every pair.
    /// </summary>
    protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys) {
        keys.Add(new KeyValuePair<string, string>("Id", null));
        keys.Add(new KeyValuePair<string, string>("UserName", null));
        keys.Add(new KeyValuePair<string, string>("Password", null));
        keys.Add(new KeyValuePair<string, string>("PasswordFormat", null));
        keys.Add(new KeyValuePair<string, string>("PasswordSalt", null));
        keys.Add(new KeyValuePair<string, string>("Email", null));
        keys.Add(new KeyValuePair<string, string>("LoweredEmail", null));
        keys.Add(new KeyValuePair<string, string>("PasswordQuestion", null));
        keys.Add(new KeyValuePair<string, string>("PasswordAnswer", null));
        keys.Add(new KeyValuePair<string, string>("IsApproved", null));
        keys.Add(new KeyValuePair<string, string>("IsLockedOut", null));
        keys.Add(new KeyValuePair<string, string>("LastLoginDate", null));
        keys.Add(new KeyValuePair<string, string>("LastPasswordChangedDate", null));
        keys.Add(new KeyValuePair<string, string>("LastLockoutDate", null));
        keys.Add(new KeyValuePair<string, string>("FailedCount", null));
        keys.Add(new KeyValuePair<string, string>("FailedStart", null));
        keys.Add(new KeyValuePair<string, string>("FailedAnswerCount", null));
        keys.Add(new KeyValuePair<string, string>("FailedAnswerStart", null));
        keys.Add(new KeyValuePair<string, string>("Comment", null));
        keys.Add(new KeyValuePair<string, string>("LastActivityDate", null));
        keys.Add(new KeyValuePair<string, string>("CreatedOn", null));
    }
    /// <summary>
    /// Holds the same names in the same order as the list above, and must change together with it
    /// to stay aligned with LoadSimpleValuesByIndex.
    /// </summary>
    protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys) {
        keys.Add(new KeyValuePair<string, string>("Id", null));
        keys.Add(new KeyValuePair<string, string>("UserName", null));
        keys.Add(new KeyValuePair<string, string>("Password", null));
        keys.Add(new KeyValuePair<string, string>("PasswordFormat", null));
        keys.Add(new KeyValuePair<string, string>("PasswordSalt", null));
        keys.Add(new KeyValuePair<string, string>("Email", null));
        keys.Add(new KeyValuePair<string, string>("LoweredEmail", null));
        keys.Add(new KeyValuePair<string, string>("PasswordQuestion", null));
        keys.Add(new KeyValuePair<string, string>("PasswordAnswer", null));
        keys.Add(new KeyValuePair<string, string>("IsApproved", null));
        keys.Add(new KeyValuePair<string, string>("IsLockedOut", null));
        keys.Add(new KeyValuePair<string, string>("LastLoginDate", null));
        keys.Add(new KeyValuePair<string, string>("LastPasswordChangedDate", null));
        keys.Add(new KeyValuePair<string, string>("LastLockoutDate", null));
        keys.Add(new KeyValuePair<string, string>("FailedCount", null));
        keys.Add(new KeyValuePair<string, string>("FailedStart", null));
        keys.Add(new KeyValuePair<string, string>("FailedAnswerCount", null));
        keys.Add(new KeyValuePair<string, string>("FailedAnswerStart", null));
        keys.Add(new KeyValuePair<string, string>("Comment", null));
        keys.Add(new KeyValuePair<string, string>("LastActivityDate", null));
        keys.Add(new KeyValuePair<string, string>("CreatedOn", null));
    }
    /// <summary>
    /// Positions 0 to 18 follow the properties after Id in declaration order, so UserName is 0 and
    /// LastActivityDate is 18; Id is never inserted by value.
    /// </summary>
    protected override void SetValuesForInsertDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
        var obj = o as DbEntryMembershipUser;
        values.Add(NewKeyValue(0, obj.UserName));
        values.Add(NewKeyValue(1, obj.Password));
        values.Add(NewKeyValue(2, obj.PasswordFormat));
        values.Add(NewKeyValue(3, obj.PasswordSalt));
        values.Add(NewKeyValue(4, obj.Email));
        values.Add(NewKeyValue(5, obj.LoweredEmail));
        values.Add(NewKeyValue(6, obj.PasswordQuestion));
        values.Add(NewKeyValue(7, obj.PasswordAnswer));
        values.Add(NewKeyValue(8, obj.IsApproved));
        values.Add(NewKeyValue(9, obj.IsLockedOut));
        values.Add(NewKeyValue(10, obj.LastLoginDate));
        values.Add(NewKeyValue(11, obj.LastPasswordChangedDate));
        values.Add(NewKeyValue(12, obj.LastLockoutDate));
        values.Add(NewKeyValue(13, obj.FailedCount));
        values.Add(NewKeyValue(14, obj.FailedStart));
        values.Add(NewKeyValue(15, obj.FailedAnswerCount));
        values.Add(NewKeyValue(16, obj.FailedAnswerStart));
        values.Add(NewKeyValue(17, obj.Comment));
        values.Add(NewKeyValue(18, obj.LastActivityDate));
        // Position 19 falls where CreatedOn sits in that order, and its entry is built by
        // NewSpKeyValueDirect rather than from the object's CreatedOn property.
        values.Add(NewSpKeyValueDirect(19, 2));
        }
    /// <summary>
    /// Uses the same 0 to 18 numbering as the insert and also passes each column name. Position 19
    /// (CreatedOn) and Id are absent, so an update never writes either column.
    /// </summary>
    protected override void SetValuesForUpdateDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
        var obj = o as DbEntryMembershipUser;
        AddKeyValue(values, obj, "UserName", 0, obj.UserName);
        AddKeyValue(values, obj, "Password", 1, obj.Password);
        AddKeyValue(values, obj, "PasswordFormat", 2, obj.PasswordFormat);
        AddKeyValue(values, obj, "PasswordSalt", 3, obj.PasswordSalt);
        AddKeyValue(values, obj, "Email", 4, obj.Email);
        AddKeyValue(values, obj, "LoweredEmail", 5, obj.LoweredEmail);
        AddKeyValue(values, obj, "PasswordQuestion", 6, obj.PasswordQuestion);
        AddKeyValue(values, obj, "PasswordAnswer", 7, obj.PasswordAnswer);
        AddKeyValue(values, obj, "IsApproved", 8, obj.IsApproved);
        AddKeyValue(values, obj, "IsLockedOut", 9, obj.IsLockedOut);
        AddKeyValue(values, obj, "LastLoginDate", 10, obj.LastLoginDate);
        AddKeyValue(values, obj, "LastPasswordChangedDate", 11, obj.LastPasswordChangedDate);
        AddKeyValue(values, obj, "LastLockoutDate", 12, obj.LastLockoutDate);
        AddKeyValue(values, obj, "FailedCount", 13, obj.FailedCount);
        AddKeyValue(values, obj, "FailedStart", 14, obj.FailedStart);
        AddKeyValue(values, obj, "FailedAnswerCount", 15, obj.FailedAnswerCount);
        AddKeyValue(values, obj, "FailedAnswerStart", 16, obj.FailedAnswerStart);
        AddKeyValue(values, obj, "Comment", 17, obj.Comment);
        AddKeyValue(values, obj, "LastActivityDate", 18, obj.LastActivityDate);
    }
}
}
