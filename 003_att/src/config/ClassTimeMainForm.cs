/*
 * Shows attendance time segments in a grid and lets the user add, edit or delete them, or clear a
 * segment's display color, from the toolbar. Each button's Tag text is both the function name
 * checked against the logged-in role and the switch key that picks the action. Add and edit open
 * ClassTimeModifyForm modally and reload the grid only when that form reports an update. Delete
 * and color clearing go through the business object created with the form, and every reload
 * rebuilds one background-color rule per distinct stored color.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using etier.privilege;
using etier.util.system;

namespace att.config
{
	/// <summary>
	/// ClassTimeMainForm 的摘要说明。
	/// </summary>
	public class ClassTimeMainForm : System.Windows.Forms.Form
	{
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private System.Windows.Forms.ToolBarButton tbbAdd;
		private System.Windows.Forms.ToolBarButton tbbChange;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbClearColor;
		private System.ComponentModel.IContainer components;

		public ClassTimeMainForm()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClassTimeMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.tbbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbChange = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbClearColor = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbexit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 28);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(760, 506);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbbAdd,
																						this.toolBarButton1,
																						this.tbbChange,
																						this.toolBarButton2,
																						this.tbbDelete,
																						this.toolBarButton4,
																						this.tbbClearColor,
																						this.toolBarButton3,
																						this.tbbexit});
			this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.ImageList = this.imageList1;
			this.toolBar2.Location = new System.Drawing.Point(0, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(760, 28);
			this.toolBar2.TabIndex = 8;
			this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar2.Wrappable = false;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
			// 
			// tbbAdd
			// 
			this.tbbAdd.ImageIndex = 0;
			this.tbbAdd.Tag = "新增时段";
			this.tbbAdd.Text = "新增时段";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbChange
			// 
			this.tbbChange.ImageIndex = 1;
			this.tbbChange.Tag = "编辑时段";
			this.tbbChange.Text = "编辑时段";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDelete
			// 
			this.tbbDelete.ImageIndex = 2;
			this.tbbDelete.Tag = "删除时段";
			this.tbbDelete.Text = "删除时段";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbClearColor
			// 
			this.tbbClearColor.ImageIndex = 1;
			this.tbbClearColor.Tag = "清除颜色";
			this.tbbClearColor.Text = "清除颜色";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbexit
			// 
			this.tbbexit.ImageIndex = 4;
			this.tbbexit.Tag = "exit";
			this.tbbexit.Text = "退出";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ClassTimeMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 534);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.toolBar2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ClassTimeMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "时间段管理";
			this.Load += new System.EventHandler(this.ClassTimeMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Created when the form is constructed and shared by loading, deleting and updating;
		/// DeleteRecord sets its IDValue before calling Delete.
		/// </summary>
		att.business.bi.AttClassBI _attclassbi=att.business.ABOFactory.BOFactory.GetAttClassBI(); // 数据库对象

		/// <summary>
		/// 刷新数据集
		/// </summary>
		private void ResetDatasource()
		{
			// Passing null asks for records without a condition; RetrieveStructure rebuilds the
			// grid columns from the new view, so the displaycolor column exists before the rules
			// below refer to it.
			DataView dv=_attclassbi.QueryByCondition(null) as DataView;
			dgMain.DataSource=dv;
			dgMain.RetrieveStructure();

			// 设定颜色
			dgMain.RootTable.FormatConditions.Clear();
			ArrayList colors=new ArrayList();
			for (int n=0; n<dv.Count; n++)
			{
				// Empty colors are skipped and each distinct value is kept once, so three rows
				// sharing one color produce a single format condition.
				if (dv[n]["displaycolor"].ToString().Length > 0 && colors.IndexOf(dv[n]["displaycolor"]) < 0)
				{
					colors.Add(dv[n]["displaycolor"]);
					Janus.Windows.GridEX.GridEXFormatCondition cond=new Janus.Windows.GridEX.GridEXFormatCondition(
						dgMain.RootTable.Columns["displaycolor"], Janus.Windows.GridEX.ConditionOperator.Equal, dv[n]["displaycolor"]);
					// The stored color must be an integer string; int.Parse turns it into the ARGB
					// value, and a non-numeric value throws here.
					cond.FormatStyle.BackColor=System.Drawing.Color.FromArgb(int.Parse(dv[n]["displaycolor"].ToString()));
					dgMain.RootTable.FormatConditions.Add(cond);
				}
			}
		}

 
		/// <summary>
		/// 检查是否有该功能的权限
		/// </summary>
		private bool CanAccessFunction(string function)
		{
			// The refusal message is shown here, so callers just return on false.
			if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "时间段管理", function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}


		/// <summary>
		/// 新增或修改时间段
		/// </summary>
		private void EditDetail(bool isnew)
		{
			ClassTimeModifyForm modifyform=new ClassTimeModifyForm(); // 编辑维护Form

			// 初始化编辑窗口
			if (!isnew) 
			{
				// 编辑记录前需要先选中记录
				if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
				{
					MessageBox.Show("请选中一行!", "修改", MessageBoxButtons.OK, MessageBoxIcon.Information);		
					return;
				}
			
				// A new record leaves IDValue unset; editing passes the selected row's attclassid.
				modifyform.IDValue=dgMain.GetValue("attclassid").ToString();
			}
			
			// 弹出编辑窗口
			modifyform.ShowDialog();
			// Reload only when the dialog saved something, so cancelling leaves the grid as it is.
			if (modifyform.IsUpdated) 
			{
				ResetDatasource();
			}
		}
		
		//删除登记记录
		private void DeleteRecord()
		{
			// 删除记录前需要先选中记录
			if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行!", "删除登记", MessageBoxButtons.OK, MessageBoxIcon.Information);		
				return;
			}

			if (MessageBox.Show("是否要删除选中的登记记录？", "删除", MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				
				string id=dgMain.GetValue("attclassid").ToString();
				//删除对应的登记记录
				_attclassbi.IDValue=id;
				// The grid is reloaded only when Delete returns true.
				if (_attclassbi.Delete()) ResetDatasource();
				
			}
		}

		/// <summary>
		/// 清除颜色
		/// </summary>
		private void ClearColor()
		{
			// 清除颜色前需要先选中记录
			if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行!", "清除颜色", MessageBoxButtons.OK, MessageBoxIcon.Information);		
				return;
			}
			DataView dv=dgMain.DataSource as DataView;
			DataRowView drv=dgMain.GetRow().DataRow as DataRowView;
			// Blanking the field and calling EndEdit commits the change into the view; the whole
			// view is then handed to UpdateRows.
			drv["displaycolor"]="";
			drv.EndEdit();
			_attclassbi.UpdateRows(dv);
		}

		private void ClassTimeMainForm_Load(object sender, System.EventArgs e)
		{
			ResetDatasource();		
		}

		/// <summary>
		/// 按钮事件
		/// </summary>
		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is matched case-insensitively and before the privilege check, so closing
				// never needs a permission.
				if (e.Button.Tag.ToString().ToLower() == "exit")
				{
					this.Close();
					return;
				}
				if (!this.CanAccessFunction(e.Button.Tag.ToString())) return;
				{
					switch (e.Button.Tag.ToString())
					{
						case "新增时段":
							this.EditDetail(true);
							break;
						case "编辑时段":
							this.EditDetail(false);
							break;
						case "删除时段":
							this.DeleteRecord();
							break;
						case "清除颜色":
							this.ClearColor();
							break;
					}
				}

			}
			catch (Exception exp)
			{
				// Any exception from the chosen action ends up here as a message box.
				System.Windows.Forms.MessageBox.Show(exp.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Information);

			}
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
            // Double-click skips the toolbar handler, so it checks the edit privilege itself, and
            // no try/catch surrounds it.
            if (!this.CanAccessFunction("编辑时段")) return;
			this.EditDetail(false);
		}
	}

}
