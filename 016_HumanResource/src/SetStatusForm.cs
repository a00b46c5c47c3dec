/*
 * Lets the user edit the employee status list, stored as type rows under a named kind, and give
 * each status a display colour. InitDataGrid finds or creates the kind, then binds its rows to the
 * grid. It tints each row by a format condition keyed on typename, and appends any
 * EmployeeState.States entry not yet present. The set-colour button stores the chosen colour in
 * the current row and rebuilds the conditions. OK saves all edits, including the appended default
 * rows, through _typebi.UpdateRows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using static etier.business.ABusinessFactory;
using HumanResource.Util;


namespace HumanResource
{
	/// <summary>
	/// 员工状态配置
	/// </summary>
	public class SetStatusForm : System.Windows.Forms.Form
	{
		
		#region 变量部分
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSetColor;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		etier.business.bi.TypeBI _typebi=BusinessFactory.CreateTypeBI();
		etier.business.bi.KindBI _kindbi=BusinessFactory.CreateKindBI();
		#endregion

		#region 窗体初始化

		public SetStatusForm()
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
				if( components != null )
					components.Dispose();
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
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSetColor = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Document, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(378, 303);
			this.dgMain.TabIndex = 0;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnOK.Location = new System.Drawing.Point(106, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定(&S)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(282, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消(&C)";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSetColor);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 303);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(378, 40);
			this.panel1.TabIndex = 3;
			// 
			// btnSetColor
			// 
			this.btnSetColor.Location = new System.Drawing.Point(16, 8);
			this.btnSetColor.Name = "btnSetColor";
			this.btnSetColor.TabIndex = 4;
			this.btnSetColor.Text = "设置颜色";
			this.btnSetColor.Click += new System.EventHandler(this.btnSetColor_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnDelete.Location = new System.Drawing.Point(194, 8);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "删除(&D)";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// SetStatusForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(378, 343);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetStatusForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工状态配置";
			this.Load += new System.EventHandler(this.SetStatusForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region 窗体变量初始化
		/// <summary>
		/// 初始化字典数据列表
		/// </summary>
		private void InitDataGrid()
		{
			DataView dvType=null;

			
			// An existing kind may already carry colours, so only this branch builds format
			// conditions. A freshly inserted kind starts with no rows.
			if(_kindbi.RetrieveByKindName("当前状态"))
			{

				dvType=_typebi.QueryByKindID(_kindbi.IDValue);
			
				dvType.Table.Columns["typename"].Caption="员工状态";
				dvType.Table.Columns["attr1"].Caption="拼音码";
				dvType.Table.Columns["attr2"].Caption="显示颜色";


				this.dgMain.DataSource=dvType;  
				this.dgMain.RetrieveStructure();

				for(int i=0;i<dvType.Count;i++)
				{
					// attr2 holds a colour as the decimal text of Color.ToArgb. For example, red
					// is stored as "-65536", and int.Parse plus Color.FromArgb turn it back into
					// the colour. The condition matches by status name, so every grid row with
					// that typename gets the background.
					if(dvType[i]["attr2"].ToString().Length>0)
					{

						Janus.Windows.GridEX.GridEXFormatCondition cond=new Janus.Windows.GridEX.GridEXFormatCondition(dgMain.RootTable.Columns["typename"],Janus.Windows.GridEX.ConditionOperator.Equal,dvType[i]["typename"]);
						cond.FormatStyle.BackColor =Color.FromArgb(int.Parse(dvType[i]["attr2"].ToString()));	
			
						dgMain.RootTable.FormatConditions.Add(cond);
					}
				}
			}
			else
			{
				_kindbi.KINDNAME="当前状态";
				if(_kindbi.Insert())
				{
					dvType=_typebi.QueryByKindID(_kindbi.IDValue);
			
					dvType.Table.Columns["typename"].Caption="员工状态";
					dvType.Table.Columns["attr1"].Caption="拼音码";
					dvType.Table.Columns["attr2"].Caption="显示颜色";


					this.dgMain.DataSource=dvType;  
					this.dgMain.RetrieveStructure();
				}
			

			}
			
			this.dgMain.RootTable.Columns["kindid"].DefaultValue=_kindbi.KINDID;	

			// dvType stays null when the kind could not be inserted and no grid data was bound.
			if(dvType!=null)
			{
				for(int i=0;i<EmployeeState.States.Length;i++)
				{


					// Each built-in status is added only if no row already has that name. The
					// added rows exist only in the view until OK saves them.
					if(dvType.Table.Select("typename='"+EmployeeState.States[i]+"'").Length<=0)
					{
						DataRowView row=dvType.AddNew();

						row["typename"]=EmployeeState.States[i];
						row["kindid"]=_kindbi.IDValue;
						row.EndEdit();
					}
				}
			}
		}
		#endregion

		#region 窗体事件
		private void SetStatusForm_Load(object sender, System.EventArgs e)
		{
			this._kindbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			this._typebi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			InitDataGrid();
		}
		
		private void bi_FireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			
			MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DataView dvType=(DataView)dgMain.DataSource;
			if(_typebi.UpdateRows(dvType))
			{
							

				MessageBox.Show("员工状态类型更新成功!","提示");
				DialogResult =DialogResult.OK;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			dgMain.Delete ();
		}

		private void btnSetColor_Click(object sender, System.EventArgs e)
		{
			// A negative Row means no current row, so there is nothing to colour.
			if(dgMain.Row<0)
			{
				return ;
			}
			ColorDialog colorDialog=new ColorDialog();


			if(colorDialog.ShowDialog()==DialogResult.OK)
			{
				
				dgMain.SetValue("attr2",colorDialog.Color.ToArgb().ToString());

				// Commits the pending grid edit to the bound view, so the loop below reads the new
				// attr2.
				dgMain.UpdateData();
			
				
				DataView dv=(DataView)dgMain.DataSource;

				// Rebuilding from scratch stops an old and a new condition for the same status
				// from both applying.
				dgMain.RootTable.FormatConditions.Clear();

				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["attr2"].ToString().Length>0)
					{

						Janus.Windows.GridEX.GridEXFormatCondition cond=new Janus.Windows.GridEX.GridEXFormatCondition(dgMain.RootTable.Columns["typename"],Janus.Windows.GridEX.ConditionOperator.Equal,dv[i]["typename"]);
						cond.FormatStyle.BackColor =Color.FromArgb(int.Parse(dv[i]["attr2"].ToString()));	
			
						dgMain.RootTable.FormatConditions.Add(cond);
					}
				}

			}
			
		}
		#endregion
	}
}
