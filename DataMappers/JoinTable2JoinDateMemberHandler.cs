namespace DataMappers
{
	/// <summary>
	/// Gets and sets JoinDate on a JoinTable2; value must be a boxed DateTime, or the unbox throws.
	/// </summary>
	public class JoinTable2JoinDateMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.JoinTable2)obj).JoinDate = (global::System.DateTime)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.JoinTable2)obj).JoinDate;
		}
	}
}
