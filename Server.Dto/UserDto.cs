/*
 * Carries one user account's data, password included, across a serialization boundary.
 * DataContract and DataMember mark all nine properties for data contract serialization, and
 * Serializable also allows runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Server.Dto
{
    [Serializable]
    [DataContract]
    public class UserDto
    {
        [DataMember]
        public virtual long Id { get; set; }
        [DataMember]
        public virtual string LoginName { get; set; }
        [DataMember]
        public virtual string LoginPassword { get; set; }
        [DataMember]
        public virtual bool Enabled { get; set; }
        [DataMember]
        public virtual string RealName { get; set; }
        [DataMember]
        public virtual string JobNumber { get; set; }
        [DataMember]
        public virtual string PhoneNumber { get; set; }
        [DataMember]
        public virtual DateTime CreatedOn { get; set; }
        /// <summary>
        /// Nullable, so a user who was never updated can carry null here, unlike CreatedOn.
        /// </summary>
        [DataMember]
        public virtual DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// This is the only constructor. It copies each argument unchanged with no validation, and
        /// because it exists C# adds no parameterless constructor.
        /// </summary>
        public UserDto(long id,
            string loginName,
            string loginPassword,
            bool enabled,
            string realName,
            string jobNumber,
            string phoneNumber,
            DateTime createdOn,
            DateTime? updatedOn)
        {
            this.Id = id;
            this.LoginName = loginName;
            this.LoginPassword = loginPassword;
            this.Enabled = enabled;
            this.RealName = realName;
            this.JobNumber = jobNumber;
            this.PhoneNumber = phoneNumber;
            this.CreatedOn = createdOn;
            this.UpdatedOn = updatedOn;
        }
    }
}
