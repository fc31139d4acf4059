/*
 * Tests the ORM models and the sample programs against the database in each test's own temporary
 * folder from DatabaseTest. OnlyRow reads a whole table with raw SQL. RoundTrip drives save, find,
 * update and delete through the generic DbObjectModel statics. The sample programs are run by
 * reflection through RunMain, with their console input given as a string. Several asserts expect
 * the first row to get id 1, which holds only because each test starts in an empty folder.
 */
using System;
using System.Data;
using System.Linq;
using Leafing.Data;
using Leafing.Data.Definition;
using Leafing.Data.SqlEntry;
using Leafing.Membership;
using OrmCommon;
using Xunit;

namespace Backend.Tests
{
    public class OrmTests : DatabaseTest
    {
        private static DataRow OnlyRow(string table)
        {
            // The table name is spliced into the SQL inside brackets, so names with spaces work.
            DataTable rows = DbEntry.Provider.ExecuteDataset(new SqlStatement("SELECT * FROM [" + table + "]")).Tables[0];
            // Fails the test unless the table holds exactly one row, so callers can compare the
            // whole ItemArray.
            Assert.Equal(1, rows.Rows.Count);
            return rows.Rows[0];
        }

        /// <summary>
        /// Saves, finds back, saves a change and deletes a model through its handler.
        /// </summary>
        private static void RoundTrip<T>(T model, Func<T, object> state, Action<T> change) where T : DbObjectModel<T>
        {
            model.Save();
            // Save must assign the new row's id. Zero means nothing was inserted.
            Assert.NotEqual(0L, model.Id);
            T found = DbObjectModel<T>.FindById(model.Id);
            // The state projection is what gets compared, so each caller picks the members its
            // model maps.
            Assert.Equal(state(model), state(found));

            // The change must alter the projected state, or the NotEqual assert below fails.
            change(found);
            found.Save();
            Assert.Equal(state(found), state(DbObjectModel<T>.FindById(model.Id)));
            Assert.NotEqual(state(model), state(found));

            found.Delete();
            // After Delete, FindById is expected to give null, not throw.
            Assert.Null(DbObjectModel<T>.FindById(model.Id));
        }

        [Fact]
        public void OrmAAddsAPlayerGroupRowEachRun()
        {
            // Program is looked up by name in the assembly that holds PlayerGroup. Each run is
            // given one empty line as its console input.
            RunMain(typeof(OrmA.PlayerGroup).Assembly.GetType("OrmA.Program"), "\n");
            RunMain(typeof(OrmA.PlayerGroup).Assembly.GetType("OrmA.Program"), "\n");

            DataTable rows = DbEntry.Provider.ExecuteDataset(new SqlStatement("SELECT [Name],[Description] FROM [PlayerGroup]")).Tables[0];
            Assert.Equal(2, rows.Rows.Count);
            // Both runs must write the same Name and a Description that parses as a GUID. Because
            // the two descriptions differ, each run generated its own value.
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal("beijing", r["Name"]));
            Assert.All(rows.Rows.Cast<DataRow>(), r => Guid.Parse((string)r["Description"]));
            Assert.NotEqual(rows.Rows[0]["Description"], rows.Rows[1]["Description"]);
        }

        [Fact]
        public void OrmBPrintsTheDateAndTimeReadBackThenDeletesIt()
        {
            // The program is loaded by its assembly-qualified name and gets no input at all.
            string output = RunMain(Type.GetType("OrmB.Program, OrmB"), "");

            Assert.Contains("DateAndTime saved with id = 1", output);
            // The dates print as yyyy-MM-dd and times as hh:mm:ss, the format of Date and Time's
            // ToString.
            Assert.Contains("DateAndTime read as StartDate = 2008-07-22, StartTime = 12:30:50", output);
            // Only the message says id 1 was used. This assert shows that the program deleted that
            // row before it ended.
            Assert.Null(DateAndTime.FindById(1));
        }

        [Fact]
        public void OrmDPrintsWhetherSampleDataOneIsMissing()
        {
            Type program = Type.GetType("OrmD.Program, OrmD");
            // With an empty table the program prints True. Once a row with id 1 exists it prints
            // False.
            Assert.Equal("True", RunMain(program, "").Trim());

            // OrmD has its own SampleData type, unlike the OrmCommon one used in the later tests.
            var data = new OrmD.SampleData { Name = "tom", JoinDate = new DateTime(2008, 7, 22), Enabled = true, Addon = "a", Next = 3 };
            data.Save();

            Assert.Equal(1L, data.Id);
            Assert.Equal("False", RunMain(program, "").Trim());
            OrmD.SampleData found = OrmD.SampleData.FindById(1);
            // Comparing arrays checks all five members in one assert and shows them together when
            // it fails.
            Assert.Equal(new object[] { "tom", new DateTime(2008, 7, 22), true, "a", 3 },
                new object[] { found.Name, found.JoinDate, found.Enabled, found.Addon, found.Next });
        }

        [Fact]
        public void DbObjectModelsRoundTripThroughTheirHandlers()
        {
            RoundTrip(new TheAge { Age = 11 }, a => a.Age, a => a.Age = 12);
            RoundTrip(new Person { Name = "tom" }, p => p.Name, p => p.Name = "jerry");
            RoundTrip(new Reader { Name = "tom" }, r => r.Name, r => r.Name = "jerry");
            RoundTrip(new Category { Name = "books" }, c => c.Name, c => c.Name = "games");
            // The projection joins Date and Time text, so changing the time alters it: "2008-07-22
            // 12:30:50" becomes "2008-07-22 08:00:01".
            RoundTrip(new DateAndTime { StartDate = new Date(2008, 7, 22), StartTime = new Time(12, 30, 50) },
                d => d.StartDate + " " + d.StartTime, d => d.StartTime = new Time(8, 0, 1));
            // Joined with bars, the state starts as "tom|Worker|...|True|5". The change swaps the
            // role to Client and makes NullInt null, which string.Join writes as an empty field.
            RoundTrip(new SampleData { Name = "tom", Role = UserRole.Worker, JoinDate = new DateTime(2008, 7, 22), Enabled = true, NullInt = 5 },
                s => string.Join("|", s.Name, s.Role, s.JoinDate, s.Enabled, s.NullInt), s => { s.Role = UserRole.Client; s.NullInt = null; });
        }

        [Fact]
        public void NullMembersStayNull()
        {
            var data = new SampleData { Name = "tom", JoinDate = new DateTime(2008, 7, 22) };
            data.Save();
            var time = new SystemTime { Name = "t" };
            time.Save();

            // A nullable member that was never set must read back as null, not as 0 or a default
            // date.
            Assert.Null(SampleData.FindById(data.Id).NullInt);
            Assert.Null(SystemTime.FindById(time.Id).UpdatedOn);
        }

        [Fact]
        public void SystemTimeTakesItsTimesFromTheHandler()
        {
            var old = new DateTime(2000, 1, 1);
            // The 2000 dates given here must be overwritten by the handler on insert.
            var time = new SystemTime { Name = "t", CreatedOn = old, SavedOn = old, UpdatedOn = old };
            // One second of slack lets the later comparisons pass even if stored times lose
            // precision.
            DateTime before = DateTime.Now.AddSeconds(-1);
            time.Save();

            SystemTime found = SystemTime.FindById(time.Id);
            Assert.True(found.CreatedOn > before && found.SavedOn > before);

            DateTime created = found.CreatedOn;
            found.Name = "u";
            // CreatedOn is changed in memory before the update. The assert below expects the
            // stored value to stay as it was at insert.
            found.CreatedOn = old;
            found.Save();
            SystemTime updated = SystemTime.FindById(time.Id);
            Assert.Equal("u", updated.Name);
            // UpdatedOn, which stayed null on insert, is set on update.
            Assert.True(updated.UpdatedOn > before);
            Assert.Equal(created, updated.CreatedOn);
        }

        [Fact]
        public void PersonalComputerLoadsARowThatSqlPutThere()
        {
            // The table exists and is empty before the raw insert.
            Assert.Null(PersonalComputer.FindById(1));
            // The row goes in through plain SQL with a Person_Id of 7 that no Person row has.
            // FindById must still load it by the id the database gave it, 1 in the empty table.
            DbEntry.Provider.ExecuteDataset(new SqlStatement("INSERT INTO [PersonalComputer] ([Name],[Person_Id]) VALUES (@name, 7)",
                new DataParameter("@name", "laptop")));

            Assert.Equal("laptop", PersonalComputer.FindById(1).Name);
        }

        [Fact]
        public void IDbObjectsInsertWhatTheirHandlersWrite()
        {
            var joined = new DateTime(2008, 7, 22, 12, 30, 50);
            // These types are inserted through DbEntry.Context rather than Save. Each table is
            // then read back raw, so the expected ItemArrays also fix the column order.
            DbEntry.Context.Insert(new User { Name = "tom", Password = "secret", JoinDate = joined });
            DbEntry.Context.Insert(new MKey { Name = "tom", Age = 18, Gender = true });
            DbEntry.Context.Insert(new BookInfo { BookName = "C#", ISBN = "978", BuyDate = new Date(2008, 7, 22), Count = 3 });
            DbEntry.Context.Insert(new JoinTable1 { Id = 4, Name = "tom", Role = UserRole.Client, JoinDate = joined, Age = 18 });
            DbEntry.Context.Insert(new JoinTable2 { Id = 5, Name = "tom", Role = UserRole.Worker, JoinDate = joined, Age = 19, EnumName = "Worker" });

            Assert.Equal(new object[] { "tom", "secret", joined }, OnlyRow("User").ItemArray);
            Assert.Equal(new object[] { "tom", 18, true }, OnlyRow("MKey").ItemArray);
            DataRow book = OnlyRow("BookInfo");
            // The column is named "Book Name", with a space. Count comes back from the provider as
            // a long, so 3L is expected.
            Assert.Equal(new object[] { "C#", "978", new DateTime(2008, 7, 22), 3L },
                new[] { book["Book Name"], book["ISBN"], book["BuyDate"], book["Count"] });
            // Role is stored as its enum's number and the Id given here is kept, so row 4 stays
            // row 4.
            Assert.Equal(new object[] { 4L, "tom", (int)UserRole.Client, joined, 18 }, OnlyRow("JoinTable1").ItemArray);
            Assert.Equal(new object[] { 5L, "tom", (int)UserRole.Worker, joined, 19, "Worker" }, OnlyRow("JoinTable2").ItemArray);
        }

        [Fact]
        public void JoinedRowsLoadByTheAliasesOfTheirSelectLists()
        {
            var joined = new DateTime(2008, 7, 22, 12, 30, 50);
            // Two tables are built by hand to feed the select lists below. A Role of 1 is expected
            // to load as UserRole.Worker, and LeafingEnum maps that 1 to the text "Worker".
            DbEntry.Provider.ExecuteDataset(new SqlStatement("CREATE TABLE [SampleData] ([Id] INTEGER, [Name] TEXT, [Role] INT, [JoinDate] DATETIME, [Age] INT);"
                + "CREATE TABLE [LeafingEnum] ([Id] INT, [Name] TEXT);"
                + "INSERT INTO [SampleData] VALUES (4, 'tom', 1, @joined, 18); INSERT INTO [LeafingEnum] VALUES (1, 'Worker')", new DataParameter("@joined", joined)));

            // ExecuteList maps columns by their names in the select list. The join below needs
            // SampleData.Id AS Id because both tables have Id and Name.
            JoinTable1 one = DbEntry.Provider.ExecuteList<JoinTable1>(new SqlStatement(
                "SELECT SampleData.Id AS Id, Name, Role, JoinDate, Age FROM SampleData")).Single();
            JoinTable2 two = DbEntry.Provider.ExecuteList<JoinTable2>(new SqlStatement(
                "SELECT SampleData.Id AS Id, SampleData.Name AS Name, Role, JoinDate, Age, LeafingEnum.Name AS EnumName"
                + " FROM SampleData JOIN LeafingEnum ON LeafingEnum.Id = SampleData.Role")).Single();

            Assert.Equal(new object[] { 4L, "tom", UserRole.Worker, joined, 18 }, new object[] { one.Id, one.Name, one.Role, one.JoinDate, one.Age });
            // EnumName is filled from LeafingEnum.Name through its alias.
            Assert.Equal(new object[] { 4L, "tom", UserRole.Worker, joined, 18, "Worker" },
                new object[] { two.Id, two.Name, two.Role, two.JoinDate, two.Age, two.EnumName });
        }

        [Fact]
        public void MembershipUsersAndRolesMapThroughTheirHandlers()
        {
            var old = new DateTime(2000, 1, 1);
            // Email and Comment are left unset and must come back null. IsLockedOut, also unset,
            // must come back false.
            var user = new DbEntryMembershipUser
            {
                UserName = "tom", Password = "pw", PasswordFormat = 1, PasswordSalt = "salt", IsApproved = true,
                LastLoginDate = old, LastPasswordChangedDate = old, LastLockoutDate = old, FailedCount = 2,
                FailedStart = old, FailedAnswerStart = old, LastActivityDate = old, CreatedOn = old
            };
            DateTime before = DateTime.Now.AddSeconds(-1);
            user.Save();
            var role = new DbEntryRole { Name = "admin" };
            role.Save();

            DbEntryMembershipUser found = DbEntryMembershipUser.FindById(user.Id);
            Assert.Equal(new object[] { "tom", "pw", 1, "salt", true, false, 2, old },
                new object[] { found.UserName, found.Password, found.PasswordFormat, found.PasswordSalt, found.IsApproved, found.IsLockedOut, found.FailedCount, found.LastLoginDate });
            // The handler replaces the CreatedOn given above with the time of the save, while
            // LastLoginDate keeps the 2000 date.
            Assert.True(found.CreatedOn > before);
            Assert.Null(found.Email);
            Assert.Null(found.Comment);
            Assert.Equal("admin", DbEntryRole.FindById(role.Id).Name);
        }
    }
}
