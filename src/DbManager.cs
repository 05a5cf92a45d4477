using UnityEngine;
using System.IO;
using Microsoft.Data.Sqlite;

/// <summary>
/// One SQLite connection (Microsoft.Data.Sqlite). Takes the Mono form "URI=file:path" or a plain
/// path. The connection opens on first use inside a transaction: Save commits, Close commits and
/// closes. A missing database file is built from Data/schema.sql.
/// </summary>
public class DbManager
{
    public const string URI_PREFIX = "URI=file:";

    protected string path;
    protected SqliteConnection connection;
    protected SqliteTransaction transaction;

    public DbManager(string connectionString)
    {
        path = connectionString.StartsWith(URI_PREFIX) ? connectionString.Substring(URI_PREFIX.Length) : connectionString;
    }

    /// <summary>
    /// Builds the database file at path from Data/schema.sql when there is none. The bundled file
    /// beside schema.sql is built again when schema.sql is newer; a player's copy never is.
    /// </summary>
    public static void CreateIfMissing(string dbPath)
    {
        string schema = Application.dataPath + "/schema.sql";
        if (File.Exists(dbPath) && (Path.GetFullPath(dbPath) != Path.GetFullPath(PlatformWork.readPath)
            || File.GetLastWriteTimeUtc(dbPath) >= File.GetLastWriteTimeUtc(schema)))
        {
            return;
        }
        File.Delete(dbPath);
        Debug.Log("build database => " + dbPath);
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + dbPath + ";Pooling=False"))
        {
            conn.Open();
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = File.ReadAllText(schema);
            cmd.ExecuteNonQuery();
        }
    }

    protected SqliteConnection Open()
    {
        if (connection == null)
        {
            CreateIfMissing(path);
            // No pooling, so a closed connection lets go of the file (PlatformWork replaces it).
            connection = new SqliteConnection("Data Source=" + path + ";Pooling=False");
            connection.Open();
            transaction = connection.BeginTransaction(true);
        }
        return connection;
    }

    /// <summary>
    /// Values go in as parameters @p0, @p1 ...; enums and bools are stored as ints.
    /// </summary>
    public SqliteCommand CreateCommand(string sql, params object[] args)
    {
        SqliteCommand cmd = Open().CreateCommand();
        cmd.Transaction = transaction;
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++)
        {
            object val = args[i];
            if (val is System.Enum || val is bool)
            {
                val = System.Convert.ToInt32(val);
            }
            cmd.Parameters.AddWithValue("@p" + i, val ?? System.DBNull.Value);
        }
        return cmd;
    }

    public int Execute(string sql, params object[] args)
    {
        using (SqliteCommand cmd = CreateCommand(sql, args))
        {
            return cmd.ExecuteNonQuery();
        }
    }

    public SqliteDataReader Query(string sql, params object[] args)
    {
        return CreateCommand(sql, args).ExecuteReader();
    }

    public object Scalar(string sql, params object[] args)
    {
        using (SqliteCommand cmd = CreateCommand(sql, args))
        {
            return cmd.ExecuteScalar();
        }
    }

    public void Save()
    {
        if (transaction != null)
        {
            transaction.Commit();
            transaction = connection.BeginTransaction(true);
        }
    }

    public void Close()
    {
        if (connection != null)
        {
            transaction.Commit();
            connection.Close();
            connection = null;
            transaction = null;
        }
    }

    /// <summary>
    /// Sets the database password. Plain SQLite has no encryption: it takes PRAGMA rekey and
    /// ignores it, so the file stays unencrypted. No key or decoder ships with the game.
    /// </summary>
    public void SetPassword(string password)
    {
        string quoted = (string)Scalar("SELECT quote(@p0)", password ?? string.Empty);
        Execute("PRAGMA rekey = " + quoted);
    }
}
