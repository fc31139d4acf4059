/*
 * Maps DbEntryRole objects, which have two columns, Id and Name, to and from database rows.
 * CreateInstance yields an empty role, and either loader fills it from a data reader, by ordinal
 * (Id at 0, Name at 1) or by column name. The select lists give that same order. Insert and update
 * send only Name, at position 0, and leave Id to the key methods.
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
public class RoleHandler : EmitObjectHandlerBase, IDbObjectHandler {
    public RoleHandler(){}
    public override object CreateInstance() { return new DbEntryRole(); }
    /// <summary>
    /// Ordinals 0 and 1 must match the order of the two select lists below.
    /// </summary>
    protected override void LoadSimpleValuesByIndex(object o, IDataReader dr) {
        var obj = o as DbEntryRole;
        obj.Id = dr.GetInt64(0);
        obj.Name = dr.GetString(1);
        }
    /// <summary>
    /// The direct casts throw InvalidCastException if Name holds a DBNull or if Id is not stored as
    /// an Int64.
    /// </summary>
    protected override void LoadSimpleValuesByName(object o, IDataReader dr){
        var obj = o as DbEntryRole;
        obj.Id = (System.Int64)dr["Id"];
        obj.Name = (System.String)dr["Name"];
    }
    /// <summary>
    /// Roles have no relation fields, so these loaders load nothing.
    /// </summary>
    protected override void LoadRelationValuesByIndex(object o, IDataReader dr) {
    }
    protected override void LoadRelationValuesByName(object o, IDataReader dr) {
    }
    protected override void LoadRelationValuesByIndexNoLazy(object o, IDataReader dr) {
    }
    protected override void LoadRelationValuesByNameNoLazy(object o, IDataReader dr) {
    }
    protected override object GetKeyValueDirect(object o) {
        return (o as DbEntryRole).Id;
    }
    protected override void GetKeyValuesDirect(Dictionary<string, object> dic, object o) {
        var obj = o as DbEntryRole;
        dic.Add("Id", obj.Id);
        }
    /// <summary>
    /// Convert.ToInt64 turns a key such as an Int32 7 or a decimal 7 into 7L, and a null key
    /// becomes 0.
    /// </summary>
    protected override void SetKeyValueDirect(object obj, object key) {
        (obj as DbEntryRole).Id = Convert.ToInt64(key);
    }
    protected override void SetValuesForSelectDirect(List<KeyValuePair<string, string>> keys) {
        keys.Add(new KeyValuePair<string, string>("Id", null));
        keys.Add(new KeyValuePair<string, string>("Name", null));
    }
    protected override void SetValuesForSelectDirectNoLazy(List<KeyValuePair<string, string>> keys) {
        keys.Add(new KeyValuePair<string, string>("Id", null));
        keys.Add(new KeyValuePair<string, string>("Name", null));
    }
    protected override void SetValuesForInsertDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
        var obj = o as DbEntryRole;
        values.Add(NewKeyValue(0, obj.Name));
        }
    /// <summary>
    /// Position 0 is Name, as in the insert; Id never appears among the update values.
    /// </summary>
    protected override void SetValuesForUpdateDirect(List<Leafing.Data.Builder.Clause.KeyOpValue> values, object o) {
        var obj = o as DbEntryRole;
        AddKeyValue(values, obj, "Name", 0, obj.Name);
    }
}
}
