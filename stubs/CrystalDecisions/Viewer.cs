// Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer (report viewer, outside code): shows the report
// document it is given as its text objects, its parameters and its data rows in a read-only grid.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private object _reportSource;
        private ParameterFields _parameterFieldInfo;
        private int _activeViewIndex = -1;
        private bool _displayGroupTree = true;
        private bool _enableDrillDown = true;
        private bool _showGroupTreeButton = true;
        private Label _header = new Label();
        private DataGridView _grid = new DataGridView();

        public CrystalReportViewer()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _header.Dock = DockStyle.Top;
            _header.AutoSize = false;
            _header.Height = 40;
            Controls.Add(_grid);
            Controls.Add(_header);
        }

        public int ActiveViewIndex
        {
            get { return _activeViewIndex; }
            set { _activeViewIndex = value; }
        }

        public bool DisplayGroupTree
        {
            get { return _displayGroupTree; }
            set { _displayGroupTree = value; }
        }

        public bool EnableDrillDown
        {
            get { return _enableDrillDown; }
            set { _enableDrillDown = value; }
        }

        public bool ShowGroupTreeButton
        {
            get { return _showGroupTreeButton; }
            set { _showGroupTreeButton = value; }
        }

        public ParameterFields ParameterFieldInfo
        {
            get { return _parameterFieldInfo; }
            set { _parameterFieldInfo = value; ShowReport(); }
        }

        public object ReportSource
        {
            get { return _reportSource; }
            set { _reportSource = value; ShowReport(); }
        }

        /// <summary>
        /// In this stub each set of ReportSource or ParameterFieldInfo shows the text objects and
        /// parameter values as header lines and puts the data, or a DataSet's first table, in a
        /// grid. The real viewer renders the report layout and also accepts a report file path,
        /// which shows nothing here.
        /// </summary>
        private void ShowReport()
        {
            ArrayList lines = new ArrayList();
            ReportDocument doc = _reportSource as ReportDocument;
            if (doc != null)
            {
                foreach (ReportObject obj in doc.ReportDefinition.ReportObjects)
                {
                    TextObject text = obj as TextObject;
                    if (text != null && text.Text.Length > 0)
                    {
                        lines.Add(text.Text);
                    }
                }
            }
            if (_parameterFieldInfo != null)
            {
                foreach (ParameterField field in _parameterFieldInfo)
                {
                    ArrayList values = new ArrayList();
                    foreach (ParameterValue value in field.CurrentValues)
                    {
                        values.Add(value.ToString());
                    }
                    lines.Add(field.ParameterFieldName + ": " + string.Join(", ", (string[])values.ToArray(typeof(string))));
                }
            }
            _header.Text = string.Join(Environment.NewLine, (string[])lines.ToArray(typeof(string)));

            object data = doc == null ? null : doc.DataSource;
            if (data is DataSet && ((DataSet)data).Tables.Count > 0)
            {
                data = ((DataSet)data).Tables[0];
            }
            _grid.DataSource = data;
        }
    }
}
