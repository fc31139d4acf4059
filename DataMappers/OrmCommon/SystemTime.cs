/*
 * Named model with three timestamps; only UpdatedOn is nullable, so it alone can be empty. Mapped
 * by its named handler.
 */
using System;
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.SystemTimeObjectHandler))]
    public class SystemTime : DbObjectModel<SystemTime>
    {
        public string Name { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public DateTime SavedOn { get; set; }
    }
}
