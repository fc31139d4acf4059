/*
 * Named model whose Id comes from DbObjectModel, mapped by the handler it names.
 */
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.CategoryDbHandler))]
    public class Category : DbObjectModel<Category>
    {
        public string Name { get; set; }
    }
}
