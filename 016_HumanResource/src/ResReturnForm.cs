/*
 * Lists the borrow-detail rows that the business layer returns for a caller-supplied condition,
 * lets the user tick the items being returned, and saves each ticked row on OK. The caller must
 * set Strwhere, and IsAudit if needed, before the form loads, because Load queries with strwhere
 * and butOK_Click reads IsAudit. Data flows from QueryReturnByCondition into borrowDataView, is
 * shown through a custom table style, and ticked rows go back through borrowDetailBI.Update one at
 * a time.
 */
using System; 
using System.Drawing; 
using System.ComponentModel; 
using System.Windows.Forms; 
using System.Data; 
using static humanresource.business.ABusinessFactory; 
using humanresource.business.bi; 
using humanresource.business.bo; 

namespace HumanResource 
{ 
	public class ResReturnForm : System.Windows.Forms.Form 
	{ 
		private System.Windows.Forms.Button butExit; 
		private System.Windows.Forms.Button butOK; 
		private System.Data.DataView borrowDataView; 
		private System.Windows.Forms.DataGrid dgDetails; 
		/// <summary>
		/// butOK_Click sets BORROWDETAILSID, HASRETURN and RETURNDATE on this object before each
		/// Update, so these properties carry the state of the row being saved.
		/// </summary>
		private BorrowDetailBI borrowDetailBI = BusinessFactory.BorrowDetailBI; 
		/// <summary>
		/// Passed unchanged to QueryReturnByCondition in ResReturnForm_Load, so a value set after
		/// the form has loaded has no effect.
		/// </summary>
		private string strwhere = ""; 

		/// <summary> 
		/// 必需的设计器变量。 
		/// </summary> 
		private System.ComponentModel.Container components = null; 

		public ResReturnForm() 
		{ 
			// 
			// Windows 窗体设计器支持所必需的 
			// 
			InitializeComponent(); 

			// Errors raised by the business object are shown through this handler, while Update's
			// false return is what drives the flow in butOK_Click.
			borrowDetailBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.borrowDetailBI_FireBusinessError); 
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
			this.dgDetails = new System.Windows.Forms.DataGrid(); 
			this.butExit = new System.Windows.Forms.Button(); 
			this.butOK = new System.Windows.Forms.Button(); 
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit(); 
			this.SuspendLayout(); 
			// 
			// dgDetails 
			// 
			this.dgDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite; 
			this.dgDetails.BackColor = System.Drawing.Color.GhostWhite; 
			this.dgDetails.BackgroundColor = System.Drawing.Color.Lavender; 
			this.dgDetails.CaptionBackColor = System.Drawing.Color.RoyalBlue; 
			this.dgDetails.CaptionForeColor = System.Drawing.Color.White; 
			this.dgDetails.DataMember = ""; 
			this.dgDetails.FlatMode = true; 
			this.dgDetails.Font = new System.Drawing.Font("Tahoma", 8F); 
			this.dgDetails.ForeColor = System.Drawing.Color.MidnightBlue; 
			this.dgDetails.GridLineColor = System.Drawing.Color.RoyalBlue; 
			this.dgDetails.HeaderBackColor = System.Drawing.Color.MidnightBlue; 
			this.dgDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold); 
			this.dgDetails.HeaderForeColor = System.Drawing.Color.Lavender; 
			this.dgDetails.LinkColor = System.Drawing.Color.Teal; 
			this.dgDetails.Location = new System.Drawing.Point(8, 8); 
			this.dgDetails.Name = "dgDetails"; 
			this.dgDetails.ParentRowsBackColor = System.Drawing.Color.Lavender; 
			this.dgDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue; 
			this.dgDetails.SelectionBackColor = System.Drawing.Color.Teal; 
			this.dgDetails.SelectionForeColor = System.Drawing.Color.PaleGreen; 
			this.dgDetails.Size = new System.Drawing.Size(400, 224); 
			this.dgDetails.TabIndex = 0; 
			// 
			// butExit 
			// 
			this.butExit.BackColor = System.Drawing.SystemColors.Control; 
			this.butExit.DialogResult = System.Windows.Forms.DialogResult.Cancel; 
			this.butExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.butExit.Location = new System.Drawing.Point(328, 240); 
			this.butExit.Name = "butExit"; 
			this.butExit.TabIndex = 1; 
			this.butExit.Text = "关闭"; 
			this.butExit.Click += new System.EventHandler(this.butExit_Click); 
			// 
			// butOK 
			// 
			this.butOK.BackColor = System.Drawing.SystemColors.Control; 
			this.butOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.butOK.Location = new System.Drawing.Point(248, 240); 
			this.butOK.Name = "butOK"; 
			this.butOK.TabIndex = 2; 
			this.butOK.Text = "确定"; 
			this.butOK.Click += new System.EventHandler(this.butOK_Click); 
			// 
			// ResReturnForm 
			// 
			this.AcceptButton = this.butOK; 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14); 
			this.BackColor = System.Drawing.SystemColors.Control; 
			this.CancelButton = this.butExit; 
			this.ClientSize = new System.Drawing.Size(418, 271); 
			this.Controls.Add(this.butOK); 
			this.Controls.Add(this.butExit); 
			this.Controls.Add(this.dgDetails); 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle; 
			this.MaximizeBox = false; 
			this.MinimizeBox = false; 
			this.Name = "ResReturnForm"; 
			this.ShowInTaskbar = false; 
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent; 
			this.Text = "物品归还"; 
			this.Load += new System.EventHandler(this.ResReturnForm_Load); 
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit(); 
			this.ResumeLayout(false); 

		} 
		#endregion 

		public string Strwhere 
		{ 
			get 
			{ 
				return strwhere; 
			} 
			set 
			{ 
				strwhere = value; 
			} 
		} 

	    private bool _bAudit = false; 
		/// <summary>
		/// When true, each row whose update succeeds also calls ReturnRes with that row's resid and
		/// amount.
		/// </summary>
		public bool IsAudit 
		{ 
			get { return _bAudit; } 
			set { _bAudit = value; } 
		} 

		//显示单据明细信息 
		private void BindingDgDeils() 
		{ 
			dgDetails.CaptionText = "物品归还"; 
			dgDetails.TableStyles.Clear(); 
			DataGridTableStyle style = new DataGridTableStyle(); 
			// The style only applies when MappingName equals the bound table's name; otherwise the
			// grid shows its default columns.
			style.MappingName = borrowDataView.Table.TableName; 
			style.AlternatingBackColor = System.Drawing.Color.Lavender; 
			style.BackColor = System.Drawing.Color.WhiteSmoke; 
			style.ForeColor = System.Drawing.Color.MidnightBlue; 
			style.GridLineColor = System.Drawing.Color.Gainsboro; 
			style.HeaderBackColor = System.Drawing.Color.MidnightBlue; 
			style.HeaderForeColor = System.Drawing.Color.WhiteSmoke; 
			style.SelectionBackColor = System.Drawing.Color.CadetBlue; 
			style.SelectionForeColor = System.Drawing.Color.WhiteSmoke; 

			DataGridTextBoxColumn textColumnname = new DataGridTextBoxColumn(); 
			textColumnname.MappingName = "resourcename"; 
			textColumnname.HeaderText = "物品名称"; 
			textColumnname.Width = 100; 
			textColumnname.ReadOnly =true; 

			DataGridTextBoxColumn textColumnnum = new DataGridTextBoxColumn(); 
			textColumnnum.MappingName = "amount"; 
			textColumnnum.HeaderText = "物品数量"; 
			textColumnnum.Width = 100; 
			textColumnnum.ReadOnly =true; 

			DataGridTextBoxColumn textColumnusers = new DataGridTextBoxColumn(); 
			textColumnusers.MappingName = "units"; 
			textColumnusers.HeaderText = "单位"; 
			textColumnusers.Width = 100; 
			textColumnusers.ReadOnly =true; 

			// TrueValue must match the "hasreturn='是'" filter in butOK_Click, so a change to one
			// needs the same change to the other. FalseValue DBNull means unticking clears the
			// cell.
			DataGridBoolColumn boolColumn = new ReturnColumn(); 
			boolColumn.FalseValue=DBNull.Value;		
			boolColumn.TrueValue = "是"; 
			boolColumn.MappingName = "hasreturn"; 
			boolColumn.HeaderText = "是否归还"; 
			boolColumn.Width =100; 
			boolColumn.NullText=""; 
			boolColumn.ReadOnly = false; 

			style.GridColumnStyles.AddRange(new DataGridColumnStyle[] { 
				textColumnname,textColumnnum,textColumnusers,boolColumn}); 
			dgDetails.TableStyles.Add(style); 
		} 

		//点击退出按钮 
		private void butExit_Click(object sender, System.EventArgs e) 
		{ 
			this.Close(); 

		} 

		private void ResReturnForm_Load(object sender, System.EventArgs e) 
		{ 
			borrowDataView = borrowDetailBI.QueryReturnByCondition(strwhere); 
			// Without this the grid shows an empty new-row line, so every listed row is a record
			// from the query.
			borrowDataView.AllowNew = false; 
			dgDetails.DataSource = borrowDataView; 
			// Runs after binding, because the table style reads borrowDataView.Table.TableName.
			BindingDgDeils(); 
		} 

		/// <summary>
		/// 是否归还: a tick is written as the column's TrueValue (Mono's DataGridBoolColumn writes true/false).
		/// </summary>
		private class ReturnColumn : DataGridBoolColumn
		{
			/// <summary>
			/// Writes the value straight into the DataRow behind row rowNum, so a tick stores
			/// TrueValue and an untick stores DBNull.
			/// </summary>
			protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
			{
				((DataRowView)source.List[rowNum]).Row[MappingName] = value;
			}
		}

		//点击归还按钮 
		private void butOK_Click(object sender, System.EventArgs e) 
		{ 
			// A box ticked last is written to its row first.
			dgDetails.EndEdit(dgDetails.TableStyles[0].GridColumnStyles["hasreturn"], dgDetails.CurrentRowIndex, false);
			this.BindingContext[borrowDataView].EndCurrentEdit();
			// Ticked rows hold "是" (the bool column's TrueValue) and unticked rows hold DBNull. They
			// are picked from the table: the grid's list is not filtered under it (Mono's DataGrid
			// loses the rows of a filtered list).
			DataRow[] ticked = borrowDataView.Table.Select("hasreturn='是'");
			if(ticked.Length == 0) 
			{ 
				MessageBox.Show("物品归还失败，没有选中要归还的物品!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information); 
				return; 
			} 

			bool bSucceed = true; 
			for(int i = 0;i < ticked.Length ;i ++) 
			{ 
				borrowDetailBI.BORROWDETAILSID = ticked[i]["borrowdetailsid"].ToString(); 
				borrowDetailBI.HASRETURN = "是"; 
				// Uses only the date part of the local clock, formatted as four-digit year, month
				// and day joined by dashes.
				borrowDetailBI.RETURNDATE = DateTime.Now.Date.ToString("yyyy-MM-dd"); 
				if(borrowDetailBI.Update() == false) 
				{ 
					bSucceed = false; 
					// Stops at the first failed update and the form stays open. The rows already
					// returned leave the list, so another click does not return them again.
					for(int j = i - 1;j >= 0;j --) 
					{ 
						ticked[j].Delete(); 
					} 
					break; 
				} 

				if(IsAudit == true) 
				{ 
					// Unboxing with (decimal) requires the amount column to hold decimal values,
					// or it throws InvalidCastException. The result of ReturnRes is not checked.
					BusinessFactory.CreateResBI().ReturnRes(ticked[i]["resid"].ToString(),(decimal)ticked[i]["amount"]); 
				} 
			} 

			// If an update failed, no success message appears and the form stays open. Any message
			// about the failure comes from the FireBusinessError handler, if the business object
			// raises one.
			if(bSucceed) 
			{ 
				MessageBox.Show("物品归还成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information); 
				this.Close();				 
			} 
		} 

		private void borrowDetailBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e) 
		{ 
			// The error text is the message body and OperateInfo is the caption.
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information); 
		} 

	} 
} 
