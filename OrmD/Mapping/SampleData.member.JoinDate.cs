/*
 * Reads and writes SampleData.JoinDate through untyped objects; SetValue throws unless the value
 * is a boxed DateTime.
 */
using System;
using Leafing.Data.Model.Member;
namespace Mapping
{
	public class JoinDateMemberHandler : IMemberHandler
	{
		public JoinDateMemberHandler()
		{
		}
		public void SetValue(object obj, object value)
		{
			((global::OrmD.SampleData)obj).JoinDate = (DateTime)value;
		}
		public object GetValue(object obj)
		{
			return ((global::OrmD.SampleData)obj).JoinDate;
		}
	}
}
