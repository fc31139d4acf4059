namespace DataMappers
{
	/// <summary>
	/// Gets and sets StartTime on a DateAndTime passed as object, casting the incoming value to the
	/// member's type.
	/// </summary>
	public class StartTimeMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.DateAndTime)obj).StartTime = (global::System.Time)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.DateAndTime)obj).StartTime;
		}
	}
}
