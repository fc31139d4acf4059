/*
 * Has the same members as JoinTable1 plus an EnumName string kept beside the Role enum, and is
 * mapped by its own named handler.
 */
using System;
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.JoinTable2DbHandler))]
    public class JoinTable2 : IDbObject
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public UserRole Role { get; set; }
        public DateTime JoinDate { get; set; }
        public int Age { get; set; }
        public string EnumName { get; set; }
    }
}
