/*
 * Reads and writes SampleData.Enabled through untyped objects; SetValue throws on null or a
 * non-bool value.
 */
using Leafing.Data.Model.Member;
namespace Mapping
{
	public class EnabledMemberHandler : IMemberHandler
	{
		public EnabledMemberHandler()
		{
		}
		public void SetValue(object obj, object value)
		{
			((global::OrmD.SampleData)obj).Enabled = (bool)value;
		}
		public object GetValue(object obj)
		{
			return ((global::OrmD.SampleData)obj).Enabled;
		}
	}
}
