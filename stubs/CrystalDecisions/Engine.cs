// Stand-in for CrystalDecisions.CrystalReports.Engine (report engine, outside code): a report document that loads a
// report file by path, fires InitReport, keeps its named report objects, data sources, subreports and table logons.
// The vendor's .rpt layout is not read: text objects are made on first use by name, and the viewer shows them over the data.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public abstract class ReportObject
    {
        private string _name;
        private int _width = 1440;
        private int _height = 240;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
    }

    public class TextObject : ReportObject
    {
        private string _text = string.Empty;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class BlobFieldObject : ReportObject
    {
    }

    public class ReportObjects : IEnumerable
    {
        private Hashtable _objects = new Hashtable();
        private ArrayList _order = new ArrayList();

        /// <summary>A name not yet known becomes a text object, as the screens set titles by name.</summary>
        public ReportObject this[string name]
        {
            get
            {
                // In the real engine the objects come from the loaded report file; in this stub,
                // any name not seen before becomes a new text object kept for later lookups, so a
                // misspelt name silently adds an object.
                ReportObject obj = (ReportObject)_objects[name];
                if (obj == null)
                {
                    obj = new TextObject();
                    obj.Name = name;
                    _objects[name] = obj;
                    _order.Add(obj);
                }
                return obj;
            }
        }

        public int Count
        {
            get { return _order.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _order.GetEnumerator();
        }
    }

    public class ReportDefinition
    {
        private ReportObjects _reportObjects = new ReportObjects();

        public ReportObjects ReportObjects
        {
            get { return _reportObjects; }
        }
    }

    public class Table
    {
        private string _name;
        private TableLogOnInfo _logOnInfo = new TableLogOnInfo();

        public Table(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public TableLogOnInfo LogOnInfo
        {
            get { return _logOnInfo; }
        }

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo)
        {
            _logOnInfo = logOnInfo;
        }
    }

    public class Tables : IEnumerable
    {
        private ArrayList _tables = new ArrayList();

        public int Count
        {
            get { return _tables.Count; }
        }

        public Table this[int index]
        {
            get { return (Table)_tables[index]; }
        }

        internal void Add(Table table)
        {
            _tables.Add(table);
        }

        internal void Clear()
        {
            _tables.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _tables.GetEnumerator();
        }
    }

    public class Database
    {
        private Tables _tables = new Tables();

        public Tables Tables
        {
            get { return _tables; }
        }
    }

    public class ReportDocument : Component
    {
        private string _filePath = string.Empty;
        private ReportDefinition _reportDefinition = new ReportDefinition();
        private Database _database = new Database();
        private object _dataSource;
        private Hashtable _subreports = new Hashtable();

        public event EventHandler InitReport;

        public string FilePath
        {
            get { return _filePath; }
        }

        public ReportDefinition ReportDefinition
        {
            get { return _reportDefinition; }
        }

        public Database Database
        {
            get { return _database; }
        }

        /// <summary>The rows bound by SetDataSource (a DataTable, DataSet or DataView).</summary>
        public object DataSource
        {
            get { return _dataSource; }
        }

        public virtual string ResourceName
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// This stub only checks that the file exists, keeps the path and fires InitReport, whereas
        /// the real engine reads the report's layout, objects and tables from the file.
        /// </summary>
        public virtual void Load(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new LoadSaveReportException("Load report failed: " + filename);
            }
            _filePath = filename;
            OnInitReport();
        }

        protected void OnInitReport()
        {
            if (InitReport != null)
            {
                InitReport(this, EventArgs.Empty);
            }
        }

        public void SetDataSource(DataTable dataTable)
        {
            _dataSource = dataTable;
            SetTables(dataTable);
        }

        public void SetDataSource(DataSet dataSet)
        {
            _dataSource = dataSet;
            _database.Tables.Clear();
            if (dataSet != null)
            {
                foreach (DataTable table in dataSet.Tables)
                {
                    _database.Tables.Add(new Table(table.TableName));
                }
            }
        }

        public void SetDataSource(IEnumerable enumerable)
        {
            _dataSource = enumerable;
        }

        private void SetTables(DataTable table)
        {
            _database.Tables.Clear();
            if (table != null)
            {
                _database.Tables.Add(new Table(table.TableName));
            }
        }

        /// <summary>
        /// In this stub any name gives a new empty document, kept for later calls, whereas the real
        /// engine opens a subreport that the loaded report defines.
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName)
        {
            ReportDocument sub = (ReportDocument)_subreports[subreportName];
            if (sub == null)
            {
                sub = new ReportDocument();
                sub._filePath = subreportName;
                _subreports[subreportName] = sub;
            }
            return sub;
        }

        public ICollection Subreports
        {
            get { return _subreports.Values; }
        }

        /// <summary>
        /// In this stub Close only drops the bound data; the real engine also releases the loaded
        /// report.
        /// </summary>
        public void Close()
        {
            _dataSource = null;
        }
    }

    /// <summary>Base of the report classes generated beside each report file.</summary>
    public class ReportClass : ReportDocument
    {
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message)
        {
        }
    }
}
