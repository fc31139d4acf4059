namespace DataMappers
{
	/// <summary>
	/// Gets and sets Count on a BookInfo; value must be a boxed Int64, or the unbox throws.
	/// </summary>
	public class CountMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.BookInfo)obj).Count = (global::System.Int64)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.BookInfo)obj).Count;
		}
	}
}
