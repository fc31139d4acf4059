/*
 * Named model whose Id comes from DbObjectModel, mapped by its named handler.
 */
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.PersonObjectHandler))]
    public class Person : DbObjectModel<Person>
    {
        public string Name { get; set; }
    }
}
