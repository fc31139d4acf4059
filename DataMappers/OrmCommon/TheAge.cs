/*
 * Model with a single int Age whose Id comes from DbObjectModel, mapped by its named handler.
 */
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.TheAgeDbHandler))]
    public class TheAge : DbObjectModel<TheAge>
    {
        public int Age { get; set; }
    }
}
