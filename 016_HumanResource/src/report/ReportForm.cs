/*
 * Displays any Crystal report file in a centered viewer, bound to a caller-supplied DataView. The
 * caller sets DV and ReportPath before the form loads. On Load the file is looked up under the
 * report subfolder and then the startup folder, loaded, and given the view's whole table as its
 * source. The InitReport handler reshapes the photo field only for report paths that contain
 * "crempcard.rpt".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using static etier.business.ABusinessFactory;
using etier.business.bi;

namespace HumanResource.report
{
	public class ReportForm : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private CrystalDecisions.CrystalReports.Engine.ReportDocument rDocument;
		private System.Data.DataView dv;
		private string strPath;

		private System.ComponentModel.Container components = null;
		public ReportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			rDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			rDocument.InitReport += new EventHandler(rDocument_InitReport);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportForm));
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
			this.crystalReportViewer1.Size = new System.Drawing.Size(744, 493);
			this.crystalReportViewer1.TabIndex = 0;
			// 
			// ReportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(744, 493);
			this.Controls.Add(this.crystalReportViewer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ReportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "报表";
			this.Load += new System.EventHandler(this.ReportForm_Load);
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
		public string ReportPath
		{
			set
			{
				strPath=value;
			}
		}

		
		private void ReportForm_Load(object sender, System.EventArgs e)
		{
			// Without a DV the viewer stays empty and no file is looked up. ReportPath must be set
			// whenever DV is set, because strPath is used without a null check.
			if(dv!=null)
			{
				// strPath is appended with a leading separator. For example,
				// "\a.rpt" is tried as StartupPath/report/a.rpt and then as StartupPath/a.rpt.
				string fullReportPath = System.Windows.Forms.Application.StartupPath+"/report"+strPath.Replace('\\','/');
				if(!File.Exists(fullReportPath))
				{
					fullReportPath = System.Windows.Forms.Application.StartupPath+strPath.Replace('\\','/');
					if(!File.Exists(fullReportPath))
					{
						MessageBox.Show("报表文件不存在，可能是当前软件版本不支持报表功能！");
						this.Close();
						return;
					}
				}

				rDocument.Load(fullReportPath);
				// This binds the view's underlying table, not the view, so any row filter or sort
				// on dv does not reach the report.
				rDocument.SetDataSource(dv.Table);
				crystalReportViewer1.ReportSource = rDocument;
			}
		}

		private void rDocument_InitReport(object sender, EventArgs e)
		{
			// The match is a case-insensitive substring test on the loaded file's path.
			if(rDocument.FilePath.ToLower().IndexOf("crempcard.rpt")>=0)
			{
				SystemParamBI sysBI = BusinessFactory.CreateSystemParamBI() as SystemParamBI;
				string empPhotoPrintStyle = sysBI.QueryValueByName("是否横排");
				if(empPhotoPrintStyle =="是")
				{
					BlobFieldObject imgempFieldObj = rDocument.ReportDefinition.ReportObjects["Field12"] as BlobFieldObject;
                if(imgempFieldObj!=null)
				{
					// This is the same reshape as in RptForm, applied to "Field12". For example, a
					// height of 800 gives width 800 and height 600.
					imgempFieldObj.Width= imgempFieldObj.Height ;
					imgempFieldObj.Height = imgempFieldObj.Height*3/4 ;
				}
				}
			}
		}
	   
	
	}
}
