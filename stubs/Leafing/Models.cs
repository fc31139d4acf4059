// Stand-in for the Leafing ORM library: the model types it ships, with the members the project sets.
using System;
using Leafing.Data.Definition;

namespace Leafing.Extra.Logging
{
    /// <summary>
    /// The system log's table.
    /// </summary>
    public class LeafingLog : DbObjectModel<LeafingLog>
    {
        public string Message { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}

namespace Leafing.Membership
{
    public class DbEntryMembershipUser : DbObjectModel<DbEntryMembershipUser>
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public int PasswordFormat { get; set; }
        public string PasswordSalt { get; set; }
        public string Email { get; set; }
        public string LoweredEmail { get; set; }
        public string PasswordQuestion { get; set; }
        public string PasswordAnswer { get; set; }
        public bool IsApproved { get; set; }
        public bool IsLockedOut { get; set; }
        public DateTime LastLoginDate { get; set; }
        public DateTime LastPasswordChangedDate { get; set; }
        public DateTime LastLockoutDate { get; set; }
        public int FailedCount { get; set; }
        public DateTime FailedStart { get; set; }
        public int FailedAnswerCount { get; set; }
        public DateTime FailedAnswerStart { get; set; }
        public string Comment { get; set; }
        public DateTime LastActivityDate { get; set; }
        public DateTime CreatedOn { get; set; }
    }

    public class DbEntryRole : DbObjectModel<DbEntryRole>
    {
        public string Name { get; set; }
    }
}
