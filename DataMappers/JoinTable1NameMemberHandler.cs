namespace DataMappers
{
	/// <summary>
	/// Gets and sets Name on a JoinTable1 passed as object; any other object type makes either cast
	/// throw.
	/// </summary>
	public class JoinTable1NameMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.JoinTable1)obj).Name = (global::System.String)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.JoinTable1)obj).Name;
		}
	}
}
