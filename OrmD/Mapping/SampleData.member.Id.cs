/*
 * Gets and sets SampleData.Id as object; SetValue unboxes exactly, so a boxed int 1 throws.
 */
using Leafing.Data.Model.Member;
namespace Mapping
{
	public class IdMemberHandler : IMemberHandler
	{
		public IdMemberHandler()
		{
		}
		public void SetValue(object obj, object value)
		{
			((global::OrmD.SampleData)obj).Id = (long)value;
		}
		public object GetValue(object obj)
		{
			return ((global::OrmD.SampleData)obj).Id;
		}
	}
}
