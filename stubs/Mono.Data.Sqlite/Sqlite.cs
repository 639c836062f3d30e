// Stand-in for Mono.Data.Sqlite: hands on to Microsoft.Data.Sqlite with Mono's behaviour (URI=file:, declared-type values, implicit transaction).
using System;
using System.Globalization;
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteException : Exception
    {
        public SqliteException(string message) : base(message) { }
    }

    public class SqliteConnection
    {
        internal Ms.SqliteConnection inner;
        internal Ms.SqliteTransaction transaction;

        public SqliteConnection(string connectionString)
        {
            inner = new Ms.SqliteConnection(Translate(connectionString));
        }

        // "URI=file:<path>" (Mono) or "Data Source=<path>"; no pooling, as Mono, so a closed file is really closed.
        static string Translate(string s)
        {
            string path = null;
            // Only URI and Data Source are read; other keys such as Version are dropped, where
            // Mono reads them.
            foreach (string part in s.Split(';'))
            {
                string p = part.Trim();
                if (p.StartsWith("URI=", StringComparison.OrdinalIgnoreCase))
                    path = p.Substring(4);
                else if (p.StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
                    path = p.Substring(12);
            }
            if (path == null)
                throw new SqliteException("no data source in connection string: " + s);
            if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                path = path.Substring(5);
            return new Ms.SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString();
        }

        public void Open() { inner.Open(); }

        public void Close()
        {
            transaction = null;
            inner.Close();
        }

        public SqliteCommand CreateCommand() { return new SqliteCommand(this); }

        public SqliteTransaction BeginTransaction()
        {
            transaction = inner.BeginTransaction();
            return new SqliteTransaction(this, transaction);
        }

        public static void ClearAllPools() { Ms.SqliteConnection.ClearAllPools(); }
    }

    public class SqliteTransaction : IDisposable
    {
        SqliteConnection connection;
        Ms.SqliteTransaction inner;

        internal SqliteTransaction(SqliteConnection connection, Ms.SqliteTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        public void Commit() { inner.Commit(); End(); }

        public void Rollback() { inner.Rollback(); End(); }

        public void Dispose() { inner.Dispose(); End(); }

        void End()
        {
            if (connection.transaction == inner)
                connection.transaction = null;
        }
    }

    public class SqliteCommand : IDisposable
    {
        SqliteConnection connection;
        Ms.SqliteCommand inner;

        internal SqliteCommand(SqliteConnection connection)
        {
            this.connection = connection;
            inner = connection.inner.CreateCommand();
        }

        public string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value; }
        }

        // Mono runs a command inside the connection's open transaction without it being set.
        public SqliteDataReader ExecuteReader()
        {
            inner.Transaction = connection.transaction;
            return new SqliteDataReader(inner.ExecuteReader());
        }

        public void Dispose() { inner.Dispose(); }
    }

    public class SqliteDataReader : IDisposable
    {
        Ms.SqliteDataReader inner;

        internal SqliteDataReader(Ms.SqliteDataReader inner) { this.inner = inner; }

        public bool HasRows { get { return inner.HasRows; } }
        public int RecordsAffected { get { return inner.RecordsAffected; } }
        public int FieldCount { get { return inner.FieldCount; } }

        public bool Read() { return inner.Read(); }
        public bool IsDBNull(int i) { return inner.IsDBNull(i); }
        public int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public string GetName(int i) { return inner.GetName(i); }
        public void Close() { inner.Close(); }
        public void Dispose() { Close(); }
        public object this[string name] { get { return this[GetOrdinal(name)]; } }

        // Mono types a value by the column's declared type; without one, by SQLite's storage type (integers as Int64).
        public object this[int i]
        {
            get
            {
                object v = inner.GetValue(i);
                if (v is DBNull)
                    return v;
                string t = inner.GetDataTypeName(i).ToUpperInvariant();
                int p = t.IndexOf('(');
                if (p >= 0)
                    t = t.Substring(0, p).Trim();
                CultureInfo c = CultureInfo.InvariantCulture;
                try
                {
                    switch (t)
                    {
                        case "INT": case "SMALLINT": case "TINYINT": case "MEDIUMINT": return Convert.ToInt32(v, c);
                        case "INTEGER": case "BIGINT": return Convert.ToInt64(v, c);
                        case "REAL": return Convert.ToSingle(v, c);
                        case "FLOAT": case "DOUBLE": return Convert.ToDouble(v, c);
                        case "BOOL": case "BOOLEAN": case "BIT":
                            string s = v as string;
                            return s != null ? (s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(v, c) != 0;
                        case "TEXT": case "VARCHAR": case "CHAR": case "NVARCHAR": case "STRING": return Convert.ToString(v, c);
                    }
                }
                catch (FormatException) { }
                catch (InvalidCastException) { }
                // Declared types not listed, such as DATETIME, come back as stored, as do values
                // that fail to convert. Mono gives a DateTime for a DATETIME column.
                return v;
            }
        }
    }
}
