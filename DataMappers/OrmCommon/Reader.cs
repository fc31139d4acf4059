/*
 * Named model whose Id comes from DbObjectModel, mapped by its named handler.
 */
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.ReaderObjectHandler))]
    public class Reader : DbObjectModel<Reader>
    {
        public string Name { get; set; }
    }
}
