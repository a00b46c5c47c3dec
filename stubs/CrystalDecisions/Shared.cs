// Stand-in for CrystalDecisions.Shared (report engine, outside code): logon and parameter holders as the report screens set them.
using System;
using System.Collections;

namespace CrystalDecisions.Shared
{
    /// <summary>Export settings; the callers only name the type (toolbox bitmap of the cached reports).</summary>
    public class ExportOptions
    {
    }

    /// <summary>The request a cached report's key is built for.</summary>
    public class RequestContext
    {
    }

    public class ConnectionInfo
    {
        /// <summary>
        /// In this stub these are plain fields that only hold values; the real library exposes them
        /// as properties of a larger class that has further settings, such as integrated security.
        /// </summary>
        public string ServerName;
        public string DatabaseName;
        public string UserID;
        public string Password;
    }

    public class TableLogOnInfo
    {
        private ConnectionInfo _connectionInfo = new ConnectionInfo();

        public ConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }
    }

    public abstract class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        private object _value;

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override string ToString()
        {
            return _value == null ? string.Empty : _value.ToString();
        }
    }

    public class ParameterValues : CollectionBase
    {
        public int Add(ParameterValue value)
        {
            return List.Add(value);
        }

        public ParameterValue this[int index]
        {
            get { return (ParameterValue)List[index]; }
        }
    }

    public class ParameterField
    {
        private string _name;
        private ParameterValues _currentValues = new ParameterValues();

        public string ParameterFieldName
        {
            get { return _name; }
            set { _name = value; }
        }

        public ParameterValues CurrentValues
        {
            get { return _currentValues; }
            set { _currentValues = value; }
        }
    }

    public class ParameterFields : CollectionBase
    {
        public int Add(ParameterField field)
        {
            return List.Add(field);
        }

        public ParameterField this[int index]
        {
            get { return (ParameterField)List[index]; }
        }
    }
}
