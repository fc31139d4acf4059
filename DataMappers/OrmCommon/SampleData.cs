/*
 * Declares a persisted SampleData record with five auto properties, whose instances are handled by
 * DataMappers.SampleDataObjectHandler as named in its attribute.
 */
using System;
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.SampleDataObjectHandler))]
    public class SampleData : DbObjectModel<SampleData>
    {
        public string Name { get; set; }
        public UserRole Role { get; set; }
        public DateTime JoinDate { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Unlike JoinDate and Enabled, this value-type property can hold null.
        /// </summary>
        public int? NullInt { get; set; }
    }
}
