/*
 * Gets and sets BuyDate on a BookInfo passed as object, casting the incoming value to the member's
 * type.
 */
namespace DataMappers
{
	public class BuyDateMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.BookInfo)obj).BuyDate = (global::System.Date)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.BookInfo)obj).BuyDate;
		}
	}
}
