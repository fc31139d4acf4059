/*
 * Creates a PlayerGroup with a fixed name and a random GUID description, inserts it through
 * Leafing.Data's DbEntry context, then waits for a console line before exiting.
 */
using System;

namespace OrmA
{
    public class PlayerGroup : Leafing.Data.Definition.IDbObject
    {
        [Leafing.Data.Definition.StringColumn(IsUnicode = false)]
        [Leafing.Data.Definition.AllowNull]
        public string Name;

        [Leafing.Data.Definition.StringColumn(IsUnicode = false)]
        [Leafing.Data.Definition.AllowNull]
        public string Description;
    }

    class Program
    {
        static void Main(string[] args)
        {
            PlayerGroup p = new PlayerGroup() { Name = "beijing", Description = Guid.NewGuid().ToString() };

            Leafing.Data.DbEntry.Context.Insert(p);

            // Holds the console open until a line is entered.
            Console.ReadLine();
        }
    }
}
