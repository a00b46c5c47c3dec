/*
 * Shows an employee information Crystal report in a maximized viewer. Callers set the main
 * DataView, and optionally education and work-experience views and text replacements, before the
 * form loads. On Load the form finds the report file, reads logon details from the global
 * connection string and blanks two salary columns when the current role lacks access to the
 * checked module. It then binds the rows visible in the main view to the main report and the
 * "description" subreport, and binds each extra view to its subreport. The InitReport handler
 * attached in the constructor fills the company name, reshapes the photo field and applies the
 * queued text replacements.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using static etier.business.ABusinessFactory;
using etier.business.bi;
using etier.db;
using etier.util.system;
using etier.privilege;

namespace HumanResource
{
	public class RptForm : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.Data.DataView dv;
		private System.Data.DataView dvSub;
		private System.Data.DataView dvWork;
		private CrystalDecisions.CrystalReports.Engine.ReportDocument rDocument;
		private CrystalDecisions.CrystalReports.Engine.ReportDocument subDocument;
		private CrystalDecisions.CrystalReports.Engine.ReportDocument workDocument;
		private CrystalDecisions.CrystalReports.Engine.ReportDocument descDocument;
		private System.ComponentModel.Container components = null;
		 private SystemParamBI systemBI =BusinessFactory.CreateSystemParamBI();
		private string dbserver = string.Empty;
		private string uid = string.Empty;
		private string passwords = string.Empty;
		private string dbname = string.Empty;
		/// <summary>
		/// Maps a report object name to its replacement text. It stays null until the first
		/// AddChangeValue call and is read in rDocument_InitReport.
		/// </summary>
		private System.Collections.Hashtable _htChangeValues=null;

		public RptForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			rDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			// When education rows exist, RptForm_Load replaces this instance with the opened
			// "edu.rpt" subreport.
			subDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			rDocument.InitReport += new EventHandler(rDocument_InitReport);

			systemBI.FireBusinessError +=new etier.business.BusinessErrorEventHandler(systemBI_FireBusinessError);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptForm));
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
			this.crystalReportViewer1.Load += new System.EventHandler(this.crystalReportViewer1_Load);
			// 
			// RptForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 549);
			this.Controls.Add(this.crystalReportViewer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RptForm";
			this.Text = "报表";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.RptForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		public System.Data.DataView DV
		{
			set
			{
				dv = value;
			}
		}

		public System.Data.DataView GetSubDataView
		{
			set
			{
				dvSub=value;
			}
		}
		public System.Data.DataView GetWorkDataView
		{
			set
			{
				dvWork=value;
			}
		}
		/// <summary>
		/// Hashtable.Add throws ArgumentException on a duplicate key, so each object name can be
		/// queued only once.
		/// </summary>
		public void AddChangeValue(string key ,string newvalue)
		{
			if(_htChangeValues==null)
			{
				_htChangeValues=new System.Collections.Hashtable();
			}
			_htChangeValues.Add(key,newvalue);
		}
		private void RptForm_Load(object sender, System.EventArgs e)
		{
			#region 连接数据库、读取报表文件
			// The report subfolder is tried first, then the startup folder. If the file is in
			// neither, the form closes without showing anything.
			string reportFullPath = System.Windows.Forms.Application.StartupPath+"/report/EmployeeInfo.rpt";
			if(!File.Exists(reportFullPath))
			{
				reportFullPath = System.Windows.Forms.Application.StartupPath+"/EmployeeInfo.rpt";
				if(!File.Exists(reportFullPath))
				{
					MessageBox.Show("报表文件不存在，可能是当前软件版本不支持报表功能！");
					this.Close();
					return;
				}
			}
			rDocument.Load(reportFullPath);

			//取得数据库连接字符串
			GetDataBaseInfo();
			// This writes DBNull into basesalary and positionpay of every row the caller's view
			// exposes, so the caller's underlying rows change too. DV must be set before Load,
			// because dv is dereferenced here without a null check.
			if(!PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, "人力资源管理系统", "考勤工资管理"))
			{
				for(int i = 0; i < dv.Count; i++)
				{
					dv[i]["basesalary"]=System.DBNull.Value;
					dv[i]["positionpay"]=System.DBNull.Value;
				}
			}
			// This is a detached copy holding only the rows the view exposes, in view order. The
			// same table feeds both the "description" subreport and the main report.
			System.Data.DataTable mainTable = ViewTable(dv);
			descDocument	= rDocument.OpenSubreport("description");
			descDocument.SetDataSource(mainTable);
			// A subreport is bound only when its view was supplied and has at least one row.
			// Otherwise the subreport keeps whatever source the report file defines.
			if (dvSub!=null && dvSub.Count>0)
			{
				subDocument = rDocument.OpenSubreport("edu.rpt");
				subDocument.SetDataSource(dvSub.Table);
			}
			if (dvWork!=null&&dvWork.Count>0)
			{
				workDocument = rDocument.OpenSubreport("workexper.rpt");
				workDocument.SetDataSource(dvWork.Table);
			}

			foreach(Table CrTable in rDocument.Database.Tables)
			{
				TableLogOnInfo CrLogonInfo= CrTable.LogOnInfo;

				// With a non-empty password, all four credentials are applied. Without one, only
				// the server and a fixed database name are set, and the user and password stored
				// in the report stay as they are.
				if(passwords!=null && passwords.Length>0)
				{
					CrLogonInfo.ConnectionInfo.ServerName = dbserver;
					CrLogonInfo.ConnectionInfo.DatabaseName = dbname;
					CrLogonInfo.ConnectionInfo.UserID = uid;
					CrLogonInfo.ConnectionInfo.Password= passwords;
				}
				else
				{
					CrLogonInfo.ConnectionInfo.ServerName = dbserver;
					CrLogonInfo.ConnectionInfo.DatabaseName = "humanresource";
				}

				CrTable.ApplyLogOnInfo(CrLogonInfo);
			}

			rDocument.SetDataSource(mainTable);
			crystalReportViewer1.ReportSource = rDocument;

			#endregion
		}
		/// <summary>
		/// If the connection string cannot be parsed, the error is shown and the four fields keep
		/// their empty defaults. The logon loop then takes its no-password branch with an empty
		/// server name.
		/// </summary>
		private void GetDataBaseInfo()
		{
			try
			{
				etier.db.DBConnection sqlConn = new etier.db.DBConnection(etier.util.system.GlobalParams.dbConnectionString);
				
				dbserver = sqlConn.DBServer;
				dbname = sqlConn.DBName;
				uid = sqlConn.DBUser;
				passwords = sqlConn.DBPwd;
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK ,MessageBoxIcon.Error);
			}

		}
		/// <summary>
		/// Clone copies only the schema, and ImportRow then copies each row the view exposes. An
		/// empty view yields an empty table with the same columns.
		/// </summary>
		private System.Data.DataTable ViewTable(System.Data.DataView view)
		{
			System.Data.DataTable table = view.Table.Clone();
			foreach(System.Data.DataRowView rowView in view)
			{
				table.ImportRow(rowView.Row);
			}
			return table;
		}
		private void rDocument_InitReport(object sender, EventArgs e)
		{
			string qyName=systemBI.QueryValueByName("企业名称");
			// When the parameter is missing or empty, the company text built into the report is
			// left unchanged.
			if(qyName!=null && qyName.Length>0)
			{
				TextObject txtCoName;
				txtCoName = rDocument.ReportDefinition.ReportObjects["txtCoName"] as CrystalDecisions.CrystalReports.Engine.TextObject;
				txtCoName.Text = qyName;
			}
			string empPhotoPrintStyle = systemBI.QueryValueByName("是否横排");
			if(empPhotoPrintStyle =="是")
			{
				BlobFieldObject imgempFieldObj = rDocument.ReportDefinition.ReportObjects["Field21"] as BlobFieldObject;
                if(imgempFieldObj!=null)
				{
					// Width is set to the old height and height to three quarters of it, using
					// integer division. For example, a height of 1200 gives width 1200 and height
					// 900.
					imgempFieldObj.Width= imgempFieldObj.Height ;
					imgempFieldObj.Height = imgempFieldObj.Height*3/4 ;
				}
			}
			
			if(_htChangeValues!=null)
			{
				TextObject txtfield;
				foreach(string key in _htChangeValues.Keys)
				{
					txtfield = rDocument.ReportDefinition.ReportObjects[key] as CrystalDecisions.CrystalReports.Engine.TextObject;
					// Keys that do not name a text object in the main report are skipped silently.
					if(txtfield!=null)
					{
						txtfield.Text =_htChangeValues[key].ToString();
					}
				}
			}
		}

		private void crystalReportViewer1_Load(object sender, System.EventArgs e)
		{
		
		}

		private void systemBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Business errors from the parameter lookup appear as an information box, with the
			// operation as its caption.
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

	}
}
