// Stand-in for the Leafing ORM library: the system log, written to the console.
using System;

namespace Leafing.Core.Logging
{
    public class Logger
    {
        public static readonly Logger System = new Logger();

        public void Trace(string message)
        {
            Console.WriteLine(message);
        }

        public void Error(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
