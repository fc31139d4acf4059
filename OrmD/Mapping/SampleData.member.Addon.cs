/*
 * Reads and writes SampleData.Addon through untyped objects; SetValue throws on a non-string
 * value.
 */
using Leafing.Data.Model.Member;
namespace Mapping
{
	public class AddonMemberHandler : IMemberHandler
	{
		public AddonMemberHandler()
		{
		}
		public void SetValue(object obj, object value)
		{
			((global::OrmD.SampleData)obj).Addon = (string)value;
		}
		public object GetValue(object obj)
		{
			return ((global::OrmD.SampleData)obj).Addon;
		}
	}
}
