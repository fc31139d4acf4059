/*
 * Reads and writes SampleData.Next through untyped objects; SetValue throws unless given a boxed
 * int.
 */
using Leafing.Data.Model.Member;
namespace Mapping
{
	public class NextMemberHandler : IMemberHandler
	{
		public NextMemberHandler()
		{
		}
		public void SetValue(object obj, object value)
		{
			((global::OrmD.SampleData)obj).Next = (int)value;
		}
		public object GetValue(object obj)
		{
			return ((global::OrmD.SampleData)obj).Next;
		}
	}
}
