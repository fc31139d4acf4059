/*
 * Carries one logged user action for data contract serialization: the user id, action, content and
 * a boolean result, all set through properties.
 */
using System;
using System.Runtime.Serialization;

namespace Server.Dto
{
    [Serializable]
    [DataContract]
    public class UserLogDto
    {
        [DataMember]
        public virtual long UserId { get; set; }
        [DataMember]
        public virtual string Action { get; set; }
        [DataMember]
        public virtual string Content { get; set; }
        [DataMember]
        public virtual bool Result { get; set; }
    }
}
