/*
 * Extends the Janus GridEX grid with a context menu for column choice, frozen columns, row height,
 * export, card view, collapsing, row numbering, auto width and report printing. It also adds a
 * quick filter and an advanced filter, both applied as a RowFilter on the bound DataView. Each
 * column's visibility, width, position and aggregate are stored per user in a ColumnVisibility1BI
 * record keyed by the root table key. The frozen-column count is stored as a user parameter. The
 * caller assigns DataSource, which must be a DataView and which remembers the current row's
 * first-column value, then calls RetrieveStructure(). That method either rebuilds the root table
 * through RetrieveStructure(bool) or reuses it, runs InitColumns to apply the saved layout, and
 * reselects the remembered row. ModuleName and ReportModuleName must be set before the first
 * RetrieveStructure() for report templates to appear in the menu.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using etier.business;
using etier.business.bi;
using etier.business.bo;

namespace etier.windows.ui.janus
{
	/// <summary>
	/// 数据列表，采用Janus DataGrid
	/// </summary>
	public partial class JanusDataGrid : Janus.Windows.GridEX.GridEX
	{
		/// <summary>
		/// 排序列的名称
		/// </summary>
		private static string s_OrderColumnName="序号";
		private const int ORDERWIDTH=36;//排序列固定的宽度
		/// <summary>
		/// Joined with RootTable.Key to form the user-parameter name that holds the frozen-column
		/// count, so each table keeps its own setting per user; a key "orders" gives
		/// "frozencolumn:orders".
		/// </summary>
		private const string C_FROZENCOLUMN="frozencolumn:";//固定列列号

		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//弹出菜单相关设置
		private System.Windows.Forms.MenuItem miSelectColumn =new System.Windows.Forms.MenuItem("选择显示列");
		/// <summary>
		/// Its checked state marks that a saved frozen-column count is in effect; miFrozenRow_Click
		/// reads it to decide between freezing and clearing.
		/// </summary>
		private System.Windows.Forms.MenuItem miFrozenRow =new System.Windows.Forms.MenuItem("设置固定列");
		private System.Windows.Forms.MenuItem miRowHeight =new System.Windows.Forms.MenuItem("设置行高");
		private System.Windows.Forms.MenuItem miExport =new System.Windows.Forms.MenuItem("导出所有");
		private System.Windows.Forms.MenuItem miExportSelected =new System.Windows.Forms.MenuItem("导出选中");
		private System.Windows.Forms.MenuItem miCard =new System.Windows.Forms.MenuItem("卡式显示");
		private System.Windows.Forms.MenuItem miCollapse =new System.Windows.Forms.MenuItem("隐藏显示");
		private System.Windows.Forms.MenuItem miShowOrder=new System.Windows.Forms.MenuItem("显示序号");
		private System.Windows.Forms.MenuItem miAutoSize=new System.Windows.Forms.MenuItem("自动列宽");
		private System.Windows.Forms.MenuItem miPrint=new System.Windows.Forms.MenuItem("打印报表");
		
		/// <summary>
		/// Quick filter window; its text box, OK, Cancel and Advanced buttons are wired in the
		/// constructor, so typing filters the grid live.
		/// </summary>
		private SetFilterForm _filterform=new SetFilterForm();//快速过滤设置
		/// <summary>
		/// Advanced filter dialog; its Table is bound to RootTable the first time it is opened and
		/// reset to null by each RetrieveStructure() so it follows a rebuilt table.
		/// </summary>
		private SetDefinedFilterDialog _definedfilterform = new SetDefinedFilterDialog();

		/// <summary>
		/// 稍候恢复的菜单
		/// </summary>
		private System.Windows.Forms.ContextMenu _defaultMenu=null;
		/// <summary>
		/// 列隐藏信息表
		/// </summary>
		private ColumnVisibility1BI _visiblebi=new ColumnVisibility1BO();
		/// <summary>
		/// Stores the per-user frozen-column count read in InitColumns and written in
		/// miFrozenRow_Click.
		/// </summary>
		private UserParamBI _userparambi=ABusinessFactory.BusinessFactory.CreateUserParamBI();
		/// <summary>
		/// Used by InitReportMenu to look up, or register, the module and report module pair.
		/// </summary>
		private ReportModuleBI _reportmodulebi=ABusinessFactory.BusinessFactory.CreateReportModuleBI();
		/// <summary>
		/// Supplies the report templates that become sub-items of miPrint.
		/// </summary>
		private ReportTemplateBI _reporttempbi=ABusinessFactory.BusinessFactory.CreateReportTemplateBI();
		/// <summary>
		/// Receives one parameter row per DataView column when a report module is registered for
		/// the first time.
		/// </summary>
		private RModuleParamsBI _reportparamsbi=ABusinessFactory.BusinessFactory.CreateRModuleParamsBI();
		private RTempParamsBI _tempparamsbi=ABusinessFactory.BusinessFactory.CreateRTempParamsBI();

		/// <summary>
		/// 选择列窗体
		/// </summary>
		private SelectColumnForm _selectcolumnform=new SelectColumnForm();

		/// <summary>
		/// 默认的列宽
		/// </summary>
		private int _defaultWidth=50;
		/// <summary>
		/// 是否显示序号
		/// </summary>
		private bool _bShowOrder=false;

		/// <summary>
		/// 打印预览
		/// </summary>
		private etier.report.JanusPrintPreview _printPreview=new etier.report.JanusPrintPreview();

		/// <summary>
		/// 打印文档
		/// </summary>
		private GridEXPrintDocument _document=new GridEXPrintDocument();

		/// <summary>
		/// 报表表头
		/// </summary>
		private string _printheader="";
		/// <summary>
		/// 报表表尾
		/// </summary>
		private string _printfooter="";
		
		/// <summary>
		/// 固定列编号
		/// </summary>
		private int _ifrozencolumn=0;

		/// <summary>
		/// 模块名称（报表相关）
		/// </summary>
		private string _modulename=null;
		/// <summary>
		/// 报表模块名称（报表相关）
		/// </summary>
		private string _reportmodulename=null;

		/// <summary>
		/// 当前选中项的值，在数据变更时尽量保持原选中项
		/// </summary>
		private object _selectedid=null;
		//第一列的名称
		private string _firstcolumnname=null;

		/// <summary>
		/// 自动聚焦
		/// </summary>
		private bool _bautofocus=true;

		/// <summary>
		/// When true, RetrieveStructure() ends by giving the grid the keyboard focus.
		/// </summary>
		public bool AutoFocus
		{
			get{return _bautofocus;}
			set{_bautofocus=value;}
		}

		/// <summary>
		/// Read only by InitReportMenu; if this or ReportModuleName is null, no report lookup
		/// happens and no print menu is added.
		/// </summary>
		public string ModuleName
		{
			get{return _modulename;}
			set{_modulename=value;}
		}

		public string ReportModuleName
		{
			get{return _reportmodulename;}
			set{_reportmodulename=value;}
		}

		/// <summary>
		/// The setter only updates the menu check and the flag; the order column itself is added or
		/// removed the next time the structure is retrieved.
		/// </summary>
		public bool IsShowOrder
		{
			get{return _bShowOrder;}
			set
			{
				miShowOrder.Checked=value;
				_bShowOrder=value;
			}
		}
		/// <summary>
		/// 过滤条件
		/// </summary>
		public string FilterText
		{
			get{return _filterform.FilterKey;}
			set{_filterform.FilterKey=value;}
		}

		/// <summary>
		/// 重新执行过滤过程
		/// </summary>
		public void Refilter()
		{
			// Passes null sender and args, so the filter is rebuilt from the current filter text
			// against the current data source.
			txtFilter_TextChanged(null,null);
		}

		/// <summary>
		/// 打印时的表头
		/// </summary>
		public string ReportHeader
		{
			get{return _printheader;}
			set{_printheader=value;}
		}
		/// <summary>
		/// 数据源，绑定数据源后会重新生成RootTable
		/// </summary>
		public new object DataSource
		{
			get{return base.DataSource;}
			set
			{
				// Before rebinding, the key of the first column and its value in the current row
				// are saved so that RetrieveStructure() can find the same record again; with no
				// current row or a null value both are cleared and no reselect happens.
				if(base.Row>=0 && base.GetValue(0)!=null)
				{
					_firstcolumnname=base.RootTable.Columns[0].Key;
					_selectedid=base.GetValue(0);
				}
				else
				{
					_firstcolumnname=null;
					_selectedid=null;
				}
				base.DataSource = value;
			}
		}

		/// <summary>
		/// 设置菜单，将已有菜单附带到最后，相同菜单会覆盖老的
		/// </summary>
		/// <param name="cm"></param>
		public void SetContextMenu(ContextMenu cm)
		{
			// Nothing happens unless both menus exist and cm has items; cm's items are inserted at
			// index 0 from last to first so they keep their order, e.g. A,B becomes A,B followed
			// by the old items, and BarBreak on the old first item starts the old items in a new
			// column.
			if(ContextMenu!=null && cm!=null && cm.MenuItems.Count>0)
			{
				ContextMenu.MenuItems[0].BarBreak=true;
				for(int i=cm.MenuItems.Count-1;i>=0;i--)
				{
					ContextMenu.MenuItems.Add(0,cm.MenuItems[i]);
				}
			}
		}

		/// <summary>
		/// 打印时的表尾
		/// </summary>
		public string ReportFooter
		{
			get{return _printfooter;}
			set{_printfooter=value;}
		}

		/// <summary>
		/// 打印文档
		/// </summary>
		public GridEXPrintDocument PrintDocument
		{
			get{return _document;}
			set{_document=value;}
		}

		/// <summary>
		/// Wires all menu, grid, print and filter events once; miPrint is not in the default menu
		/// and is appended later by InitReportMenu.
		/// </summary>
		public JanusDataGrid():base()
		{
			InitializeComponent();

			InitStyle();

			//为菜单链接子模块
			this.miSelectColumn.Click+=new EventHandler(miSelectColumn_Click);
			this.miExport.Click+=new EventHandler(miExport_Click);
			this.miCard.Click+=new EventHandler(miCard_Click);
			this.miExportSelected.Click+=new EventHandler(miExportSelected_Click);
			this.miRowHeight.Click+=new EventHandler(miRowHeight_Click);
			this.miFrozenRow.Click+=new EventHandler(miFrozenRow_Click);
			this.miCollapse.Click+=new EventHandler(miCollapse_Click);
			this.miShowOrder.Click+=new EventHandler(miShowOrder_Click);
			this.miAutoSize.Click+=new EventHandler(miAutoSize_Click);
			// The "-" items are separators; miPrint stays out until InitReportMenu finds report
			// templates, and its Contains check there stops it being added twice.
			this._defaultMenu=new ContextMenu(new MenuItem[]{miSelectColumn,miFrozenRow,miRowHeight,
																new MenuItem("-"),miExport,miExportSelected,
																new MenuItem("-"),miCard,miCollapse,
																new MenuItem("-"),miShowOrder,miAutoSize});
			this.ContextMenu=_defaultMenu;
			// Width, column-move and group events feed the per-user layout and the collapse state.
			this.SizingColumn+=new SizingColumnEventHandler(JanusDataGrid_SizingColumn);
			this.ColumnMoved+=new ColumnActionEventHandler(JanusDataGrid_ColumnMoved);
			this.GroupsChanged+=new GroupsChangedEventHandler(JanusDataGrid_GroupsChanged);
			this.UpdatingCell+=new UpdatingCellEventHandler(JanusDataGrid_UpdatingCell);
			

			//打印预览单独初始化
			_document.FitColumns=FitColumnsMode.SizingColumns;
			// Cell backgrounds and collapsed rows are left out of the printed output.
			_document.PrintCellBackground=false;
			_document.PrintCollapsedRows=false;

			_document.PageHeaderFormatStyle.FontBold=TriState.True;
			_document.PageHeaderFormatStyle.FontSize=12.0f;

			// The PrintPage handler writes the page-number footer and advances the preview's page
			// counter.
			_document.PrintPage+=new System.Drawing.Printing.PrintPageEventHandler(_document_PrintPage);
			//打印预览单独初始化 end

			//过滤设置
			this._filterform.txtFilter.TextChanged+=new EventHandler(txtFilter_TextChanged);
			// OK, Cancel and Advanced on the quick filter window hide it, clear it, or switch to
			// the advanced dialog.
			this._filterform.btnOK.Click+=new EventHandler(btnOK_Click);
			this._filterform.btnCancel.Click+=new EventHandler(btnCancel_Click);
			this._filterform.btnAdvance.Click+=new EventHandler(btnAdvance_Click);
			// The advanced filter is applied whenever the dialog's display name text changes.
			this._definedfilterform.txtDisplayname.TextChanged+=new EventHandler(txtDisplayname_TextChanged);
		}
		/// <summary>
		/// 关闭时清除所有资源
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			//确保filterform被关闭
			_filterform.Close();
			// The filter window is closed first, whatever the disposing flag is; only the designer
			// container depends on disposing.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		protected override bool ProcessCmdKey(ref Message msg,Keys keyData)
		{
			// Only the two message codes checked here trigger the shortcuts; the key is always
			// passed on to the base class afterwards, so the grid's own key handling still runs.
			if(msg.Msg==256 || msg.Msg==260)
			{
				switch(keyData)
				{
					case Keys.Control|Keys.E:
					{
						break;
					}
					case Keys.Control|Keys.F:
					{
						// Ctrl+F shows the quick filter window without blocking the grid.
						this._filterform.Visible=true;
						break;
					}
					case Keys.Control|Keys.A:
					{
						// Ctrl+A adds every row index from 0 to RowCount-1 to the selection, which
						// the export-selected and report actions then read.
						for(int i=0;i<this.RowCount;i++)
						{
							this.SelectedItems.Add(i);
						}
						break;
					}
					case Keys.Control|Keys.D:
					{
						// The advanced dialog is bound to RootTable on first use and then shown
						// modally.
						if(this._definedfilterform.Table==null)
						{
							this._definedfilterform.Table=this.RootTable;
						}
						this._definedfilterform.ShowDialog();
						break;
					}
					default:
						break;
				}
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		/// <summary>
		/// With no saved count and a visible order column, one column is frozen so the row number
		/// stays on screen; otherwise the saved count is used as is, e.g. 3 freezes the first three
		/// columns.
		/// </summary>
		private void SetFrozenColumn()
		{
			if(_ifrozencolumn==0 && this._bShowOrder==true && this.RootTable.Columns[s_OrderColumnName].Visible==true)
			{
				FrozenColumns=1;
			}
			else
			{
				FrozenColumns=_ifrozencolumn;
			}
		}

		/// <summary>
		/// The first run for a module pair with no record inserts the module plus one parameter row
		/// per DataView column and adds no menu; a later run that finds templates appends a
		/// separator, miPrint and one TaggedMenuItem per template, tagged with the template id.
		/// </summary>
		private void InitReportMenu()
		{
			//未设置ReportModule不继续
			//未完成菜单添加不继续
			if(!this._defaultMenu.MenuItems.Contains(this.miPrint)
				&& _modulename!=null && _reportmodulename!=null)
			{
				// Single quotes in the names are doubled so that a name containing an apostrophe
				// stays inside the condition's string literal.
				DataView dvreportmodule=_reportmodulebi.QueryByCondition("modulename='"+_modulename.Replace("'","''")
																		+"' and reportmodulename='"+_reportmodulename.Replace("'","''")+"'");
				if(dvreportmodule!=null)
				{
					if(dvreportmodule.Count==0)
					{
						//添加报表模块，顺便初始化参数列表
						//MODULENAME,REPORTMODULENAME
						_reportmodulebi.MODULENAME=_modulename;
						_reportmodulebi.REPORTMODULENAME=_reportmodulename;
						if(_reportmodulebi.Insert())
						{
							// Parameters take the DataView column caption as display name and the
							// column name as parameter name, linked to the id of the module just
							// inserted.
							DataView dv=(DataView)this.DataSource;
							if(dv!=null && dv.Table.Columns.Count>0)
							{
								foreach(System.Data.DataColumn dc in dv.Table.Columns)
								{
									//PARAMNAME,DISPLAYNAME,REPORTMODULEID
									_reportparamsbi.DISPLAYNAME=dc.Caption;
									_reportparamsbi.PARAMNAME=dc.ColumnName;
									_reportparamsbi.REPORTMODULEID=_reportmodulebi.IDValue;
									_reportparamsbi.Insert();
								}
							}
						}
					}
					else
					{
						//添加打印菜单
						DataView dvreporttemplate=_reporttempbi.QueryByCondition("reportmoduleid='"
											+dvreportmodule[0]["reportmoduleid"]+"'");
						// With no template, nothing is added and the lookup runs again on the next
						// first binding.
						if(dvreporttemplate!=null && dvreporttemplate.Count>0)
						{
							this._defaultMenu.MenuItems.Add("-");
							this._defaultMenu.MenuItems.Add(this.miPrint);
							foreach(DataRowView drv in dvreporttemplate)
							{
								TaggedMenuItem tmi=new TaggedMenuItem(drv["reporttemplatename"].ToString(),drv["reporttemplateid"]);
								tmi.Click+=new EventHandler(miReport_Click);
								this.miPrint.MenuItems.Add(tmi);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 两级显示时绑定数据产生的RootTable一级表结构
		/// </summary>
		/// <param name="bChild">说明方法是否通过RetrieveStructure(bool)来调用</param>
		public void RetrieveStructure(bool bChild)
		{
			// The row-number column is added to or removed from the underlying DataTable before
			// the base rebuilds the root table, so the grid gets or loses it as an ordinary bound
			// column.
			DataView dv=(DataView)this.DataSource;
			if(this.IsShowOrder==true)
			{
				// The column is only added when absent; when it exists, its old numbers are kept
				// and not renumbered.
				if(dv != null && dv.Table.Columns.IndexOf(s_OrderColumnName)<0)
				{
					//添加不支持重复添加
					dv.Table.Columns.Add(s_OrderColumnName,typeof(System.Int32));
					//连续将值添加到新列
					for(int i=0;i<dv.Count;i++)
					{
						// Numbers follow the view's current sort and filter, e.g. three visible
						// rows get 1, 2, 3; rows hidden by the filter keep a null value.
						dv[i][s_OrderColumnName]=i+1;
					}
				}
			}
			else
			{
				if(dv!=null)
				{
					//此时更新数据
					int index=dv.Table.Columns.IndexOf(s_OrderColumnName);
					if(index>=0)
					{
						dv.Table.Columns.RemoveAt(index);
					}
				}
			}
			// InitColumns runs after the base rebuild because the rebuild produces a new root
			// table with default captions and widths.
			base.RetrieveStructure(bChild);

			InitColumns();
		}

		#region 添加单独连接到数据库中的下列表
		/// <summary>
		/// 添加单独连接到数据库中的下拉列表
		/// </summary>
		/// <param name="keycolumn">当前列的ID列名称，用于和下拉列表对应起来</param>
		/// <param name="dropdowndv">下拉列表中的数据</param>
		/// <param name="valuecolumn">下拉列表中的列Key</param>
		/// <param name="displaycolumn">下拉列表的显示列</param>
		/// <param name="caption">当前列的显示列名称</param>
		/// <returns></returns>
		public GridEXDropDown AddDropDown(string keycolumn,DataView dropdowndv,string valuecolumn,string displaycolumn,string caption)
		{
			// The drop-down is named after keycolumn, and RootTable must already contain
			// keycolumn, so this is called after RetrieveStructure().
			GridEXDropDown gridDropDown=this.DropDowns.Add(keycolumn);
			gridDropDown.Columns.Clear();
			gridDropDown.DataSource = dropdowndv;
			gridDropDown.RetrieveStructure();
			gridDropDown.ValueMember=valuecolumn;
			gridDropDown.DisplayMember=displaycolumn;

			//使用GridEX提供的标签，重写更新列隐藏信息
			InitDropDownColumns(gridDropDown);
			// Width changes on the drop-down are recorded in the layout object held in its Tag.
			gridDropDown.SizingColumn+=new SizingColumnEventHandler(dropDown_SizingColumn);
			//end 使用GridEX提供的标签，重写更新列隐藏信息

			this.RootTable.Columns[keycolumn].Caption=caption;
			this.RootTable.Columns[keycolumn].EditType=EditType.DropDownList;
			this.RootTable.Columns[keycolumn].DropDown=gridDropDown;

			// The new caption is also written into the column-selection form at the column's
			// index, so the list matches the header.
			this._selectcolumnform.RenameItem(this.RootTable.Columns[keycolumn].Index,caption);

			return gridDropDown;
		}

		private void InitDropDownColumns(GridEXDropDown dropDown)
		{
			// Works like InitSelectColumnForm but uses a separate layout object per drop-down,
			// keyed by the drop-down table key and the user id, or an empty id when no one is
			// logged in.
			if(dropDown.RootTable!=null && dropDown.RootTable.Key.Length>0)
			{
				DataView dv=(DataView)dropDown.DataSource;
				//只要下拉列表就可以了，就算显示序号也不添加
				ColumnVisibility1BI dropDownColumnTVBI=new ColumnVisibility1BO();
				
				dropDownColumnTVBI.TABLENAME=dropDown.RootTable.Key;
				dropDownColumnTVBI.COLUMNNUM=dropDown.RootTable.Columns.Count;
				if(etier.util.system.AppGlobalParams.loginBI!=null)
				{
					dropDownColumnTVBI.USERID=etier.util.system.AppGlobalParams.loginBI.Userid;
				}
				else
				{
					dropDownColumnTVBI.USERID="";
				}

				dropDownColumnTVBI.Load();
				try
				{
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						string tempCaption=dropDown.RootTable.Columns[i].Caption=dv.Table.Columns[i].Caption;
						string tempKey=dropDown.RootTable.Columns[i].Key;
						bool bVisible=dropDownColumnTVBI.IsVisible(i);
						// A visible column whose caption contains 编号, whose key contains "id" and
						// whose stored width equals the default is hidden and saved as hidden;
						// e.g. caption 客户编号 with key custid at the default width disappears.
						if(bVisible==true && tempCaption.IndexOf("编号")>=0 
							&& tempKey.IndexOf("id")>=0 && dropDownColumnTVBI.GetWidth(i)==dropDownColumnTVBI.DEFAULTWIDTH)
						{
							bVisible=false;
							dropDownColumnTVBI.SetVisible(i,false);
						}
						if(!bVisible)
						{
							dropDown.RootTable.Columns[i].Visible=false;
						}
						else
						{
							dropDown.RootTable.Columns[i].Visible=true;
							dropDown.RootTable.Columns[i].Width=dropDownColumnTVBI.GetWidth(i);
						}
						dropDown.RootTable.Columns[i].Position=dropDownColumnTVBI.GetPosition(i);
					}
					// If anything above throws, the empty catch skips saving and leaves Tag unset,
					// so later drop-down width changes are not recorded.
					dropDownColumnTVBI.Save();//重新存回，避免新加入的列没有记录

					dropDown.Tag=dropDownColumnTVBI;
				}
				catch{}
			}
		}
		#endregion
		#region 自身初始化函数
		/// <summary>
		/// 生成表格的最基本的(Janus)样式
		/// </summary>
		private void InitStyle()
		{
			// Multiple selection is what Ctrl+A, export of the selection and report parameters
			// rely on.
			this.AlternatingColors = true;
			this.AlternatingRowFormatStyle.BackColor = Color.GhostWhite;
			this.BackColor = Color.GhostWhite;
			this.HeaderFormatStyle.BackColor = Color.AliceBlue;
			this.HeaderFormatStyle.Font = new Font("Tahoma", 8F);
			this.HeaderFormatStyle.ForeColor = Color.Black;
			this.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.Cursor = Cursors.Default;
			this.Font = new Font("Tahoma", 8F);
			this.GridLineColor = Color.MidnightBlue;
			this.GroupByBoxFormatStyle.BackColor = Color.Gainsboro;
			this.GroupByBoxInfoFormatStyle.BackColor = Color.Gainsboro;
			this.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.GroupRowFormatStyle.BackColor = Color.White;
			this.NewRowPosition = NewRowPosition.BottomRow;
			this.RecordNavigatorText = "记录:|到";
			this.RecordNavigator = true;
			this.RowHeaders = InheritableBoolean.True;
			this.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.ThemedAreas = ThemedArea.None;
			this.EmptyRows = false;
			this.CardColumnHeaderFormatStyle.FontBold = TriState.True;
		}

		/// <summary>
		/// SelectColumnForm的初始化
		/// </summary>
		private void InitSelectColumnForm()
		{
			//初始化
			_visiblebi.TABLENAME = this.RootTable.Key;
			// Loads the current user's layout for this table key and column count, with an empty
			// user id when no one is logged in. It then, column by column, restores the position,
			// applies the id hiding rule, fills the selection form and sets visibility, width and
			// aggregate.
			_selectcolumnform.TableName = this.RootTable.Key;
			_visiblebi.COLUMNNUM = this.RootTable.Columns.Count;
			if(etier.util.system.AppGlobalParams.loginBI!=null)
			{
				_visiblebi.USERID=etier.util.system.AppGlobalParams.loginBI.Userid;
			}
			else
			{
				_visiblebi.USERID="";
			}
			_visiblebi.Load();
			// DEFAULTWIDTH is set after Load, so the hiding rule compares against the grid's
			// default width.
			_visiblebi.DEFAULTWIDTH = _defaultWidth;
			_selectcolumnform.Clear();
			// Rows sorted by position are read in order, and each row gives a column index and its
			// saved position; values that fail the cast are skipped by the empty catch.
			DataView dv=_visiblebi.GetPositionDV();
			dv.Sort="position";
			for(int i=0;i<this.RootTable.Columns.Count;i++)
			{
				string tempCaption=this.RootTable.Columns[i].Caption;
				string tempKey=this.RootTable.Columns[i].Key;
				bool bVisible=_visiblebi.IsVisible(i);
				//重新设置列位置
				if(dv!=null && i<dv.Count && dv[i]["index"].ToString().Length>0)
				{
					try
					{
						int index=(int)dv[i]["index"];
						int position=(int)dv[i]["position"];
						//捕获异常
						this.RootTable.Columns[index].Position=position;
					}
					catch{}
				}
				//end 重新设置列位置


				//不显示写有编号并且列名以id开头并且列宽等于默认宽度的列
				if(bVisible==true && tempCaption.IndexOf("编号")>=0 
					&& tempKey.IndexOf("id")>=0 && _visiblebi.GetWidth(i)==_visiblebi.DEFAULTWIDTH)
				{
					// The forced hiding is saved back, so on later loads the column is hidden by
					// its stored flag.
					bVisible=false;
					_visiblebi.SetVisible(i,false);
				}
	
				// Averages and sums apply only to non-string columns; a sum gets format "0" for
				// Int32 and "0.00" otherwise, and a count applies to any type. No branch here
				// resets other columns to no aggregate.
				string aggregatefun=_visiblebi.GetAggregateFun(i);
				//SeclectColumnForm中添加项
				this._selectcolumnform.AddItem(tempCaption,bVisible,aggregatefun);
				//JanusDataGrid中设置列可见和列宽
				if(!bVisible)
				{
					this.RootTable.Columns[i].Visible=false;
				}
				else
				{
					this.RootTable.Columns[i].Visible=true;
					this.RootTable.Columns[i].Width=_visiblebi.GetWidth(i);
					if(!this.RootTable.Columns[i].Type.Equals(typeof(System.String)))
					{
						// Non-string columns get an empty format string.
						this.RootTable.Columns[i].FormatString="";
					}
					if(aggregatefun == "平均数" 
						&& !this.RootTable.Columns[i].Type.Equals(typeof(System.String)))
					{
						this.RootTable.Columns[i].AggregateFunction=AggregateFunction.Avg;
						this.RootTable.Columns[i].TotalFormatString="0.00";
					}
					else if(aggregatefun == "合计" 
						&& !this.RootTable.Columns[i].Type.Equals(typeof(System.String)))
					{
						this.RootTable.Columns[i].AggregateFunction=AggregateFunction.Sum;
						if(this.RootTable.Columns[i].Type.Equals(typeof(System.Int32)))
						{
							this.RootTable.Columns[i].TotalFormatString="0";
						}
						else
						{
							this.RootTable.Columns[i].TotalFormatString="0.00";
						}
					}
					else if(aggregatefun == "记录数")
					{
						this.RootTable.Columns[i].AggregateFunction=AggregateFunction.Count;
					}
				}
			}
			// Saving here stores records for columns that had none yet.
			_visiblebi.Save();//保存以便记录添加的列
		}

		/// <summary>
		/// 初始化列信息，RetriveStructure后使用，用来初始化RootTable 和RootTable Columns的设置
		/// </summary>
		private void InitColumns()
		{
			// Skipped when there is no root table or its key is empty.
			if(this.RootTable!=null && this.RootTable.Key.Length>0)
			{
				//只显示数量
				this.RootTable.GroupHeaderTotals.Clear();
				// Group headers are cleared and given a single row-count total.
				GridEXGroupHeaderTotal gridHeaderTotal=new GridEXGroupHeaderTotal();
				gridHeaderTotal.AggregateFunction=AggregateFunction.Count;
				this.RootTable.GroupHeaderTotals.Add(gridHeaderTotal);
				//end 只显示数量

				//初始化表头列名
				DataView dv=(DataView)this.DataSource; 
				//列的数量一定相同，列的次序可能会有不同，因为没有重用列
				for(int i=0;i<dv.Table.Columns.Count;i++)
				{
					//列标题直接使用dataview中的列标题
					RootTable.Columns[i].Caption = dv.Table.Columns[i].Caption;
				//end 初始化表头列名
				}
				// Runs after the captions are copied, so the selection form lists the DataView
				// captions and not the column keys.
				InitSelectColumnForm();

				//初始化序列号标头
				if(this._bShowOrder==true)
				{
					// The row-number column is always moved to the first position, before any
					// saved position.
					this.RootTable.Columns[s_OrderColumnName].Position=0;
				}

				//初始化固定列
				if(etier.util.system.AppGlobalParams.loginBI!=null)
				{
					// Runs only when someone is logged in; null, empty or "0" means no frozen
					// columns, and any other value is parsed with Int32.Parse, which throws on
					// non-numeric text.
					string s=this._userparambi.QueryValueByName(etier.util.system.AppGlobalParams.loginBI.Userid,C_FROZENCOLUMN+RootTable.Key);
					//未设置或为0
					if(s==null || s.Length==0 || s=="0")
					{
						_ifrozencolumn=0;
					}
					else
					{
						// The menu is checked here, but the zero branch does not uncheck it.
						this.miFrozenRow.Checked=true;
						_ifrozencolumn=Int32.Parse(s);
					}
					SetFrozenColumn();
				}
			}
		}
		#endregion

		//普通绑定数据源，与前者相比，该次不将数据绑定到RootTable，
		//采用自动判断的方法，简化了加载代码
		public void RetrieveStructure()
		{
			// On the first binding, the report menu is set up and the table rebuilt. With row
			// numbers on, it always rebuilds so the order column is present. Otherwise it reuses
			// the old table when the column count and every key match in order.
			if(DataSource!=null)
			{
				// The advanced dialog is unbound so that the next Ctrl+D or Advanced binds it to
				// the current root table.
				_definedfilterform.Table=null;
				
				
				DataView dv=(DataView)this.DataSource;
				//初始化
				if(this.RootTable==null)
				{
					//报表初始化
					InitReportMenu();
					//end 报表初始化

					RetrieveStructure(false);
				}
				//显示和不显示序号都 绑定一次数据源
				else if(this.IsShowOrder==true)
				{
					//绑定数据源,只有为第一列时才添加序号列
					RetrieveStructure(false);
				}
				else
				{
					//判断是否可以使用原来绑定的方案
					//内容是否相同
					if(RootTable.Columns.Count==dv.Table.Columns.Count)
					{
						//判断列名称是否相同
						bool bEqual=true;
						// Keys are compared by position: grid columns id,name against data columns
						// id,title differ at index 1 and cause a rebuild.
						for(int i=0;i<RootTable.Columns.Count;i++)
						{
							if(RootTable.Columns[i].Key != dv.Table.Columns[i].ColumnName)
							{
								bEqual=false;
								break;
							}
						}
						if(!bEqual)
						{
							RetrieveStructure(false);
						}
						else
						{
							//重新绑定数据，按需重新过滤
							if(dv!=null && _filterform.IsAutoFilter
								&& _filterform.txtFilter.Text.Length >0)
							{
								// On reuse, the quick filter is reapplied only when auto-filter is
								// on and text is present, because the new DataView has no
								// RowFilter of its own.
								txtFilter_TextChanged(null,null);
							}

							InitColumns();
						}
					}
					else
					{
						RetrieveStructure(false);
					}
					// Collapsing is reapplied only in this branch, where row numbers are off.
					if(miCollapse.Checked)
					{
						CollapseGroups();
					}
				}
				//初始化页面全局设置
				//如果数据没有发生改变列是相同的，则查找老的行号。
				if(_selectedid!=null && _firstcolumnname==RootTable.Columns[0].Key)
				{
					// The previous record is searched only when the first column key is unchanged,
					// so its saved value is compared with like data.
					Find(RootTable.Columns[0],ConditionOperator.Equal,_selectedid,-1,1);
				}
				//end 初始化页面全局设置
			}
			// Runs whether or not DataSource was null.
			if(_bautofocus)
			{
				this.Focus();
			}
		}

		/// <summary>
		/// 打印当前预览结果，调用前需要设置header_print等属性
		/// </summary>
		public void Print()
		{
			// Header and footer are only overwritten when non-empty, so an earlier value stays in
			// the document otherwise.
			_document.GridEX=this;
			if(_printheader!=null && _printheader.Length>0)
			{
				_document.PageHeaderCenter=_printheader;
			}
			if(_printfooter!=null && _printfooter.Length>0)
			{
				_document.PageFooterCenter=_printfooter;
			}
			_printPreview.Document=_document;
			Rectangle r=this.Bounds;
			// The preview uses the grid's Bounds rectangle for its size and place.
			_printPreview.SetDesktopBounds(r.Left,r.Top,r.Width,r.Height);
			_printPreview.UseAntiAlias=true;
			// The counter starts at 1 because the PrintPage handler reads it for the footer and
			// advances it.
			_printPreview.CurrentPage=1;
			_printPreview.ShowDialog(this);
		}

		#region 列选菜单相关
		/// <summary>
		/// 设置选择显示列菜单
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miSelectColumn_Click(object sender, System.EventArgs e)
		{
			// Applied only when the dialog returns OK; form items are read by column index, so
			// they must be in the same order as RootTable.Columns.
			if(this.RootTable!=null && this._selectcolumnform.ShowDialog()==DialogResult.OK)
			{
				int count=this.RootTable.Columns.Count-1;
				for (int i = 0; i <= count; i++)
				{
					string tempAggregateFunction=_selectcolumnform.GetAggregateFunction(i);
					if(!_selectcolumnform.IsItemChecked(i))
					{
						this.RootTable.Columns[i].Visible=false;
						_visiblebi.SetVisible(i,false);
					}
					else
					{
						this.RootTable.Columns[i].Visible=true;
						// The stored width is read before SetVisible on the next line, as the
						// existing note asks.
						this.RootTable.Columns[i].Width=_visiblebi.GetWidth(i);
						_visiblebi.SetVisible(i,true);	//注意顺序
					}
					_visiblebi.SetAggregateFun(i,tempAggregateFunction);

					if(tempAggregateFunction == "平均数" 
						&& !this.RootTable.Columns[i].Type.Equals(typeof(System.String)))
					{
						this.RootTable.Columns[i].AggregateFunction=AggregateFunction.Avg;
						this.RootTable.Columns[i].TotalFormatString="0.00";
					}
					else if(tempAggregateFunction == "合计" 
						&& !this.RootTable.Columns[i].Type.Equals(typeof(System.String)))
					{
						this.RootTable.Columns[i].AggregateFunction=AggregateFunction.Sum;
						if(this.RootTable.Columns[i].Type.Equals(typeof(System.Int32)))
						{
							this.RootTable.Columns[i].TotalFormatString="0";
						}
						else
						{
							this.RootTable.Columns[i].TotalFormatString="0.00";
						}
					}
					else if(tempAggregateFunction == "记录数")
					{
						this.RootTable.Columns[i].AggregateFunction=AggregateFunction.Count;
					}
					else
					{
						// Unlike InitSelectColumnForm, every column without a chosen aggregate is
						// reset to none here.
						this.RootTable.Columns[i].AggregateFunction=AggregateFunction.None;
					}
				}
				// Visibility and aggregate choices are saved for the user right away.
				_visiblebi.Save();		//保存初始化
			}
		}

		private void JanusDataGrid_SizingColumn(object sender, Janus.Windows.GridEX.SizingColumnEventArgs e)
		{
			int i=e.Column.Index;
			// The proposed width is stored by column index and written to storage only by a later
			// Save.
			_visiblebi.SetWidth(i,e.ProposedWidth);
		}

		//修改下拉列表的函数
		private void dropDown_SizingColumn(object sender, Janus.Windows.GridEX.SizingColumnEventArgs e)
		{
			int i=e.Column.Index;
			GridEXDropDown dropDown=(GridEXDropDown)sender;
			// Drop-downs whose layout failed to load have no layout object in Tag and are ignored.
			if(dropDown.Tag!=null && dropDown.Tag is ColumnVisibility1BI)
			{
				ColumnVisibility1BI _columnvisibility=(ColumnVisibility1BI)dropDown.Tag;
				_columnvisibility.SetWidth(i,e.ProposedWidth);
			}
		}

		#endregion

		#region 打印相关
		private void _document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// The page number comes from the preview's counter, not from the print event.
			_document.PageFooterRight="\n\r第 "+_printPreview.CurrentPage+" 页 / 共 "+_document.TotalPages+" 页";
			// The counter wraps: with three pages it goes 1, 2, 3, 1, so a second rendering starts
			// again at page 1.
			_printPreview.CurrentPage=(_printPreview.CurrentPage % _document.TotalPages) +1;
		}
		#endregion

		/// <summary>
		/// 列移动后保存列位置
		/// </summary>
		private void JanusDataGrid_ColumnMoved(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			// Every column's position is stored by its index; with row numbers shown, the order
			// column takes position 0, so others are saved one lower, e.g. position 2 becomes 1,
			// and a column at position 0 is not stored.
			for(int i=0;i<this.RootTable.Columns.Count;i++)
			{
				if(this._bShowOrder)//显示列时，隐藏列的index和position是不一样的
				{
					if(this.RootTable.Columns[i].Position>0)
						this._visiblebi.SetPosition(i,this.RootTable.Columns[i].Position-1);
				}
				else
				{
					this._visiblebi.SetPosition(i,this.RootTable.Columns[i].Position);
				}
			}
		}

		#region 导出操作
		private void miExport_Click(object sender, System.EventArgs e)
		{
			ExportToExcel();
		}

		#endregion
		/// <summary>
		/// Switches between table and card view, reapplies the collapsed state with the method for
		/// the new view, and checks the menu item only in card view.
		/// </summary>
		private void miCard_Click(object sender, System.EventArgs e)
		{
			if(this.View==Janus.Windows.GridEX.View.CardView)
			{
				this.View=Janus.Windows.GridEX.View.Table;
				if(miCollapse.Checked)
				{
					this.CollapseGroups();
				}
				((MenuItem)sender).Checked=false;
			}
			else
			{
				this.View=Janus.Windows.GridEX.View.CardView;
				if(miCollapse.Checked)
				{
					this.CollapseCards();
				}
				((MenuItem)sender).Checked=true;
			}
		}

		private void miCollapse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Table view collapses groups and card view collapses cards; if a call throws, the
				// empty catch leaves the menu check as it was.
				if(this.View==Janus.Windows.GridEX.View.Table)
				{
					if(((MenuItem)sender).Checked)
					{
						this.ExpandGroups();
						((MenuItem)sender).Checked=false;
					}
					else
					{
						this.CollapseGroups();
						((MenuItem)sender).Checked=true;
					}
				}
				else
				{
					if(((MenuItem)sender).Checked)
					{
						this.ExpandCards();
						((MenuItem)sender).Checked=false;
					}
					else
					{
						this.CollapseCards();
						((MenuItem)sender).Checked=true;
					}
				}
			}
			catch{}//卡式视图或者其他报错
		}

		private void miExportSelected_Click(object sender, System.EventArgs e)
		{
			ExportSelectedToExcel();
		}

		private void miRowHeight_Click(object sender, System.EventArgs e)
		{
			// A new form is created each time; the height changes only on OK.
			SetRowHeightForm f=new SetRowHeightForm();
			f.RowHeight=this.RootTable.RowHeight;
			if(f.ShowDialog()==DialogResult.OK)
			{
				this.RootTable.RowHeight=f.RowHeight;
			}
		}

		private void JanusDataGrid_GroupsChanged(object sender, Janus.Windows.GridEX.GroupsChangedEventArgs e)
		{
			// After regrouping, groups are collapsed again only in table view and when collapsing
			// is checked.
			if(!this.miCard.Checked && this.miCollapse.Checked)
			{
				this.CollapseGroups();
			}
		}

		private void miFrozenRow_Click(object sender, System.EventArgs e)
		{
			if(!this.miFrozenRow.Checked)
			{
				if(this.CurrentColumn!=null)
				{
					this.miFrozenRow.Checked=!this.miFrozenRow.Checked;
					// Freezes up to and including the current column, e.g. a current column at
					// position 2 gives 3 frozen columns; the count is saved and applied only when
					// someone is logged in.
					_ifrozencolumn=this.CurrentColumn.Position+1;
					//保存信息到数据库
					if(etier.util.system.AppGlobalParams.loginBI!=null)
					{
						string tablename=this.RootTable.Key;
						//记录当前的位置
						this._userparambi.UpdateValue(etier.util.system.AppGlobalParams.loginBI.Userid,C_FROZENCOLUMN+tablename,_ifrozencolumn.ToString());
						SetFrozenColumn();
					}
				}
			}
			else
			{
				if(etier.util.system.AppGlobalParams.loginBI!=null)
				{
					// Clearing saves "0" for the table, which InitColumns reads as no frozen
					// columns, then restores the default freezing.
					this.miFrozenRow.Checked=!this.miFrozenRow.Checked;
					string tablename=this.RootTable.Key;
					//清除当前记录
					this._userparambi.UpdateValue(etier.util.system.AppGlobalParams.loginBI.Userid,C_FROZENCOLUMN+tablename,"0");
					this._ifrozencolumn=0;
					SetFrozenColumn();
				}
			}
		}


		private void miShowOrder_Click(object sender, System.EventArgs e)
		{
			// The flag is flipped before the rebuild so that RetrieveStructure(bool) adds or drops
			// the row-number column.
			IsShowOrder=!_bShowOrder;
			RetrieveStructure(false);
		}

		/// <summary>
		/// 快速过滤
		/// </summary>
		private void txtFilter_TextChanged(object sender, System.EventArgs e)
		{
			// UpdateData commits any cell being edited before the filter changes which rows are
			// shown; empty text removes the filter.
			DataView dv=(DataView)this.DataSource;
			if(dv==null)
			{
				return;
			}

			//更新数据，类似每次进行了内存刷新一样
			this.UpdateData();
			if(_filterform.txtFilter.Text.Length==0)
			{
				dv.RowFilter=null;
				return;
			}

			GridEXTable gt=this.RootTable;
			string s="";
			//过滤方法1
			if(_filterform.rbNumber.Checked)
			{
				try
				{
					// In number mode int columns are compared with the value rounded to a whole
					// number, and other non-string columns with the raw text; string, date and boolean
					// columns are skipped. A parse failure shows a message and reopens the filter window.
					decimal d=decimal.Parse(_filterform.txtFilter.Text);
					for(int i=0;i<gt.Columns.Count;i++)
					{
						//对于int类型要求相等
						if(gt.Columns[i].Visible && gt.Columns[i].Type==typeof(int))
						{
							// With text "12.6", int columns are compared with '13' and other
							// numeric columns with '12.6'; the conditions are joined with " or ".
							s+=gt.Columns[i].Key+" = '"+d.ToString("0")+"' or ";
						}
						else if(gt.Columns[i].Visible && gt.Columns[i].Type!=typeof(string)
							&& gt.Columns[i].Type!=typeof(DateTime) && gt.Columns[i].Type!=typeof(bool))
						{
							s+=gt.Columns[i].Key+" = '"+_filterform.txtFilter.Text+"' or ";
						}
					}
					// Removes the trailing " or ", which is four characters; if no column matched,
					// s stays empty.
					if(s.Length>4)
					{
						s=s.Remove(s.Length-4,4);
					}
				}
				catch
				{
					// After a parse failure s is still empty, so the RowFilter set below removes
					// filtering and every row shows.
					MessageBox.Show("请输入合法的数字");
					_filterform.Visible=true;
					_filterform.txtFilter.Focus();
					_filterform.txtFilter.SelectAll();
				}
			}
			//过滤方法2
			else
			{
				// Quotes are doubled so the text is a valid RowFilter string literal; LIKE
				// wildcard and bracket characters are matched literally.
				string filtertext=EscapeLikeValue(_filterform.txtFilter.Text).Replace("'","''");
				for(int i=0;i<gt.Columns.Count;i++)
				{
					//对于字符类型
					if(gt.Columns[i].Visible && gt.Columns[i].Type==typeof(string))
					{
						// Every visible string column gets a contains test, e.g. text a'b% becomes
						// like '%a''b[%]%'.
						s+=gt.Columns[i].Key+" like '%"+filtertext+"%' or ";
					}
				}
				// With no visible string column, s is empty and the filter is cleared.
				if(s.Length>4)
				{
					s=s.Remove(s.Length-4,4);//RowFilter末尾不应该加or
				}
			}
			dv.RowFilter=s;
		}

		/// <summary>
		/// Wraps each %, *, [ and ] in brackets so the character is matched as itself, e.g. "50%"
		/// becomes "50[%]"; other characters are copied unchanged.
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder(value.Length);
			foreach(char c in value)
			{
				if(c=='%' || c=='*' || c=='[' || c==']')
				{
					sb.Append('[').Append(c).Append(']');
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The window is hidden first and the filter is rebuilt only when the view has no
			// RowFilter yet.
			_filterform.Visible=false;
			
			DataView dv=(DataView)this.DataSource;
			if(dv==null)
			{
				return;
			}

			//更新数据，类似每次进行了内存刷新一样
			this.UpdateData();
			if(dv.RowFilter==null || dv.RowFilter.Length==0)
			{
				// The test reads the form's own Text property, not the text box.
				if(_filterform.Text.Length>0)
				{
					txtFilter_TextChanged(null,null);
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Clearing the text raises TextChanged, which removes the filter before the window is
			// hidden.
			_filterform.txtFilter.Text="";
			_filterform.Visible=false;
		}


		private void miAutoSize_Click(object sender, System.EventArgs e)
		{
			ReAutoSize();
		}


		public void ReAutoSize()
		{
			//保存到隐藏列信息表中
			if(this.RootTable!=null)
			{
				// Only visible columns are resized; their new widths are stored per index and
				// written on a later Save.
				for(int i=0;i<this.RootTable.Columns.Count;i++)
				{
					if(this.RootTable.Columns[i].Visible)
					{
						this.RootTable.Columns[i].AutoSize();
						_visiblebi.SetWidth(i,this.RootTable.Columns[i].Width);
					}
				}
			}
		}

		private void txtDisplayname_TextChanged(object sender, System.EventArgs e)
		{
			DataView dv=(DataView)this.DataSource;
			if(dv==null)
			{
				return;
			}

			//更新数据，类似每次进行了内存刷新一样
			this.UpdateData();
			try
			{
				// The advanced dialog's expression is applied directly; an invalid expression
				// shows the exception message.
				dv.RowFilter=_definedfilterform.DBFitler;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"错误");
			}
		}

		private void btnAdvance_Click(object sender, System.EventArgs e)
		{
			// Hides the quick filter, binds the dialog to the current root table if needed, then
			// shows it modally.
			_filterform.Visible=false;
			if(this._definedfilterform.Table==null)
			{
				this._definedfilterform.Table=this.RootTable;
			}
			this._definedfilterform.ShowDialog();
		}


		private void JanusDataGrid_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
		{
			// Calendar cells with non-empty input are stored as a "yyyy-MM-dd" string; text that
			// DateTime.Parse rejects cancels the update.
			if(e.Column.EditType==EditType.Calendar && e.Value!=null && e.Value.ToString().Length>0)
			{
				try
				{
					e.Value=DateTime.Parse(e.Value.ToString()).ToString("yyyy-MM-dd");
				}
				catch
				{
					e.Cancel=true;//非法日期则取消事件
				}
			}
		}

		private void miReport_Click(object sender, System.EventArgs e)
		{
			//判断当前行是否为数据行
			if(this.Row>=0 && this.GetRow().RowType==RowType.Record)
			{
				TaggedMenuItem tmi=(TaggedMenuItem)sender;
				if(tmi!=null && tmi.Tag!=null)
				{
					//触发报表事件
					if(etier.report.PrintCenter.PrintReport==null)
					{
						// Without a registered print handler, a message is shown and nothing is
						// printed.
						MessageBox.Show("报表接口：etier.report.PrintCenter.PrintReport未实现！","打印失败");
						return;
					}
					//PARAMNAME END-->PARAMVALUE
					Hashtable paramhashtable=new Hashtable();
					//先根据表列明进行保存
					foreach(GridEXColumn gcol in this.RootTable.Columns)
					{
						ArrayList al=new ArrayList();
						// Every root column, visible or hidden, gets an entry keyed by its key,
						// holding the values from the selected record rows in selection order; two
						// selected rows give two values per key.
						paramhashtable.Add(gcol.Key,al);

						//表中数据被选中的行
						foreach(GridEXSelectedItem gsi in this.SelectedItems)
						{
							//为了避免分页栏、分组栏、更新栏的出现，应该采用这种方法
							if(gsi.GetRow().RowType==RowType.Record)
							{
								al.Add(gsi.GetRow().Cells[gcol.Key].Value);
							}
						}
					}
					//end 表中数据被选中的行
					etier.report.PrintCenter.PrintReport.Print(tmi.Tag.ToString(),paramhashtable);
				}
			}
		}

		/// <summary>
		/// 菜单使用的新类型
		/// </summary>
		public class TaggedMenuItem:MenuItem
		{
			/// <summary>
			/// 使用Tag替换其他控件
			/// </summary>
			public new object Tag
			{
				// The new Tag hides MenuItem.Tag, so only a reference typed as TaggedMenuItem, as
				// in miReport_Click, reads this value.
				set{_tag=value;}
				get{return _tag;}
			}
			private object _tag=null;

			public TaggedMenuItem(string text,object tag) : base(text)
			{
				// The tag is set once here; the menu handlers read it later.
				_tag=tag;
			}
	}
	}

}
