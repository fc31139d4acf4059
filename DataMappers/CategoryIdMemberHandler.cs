namespace DataMappers
{
	/// <summary>
	/// Gets and sets Id on a Category; value must be a boxed Int64, and a boxed Int32 fails the
	/// unbox.
	/// </summary>
	public class CategoryIdMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
		public void SetValue(object obj, object value) {
			((global::OrmCommon.Category)obj).Id = (global::System.Int64)value;
		}
	
		public object GetValue(object obj) {
			return ((global::OrmCommon.Category)obj).Id;
		}
	}
}
