/*
 * A serializable record whose attributes name the table "SampleData" and map IsAlive to column
 * "Enabled". Its constructors fill the fields, and ToString prints them after the Id inherited
 * from DbObject.
 */
using System;
using org.hanzify.llf.Data.Definition;

namespace Common {
    [Serializable()]
    [DbTable("SampleData")]
    public class TestItem : DbObject {
        public string Name;
        public UserRole Role;
        public DateTime JoinDate;
        [DbColumn("Enabled")]
        public bool IsAlive;
        [Exclude]
        public string AddOn = "Pass";

        /// <summary>
        /// Leaves every field at its default, except AddOn, which stays "Pass".
        /// </summary>
        public TestItem() { }
        public TestItem(string Name, UserRole Role, DateTime JoinDate, bool IsAlive) {
            this.Name = Name;
            this.Role = Role;
            this.JoinDate = JoinDate;
            this.IsAlive = IsAlive;
        }

        public override string ToString() {
            string output = "Item:{0},{1},{2},{3},{4},{5}";
            // Id is inherited from DbObject. AddOn is printed even though it is marked Exclude.
            output = string.Format(output, Id, Name, Role, JoinDate, IsAlive, AddOn);
            return output;
        }
    }
}
