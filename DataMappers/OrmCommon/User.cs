/*
 * Plain IDbObject model with a name, a password and a join date and no Id member, mapped by the
 * handler it names.
 */
using System;
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.UserDbHandler))]
    public class User : IDbObject
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public DateTime JoinDate { get; set; }
    }
}
