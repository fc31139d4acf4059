/*
 * Maps OrmCommon entities to database rows and back for the Leafing.Data ORM. Each small handler
 * class reads or writes one property of an untyped object by casting it to the entity type.
 * TheAgeDbHandler and UserDbHandler derive from EmitObjectHandlerBase and cover a whole entity.
 * They create an instance, fill it from an IDataReader by column ordinal or by column name, list
 * the columns to select, and build the insert and update value lists. Ordinal loading reads
 * columns in the order the select lists add names, so the two must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Leafing.Data.Model.Member;
using Leafing.Data.Builder.Clause;


namespace DataMappers
{
    /// <summary>
    /// Casts obj to SystemTime, so passing any other type throws InvalidCastException. A null value
    /// is stored as a null Name.
    /// </summary>
    public class SystemTimeNameHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.SystemTime)obj).Name = (string)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.SystemTime)obj).Name;
        }
    }
    
    /// <summary>
    /// Unboxing to a non-nullable DateTime means a null value throws instead of storing a default.
    /// </summary>
    public class SystemTimeCreatedOnHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.SystemTime)obj).CreatedOn = (System.DateTime)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.SystemTime)obj).CreatedOn;
        }
    }
    
    /// <summary>
    /// UpdatedOn is nullable, so a null value is stored as null, unlike CreatedOn and SavedOn.
    /// </summary>
    public class SystemTimeUpdatedOnHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.SystemTime)obj).UpdatedOn = (System.DateTime?)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.SystemTime)obj).UpdatedOn;
        }
    }
    
    public class SystemTimeSavedOnHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.SystemTime)obj).SavedOn = (System.DateTime)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.SystemTime)obj).SavedOn;
        }
    }
    
    /// <summary>
    /// Handles TheAge rows, keyed on Id. It has no relation members, so the four relation loaders
    /// stay empty.
    /// </summary>
    public class TheAgeDbHandler : Leafing.Data.Model.Handler.EmitObjectHandlerBase, Leafing.Data.Model.Handler.IDbObjectHandler
    {
        public override System.Object CreateInstance()
        {
            return new global::OrmCommon.TheAge();
        }
        protected override void LoadSimpleValuesByIndex(object o, IDataReader dr)
        {
            var ageObj = (global::OrmCommon.TheAge)o;
                    // GetInt64 and GetInt32 need the provider's column types to match exactly. A
                    // DBNull in either column throws.
                    ageObj.Id = dr.GetInt64(0);
                    ageObj.Age = dr.GetInt32(1);
        }
        protected override void LoadSimpleValuesByName(object o, IDataReader dr)
        {
            var ageObj = (global::OrmCommon.TheAge)o;
                    // Unboxing casts fail if the provider returns a different boxed type, such as
                    // an Int32 for Id, or DBNull.
                    ageObj.Id = (System.Int64)dr["Id"];
                    ageObj.Age = (System.Int32)dr["Age"];
        }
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
        protected override Object GetKeyValueDirect(Object o)
        {
            var ageObj = (global::OrmCommon.TheAge)o;
            return ageObj.Id;
        }
        /// <summary>
        /// Dictionary.Add throws if the caller's dictionary already holds an "Id" entry.
        /// </summary>
        protected override void GetKeyValuesDirect(Dictionary<string, object> dic, Object o)
        {
            var ageObj = (global::OrmCommon.TheAge)o;
            dic.Add("Id", ageObj.Id);
        }
        protected override void SetKeyValueDirect(object obj, object key)
        {
            var ageObj = (global::OrmCommon.TheAge)obj;
            // Convert.ToInt64 accepts any convertible key, so an int 5 or the string "5" both
            // become 5L. User's key setter instead uses a plain cast.
            ageObj.Id = Convert.ToInt64(key);
        }
        /// <summary>
        /// Each entry pairs a column name with a null second value. The lazy and no-lazy lists are
        /// identical because TheAge has no lazy members.
        /// </summary>
        protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys)
        {
            keys.Add(new KeyValuePair<string, string>("Id", null));
            keys.Add(new KeyValuePair<string, string>("Age", null));
        }
        protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys)
        {
            keys.Add(new KeyValuePair<string, string>("Id", null));
            keys.Add(new KeyValuePair<string, string>("Age", null));
        }
        /// <summary>
        /// Only Age is added, at index 0. Id is left out of the inserted values and has no index of
        /// its own.
        /// </summary>
        protected override void SetValuesForInsertDirect(List<KeyOpValue> values, Object o)
        {
            var ageObj = (global::OrmCommon.TheAge)o;
            values.Add(NewKeyValue(0, ageObj.Age));
        }
        /// <summary>
        /// The update list also carries only Age, so Id is never written by an update.
        /// </summary>
        protected override void SetValuesForUpdateDirect(List<KeyOpValue> values, Object o)
        {
            var ageObj = (global::OrmCommon.TheAge)o;
            values.Add(NewKeyValue(0, ageObj.Age));
        }
    }
    
    public class TheAgeIdHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.TheAge)obj).Id = (System.Int64)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.TheAge)obj).Id;
        }
    }
    
    public class TheAgeAgeHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.TheAge)obj).Age = (System.Int32)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.TheAge)obj).Age;
        }
    }
    
    /// <summary>
    /// Handles User rows, keyed on the string Name rather than on a numeric id.
    /// </summary>
    public class UserDbHandler : Leafing.Data.Model.Handler.EmitObjectHandlerBase, Leafing.Data.Model.Handler.IDbObjectHandler
    {
        public override System.Object CreateInstance()
        {
            return new global::OrmCommon.User();
        }
        protected override void LoadSimpleValuesByIndex(object o, IDataReader dr)
        {
            var userObj = (global::OrmCommon.User)o;
                    // GetString and GetDateTime throw on DBNull, so all three columns must hold
                    // values for ordinal loading to succeed.
                    userObj.Name = dr.GetString(0);
                    userObj.Password = dr.GetString(1);
                    userObj.JoinDate = dr.GetDateTime(2);
        }
        protected override void LoadSimpleValuesByName(object o, IDataReader dr)
        {
            var userObj = (global::OrmCommon.User)o;
                    userObj.Name = (System.String)dr["Name"];
                    userObj.Password = (System.String)dr["Password"];
                    userObj.JoinDate = (System.DateTime)dr["JoinDate"];
        }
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
        /// <summary>
        /// The key is the Name property itself, so renaming a user changes its identity.
        /// </summary>
        protected override Object GetKeyValueDirect(Object o)
        {
            var userObj = (global::OrmCommon.User)o;
            return userObj.Name;
        }
        protected override void GetKeyValuesDirect(Dictionary<string, object> dic, Object o)
        {
            var userObj = (global::OrmCommon.User)o;
            dic.Add("Name", userObj.Name);
        }
        protected override void SetKeyValueDirect(object obj, object key)
        {
            var userObj = (global::OrmCommon.User)obj;
            // A plain cast, so a key of any type other than string throws InvalidCastException. A
            // null key sets Name to null.
            userObj.Name = (System.String)key;
        }
        protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys)
        {
            keys.Add(new KeyValuePair<string, string>("Name", null));
            keys.Add(new KeyValuePair<string, string>("Password", null));
            keys.Add(new KeyValuePair<string, string>("JoinDate", null));
        }
        protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys)
        {
            keys.Add(new KeyValuePair<string, string>("Name", null));
            keys.Add(new KeyValuePair<string, string>("Password", null));
            keys.Add(new KeyValuePair<string, string>("JoinDate", null));
        }
        /// <summary>
        /// Unlike TheAge, the key Name is included at index 0, so the caller must supply it before
        /// insert.
        /// </summary>
        protected override void SetValuesForInsertDirect(List<KeyOpValue> values, Object o)
        {
            var userObj = (global::OrmCommon.User)o;
            values.Add(NewKeyValue(0, userObj.Name));
            values.Add(NewKeyValue(1, userObj.Password));
            values.Add(NewKeyValue(2, userObj.JoinDate));
        }
        /// <summary>
        /// Name, at index 0, is skipped because it is the key. Password and JoinDate keep indexes 1
        /// and 2, the same as on insert.
        /// </summary>
        protected override void SetValuesForUpdateDirect(List<KeyOpValue> values, Object o)
        {
            var userObj = (global::OrmCommon.User)o;
            values.Add(NewKeyValue(1, userObj.Password));
            values.Add(NewKeyValue(2, userObj.JoinDate));
        }
    }
    
    /// <summary>
    /// Member handler for User.Name. A non-string value throws on the cast.
    /// </summary>
    public class UserNameHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.User)obj).Name = (System.String)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.User)obj).Name;
        }
    }
    
    public class UserPasswordHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.User)obj).Password = (System.String)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.User)obj).Password;
        }
    }
    
    /// <summary>
    /// Unboxing to DateTime means a null value throws rather than clearing JoinDate.
    /// </summary>
    public class UserJoinDateHandler : IMemberHandler
    {
        public void SetValue(object obj, object value)
        {
            ((global::OrmCommon.User)obj).JoinDate = (System.DateTime)value;
        }

        public object GetValue(object obj)
        {
            return ((global::OrmCommon.User)obj).JoinDate;
        }
    }
}

namespace OrmCommon {
    /// <summary>
    /// Members take the implicit values Manager = 0, Worker = 1 and Client = 2. Reordering them
    /// changes any stored numeric values.
    /// </summary>
    [Serializable]
    public enum UserRole {
        Manager,
        Worker,
        Client,
    }
}
