namespace DataMappers
{
	public partial class CategoryPlaceholderMemberHandler : Leafing.Data.Model.Member.IMemberHandler {
	}
}
