/*
 * Saves a DateAndTime record through the Leafing.Data ORM, reads it back by its id, prints both
 * fields, then deletes it.
 */
using System;
using OrmCommon;
using Leafing.Data;
using Leafing.Data.Definition;

namespace OrmB
{
    class Program
    {
        static void Main()
        {
            DateAndTime d1, d2;
            d1 = new DateAndTime {StartDate = new Date(2008, 7, 22), StartTime = new Time(12, 30, 50)};
            d1.Save();
            Console.WriteLine("DateAndTime saved with id = {0}", d1.Id);

            // Loads a second object by the id read after Save, so the printed values come from the
            // stored record.
            d2 = DateAndTime.FindById(d1.Id);
            Console.WriteLine("DateAndTime read as StartDate = {0}, StartTime = {1}", d2.StartDate.ToString(),
                              d2.StartTime.ToString());

            d2.Delete();
        }
    }
}
