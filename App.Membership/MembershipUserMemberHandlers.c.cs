/*
 * Maps each persisted field of a DbEntryMembershipUser to its own IMemberHandler class, with one
 * SetValue that writes the field and one GetValue that reads it back as object. Every method first
 * applies "as DbEntryMembershipUser" to its target, so passing any other object type yields null
 * and then a NullReferenceException on the field access. None of the classes has fields, and each
 * constructor is empty, so no state is shared and calls need no set order. The handlers cover the
 * same 21 fields, from Id through CreatedOn, that MembershipUserHandler selects and loads.
 */
using System;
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
/// Per-field accessors for DbEntryMembershipUser. Each SetValue unboxes with a direct cast, so the
/// value must be exactly the field's type: an int passed for the long Id throws.
/// </summary>
public class MembershipUserIdHandler : IMemberHandler {
    /// <summary>
    /// The constructor does nothing, so one instance can serve any number of user objects.
    /// </summary>
    public MembershipUserIdHandler(){}
    /// <summary>
    /// Unlike SetKeyValueDirect, this does not convert, so a boxed int fails here.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).Id = (System.Int64)value; }
    /// <summary>
    /// The long comes back boxed. A caller comparing it to an int key with Equals gets false,
    /// because ((object)5L).Equals(5) is false even though the numbers match.
    /// </summary>
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).Id; }
}
public class UserNameHandler : IMemberHandler {
    public UserNameHandler(){}
    /// <summary>
    /// String setters accept null, because casting null to string succeeds.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).UserName = (System.String)value; }
    /// <summary>
    /// Returns the stored reference unchanged, which is null whenever UserName was set to null.
    /// </summary>
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).UserName; }
}
public class PasswordHandler : IMemberHandler {
    public PasswordHandler(){}
    /// <summary>
    /// Stores the string exactly as given. No hashing or encoding happens here, and PasswordFormat
    /// and PasswordSalt are separate fields that must be set through their own handlers.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).Password = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).Password; }
}
public class PasswordFormatHandler : IMemberHandler {
    public PasswordFormatHandler(){}
    /// <summary>
    /// The value must be a boxed int. A boxed long such as 1L throws InvalidCastException, matching
    /// the GetInt32 read the index loader uses for this column.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).PasswordFormat = (System.Int32)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).PasswordFormat; }
}
public class PasswordSaltHandler : IMemberHandler {
    public PasswordSaltHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).PasswordSalt = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).PasswordSalt; }
}
/// <summary>
/// Email may be null, since the loaders pass it through GetNullable.
/// </summary>
public class EmailHandler : IMemberHandler {
    public EmailHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).Email = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).Email; }
}
public class LoweredEmailHandler : IMemberHandler {
    public LoweredEmailHandler(){}
    /// <summary>
    /// Nothing here derives LoweredEmail from Email. Code that changes Email through EmailHandler
    /// must set this field as well, or the two fields drift apart.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).LoweredEmail = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).LoweredEmail; }
}
public class PasswordQuestionHandler : IMemberHandler {
    public PasswordQuestionHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).PasswordQuestion = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).PasswordQuestion; }
}
public class PasswordAnswerHandler : IMemberHandler {
    public PasswordAnswerHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).PasswordAnswer = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).PasswordAnswer; }
}
/// <summary>
/// Bool, int and DateTime setters throw on a null value, because unboxing null to a value type
/// fails.
/// </summary>
public class IsApprovedHandler : IMemberHandler {
    public IsApprovedHandler(){}
    /// <summary>
    /// The value must be a boxed bool. A database value of 1 arriving as an int or a byte throws on
    /// unbox instead of becoming true.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).IsApproved = (System.Boolean)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).IsApproved; }
}
public class IsLockedOutHandler : IMemberHandler {
    public IsLockedOutHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).IsLockedOut = (System.Boolean)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).IsLockedOut; }
}
/// <summary>
/// GetValue on a DateTime field returns a boxed copy, so changing the result does not change the
/// object.
/// </summary>
public class LastLoginDateHandler : IMemberHandler {
    public LastLoginDateHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).LastLoginDate = (System.DateTime)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).LastLoginDate; }
}
public class LastPasswordChangedDateHandler : IMemberHandler {
    public LastPasswordChangedDateHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).LastPasswordChangedDate = (System.DateTime)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).LastPasswordChangedDate; }
}
public class LastLockoutDateHandler : IMemberHandler {
    public LastLockoutDateHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).LastLockoutDate = (System.DateTime)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).LastLockoutDate; }
}
public class FailedCountHandler : IMemberHandler {
    public FailedCountHandler(){}
    /// <summary>
    /// No range check is made, so a negative or very large count is stored as given.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).FailedCount = (System.Int32)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).FailedCount; }
}
public class FailedStartHandler : IMemberHandler {
    public FailedStartHandler(){}
    /// <summary>
    /// Only a boxed DateTime is accepted. A DateTimeOffset or a date string throws
    /// InvalidCastException.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).FailedStart = (System.DateTime)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).FailedStart; }
}
public class FailedAnswerCountHandler : IMemberHandler {
    public FailedAnswerCountHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).FailedAnswerCount = (System.Int32)value; }
    /// <summary>
    /// This counter is separate from FailedCount, and setting one never changes the other.
    /// </summary>
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).FailedAnswerCount; }
}
public class FailedAnswerStartHandler : IMemberHandler {
    public FailedAnswerStartHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).FailedAnswerStart = (System.DateTime)value; }
    /// <summary>
    /// Returns a boxed copy of FailedAnswerStart, like the other date getters.
    /// </summary>
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).FailedAnswerStart; }
}
/// <summary>
/// Comment may be null, since the loaders pass it through GetNullable.
/// </summary>
public class CommentHandler : IMemberHandler {
    public CommentHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).Comment = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).Comment; }
}
public class LastActivityDateHandler : IMemberHandler {
    public LastActivityDateHandler(){}
    /// <summary>
    /// The value is stored as given. Nothing here moves it forward or compares it with
    /// LastLoginDate.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).LastActivityDate = (System.DateTime)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).LastActivityDate; }
}
/// <summary>
/// CreatedOn can be set here, but the update mapping never writes it back.
/// </summary>
public class CreatedOnHandler : IMemberHandler {
    public CreatedOnHandler(){}
    /// <summary>
    /// A value set here before an insert is not what gets written. SetValuesForInsertDirect fills
    /// CreatedOn, index 19, with special value code 2 instead of reading it from the object.
    /// </summary>
    public void SetValue(object obj, object value) { (obj as DbEntryMembershipUser).CreatedOn = (System.DateTime)value; }
    public object GetValue(object obj) { return (obj as DbEntryMembershipUser).CreatedOn; }
}
}
