/*
 * Gets and sets BookName on a BookInfo passed as object; any other object type makes the cast
 * throw.
 */
namespace DataMappers
{
	public class BookNameMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.BookInfo)obj).BookName = (global::System.String)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.BookInfo)obj).BookName;
		}
	}
}
