namespace DataMappers
{
	/// <summary>
	/// Gets and sets Age on a JoinTable1; value must be a boxed Int32, or the unbox throws.
	/// </summary>
	public class JoinTable1AgeMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.JoinTable1)obj).Age = (global::System.Int32)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.JoinTable1)obj).Age;
		}
	}
}
