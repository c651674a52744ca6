using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValdaTia.Tests
{
    /// <summary>
    /// xunit makes a new instance for every test, so every test starts on a fresh stand-in
    /// database made from src/Database/ValdaTia.sql.
    /// </summary>
    public abstract class TestDatabase
    {
        protected TestDatabase()
        {
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "ValdaTia.sql"));
            string[] tables = Regex.Matches(schema, @"CREATE TABLE \[(\w+)\]").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            using (var dc = new DataClassesDataContext())
            {
                foreach (string table in tables.Reverse())
                    dc.ExecuteCommand("DROP TABLE IF EXISTS [" + table + "]");
                dc.ExecuteCommand(schema);
            }
        }
    }
}
