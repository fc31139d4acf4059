/*
 * Plain IDbObject model with a name, an age and a bool gender and no Id member, mapped by its
 * named handler.
 */
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.MKeyObjectHandler))]
    public class MKey : IDbObject
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public bool Gender { get; set; }
    }
}
