// Stand-in for the Leafing ORM library: its date-only and time-only value types.
namespace System
{
    [Serializable]
    public struct Date
    {
        private readonly DateTime value;

        public Date(int year, int month, int day)
        {
            value = new DateTime(year, month, day);
        }

        public static implicit operator Date(DateTime dateTime)
        {
            return new Date(dateTime.Year, dateTime.Month, dateTime.Day);
        }

        public static implicit operator DateTime(Date date)
        {
            return date.value;
        }

        public override string ToString()
        {
            return value.ToString("yyyy-MM-dd");
        }
    }

    [Serializable]
    public struct Time
    {
        private readonly TimeSpan value;

        public Time(int hour, int minute, int second)
        {
            value = new TimeSpan(hour, minute, second);
        }

        public static implicit operator Time(DateTime dateTime)
        {
            return new Time(dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        /// <summary>
        /// The time of day on the first day of year 1.
        /// </summary>
        public static implicit operator DateTime(Time time)
        {
            return DateTime.MinValue + time.value;
        }

        public override string ToString()
        {
            return value.ToString(@"hh\:mm\:ss");
        }
    }
}
