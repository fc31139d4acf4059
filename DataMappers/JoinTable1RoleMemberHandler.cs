namespace DataMappers
{
	/// <summary>
	/// Gets and sets Role on a JoinTable1, unboxing value to the UserRole enum before storing it.
	/// </summary>
	public class JoinTable1RoleMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.JoinTable1)obj).Role = (global::OrmCommon.UserRole)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.JoinTable1)obj).Role;
		}
	}
}
