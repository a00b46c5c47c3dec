/*
 * Displays a Crystal report file chosen by path. The caller sets ReportPath, and optionally
 * ParamValues, before showing the form. On Load, the form loads the file, points every report
 * table at the database from the global connection string, turns each hashtable entry into a
 * parameter field and hands the document to the viewer. Parameter values travel as lists, so one
 * parameter can receive several discrete values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace HumanResource.report
{
	public class CrystalReportMainForm : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

		private System.ComponentModel.Container components = null;

		private CrystalDecisions.CrystalReports.Engine.ReportDocument _reportdocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

		private string _reportpath = null;

		private Hashtable _hashtable = null;

		public CrystalReportMainForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CrystalReportMainForm));
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.ActiveViewIndex = -1;
			this.crystalReportViewer1.DisplayGroupTree = false;
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.EnableDrillDown = false;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.ReportSource = null;
			this.crystalReportViewer1.ShowGroupTreeButton = false;
			this.crystalReportViewer1.Size = new System.Drawing.Size(760, 549);
			this.crystalReportViewer1.TabIndex = 0;
			// 
			// CrystalReportMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 549);
			this.Controls.Add(this.crystalReportViewer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CrystalReportMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "报表";
			this.Load += new System.EventHandler(this.CrystalReportMainForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Maps a parameter name to an ArrayList of values; each entry becomes one parameter field
		/// on Load, and a null or empty table sets no parameter info.
		/// </summary>
		public Hashtable ParamValues
		{
			set{_hashtable = value;}
		}

		public string ReportPath
		{
			set{_reportpath = value;}
		}

		/// <summary>
		/// The value is cast to ArrayList, so a value of another type throws, and a null or empty
		/// list gives a field with no current values; for example, "dept" with [3, 5] gives field
		/// "dept" holding the two discrete values 3 and 5.
		/// </summary>
		private CrystalDecisions.Shared.ParameterField CreateParameterField(string FieldName,object FieldValue)
		{
			CrystalDecisions.Shared.ParameterField field = new CrystalDecisions.Shared.ParameterField();
			field.ParameterFieldName = FieldName;

			ArrayList list = (ArrayList)FieldValue;
			if(list!=null && list.Count>0)
			{
				foreach(object item in list)
				{
					CrystalDecisions.Shared.ParameterDiscreteValue dValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
					dValue.Value = item;
					field.CurrentValues.Add(dValue);
				}
			}
			return field;
		}

		private void CrystalReportMainForm_Load(object sender, System.EventArgs e)
		{
			// File.Exists is false for a null path, so an unset ReportPath also closes the form
			// here.
			if (!System.IO.File.Exists(_reportpath))
			{
				MessageBox.Show("找不到报表文件！","错误");
				this.Close();
				return;
			}
			this.Visible=true;
			_reportdocument.Load(_reportpath);
			
			//修改设置报表链接库
			etier.db.DBConnection cl = new etier.db.DBConnection(etier.util.system.GlobalParams.dbConnectionString);
			// Logon details are applied table by table because each table carries its own
			// LogOnInfo, so the report reads from the configured server and database rather than
			// the connection stored in the file.
			foreach(CrystalDecisions.CrystalReports.Engine.Table table in _reportdocument.Database.Tables)
			{
				CrystalDecisions.Shared.TableLogOnInfo tableLogOnInfo = table.LogOnInfo;
				tableLogOnInfo.ConnectionInfo.ServerName = cl.DBServer;
				tableLogOnInfo.ConnectionInfo.DatabaseName = cl.DBName;
				tableLogOnInfo.ConnectionInfo.UserID = cl.DBUser;
				tableLogOnInfo.ConnectionInfo.Password = cl.DBPwd;
				table.ApplyLogOnInfo(tableLogOnInfo);
			}
			
			if(_hashtable!=null&&_hashtable.Count>0)
			{
				CrystalDecisions.Shared.ParameterFields fields = new CrystalDecisions.Shared.ParameterFields();
				foreach(DictionaryEntry de in _hashtable)
				{
					fields.Add(this.CreateParameterField(de.Key.ToString(),de.Value));
				}
				// The parameters are given to the viewer before ReportSource is set below, so they
				// are in place when the viewer first shows the report.
				crystalReportViewer1.ParameterFieldInfo = fields;
			}
			crystalReportViewer1.ReportSource = _reportdocument;
		}

		private void _reportdocument_InitReport(object sender, System.EventArgs e)
		{
		}

	}
}
