/*
 * Shows lodging statistics in a read-only grid and lets the user narrow them by dormitory. On
 * load, the grid gets the unfiltered statistics and the checklist gets every dormitory name. Each
 * check change rebuilds a filter from the checked names and reloads the grid through the lodging
 * business object. Print hands the grid's current contents to its print routine.
 */
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// 住宿统计窗口.
	/// </summary>
	public class LodgingStatForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private etier.windows.ui.eTierDataGrid eTierDataGrid1;
		/// <summary>
		/// Both business objects come from the factory when the form is built, and the load and
		/// check handlers share them.
		/// </summary>
		LodgingBI lodgingbi = BusinessFactory.LodgingBI;
		DormitoryBI dbi = BusinessFactory.DormitoryBI;

		/// <summary>
		/// 构造方法.
		/// </summary>
		public LodgingStatForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 自动生成的代码
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.eTierDataGrid1 = new etier.windows.ui.eTierDataGrid();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eTierDataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnPrint);
			this.pnlTop.Controls.Add(this.btnCancel);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTop.Location = new System.Drawing.Point(0, 384);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(650, 48);
			this.pnlTop.TabIndex = 0;
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnPrint.Location = new System.Drawing.Point(458, 16);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "打印(&P)";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(546, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.checkedListBox1.Location = new System.Drawing.Point(0, 0);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(152, 372);
			this.checkedListBox1.TabIndex = 0;
			this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
			// 
			// eTierDataGrid1
			// 
			this.eTierDataGrid1.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.eTierDataGrid1.BackColor = System.Drawing.Color.GhostWhite;
			this.eTierDataGrid1.BackgroundColor = System.Drawing.Color.Lavender;
			this.eTierDataGrid1.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.eTierDataGrid1.CaptionForeColor = System.Drawing.Color.White;
			this.eTierDataGrid1.DataMember = "";
			this.eTierDataGrid1.Dock = System.Windows.Forms.DockStyle.Right;
			this.eTierDataGrid1.FlatMode = true;
			this.eTierDataGrid1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.eTierDataGrid1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.eTierDataGrid1.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.eTierDataGrid1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.eTierDataGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.eTierDataGrid1.HeaderForeColor = System.Drawing.Color.Lavender;
			this.eTierDataGrid1.LinkColor = System.Drawing.Color.Teal;
			this.eTierDataGrid1.Location = new System.Drawing.Point(152, 0);
			this.eTierDataGrid1.Name = "eTierDataGrid1";
			this.eTierDataGrid1.ReadOnly = true;
			this.eTierDataGrid1.ReportTitle = "";
			this.eTierDataGrid1.RowHeaderColor = System.Drawing.Color.White;
			this.eTierDataGrid1.RowHeaderColumnIndex = -1;
			this.eTierDataGrid1.Size = new System.Drawing.Size(498, 384);
			this.eTierDataGrid1.TabIndex = 1;
			this.eTierDataGrid1.TableStyle = null;
			this.eTierDataGrid1.UseToolTip = false;
			// 
			// LodgingStatForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(650, 432);
			this.Controls.Add(this.eTierDataGrid1);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.pnlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MinimizeBox = false;
			this.Name = "LodgingStatForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "员工住宿统计";
			this.Load += new System.EventHandler(this.LodgingStatForm_Load);
			this.pnlTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eTierDataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			eTierDataGrid1.PrintCurrentGrid();
		}

		#region 加载入住统计.
		/// <summary>
		/// 加载入住统计.
		/// </summary>
		private void LodgingStatForm_Load(object sender, System.EventArgs e)
		{
			this.eTierDataGrid1.ReportTitle = "住宿情况统计报表";
			//加载数据

			this.eTierDataGrid1.DataSource = lodgingbi.GetLodgingStatByCondition( null);
			DataView dvDor = dbi.QueryByCondition( null);
			for (int i = 0; i < dvDor.Count; i++)
			{
				// Items start unchecked, so the first check builds a filter with just that one
				// name.
				this.checkedListBox1.Items.Add(dvDor[i]["dormitoryname"], false);
			}
		}
		#endregion

		#region checkedListBox1_ItemCheck
		private void checkedListBox1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			string filterString = "";
			int currIndex = e.Index;
			
			// ItemCheck fires before the state changes, so the clicked item counts when it is
			// currently unchecked. For example, with A checked, clicking B gives "宿舍名称='A' or
			// 宿舍名称='B'".
			for (int i = 0; i < checkedListBox1.Items.Count; i++)
			{
				if (i == currIndex)
				{
					
					if (!this.checkedListBox1.GetItemChecked(i))
					{
						// Single quotes are doubled so that a name with an apostrophe stays inside
						// the literal.
						filterString = filterString + "宿舍名称='"+ this.checkedListBox1.Items[i].ToString().Replace("'", "''") + "' or ";
					}
				}
				else
				{
					if (this.checkedListBox1.GetItemChecked(i))
					{
						filterString = filterString + "宿舍名称='"+ this.checkedListBox1.Items[i].ToString().Replace("'", "''") + "' or ";
					}
				}
			}
			
			// Removes the trailing " or ". When nothing is checked, an empty string is passed
			// rather than the null used on load.
			if (filterString.Length >0)
			{
				int endIndex = filterString.LastIndexOf(" or ");
				filterString = filterString.Remove(endIndex,4);
			}
			


			this.eTierDataGrid1.DataSource = lodgingbi.GetLodgingStatByCondition(filterString);

		}
		#endregion

		#region 取消
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
