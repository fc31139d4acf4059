namespace DataMappers
{
	/// <summary>
	/// Gets and sets StartDate on a DateAndTime passed as object, casting the incoming value to the
	/// member's type.
	/// </summary>
	public class StartDateMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.DateAndTime)obj).StartDate = (global::System.Date)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.DateAndTime)obj).StartDate;
		}
	}
}
