/*
 * Model that holds a start date and a start time as separate Date and Time values, mapped by its
 * named handler.
 */
using System;
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.DateAndTimeDbHandler))]
    public class DateAndTime : DbObjectModel<DateAndTime>
    {
        public Date StartDate { get; set; }
        public Time StartTime { get; set; }
    }
}
