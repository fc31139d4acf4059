namespace DataMappers
{
	/// <summary>
	/// Gets and sets Id on a JoinTable2; value must be a boxed Int64, or the unbox throws.
	/// </summary>
	public class JoinTable2IdMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.JoinTable2)obj).Id = (global::System.Int64)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.JoinTable2)obj).Id;
		}
	}
}
