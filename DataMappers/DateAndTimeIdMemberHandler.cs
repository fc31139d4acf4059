namespace DataMappers
{
	/// <summary>
	/// Gets and sets Id on a DateAndTime; value must be a boxed Int64, or the unbox throws.
	/// </summary>
	public class DateAndTimeIdMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.DateAndTime)obj).Id = (global::System.Int64)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.DateAndTime)obj).Id;
		}
	}
}
