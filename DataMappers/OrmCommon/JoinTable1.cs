/*
 * Plain IDbObject model that declares its own Id next to a name, a UserRole, a join date and an
 * age, mapped by its named handler.
 */
using System;
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.JoinTable1DbHandler))]
    public class JoinTable1 : IDbObject
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public UserRole Role { get; set; }
        public DateTime JoinDate { get; set; }
        public int Age { get; set; }
    }
}
