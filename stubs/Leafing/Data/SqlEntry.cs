// Stand-in for the Leafing ORM library: SQL statements, parameters and column values.
using System.Collections.Generic;
using Leafing.Data.Builder.Clause;

namespace Leafing.Data
{
    public class DataParameter
    {
        public readonly string Name;
        public readonly object Value;

        public DataParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}

namespace Leafing.Data.SqlEntry
{
    public class SqlStatement
    {
        public readonly string SqlCommandText;
        public readonly DataParameter[] Parameters;

        public SqlStatement(string sqlCommandText, params DataParameter[] parameters)
        {
            SqlCommandText = sqlCommandText;
            Parameters = parameters;
        }
    }

    /// <summary>
    /// The list handed to a handler's SetValuesForUpdateDirect.
    /// </summary>
    public class KeyValueCollection : List<KeyOpValue>
    {
    }
}

namespace Leafing.Data.Builder.Clause
{
    /// <summary>
    /// A column and the value written to it.
    /// </summary>
    public class KeyOpValue
    {
        public readonly string Key;
        public readonly object Value;

        public KeyOpValue(string key, object value)
        {
            Key = key;
            Value = value;
        }
    }
}
