// Stands in for the Jet OLE DB provider, which Mono lacks: a positional "?" parameter.
namespace System.Data.OleDb
{
    /// <summary>As in OleDb the name is not used: values bind to the "?" marks in order.</summary>
    internal sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}
