/*
 * Gives get and set access to a DbEntryRole's Id and Name through IMemberHandler, one class per
 * property. SetValue converts the value to the exact property type, so an Int32 passed for Id
 * throws InvalidCastException. A non-role object leaves the as cast null and throws
 * NullReferenceException.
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
public class RoleIdHandler : IMemberHandler {
    public RoleIdHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryRole).Id = (System.Int64)value; }
    public object GetValue(object obj) { return (obj as DbEntryRole).Id; }
}
public class RoleNameHandler : IMemberHandler {
    public RoleNameHandler(){}
    public void SetValue(object obj, object value) { (obj as DbEntryRole).Name = (System.String)value; }
    public object GetValue(object obj) { return (obj as DbEntryRole).Name; }
}
}
