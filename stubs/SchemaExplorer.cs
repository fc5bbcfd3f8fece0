// Stand-in for SchemaExplorer, CodeSmith's schema library: a table and its columns, built by the caller.
// It holds only what Txt.cst.cs uses, written from those calls.
using System.Collections.Generic;

namespace SchemaExplorer
{
    /// <summary>
    /// Holds a named table and its columns in AddColumn order; each column keeps its table, name,
    /// native type and size.
    /// </summary>
    public class TableSchema
    {
        private string _name;
        private List<ColumnSchema> _columns = new List<ColumnSchema>();

        public TableSchema(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public List<ColumnSchema> Columns
        {
            get { return _columns; }
        }

        public void AddColumn(string name, string nativeType, int size)
        {
            _columns.Add(new ColumnSchema(this, name, nativeType, size));
        }
    }

    public class ColumnSchema
    {
        private TableSchema _table;
        private string _name;
        private string _nativeType;
        private int _size;

        internal ColumnSchema(TableSchema table, string name, string nativeType, int size)
        {
            _table = table;
            _name = name;
            _nativeType = nativeType;
            _size = size;
        }

        public TableSchema Table
        {
            get { return _table; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string NativeType
        {
            get { return _nativeType; }
        }

        public int Size
        {
            get { return _size; }
        }
    }
}
