// Replacement for Mono.Data.SqliteClient (not the original library): the connection, command and
// reader members that dbAccess calls, handing on to Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;

namespace Mono.Data.SqliteClient
{
    public class SqliteConnection
    {
        readonly Microsoft.Data.Sqlite.SqliteConnection connection;

        /// <summary>Takes "URI=file:NAME", NAME relative to the working directory.</summary>
        public SqliteConnection(string connectionString)
        {
            string file = connectionString.Substring(connectionString.IndexOf("file:") + 5);
            connection = new Microsoft.Data.Sqlite.SqliteConnection(
                new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        }

        public void Open() { connection.Open(); }

        public void Close() { connection.Close(); }

        public SqliteCommand CreateCommand() { return new SqliteCommand(connection.CreateCommand()); }
    }

    public class SqliteCommand
    {
        readonly Microsoft.Data.Sqlite.SqliteCommand command;

        internal SqliteCommand(Microsoft.Data.Sqlite.SqliteCommand command) { this.command = command; }

        public string CommandText { get { return command.CommandText; } set { command.CommandText = value; } }

        public SqliteDataReader ExecuteReader() { return new SqliteDataReader(command.ExecuteReader()); }

        public void Dispose() { command.Dispose(); }
    }

    public class SqliteDataReader
    {
        readonly Microsoft.Data.Sqlite.SqliteDataReader reader;

        internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }

        public int FieldCount { get { return reader.FieldCount; } }

        public object GetValue(int i) { return reader.GetValue(i); }

        public void Close() { reader.Close(); }
    }
}
