/*
 * Shows an employee roster Crystal report in a maximized viewer. The caller sets Rptdv and RptType
 * before showing the form. On Load, the form picks a .rpt file by type, loads it into rDocument,
 * binds the view's table and hands the document to the viewer. When rDocument raises InitReport,
 * the company name is read from system parameters and written into the report, and business errors
 * from that lookup are shown in a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace HumanResource
{
	public class EmpBeadrollForm : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.Data.DataView dv;
		private CrystalDecisions.CrystalReports.Engine.ReportDocument rDocument;

		private System.ComponentModel.Container components = null;
		private string dbserver = string.Empty;
		private string uid = string.Empty;
		private string passwords = string.Empty;
		private string dbname = string.Empty;

		//获取公司名称
		etier.business.bi.SystemParamBI systemBI = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();

		//报表类型
		private string reptype = string.Empty;

		public EmpBeadrollForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The document is created once here so the InitReport handler is attached before Load
			// loads any file into it.
			rDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			rDocument.InitReport += new EventHandler(rDocument_InitReport);
			//事件绑定
			systemBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(systemBI_FireBusinessError);	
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
			this.crystalReportViewer1.Size = new System.Drawing.Size(704, 517);
			this.crystalReportViewer1.TabIndex = 1;
			// 
			// EmpBeadrollForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(704, 517);
			this.Controls.Add(this.crystalReportViewer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "EmpBeadrollForm";
			this.Text = "职员工名册报表";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.EmpBeadrollForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// This must be set before the form loads, since Load binds dv.Table; a null view there
		/// throws, and the catch block shows the error as a message.
		/// </summary>
		public DataView Rptdv 
		{
			set
			{
				this.dv = value;
			}
		}

		/// <summary>
		/// Selects the file: "1" or any unmatched value, including the empty default, gives
		/// EmployeeBeadroll.rpt, "2" gives EmployeeBeadroll4.rpt and "3" gives
		/// EmployeeBeadroll3.rpt.
		/// </summary>
		public string RptType
		{
			set
			{
				this.reptype = value;
			}

		}
		private void GetDataBaseInfo()
		{

		}

		private void EmpBeadrollForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Files are looked up in a report subfolder and fall back to the startup directory
				// itself; for example, RptType "2" with no subfolder gives StartupPath +
				// "/EmployeeBeadroll4.rpt".
				string rptfilepath = Application.StartupPath+"/report";//加载文件路径
				if(!System.IO.Directory.Exists(rptfilepath))
				{
					rptfilepath=Application.StartupPath;
				}
				switch(this.reptype.ToString())
				{
					case "1":
					rptfilepath+="/EmployeeBeadroll.rpt";
						break;
					case "2":
						rptfilepath+="/EmployeeBeadroll4.rpt";
						break;
					case "3":
						rptfilepath+="/EmployeeBeadroll3.rpt";
						break;

					default:rptfilepath+="/EmployeeBeadroll.rpt";
						break;
				}
				if(!System.IO.File.Exists(rptfilepath))
				{
					MessageBox.Show("报表文件不存在，可能是当前软件版本不支持报表功能！");
					this.Close();
					return;
				}
							rDocument.Load(rptfilepath);//加载报表路径
							rDocument.SetDataSource(dv.Table);//绑定数据结果集
							crystalReportViewer1.ReportSource = rDocument;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message,"提示");
				}
		}

		//在设置标题
		private void rDocument_InitReport(object sender, System.EventArgs e)
		{
			string compName = systemBI.QueryValueByName("企业名称");

			// A null or empty name leaves the report's own text unchanged; otherwise the cast
			// expects the report to define a text object named txtCom.
			if(compName != null && compName.Length > 0)
			{
				CrystalDecisions.CrystalReports.Engine.TextObject CompObject = (CrystalDecisions.CrystalReports.Engine.TextObject)rDocument.ReportDefinition.ReportObjects["txtCom"];
				CompObject.Text = compName;
			}
		}

		//捕捉BI过程中产生的错误消息
		private void systemBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

	}
}
