// SQL Server stand-in: SQL Server can't be had here, so this SQLite connection runs the T-SQL that
// LINQ to SQL writes for this service, rewriting the two forms SQLite lacks: TOP (n) and CONVERT(type,expr).
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

public class SqlServerStandIn : SqliteConnection
{
    public SqlServerStandIn(string connectionString) : base(connectionString) { }

    public override SqliteCommand CreateCommand()
    {
        return new SqlServerStandInCommand { Connection = this, Transaction = Transaction };
    }
}

public class SqlServerStandInCommand : SqliteCommand
{
    public override string CommandText
    {
        get { return base.CommandText; }
        set
        {
            var top = Regex.Match(value, @"^\s*SELECT\s+TOP\s*\(?(\d+)\)?\s", RegexOptions.IgnoreCase);
            if (top.Success) value = "SELECT " + value.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            base.CommandText = Regex.Replace(value, @"CONVERT\s*\(\s*(\w+(?:\s*\(\s*\w+\s*\))?)\s*,\s*([^()]+)\)", "CAST($2 AS $1)", RegexOptions.IgnoreCase);
        }
    }
}
