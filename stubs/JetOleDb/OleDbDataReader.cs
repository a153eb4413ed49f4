// Stands in for the Jet OLE DB provider, which Mono lacks: gives SQLite's values the CLR types
// Jet returns (Int32 for Long, AutoNumber and COUNT/MAX; Boolean for Yes/No; DateTime; Currency
// as Decimal with four places).
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteCommand command;
        readonly SqliteDataReader reader;
        readonly OleDbConnection closeWith;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader, OleDbConnection closeWith)
        {
            this.command = command;
            this.reader = reader;
            this.closeWith = closeWith;
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public string GetName(int i)
        {
            return reader.GetName(i);
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get
            {
                for (int i = 0; i < FieldCount; i++)
                    if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase))
                        return GetValue(i);
                throw new IndexOutOfRangeException(name);
            }
        }

        /// <summary>The type the schema declares (see db/schema.sql), or null for an expression.</summary>
        public Type GetFieldType(int i)
        {
            // An empty or unlisted declared type, as for a computed column, gives null in this
            // stub, unlike the real OleDbDataReader, which gives a CLR type for every column;
            // OleDbDataAdapter then infers the type from the values.
            string type = (reader.GetDataTypeName(i) ?? "").ToUpperInvariant();
            if (type == "YESNO") return typeof(bool);
            if (type == "CURRENCY") return typeof(decimal);
            if (type == "DATE_TIME") return typeof(DateTime);
            if (type.Contains("INT") || type == "LONG" || type == "BYTE") return typeof(int);
            if (type == "TEXT" || type == "MEMO") return typeof(string);
            return null;
        }

        public object GetValue(int i)
        {
            if (reader.IsDBNull(i))
                return DBNull.Value;
            object value = reader.GetValue(i);
            if (value is long)
                return (int)(long)value;
            if (value is decimal)
                return (decimal)value + 0.0000m;
            if (value is string && GetFieldType(i) == typeof(DateTime))
            {
                DateTime date;
                if (DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date;
                return DateTime.Parse((string)value, CultureInfo.CurrentCulture);
            }
            return value;
        }

        public void Close()
        {
            reader.Dispose();
            command.Dispose();
            if (closeWith != null)
                closeWith.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
