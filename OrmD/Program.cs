/*
 * Looks up the SampleData row with key 1 and prints whether none was found.
 */
using System;
using Leafing.Data.Definition;
using Leafing.Data;

namespace OrmD {
	class Program {
		static void Main(string[] args) {
            var o = SampleData.FindById(1);
            Console.WriteLine(o == null);
		}
	}
}
