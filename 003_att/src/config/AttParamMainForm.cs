/*
 * Shows attendance parameters in a grid grouped by parameter type, with toolbar buttons to save
 * edits, add a custom parameter, delete one, or exit. Each button's Tag is both the action key and
 * the function name checked against the login role under the process "考勤参数管理". Exit is handled
 * before that check. Any exception from an action is caught in the toolbar handler and shown in a
 * message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

using att.business.bi;
using static att.business.ABOFactory;

namespace att.config
{
	/// <summary>
	/// 考勤参数维护窗体
	/// </summary>
	public class AttParamMainForm : System.Windows.Forms.Form
	{
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private System.Windows.Forms.ToolBarButton btnSave;
		private System.Windows.Forms.ToolBarButton tbbAdd;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// One instance serves query, update, insert and delete; Insert takes its values from the
		/// PARAMNAME and PARAMTYPE set on it just before.
		/// </summary>
		private AttParamBI _attparambi = BOFactory.GetAttParamBI();

		/// <summary>
		/// 考勤参数管理窗口
		/// </summary>
		public AttParamMainForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AttParamMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.btnSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbexit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Sunken;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupByBoxVisible = false;
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 28);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(464, 594);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.UpdateMode = Janus.Windows.GridEX.UpdateMode.Inbound;
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.btnSave,
																						this.toolBarButton1,
																						this.tbbAdd,
																						this.toolBarButton2,
																						this.tbbDelete,
																						this.toolBarButton3,
																						this.tbbexit});
			this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.ImageList = this.imageList1;
			this.toolBar2.Location = new System.Drawing.Point(0, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(464, 28);
			this.toolBar2.TabIndex = 8;
			this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar2.Wrappable = false;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
			// 
			// btnSave
			// 
			this.btnSave.ImageIndex = 3;
			this.btnSave.Tag = "保存参数";
			this.btnSave.Text = "保存参数";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbAdd
			// 
			this.tbbAdd.ImageIndex = 0;
			this.tbbAdd.Tag = "新增参数";
			this.tbbAdd.Text = "新增参数";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDelete
			// 
			this.tbbDelete.ImageIndex = 2;
			this.tbbDelete.Tag = "删除参数";
			this.tbbDelete.Text = "删除参数";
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
			// AttParamMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(464, 622);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.toolBar2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AttParamMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "考勤参数管理";
			this.Load += new System.EventHandler(this.AttParamMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//检查权限
		private bool CanAccessFunction(string function)
		{
			if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "考勤参数管理", function))
			{
				System.Windows.Forms.MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}

		//保存
		private void SaveParam()
		{
			DataView dv=(DataView) this.dgMain.DataSource;
			// No message appears when the view is null or the update fails.
			if(dv!=null&&_attparambi.UpdateRows(dv))
				System.Windows.Forms.MessageBox.Show("考勤参数更新成功!","提示");
		}
	
		//增加考勤参数
		private void AddParam()
		{
			
			AddParamNameForm frm = new AddParamNameForm();
			if(frm.ShowDialog()==DialogResult.OK)
			{
				// Edits not yet saved are saved first, for a role that may save parameters, as the list is
				// read again after the insert; for any other role they are dropped, as before.
				DataView dv=(DataView) this.dgMain.DataSource;
				if(dv!=null&&dv.Table!=null&&dv.Table.GetChanges()!=null&&etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "考勤参数管理", "保存参数")&&!_attparambi.UpdateRows(dv))
					return;
				((DefaultAttParamBI)_attparambi).PARAMNAME = frm.ParamName;
				((DefaultAttParamBI)_attparambi).PARAMTYPE ="自定义参数";
				// On success the grid is rebound to a fresh query, so the new parameter appears.
				if(_attparambi.Insert())
				{
					this.dgMain.DataSource = _attparambi.QueryByCondition(null);
				}
			}
		}
		//删除一条考勤参数
		private void DeleteRecord()
		{
			int intIndex = dgMain.Row;
			// The grid is grouped by paramtype, so the current row can be a group header; only
			// record rows may be deleted.
			if(intIndex<0||dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行!","删除",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(MessageBox.Show("是否要删除选中的登记记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				// The row is removed from the store first, and from the grid only if that delete
				// succeeds.
				string strPrimaryValue =dgMain.GetValue("attparamid").ToString();

				//执行删除动作
				_attparambi.IDValue=strPrimaryValue;
				if(_attparambi.Delete())
				{
					//从datagrid 中同时删除掉
					dgMain.Delete();
				}
			}
		}

        
		private void AttParamMainForm_Load(object sender, System.EventArgs e)
		{

			//获取考勤参数列表
			dgMain.DataSource = _attparambi.QueryByCondition(null);
			// RetrieveStructure builds the columns from the data source; the settings below look
			// columns up by name, so they must follow it.
			dgMain.RetrieveStructure();

			//对基本列的设置
			dgMain.RootTable.Columns["attparamid"].Selectable=false;
			// Together with attparamid and paramtype, this column is made unselectable in the
			// grid.
			dgMain.RootTable.Columns["paramname"].Selectable=false;
			dgMain.RootTable.Columns["paramtype"].Selectable=false;

			//对列进行分组
			dgMain.RootTable.Groups.Add(new Janus.Windows.GridEX.GridEXGroup(dgMain.RootTable.Columns["paramtype"]));

		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{

			try
			{

				// Exit is compared case-insensitively and needs no privilege.
				if (e.Button.Tag.ToString().ToLower() == "exit") 
				{
					this.Close();
					return;
				}
				this.toolBar2.Focus();			
				if (CanAccessFunction(e.Button.Tag.ToString()) == false) return;
				
				// A tag that passes the check but matches no case does nothing.
				switch(e.Button.Tag.ToString() )
				{
					case "保存参数": 
						//保存考勤参数的所有修改
						SaveParam();
						break;

					case "新增参数": 
						//增加一条考勤参数
						AddParam();
						break;
					case "删除参数": 
						//删除一条考勤参数
						DeleteRecord();
						break;
				}
			}
			catch(System.Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message ,"提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
			}
		}
		


	}
}
