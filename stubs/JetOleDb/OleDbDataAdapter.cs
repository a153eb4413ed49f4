// Stands in for the Jet OLE DB provider, which Mono lacks: fills DataSet tables from
// OleDbDataReader, naming duplicate columns Name, Name1, ... as a DataAdapter does.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    internal sealed class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return Fill(dataSet, 0, 0, srcTable);
        }

        /// <summary>maxRecords 0 means all rows. A statement without columns (an UPDATE sent
        /// this way) is run and adds no table.</summary>
        public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
        {
            OleDbConnection conn = SelectCommand.Connection;
            bool open = conn.State == ConnectionState.Open;
            if (!open)
                conn.Open();
            try
            {
                using (OleDbDataReader reader = SelectCommand.ExecuteReader(CommandBehavior.Default))
                {
                    if (reader.FieldCount == 0)
                        return 0;
                    List<object[]> rows = new List<object[]>();
                    for (int skip = startRecord; (maxRecords == 0 || rows.Count < maxRecords) && reader.Read(); skip--)
                    {
                        if (skip > 0)
                            continue;
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.GetValue(i);
                        rows.Add(row);
                    }
                    DataTable table = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = reader.GetName(i);
                        for (int n = 1; table.Columns.Contains(name); n++)
                            name = reader.GetName(i) + n;
                        table.Columns.Add(name, reader.GetFieldType(i) ?? ValueType(rows, i));
                    }
                    foreach (object[] row in rows)
                        table.Rows.Add(row);
                    return rows.Count;
                }
            }
            finally
            {
                if (!open)
                    conn.Close();
            }
        }

        /// <summary>The type of an expression column: that of its values, if they share one.</summary>
        static Type ValueType(List<object[]> rows, int i)
        {
            Type type = null;
            foreach (object[] row in rows)
                if (!(row[i] is DBNull))
                {
                    if (type != null && type != row[i].GetType())
                        return typeof(object);
                    type = row[i].GetType();
                }
            return type ?? typeof(object);
        }
    }
}
