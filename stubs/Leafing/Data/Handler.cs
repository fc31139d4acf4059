// Stand-in for the Leafing ORM library: the handler base the generated object handlers derive from,
// the mapping it gives the provider, and how a model type finds its handler.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Leafing.Data.Builder.Clause;
using Leafing.Data.Definition;
using Leafing.Data.SqlEntry;

namespace Leafing.Data.Model.Member
{
    public interface IMemberHandler
    {
    }
}

namespace Leafing.Data.Model.Handler
{
    public interface IDbObjectHandler
    {
        object CreateInstance();
    }

    public abstract class EmitObjectHandlerBase : IDbObjectHandler
    {
        private Type modelType;
        private List<KeyValuePair<string, string>> columns;
        private List<string> memberColumns;
        private string columnDefinitions;

        public abstract object CreateInstance();

        protected abstract void LoadSimpleValuesByIndex(object o, IDataReader dr);

        protected abstract void LoadSimpleValuesByName(object o, IDataReader dr);

        /// <summary>
        /// The relation loaders are empty here, so related objects are filled only if a handler
        /// overrides them; Leafing loads relations such as HasMany and BelongsTo itself.
        /// </summary>
        protected virtual void LoadRelationValuesByIndex(object o, IDataReader dr) { }

        protected virtual void LoadRelationValuesByName(object o, IDataReader dr) { }

        protected virtual void LoadRelationValuesByIndexNoLazy(object o, IDataReader dr) { }

        protected virtual void LoadRelationValuesByNameNoLazy(object o, IDataReader dr) { }

        protected abstract object GetKeyValueDirect(object o);

        protected abstract void GetKeyValuesDirect(Dictionary<string, object> dic, object o);

        protected abstract void SetKeyValueDirect(object obj, object key);

        protected abstract void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys);

        protected abstract void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys);

        protected virtual void SetValuesForInsertDirect(List<KeyOpValue> values, object o) { }

        protected virtual void SetValuesForUpdateDirect(List<KeyOpValue> values, object o) { }

        /// <summary>
        /// The index counts the select columns without the generated key.
        /// </summary>
        protected KeyOpValue NewKeyValue(int index, object value)
        {
            return new KeyOpValue(MemberColumns[index], value);
        }

        /// <summary>
        /// Special value 2, the only one the handlers use, is the current time.
        /// </summary>
        protected KeyOpValue NewSpKeyValueDirect(int index, int specialValue)
        {
            return NewKeyValue(index, DateTime.Now);
        }

        /// <summary>
        /// Adds the value when the object keeps no change marks, or marked this column.
        /// </summary>
        protected void AddKeyValue(List<KeyOpValue> values, object obj, string column, int index, object value)
        {
            HashSet<string> marks = obj is IChangeMarks ? ((IChangeMarks)obj).UpdatedColumns : null;
            if (marks == null || marks.Contains(column))
            {
                values.Add(NewKeyValue(index, value));
            }
        }

        protected object GetNullable(object value, int length)
        {
            return value == DBNull.Value ? null : value;
        }

        internal Type ModelType
        {
            get { return modelType ?? (modelType = CreateInstance().GetType()); }
        }

        internal string TableName
        {
            get
            {
                var table = (DbTableAttribute)Attribute.GetCustomAttribute(ModelType, typeof(DbTableAttribute));
                return table != null ? table.TableName : ModelType.Name;
            }
        }

        /// <summary>
        /// The database-generated key of a DbObjectModel; null for other models.
        /// </summary>
        internal string KeyColumn
        {
            // Only DbObjectModel types get a key here, and it is always the Id column; Leafing
            // also takes keys marked with [DbKey] on members of plain IDbObject models, and this
            // stub has no such attribute.
            get { return typeof(IChangeMarks).IsAssignableFrom(ModelType) ? "Id" : null; }
        }

        /// <summary>
        /// The select list: column name, and the member name where it differs.
        /// </summary>
        internal List<KeyValuePair<string, string>> Columns
        {
            get
            {
                if (columns == null)
                {
                    var keys = new List<KeyValuePair<string, string>>();
                    SetValuesForSelectDirect(keys);
                    columns = keys;
                }
                return columns;
            }
        }

        internal List<string> MemberColumns
        {
            get { return memberColumns ?? (memberColumns = Columns.Select(c => c.Key).Where(c => c != KeyColumn).ToList()); }
        }

        /// <summary>
        /// The table's columns with their types, as CREATE TABLE lists them.
        /// </summary>
        internal string ColumnDefinitions
        {
            get { return columnDefinitions ?? (columnDefinitions = string.Join(",", Columns.Select(ColumnDefinition))); }
        }

        private string ColumnDefinition(KeyValuePair<string, string> column)
        {
            if (column.Key == KeyColumn)
            {
                return "[" + column.Key + "] INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            ModelMember member = ModelMember.Find(ModelType, column.Value ?? column.Key);
            return "[" + column.Key + "] " + (member == null ? "" : ModelMember.SqlType(member.Type));
        }

        internal object Load(IDataReader dr, bool byName)
        {
            object o = CreateInstance();
            if (byName)
            {
                LoadSimpleValuesByName(o, dr);
                LoadRelationValuesByName(o, dr);
            }
            else
            {
                LoadSimpleValuesByIndex(o, dr);
                LoadRelationValuesByIndex(o, dr);
            }
            ClearMarks(o);
            return o;
        }

        internal List<KeyOpValue> InsertValues(object o)
        {
            var values = new List<KeyOpValue>();
            SetValuesForInsertDirect(values, o);
            return values;
        }

        internal List<KeyOpValue> UpdateValues(object o)
        {
            var values = new KeyValueCollection();
            SetValuesForUpdateDirect(values, o);
            return values;
        }

        internal object GetKey(object o)
        {
            return GetKeyValueDirect(o);
        }

        internal void SetKey(object o, object key)
        {
            SetKeyValueDirect(o, key);
        }

        internal static void ClearMarks(object o)
        {
            HashSet<string> marks = o is IChangeMarks ? ((IChangeMarks)o).UpdatedColumns : null;
            if (marks != null)
            {
                marks.Clear();
            }
        }
    }

    /// <summary>
    /// Finds a model type's handler: its [InstanceHandler]; else a handler in the program's folder
    /// whose CreateInstance makes that type; else one built by reflection.
    /// </summary>
    internal static class ObjectInfo
    {
        private static readonly Dictionary<Type, EmitObjectHandlerBase> handlers = new Dictionary<Type, EmitObjectHandlerBase>();

        public static EmitObjectHandlerBase GetHandler(Type type)
        {
            lock (handlers)
            {
                EmitObjectHandlerBase handler;
                if (!handlers.TryGetValue(type, out handler))
                {
                    var attribute = (InstanceHandlerAttribute)Attribute.GetCustomAttribute(type, typeof(InstanceHandlerAttribute));
                    // This stub never generates handler code: a model without [InstanceHandler]
                    // gets the first matching handler found in the folder's assemblies, or else a
                    // reflection handler, while Leafing builds a handler for such a model itself.
                    handler = attribute != null
                        ? (EmitObjectHandlerBase)Activator.CreateInstance(attribute.Type)
                        : FolderHandlers().FirstOrDefault(h => h.ModelType == type) ?? new ReflectionHandler(type);
                    handlers[type] = handler;
                }
                return handler;
            }
        }

        private static IEnumerable<EmitObjectHandlerBase> FolderHandlers()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                if (!file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = Assembly.Load(AssemblyName.GetAssemblyName(file)).GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                foreach (Type t in types)
                {
                    if (t != null && !t.IsAbstract && typeof(IDbObjectHandler).IsAssignableFrom(t)
                        && typeof(EmitObjectHandlerBase).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                    {
                        yield return (EmitObjectHandlerBase)Activator.CreateInstance(t);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The handler of a model that names none: its public fields and properties are the columns.
    /// </summary>
    internal class ReflectionHandler : EmitObjectHandlerBase
    {
        private readonly Type type;
        private readonly List<ModelMember> members;

        public ReflectionHandler(Type type)
        {
            this.type = type;
            members = ModelMember.All(type).OrderBy(m => m.Name != "Id").ToList();
        }

        private bool Keyed
        {
            get { return KeyColumn != null; }
        }

        /// <summary>
        /// The members written on insert and update: all but the generated key.
        /// </summary>
        private List<ModelMember> Written
        {
            get { return members.Skip(Keyed ? 1 : 0).ToList(); }
        }

        public override object CreateInstance()
        {
            return Activator.CreateInstance(type);
        }

        protected override void LoadSimpleValuesByIndex(object o, IDataReader dr)
        {
            for (int i = 0; i < members.Count; i++)
            {
                members[i].SetValue(o, dr[i]);
            }
        }

        protected override void LoadSimpleValuesByName(object o, IDataReader dr)
        {
            foreach (ModelMember member in members)
            {
                member.SetValue(o, dr[member.Name]);
            }
        }

        protected override object GetKeyValueDirect(object o)
        {
            return Keyed ? members[0].GetValue(o) : null;
        }

        protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o)
        {
            if (Keyed)
            {
                dic.Add(members[0].Name, members[0].GetValue(o));
            }
        }

        protected override void SetKeyValueDirect(object obj, object key)
        {
            if (Keyed)
            {
                members[0].SetValue(obj, key);
            }
        }

        protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys)
        {
            keys.AddRange(members.Select(m => new KeyValuePair<string, string>(m.Name, null)));
        }

        protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys)
        {
            SetValuesForSelectDirect(keys);
        }

        protected override void SetValuesForInsertDirect(List<KeyOpValue> values, object o)
        {
            List<ModelMember> written = Written;
            for (int i = 0; i < written.Count; i++)
            {
                values.Add(NewKeyValue(i, written[i].GetValue(o)));
            }
        }

        protected override void SetValuesForUpdateDirect(List<KeyOpValue> values, object o)
        {
            List<ModelMember> written = Written;
            for (int i = 0; i < written.Count; i++)
            {
                AddKeyValue(values, o, written[i].Name, i, written[i].GetValue(o));
            }
        }
    }

    /// <summary>
    /// A model's public field or read-write property.
    /// </summary>
    internal class ModelMember
    {
        public readonly string Name;
        public readonly Type Type;
        private readonly PropertyInfo property;
        private readonly FieldInfo field;

        private ModelMember(PropertyInfo property, FieldInfo field)
        {
            this.property = property;
            this.field = field;
            Name = property != null ? property.Name : field.Name;
            Type = property != null ? property.PropertyType : field.FieldType;
        }

        public static List<ModelMember> All(Type type)
        {
            var list = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => new ModelMember(null, f)).ToList();
            list.AddRange(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .Select(p => new ModelMember(p, null)));
            return list;
        }

        public static ModelMember Find(Type type, string name)
        {
            return All(type).FirstOrDefault(m => m.Name == name);
        }

        public static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum || type == typeof(int) || type == typeof(short) || type == typeof(byte))
            {
                return "INT";
            }
            if (type == typeof(long))
            {
                return "INTEGER";
            }
            if (type == typeof(bool))
            {
                return "BOOLEAN";
            }
            if (type == typeof(DateTime))
            {
                return "DATETIME";
            }
            if (type == typeof(Date))
            {
                return "DATE";
            }
            if (type == typeof(Time))
            {
                return "TIME";
            }
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
            {
                return "REAL";
            }
            return "TEXT";
        }

        public object GetValue(object o)
        {
            return property != null ? property.GetValue(o, null) : field.GetValue(o);
        }

        public void SetValue(object o, object value)
        {
            Type target = Nullable.GetUnderlyingType(Type) ?? Type;
            if (value == DBNull.Value || value == null)
            {
                value = null;
            }
            else if (target.IsEnum)
            {
                value = Enum.ToObject(target, value);
            }
            else if (!target.IsInstanceOfType(value) && value is IConvertible)
            {
                value = Convert.ChangeType(value, target);
            }
            if (property != null)
            {
                property.SetValue(o, value, null);
            }
            else
            {
                field.SetValue(o, value);
            }
        }
    }
}
