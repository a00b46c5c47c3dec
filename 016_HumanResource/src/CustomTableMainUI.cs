/*
 * Shows the rows of a configurable custom table in a grid, filtered by a checkbox query tree, and
 * lets users save edits, delete, print, recalculate, import data and reconfigure columns. All data
 * access goes through one CustomTableBI created with the form, and the config and import dialogs
 * are handed that same instance. ResetDataSource reloads the grid and rebuilds per-column editors
 * from the table structure. It runs from the query button and after a recalculation or a dialog
 * that reports changes; Load only binds the query tree. Toolbar clicks are dispatched by button
 * Tag after a role privilege check against the module name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.windows.ui;
using etier.privilege;
using etier.util.system;
using etier.business;
using static etier.business.ABusinessFactory;
using Janus.Windows.GridEX;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;

namespace HumanResource
{
	/// <summary>
	/// 自定义属性管理窗体。
	/// </summary>
	public class CustomTableMainUI : System.Windows.Forms.Form
	{
		private HumanResource.common.QueryTreeView tvQuery;
		private System.Windows.Forms.Panel panel1;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbEdit;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbDel;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBarButton tbbCustomerColumn;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton tbbCal;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbbImport;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public CustomTableMainUI()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomTableMainUI));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tvQuery = new HumanResource.common.QueryTreeView(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbbCustomerColumn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbCal = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbImport = new System.Windows.Forms.ToolBarButton();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tvQuery);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.panel1.Location = new System.Drawing.Point(0, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(184, 547);
			this.panel1.TabIndex = 1;
			// 
			// tvQuery
			// 
			this.tvQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvQuery.CheckBoxes = true;
			this.tvQuery.DataSource = null;
			this.tvQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvQuery.Location = new System.Drawing.Point(0, 0);
			this.tvQuery.Name = "tvQuery";
			this.tvQuery.QueryName = null;
			this.tvQuery.ReferenceColumns = null;
			this.tvQuery.SelectedImageIndex = 1;
			this.tvQuery.Size = new System.Drawing.Size(184, 491);
			this.tvQuery.TabIndex = 3;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.SystemColors.Control;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.btnQuery);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 491);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(184, 56);
			this.panel4.TabIndex = 4;
			// 
			// btnQuery
			// 
			this.btnQuery.BackColor = System.Drawing.SystemColors.Control;
			this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnQuery.Location = new System.Drawing.Point(48, 16);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new System.Drawing.Size(104, 23);
			this.btnQuery.TabIndex = 7;
			this.btnQuery.Text = "按条件查询--〉";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Control;
			this.splitter1.BindingControl = this.panel1;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.IsControlOnLeft = true;
			this.splitter1.IsControlOnTop = true;
			this.splitter1.IsControlVisible = true;
			this.splitter1.Location = new System.Drawing.Point(184, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(12, 547);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.dgMain);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(196, 28);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(598, 547);
			this.panel2.TabIndex = 4;
			// 
			// dgMain
			// 
			this.dgMain.AcceptsEscape = false;
			this.dgMain.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Traditional;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Traditional;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(596, 545);
			this.dgMain.TabIndex = 4;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler(this.dgMain_UpdatingCell);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton3,
																						this.tbEdit,
																						this.toolBarButton2,
																						this.tbDel,
																						this.toolBarButton9,
																						this.tbbCustomerColumn,
																						this.toolBarButton5,
																						this.tbbImport,
																						this.toolBarButton1,
																						this.tbbCal,
																						this.toolBarButton4,
																						this.tbPrint,
																						this.toolBarButton7,
																						this.tbtnExit,
																						this.toolBarButton8});
			this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(794, 28);
			this.toolBar1.TabIndex = 7;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbEdit
			// 
			this.tbEdit.ImageIndex = 1;
			this.tbEdit.Tag = "保存修改";
			this.tbEdit.Text = "保存修改";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbDel
			// 
			this.tbDel.ImageIndex = 2;
			this.tbDel.Tag = "删除选中";
			this.tbDel.Text = "删除选中";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCustomerColumn
			// 
			this.tbbCustomerColumn.ImageIndex = 1;
			this.tbbCustomerColumn.Tag = "自定义属性";
			this.tbbCustomerColumn.Text = "属性配置";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCal
			// 
			this.tbbCal.ImageIndex = 1;
			this.tbbCal.Tag = "重新计算";
			this.tbbCal.Text = "重新计算";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 6;
			this.tbPrint.Tag = "打印";
			this.tbPrint.Text = "打印";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnExit
			// 
			this.tbtnExit.ImageIndex = 4;
			this.tbtnExit.Tag = "Exit";
			this.tbtnExit.Text = "退出";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbImport
			// 
			this.tbbImport.ImageIndex = 7;
			this.tbbImport.Tag = "导入";
			this.tbbImport.Text = "导入";
			// 
			// CustomTableMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 575);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CustomTableMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "自定义属性";
			this.Load += new System.EventHandler(this.CustomTableMainUI_Load);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Single business object for this form; its TableName, KeyName and ModuleName drive every
		/// query, update and recalculation below.
		/// </summary>
		private humanresource.business.bi.CustomTableBI _custombi = humanresource.business.ABusinessFactory.BusinessFactory.CreateCustomTableBI();
		/// <summary>
		/// Used as the privilege module key, the report module name and the prefix of the query
		/// tree name, so it must be set before Load runs to take effect there.
		/// </summary>
		private string _modulename="自定义功能1";
		public string ModuleName
		{
			set
			{
				_modulename=value;
			}
		}
		/// <summary>
		/// Write-only; the value is stored only on the business object, not on the form.
		/// </summary>
		public string TableName
		{
			set
			{
				_custombi.TableName =value;
			}
		}
		#endregion


		#region Override Method
		private void ResetDataSource()
		{
			// Starts as null, and += on a null string yields just the right operand, so the filter
			// is either null (empty tree) or exactly the tree's query string.
			string sqlFilter = null;
			//按照查询树过滤数据
			if(tvQuery.QueryString.Length != 0)
			{
				sqlFilter += tvQuery.QueryString;
			}
			
			System.Data.DataView dv= _custombi.QueryByCondition(sqlFilter) ;
			dgMain.DataSource = dv;
			// RetrieveStructure regenerates the grid columns from the new view, so the editor
			// settings in the loop below must be reapplied after it on every reload.
			dgMain.RetrieveStructure();
			//绑定树形结构对应的当前数据
			tvQuery.ReferenceColumns = dv;
			
			Janus.Windows.GridEX.GridEXValueListItemCollection collections;
			// The variable is reused for structure rows; each row describes one column through
			// datatype, dbcolumnname and chinesename.
			dv=_custombi.GatTableStructure();
			for(int i=0;i<dv.Count;i++)
			{
				if(dv[i]["datatype"].ToString()=="日期类型")
				{
					// Date columns get a mask editor with a calendar; dgMain_UpdatingCell
					// recognises date columns by this MaskEdit type.
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditType=Janus.Windows.GridEX.EditType.MaskEdit;
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditTarget=Janus.Windows.GridEX.EditTarget.CalendarControl;
				}
				else if(dv[i]["datatype"].ToString()=="小类类型")
				{
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditType=Janus.Windows.GridEX.EditType.Combo;
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].HasValueList=true;
					// The list is cleared before refilling so it holds only the type names
					// currently returned for this kind.
					collections= dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].ValueList;
					if(collections.Count>0)
						collections.Clear(); 
					// Type names are looked up by the column's chinesename as the kind; each item
					// uses the type name as both stored value and display text.
					System.Data.DataView tdv=etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(dv[i]["chinesename"].ToString());
					for(int j=0;j<tdv.Count;j++)
					{
						collections.Add(new Janus.Windows.GridEX.GridEXValueListItem(tdv[j]["typename"],tdv[j]["typename"].ToString()));
					}

				}
				else if(dv[i]["datatype"].ToString()=="数字类型")
				{
					// Numeric columns default to 0 on new rows and get an empty format string;
					// other data types keep the grid's default editor.
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].DefaultValue =0;
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].FormatString ="";
				}

			}
		}
		#endregion

		#region Toolbar Action Method
		//统计按照查询得到的记录
		private void Calculate()
		{
			System.Data.DataView dv = (System.Data.DataView)dgMain.DataSource;
			if(dv !=null && dv.Count>0)
			{
				// Builds an IN list from every row in the current view, unquoted; for keys 3 and 7
				// it becomes "<key> in (3,7)" once the trailing comma is removed.
				string condition=_custombi.KeyName +" in (";
				foreach(System.Data.DataRowView drv in dv)
				{
					condition+=drv[_custombi.KeyName ]+",";
				}
				condition=condition.Remove(condition.Length-1,1)+")";
				// On failure nothing is shown here and the grid is not reloaded.
				if( _custombi.RecalculateByCondition(condition))
				{
					MessageBox.Show("列表中的记录重新计算成功！");
					//重新设置数据源
					ResetDataSource();
				}
			}
		}
		
		//删除记录
		private void DeleteRecords()
		{
			// Acts only on the grid's selected rows; no business call is made here.
			dgMain.Delete();
		}
		
		//设置自定义列
		private void SetCustomerColumn()
		{
			try
			{
				CustomTableConfigForm form=new CustomTableConfigForm();
				form.CustomTableBI=_custombi ;
				form.ShowDialog();
				// Reloads only when the dialog reports that the configuration changed.
				if(form.IsUpdated)
				{
					ResetDataSource();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
			}
		}
		//保存
		private void Save()
		{
			System.Data.DataView dv = (System.Data.DataView)dgMain.DataSource;
			// Passes the grid's bound view as a whole; a message appears only when the call
			// returns true.
			if( _custombi.UpdateRows(dv))
			{
				MessageBox.Show("更新成功！");
			}
		}
		#endregion

		#region Event

		private void CustomTableMainUI_Load(object sender, System.EventArgs e)
		{
			// The grid's module name is fixed, while the report name comes from the settable
			// module name and the title from the business object.
			dgMain.ModuleName="基础信息设置";
			dgMain.ReportModuleName = _modulename ;
			this.Text =_custombi.ModuleName+"管理";
			tvQuery.QueryName =_modulename+"查询";
			// QueryName must be set before BindData so the tree loads the right saved query.
			tvQuery.BindData();

		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}
		#endregion

		#region Privilege

		private bool CanAccessFunction(string function)
		{
			// The function name is the toolbar button's Tag, checked for the logged-in role within
			// this form's module name.
			if( !PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, this._modulename, function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！") ;
				return false;
			}
			else return true;
		}

		#endregion

		#region Events
		//响应工具栏命令
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is matched case-insensitively and runs before the privilege check, so
				// closing never needs permission.
				if(e.Button.Tag.ToString().ToLower() == "exit")
				{
					this.Close();
					return;
				}
				if(!CanAccessFunction( e.Button.Tag.ToString() )) return ;
			
				// Moves focus off the grid before any action runs.
				this.toolBar1.Focus();

				// Dispatch uses Tag, not Text: the configuration button shows "属性配置" but is tagged
				// "自定义属性". Tags with no case do nothing.
				switch (e.Button.Tag.ToString())
				{
					case  "保存修改" :
						Save();
						break;
					case  "删除选中" :
						DeleteRecords();
						break;
					case  "打印" :
						PrintDG();
						break;
					case  "重新计算" :	
						Calculate() ;
						break ;
					case  "自定义属性" :
						SetCustomerColumn();
						break;
					case  "导入" :
						// Same pattern as SetCustomerColumn: the dialog shares the business
						// object, and the grid reloads only when it reports an update.
						CustomTableImportForm form=new 	CustomTableImportForm();
						form.CustomTableBI=_custombi ;
						form.ShowDialog();
						if(form.IsUpdated)
						{
							ResetDataSource();
						}


						break ;
				}
			}
			catch(Exception ex)
			{
				// Any exception from the actions above ends up in this information box.
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
			}
			
		}
		#endregion
		private void PrintDG()
		{
			try
			{
				// Print errors are caught here and shown as error messages.
				dgMain.Print();
			}
			catch( System.Exception ex )
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error) ;
			}
		}

		private void selectEmployeeUC1_FireSelectedEmployeeChanged(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}

		private void dropdown_SelectionChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Copies employee id, name and number from the dropdown's current selection into
				// the grid's current row; any failure is ignored and leaves the row as far as it
				// got.
				GridEXDropDown drw =(GridEXDropDown)sender;
				object value=drw.GetValue("employeeid");
				dgMain.SetValue("employeeid",value);
				value=drw.GetValue("employeename");
				dgMain.SetValue("employeename",value);
				value=drw.GetValue("employeeno");
				dgMain.SetValue("employeeno",value);
			}
			catch
			{
				
			}
		}

		private void dgMain_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
		{
			// Only date columns with a non-empty value are normalised; other columns pass through
			// unchanged.
			if(e.Column.EditType==EditType.MaskEdit && ((e.Value)!=null && ((e.Value).ToString().Length>0)))
			{
				try
				{
					e.Value = DateTime.Parse((e.Value).ToString()).ToString("yyyy-MM-dd");//修改为指定格式，否则与Access数据库结合后，会出现时间隔8小时存入数据文件的现象
				}
				catch
				{
					// A value that does not parse as a date cancels the edit, so the cell keeps
					// its previous value.
					e.Cancel=true;
				}
			}
		}

	}
}
