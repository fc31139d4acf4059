/*
 * Holds one sample record whose fields carry table, column and length attributes from the
 * org.hanzify.llf data library; ToString prints them all after the Id inherited from DbObject.
 */
using System;
using org.hanzify.llf.Data;
using org.hanzify.llf.Data.Definition;

namespace OrmCommon
{
    [DbTable("SampleData")]
    public class MyData : DbObject
    {
        [MaxLengthAttribute(50)]
        public string Name;
        public UserRole Role;
        public DateTime JoinDate;
        [DbColumn("Enabled")]
        public bool IsAlive;
        public int? NullInt;

        /// <summary>
        /// AddOn starts as "Pass", and neither constructor sets it, so ToString shows "Pass" unless
        /// it is assigned later.
        /// </summary>
        [Exclude]
        public string AddOn = "Pass";

        public MyData()
        {
        }


        public MyData(
            string Name, UserRole Role, DateTime JoinDate, bool IsAlive,
            int? NullInt
        )
        {
            this.Name = Name;
            this.Role = Role;
            this.JoinDate = JoinDate;
            this.IsAlive = IsAlive;
            this.NullInt = NullInt;
        }

        public override string ToString()
        {
            // A null NullInt prints as "<NULL>" rather than an empty string.
            return string.Format("Item:{0},{1},{2},{3},{4},{5},{6}",
                Id, Name, Role, JoinDate, IsAlive, !NullInt.HasValue ? "<NULL>" : NullInt.ToString(), AddOn);
        }
    }
}
