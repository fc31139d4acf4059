namespace DataMappers
{
	/// <summary>
	/// Gets and sets EnumName on a JoinTable2 passed as object; a null value is stored as null.
	/// </summary>
	public class JoinTable2EnumNameMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.JoinTable2)obj).EnumName = (global::System.String)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.JoinTable2)obj).EnumName;
		}
	}
}
