// Stand-in for the Leafing ORM library: the model base class and mapping attributes the project uses.
using System;
using System.Collections.Generic;

namespace Leafing.Data.Definition
{
    public interface IDbObject
    {
    }

    internal interface IChangeMarks
    {
        /// <summary>Null when the object keeps no change marks.</summary>
        HashSet<string> UpdatedColumns { get; }
    }

    /// <summary>
    /// A model whose Id is the key the database generates.
    /// </summary>
    [Serializable]
    public abstract class DbObjectModel<T> : IDbObject, IChangeMarks where T : DbObjectModel<T>
    {
        [NonSerialized]
        private HashSet<string> updatedColumns;

        public long Id { get; set; }

        HashSet<string> IChangeMarks.UpdatedColumns
        {
            get { return updatedColumns; }
        }

        protected void m_InitUpdateColumns()
        {
            updatedColumns = new HashSet<string>();
        }

        protected void m_ColumnUpdated(string columnName)
        {
            if (updatedColumns != null)
            {
                updatedColumns.Add(columnName);
            }
        }

        public void Save()
        {
            if (Id == 0)
            {
                DbEntry.Provider.Insert(this);
            }
            else
            {
                DbEntry.Provider.Update(this);
            }
        }

        public void Delete()
        {
            DbEntry.Provider.Delete(this);
        }

        public static T FindById(long id)
        {
            return DbEntry.Provider.FindById<T>(id);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DbTableAttribute : Attribute
    {
        public readonly string TableName;

        public DbTableAttribute(string tableName)
        {
            TableName = tableName;
        }
    }

    /// <summary>
    /// Nothing in this stub reads this attribute, so no object cache is kept, unlike Leafing, where
    /// it turns on caching of the model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CacheableAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class InstanceHandlerAttribute : Attribute
    {
        public readonly Type Type;

        public InstanceHandlerAttribute(Type type)
        {
            Type = type;
        }
    }

    /// <summary>
    /// Max is read nowhere here, and every string column is created as TEXT with no size limit,
    /// while Leafing sizes the column from it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LengthAttribute : Attribute
    {
        public readonly int Max;

        public LengthAttribute(int max)
        {
            Max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SpecialNameAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class StringColumnAttribute : Attribute
    {
        public bool IsUnicode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AllowNullAttribute : Attribute
    {
    }
}
