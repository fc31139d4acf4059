using System;
using System.IO;

namespace Backend.Tests
{
    /// <summary>
    /// Each test gets a fresh folder for the |DataDirectory| that the test config's DataBase names.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        private readonly string folder;

        protected DatabaseTest()
        {
            folder = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        }

        public virtual void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Runs a program's Main with the given input, returning what it printed.
        /// </summary>
        protected static string RunMain(Type program, string input)
        {
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                var main = program.GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new string[0] });
            }
            finally
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return output.ToString();
        }
    }
}
