// Stand-in for SQL Server, which can't be had here: EF's own SQL Server provider writes the SQL,
// rewritten where SQLite reads it otherwise, and SQLite runs it on a file in the working folder.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

public class SqlServerStandIn : DbConfiguration, IDbConnectionFactory
{
    public SqlServerStandIn()
    {
        SetProviderFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
        SetProviderServices("Microsoft.Data.Sqlite", new SqlServerStandInServices());
        SetDefaultConnectionFactory(this);
    }

    public DbConnection CreateConnection(string nameOrConnectionString)
    {
        // The name becomes a SQLite file name, where SqlConnectionFactory builds a SQL Server
        // connection string.
        return new SqliteConnection("Data Source=" + nameOrConnectionString + ".db");
    }
}

public class SqlServerStandInServices : DbProviderServices
{
    protected override string GetDbProviderManifestToken(DbConnection connection)
    {
        // Always the 2008 token, where the SQL Server provider reads it from the server's version.
        return "2008";
    }

    protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
    {
        return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
    }

    protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
    {
        return new SqlServerStandInCommand(SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand());
    }

    protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
    {
        // Only a file check, where SQL Server's provider asks the server.
        return File.Exists(connection.DataSource);
    }

    protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
    {
        return Rewrite(SqlProviderServices.Instance.CreateDatabaseScript(providerManifestToken, storeItemCollection));
    }

    protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
    {
        connection.Open();
        new SqliteCommand(DbCreateDatabaseScript("2008", storeItemCollection), (SqliteConnection)connection).ExecuteNonQuery();
        connection.Close();
    }

    // Rewrites the T-SQL that EF's SQL Server provider writes where SQLite reads it otherwise.
    public static string Rewrite(string sql)
    {
        sql = sql.Replace("[dbo].", "").Replace("(max)", "").Replace("[int] not null identity", "integer not null").Replace("INSERT [", "INSERT INTO [");
        sql = Regex.Replace(sql, @"alter table [^;]*;", "");
        sql = Regex.Replace(sql, @"(?s)\nSELECT \[Id\]\nFROM .*scope_identity\(\)", " RETURNING [Id]");
        return Regex.Replace(sql, @"(?s)^SELECT TOP \((\d+)\)(.*)", "SELECT$2 LIMIT $1");
    }
}

public class SqlServerStandInCommand : DbCommandDefinition
{
    private readonly DbCommand command;

    public SqlServerStandInCommand(DbCommand command)
    {
        this.command = command;
    }

    public override DbCommand CreateCommand()
    {
        var sqlite = new SqliteCommand(SqlServerStandInServices.Rewrite(command.CommandText));
        foreach (DbParameter parameter in command.Parameters)
        {
            sqlite.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
        }
        return sqlite;
    }
}
