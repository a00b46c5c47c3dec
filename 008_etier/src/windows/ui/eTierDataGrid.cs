/*
 * Extends the WinForms DataGrid with row headers drawn in OnPaint, which show either 1-based row
 * numbers or the values of a chosen column. It adds a context menu for picking that column,
 * choosing visible columns, toggling tooltips and exporting. Column visibility, width and
 * aggregate settings live in visiblebi by column index and are applied through TableStyle, where a
 * hidden column is one of width 0. A per-row tooltip can be switched on and off, and that choice
 * is kept in an XML settings file shared by all instances. Enter moves to the next cell unless a
 * BeforeAcceptInput subscriber refuses. The caption counts rows, and the grid is rebound when its
 * current cell falls out of step with the list.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using etier.business.bo;
using etier.business.bi;
using DataGridTableStyle = System.Windows.Forms.DataGridTableStyle;

namespace etier.windows.ui
{
	/// <summary>
	/// DataGrid 的摘要说明。
	/// </summary>
	public partial class eTierDataGrid : DataGrid
	{

		/// <summary>
		/// 指示是否提示信息
		/// </summary>
		private const string DGSETTINGFILE = "dgsetting";
		/// <summary>
		/// Shared by every grid in the process; s_bInitialized ensures the settings file is read
		/// only once after a successful read.
		/// </summary>
		private static bool s_bToolTip = false;
		private static bool s_bInitialized = false;
		private const string SHOWTIPS = "显示提示";
		/// <summary>
		/// Windows key-down message codes; ProcessCmdKey handles Enter only for these messages.
		/// </summary>
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		private ToolTip toolTip;
		/// <summary>
		/// GetTopRowIndex hit-tests this point to find the first visible row.
		/// </summary>
		private System.Drawing.Point pointInCell00;


		#region 属性

		/// <summary>
		/// 非设计期属性,判断是否提示信息
		/// </summary>
		private static bool IsToolTipVisible
		{
			get
			{
				try
				{
					// DGSETTINGFILE is a relative path, so it resolves against the current working
					// directory.
					if(!s_bInitialized)
					{
						DSDataGridSetting setting=new DSDataGridSetting();
						if(File.Exists(DGSETTINGFILE))
						{
							XmlReaderSettings readerSettings=new XmlReaderSettings();
							// DTDs are ignored and no resolver is set, so reading the file fetches
							// nothing external.
							readerSettings.DtdProcessing=DtdProcessing.Ignore;
							readerSettings.XmlResolver=null;
							using(XmlReader reader=XmlReader.Create(DGSETTINGFILE,readerSettings))
							{
								setting.ReadXml(reader);
							}
							if(setting.ToolTip!=null && setting.ToolTip.Rows.Count>0)
								s_bToolTip=bool.Parse(setting.ToolTip.Rows[0][0].ToString());
							else
								s_bToolTip=false;
						}
						else
						{
							// A missing file is created holding false.
							setting.ToolTip.AddToolTipRow(false);
							setting.WriteXml(DGSETTINGFILE);
							s_bToolTip=false;
						}
						s_bInitialized=true;
					}
					return s_bToolTip;
				}
				catch
				{
					return s_bToolTip;
				}
			}
			set
			{
				// Each set rewrites the file with a single row holding the new value.
				DSDataGridSetting setting=new DSDataGridSetting();
				setting.ToolTip.AddToolTipRow(value);
				setting.WriteXml(DGSETTINGFILE);
				s_bToolTip=value;
			}
		}

		/// <summary>
		/// 用户能否决定接受输入
		/// </summary>
		public class DataGridAcceptInputArgs:EventArgs
		{
			private int currentrow=0;
			private int currentcolumn=0;
			/// <summary>
			/// Input counts as accepted unless a handler sets IsAccepted to false.
			/// </summary>
			private bool baccepted=true;
			/// <summary>
			/// 构造函数,构建参数
			/// </summary>
			public DataGridAcceptInputArgs()
			{
			}

			/// <summary>
			/// 构造函数,构建参数
			/// </summary>
			/// <param name="curRow">所在行</param>
			/// <param name="curCol">所在列</param>
			public DataGridAcceptInputArgs(int curRow,int curCol)
			{
				currentrow=curRow;
				currentcolumn=curCol;
			}
			/// <summary>
			/// 所在行
			/// </summary>
			public int CurrentRow
			{
				get
				{
					return currentrow;
				}
				set
				{
					currentrow=value;
				}
			}
			/// <summary>
			/// 所在列
			/// </summary>
			public int CurrentColumn
			{
				get
				{
					return currentcolumn;
				}
				set
				{
					currentcolumn=value;
				}
			}
			/// <summary>
			/// 是否支持,默认支持
			/// </summary>
			public bool IsAccepted
			{
				get
				{
					return baccepted;
				}
				set
				{
					baccepted=value;
				}
			}
		}

		/// <summary>
		/// 用户输入时触发的事件
		/// </summary>
		public delegate void DataGridAcceptInputHandler(object sender,DataGridAcceptInputArgs e);

		/// <summary>
		/// 双击事件结构
		/// </summary>
		public delegate void DataGridDoubleEventHandler(int rowId);

		/// <summary>
		/// Backing delegates for the two events. Their add and remove accessors are Synchronized,
		/// which locks on this instance.
		/// </summary>
		private DataGridAcceptInputHandler acceptInputHandler = null;

		private DataGridDoubleEventHandler doubleClickHandler = null;


		/// <summary>
		/// 用户输入时触发的事件
		/// </summary>
		public event DataGridAcceptInputHandler BeforeAcceptInput
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{acceptInputHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{acceptInputHandler -= value;}
		}

		/// <summary>
		/// 双击事件
		/// </summary>
		public event DataGridDoubleEventHandler eTierDataGridDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{doubleClickHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{doubleClickHandler -= value;}
		}

		/// <summary>
		/// 判断是否提示信息
		/// </summary>
		public bool UseToolTip
		{
			// Returns the shared flag as last loaded or set; reading it does not load the settings
			// file.
			get{return s_bToolTip;}
			set{}
		}

		private ContextMenu defaultMenu=null;
		private ContextMenu contextMenu=null;
		private DataGridTableStyle tableStyle=null;

		private MenuItem miShowTips=null;
		private MenuItem miShowColumns=null;
		private MenuItem miSetAsFixed=null;

		/// <summary>
		/// After InitSelectColumnForm this holds the width of the last column style it visited.
		/// </summary>
		private int defaultWidth=20;
		/// <summary>
		/// Row whose tooltip text is current; -1 means none. It lets MouseMove skip rebuilding
		/// while the pointer stays on one row.
		/// </summary>
		private int tipRow=-1;
		/// <summary>
		/// Kept in step by dv_ListChanged.
		/// </summary>
		private int count=0;

		/// <summary>
		/// 获取数据行总数
		/// </summary>
		public int Count
		{
			get
			{
				return count;
			}
		}
		private ColumnVisibility1BI visiblebi=new ColumnVisibility1BO();


		/// <summary>
		/// 客户端可见列
		/// </summary>
		public System.Collections.ArrayList VisibleColumns
		{
			get
			{
				return selectcolumnform.GetCheckedItems();
			}
		}

		/// <summary>
		/// 报表表头
		/// </summary>
		private string reporttitle=string.Empty;

		/// <summary>
		/// 报表表头
		/// </summary>
		public string ReportTitle
		{
			get{return reporttitle;}
			set{reporttitle=value;}
		}

		/// <summary>
		/// 表格样式,以产生可见列
		/// </summary>
		public DataGridTableStyle TableStyle
		{
			set
			{
				tableStyle=value;
				// Each newly assigned style resets TABLENAME on visiblebi to null.
				visiblebi.TABLENAME=null;
			}
			get{return tableStyle;}
		}

		/// <summary>
		/// 行头使用数据
		/// </summary>
		private int rowheadercolumnindex=-1;
		/// <summary>
		/// 行头使用数据,该属性表示数据源中哪一列作为行头
		/// </summary>
		public int RowHeaderColumnIndex
		{
			get{return rowheadercolumnindex;}
			set{rowheadercolumnindex=value;}
		}

		/// <summary>
		/// 行头字体颜色
		/// </summary>
		private Color rowheadercolor;

		/// <summary>
		/// 行头字体颜色
		/// </summary>
		public Color RowHeaderColor
		{
			set{rowheadercolor=value;}
			get{return rowheadercolor;}
		}

		/// <summary>
		/// 默认菜单坐标
		/// </summary>
		private Point defaultMenuPosition;

		#endregion

		#region Initiate

		/// <summary>
		/// 建立默认菜单
		/// </summary>
		private void InitDefaultMenu()
		{
			// The menu order is: set as row header, choose columns, separator, tooltips,
			// separator, export. The tooltip item starts with the shared flag's current value.
			defaultMenu=new ContextMenu();
			miShowTips=new eTierXPMenu();
			miShowColumns=new eTierXPMenu();
			miSetAsFixed=new eTierXPMenu();
			MenuItem miExport=new eTierXPMenu();
			miExport.Text="导出记录";
			miShowTips.Text=SHOWTIPS;
			miShowTips.Checked=s_bToolTip;
			miSetAsFixed.Text="设列为行头";
			miShowColumns.Text="选择显示列";
			miShowColumns.Click+=new EventHandler(miShowColumns_Click);
			miShowTips.Click +=new EventHandler(miShowTips_Click);
			miSetAsFixed.Click +=new EventHandler(miSetAsFixed_Click);
			miExport.Click+=new EventHandler(miExport_Click);

			MenuItem miStyle=new MenuItem();
			miStyle.Text="-";
			defaultMenu.MenuItems.Add(miSetAsFixed);
			defaultMenu.MenuItems.Add(miShowColumns);
			defaultMenu.MenuItems.Add(miStyle);
			defaultMenu.MenuItems.Add(miShowTips);
			defaultMenu.MenuItems.Add("-");
			defaultMenu.MenuItems.Add(miExport);
		}

		private SelectColumnForm selectcolumnform=new SelectColumnForm();

		/// <summary>
		/// 建立列选择窗口
		/// </summary>
		private void InitSelectColumnForm()
		{
			if(tableStyle==null) return;

			// i walks the column styles in order, so style index i and visiblebi index i name the
			// same column.
			int i=0;
			selectcolumnform.Clear();
			foreach(DataGridColumnStyle style in tableStyle.GridColumnStyles)
			{
				defaultWidth=style.Width;
				string c=style.HeaderText;
				bool b=visiblebi.IsVisible(i);
				// A visible column whose header contains "编号", whose mapping name contains "id"
				// and whose stored width is still the default is hidden automatically, and that is
				// recorded.
				if(b && c.IndexOf("编号")>=0 && style.MappingName.IndexOf("id")>=0 && visiblebi.GetWidth(i)==visiblebi.DEFAULTWIDTH)
				{
					//自动判断不可见
					b=false;
					visiblebi.SetVisible(i,false);
				}
				string aggregatefunction=visiblebi.GetAggregateFun(i);
				selectcolumnform.AddItem(c,b,aggregatefunction);
				// Hidden columns are kept in the style with width 0 rather than removed.
				if(!b)
					style.Width=0;
				else
					style.Width=visiblebi.GetWidth(i);
				style.NullText=string.Empty;
				style.WidthChanged+=new EventHandler(gds_WidthChanged);
				i++;
			}
			// Persists any automatic hiding done above.
			visiblebi.Save();
		}

		public eTierDataGrid()
		{
			toolTip=new ToolTip();
			DataSourceChanged+=new EventHandler(eTierDataGrid_DataSourceChanged);
			CurrentCellChanged+= new EventHandler(eTierDataGrid_CurrentCellChanged);
			MouseUp+=new MouseEventHandler(dataGrid_MouseUp);
			MouseDown+=new MouseEventHandler(dataGrid_MouseDown);
			MouseMove+=new MouseEventHandler(eTierDataGrid_MouseMove);
			ContextMenuChanged +=new EventHandler(eTierDataGrid_ContextMenuChanged);
			Scroll+=new EventHandler(eTierDataGrid_Scroll);
			// An empty handler is attached so ProcessCmdKey can invoke acceptInputHandler with no
			// null check.
			acceptInputHandler+=new DataGridAcceptInputHandler(eTierDataGrid_BeforeAcceptInput);
			// Because this virtual call runs from the constructor, an override executes before the
			// derived class's constructor body.
			InitDataGridStyle();
		}


		protected virtual void InitDataGridStyle()
		{
			AlternatingBackColor=System.Drawing.Color.GhostWhite;
			BackColor=System.Drawing.Color.GhostWhite;
			BackgroundColor=System.Drawing.Color.Lavender;
			CaptionBackColor=System.Drawing.Color.RoyalBlue;
			CaptionForeColor=System.Drawing.Color.White;
			FlatMode=true;
			Font = new System.Drawing.Font("Tahoma", 8F);
			ForeColor=System.Drawing.Color.MidnightBlue;
			GridLineColor=System.Drawing.Color.RoyalBlue;
			HeaderBackColor= System.Drawing.Color.MidnightBlue;
			HeaderFont=new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			HeaderForeColor=System.Drawing.Color.Lavender;
			LinkColor= System.Drawing.Color.Teal;
			// Row header text defaults to the caption colour, white.
			rowheadercolor=CaptionForeColor;
		}

		protected virtual void SetDataGridTableStyle()
		{
			if (tableStyle != null)
			{
				tableStyle.AlternatingBackColor = System.Drawing.Color.Lavender;
				tableStyle.BackColor = System.Drawing.Color.WhiteSmoke;
				tableStyle.ForeColor = System.Drawing.Color.MidnightBlue;
				tableStyle.GridLineColor = System.Drawing.Color.Gainsboro;
				tableStyle.HeaderBackColor = System.Drawing.Color.MidnightBlue;
				tableStyle.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
				tableStyle.SelectionBackColor = System.Drawing.Color.CadetBlue;
				tableStyle.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
				tableStyle.PreferredRowHeight = 25;
			}
		}
		#endregion

		private int GetTopRowIndex()
		{
			DataGrid.HitTestInfo hitTestInfo = HitTest(pointInCell00);
			// -1 when the point is not over a data row.
			return hitTestInfo.Row;
		}

		#region 用户操作

		/// <summary>
		/// 按系统默认打印
		/// </summary>
		public void PrintCurrentGrid()
		{
			try
			{
				etier.report.PrintDataGrid printdg=new etier.report.PrintDataGrid(this,reporttitle);
				printdg.PrintPreview();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void miExport_Click(object sender,EventArgs e)
		{
			ExportAllToExcel();
		}


		/// <summary>
		/// 显示数据行数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dv_ListChanged(object sender, ListChangedEventArgs e)
		{
			// The sender must be a DataView, or the cast throws.
			count=((DataView)sender).Count;
			CaptionText="共"+count+"条记录";
			// Mono's DataGrid leaves its current cell on a row the list no longer has (the last row
			// deleted), or stops following the list once its empty list got a row: bound again, the
			// grid takes up the list's position.
			if(e.ListChangedType==ListChangedType.ItemDeleted && count>0 && CurrentCell.RowNumber>=count && ListManager!=null || IsCurrentCellStuck())
			{
				TakeUpList();
			}
		}

		/// <summary>
		/// Mono's DataGrid takes up the new position of an empty list that gets a row before it has
		/// made its rows; that fails (the list swallows the error) and leaves its setting_current_cell
		/// flag set, so from then on it ignores every new current cell: clicks no longer move the list.
		/// </summary>
		private static readonly FieldInfo settingCurrentCell=typeof(DataGrid).GetField("setting_current_cell",BindingFlags.NonPublic|BindingFlags.Instance);

		private bool IsCurrentCellStuck()
		{
			// The field lookup yields null on a DataGrid without that private field, and then this
			// always reports false.
			return settingCurrentCell!=null && ListManager!=null && (bool)settingCurrentCell.GetValue(this);
		}

		/// <summary>
		/// Binds the grid again (its rows made afresh) on the list's position, the stuck flag cleared.
		/// </summary>
		private void TakeUpList()
		{
			// The flag is cleared first so the rebinding can set a current cell again.
			if(settingCurrentCell!=null)
				settingCurrentCell.SetValue(this,false);
			// The position is taken before rebinding and restored afterwards, so the current row
			// survives SetDataBinding.
			int position=ListManager.Position;
			takingUpList=true;
			// try/finally resets takingUpList even if SetDataBinding throws.
			try
			{
				SetDataBinding(DataSource,DataMember);
			}
			finally
			{
				takingUpList=false;
			}
			CurrentRowIndex=position;
		}

		private bool takingUpList=false;
		#endregion

		#region 鼠标相关

		/// <summary>
		/// 双击触发双击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGrid_MouseDown(object sender,MouseEventArgs e)
		{
			// A double click is a left button press with Clicks equal to 2. Hits outside data
			// rows, such as headers, raise nothing, and handlers receive the row index.
			if(e.Button==MouseButtons.Left && e.Clicks==2)
			{
				DataGrid.HitTestInfo hitTestInfo = HitTest(e.X, e.Y);
				if(hitTestInfo.Row<0) return;
				//双击事件
				if(doubleClickHandler!=null)
					doubleClickHandler(hitTestInfo.Row);
			}
		}


		/// <summary>
		/// 鼠标移动事件,呈现悬注提示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void eTierDataGrid_MouseMove(object sender,MouseEventArgs e)
		{
			// The first call may read or create the settings file.
			if(!IsToolTipVisible)
			{
				toolTip.Active =false;
				return;
			}

			DataGrid.HitTestInfo hitTestInfo = HitTest(e.X, e.Y);
			if (hitTestInfo.Row<0)
			{
				toolTip.Active =false;
				tipRow=-1;
				return;
			}
			if (hitTestInfo.Row == tipRow)
				return;
			
			toolTip.Active = true;

			//构造显示信息
			if(TableStyles.Count ==0) return;
			
			string tipstring ="";
			int index=-1;
			// This local count shadows the row-count field; the field is referenced as this.count
			// below.
			int count=TableStyles[0].GridColumnStyles.Count;
			if(count==0) return;//没有列不显示提示

			foreach (DataGridColumnStyle dgts in TableStyles[0].GridColumnStyles)
			{
				index++;
				// Hidden columns are left out, but index still advances so it stays the grid's
				// column index. Each shown column adds a line like "[Header]：value".
				if (dgts.Width != 0)
				{
					tipstring +="["+ dgts.HeaderText +"]";
					tipstring +="：";
					// Rows at or past the row count, such as the editing row, show headers with no
					// value.
					if(this.count>hitTestInfo.Row)
						tipstring += this[hitTestInfo.Row, index].ToString();
					tipstring += "\n";
				}
			}
			tipRow = hitTestInfo.Row;
			toolTip.SetToolTip(this,tipstring);
		}

		private void gds_WidthChanged(object sender, System.EventArgs e)
		{
			DataGridColumnStyle dgts =(DataGridColumnStyle)sender;
			// Widths are stored by position in the first table style.
			int columnindex =TableStyles[0].GridColumnStyles.IndexOf(dgts);
			visiblebi.SetWidth(columnindex,dgts.Width);
		}

		private void eTierDataGrid_ContextMenuChanged(object sender, EventArgs e)
		{
			// Any menu assigned is moved into contextMenu and the property is reset to null, so
			// the base control never shows it. The reset fires this event again, which then does
			// nothing.
			if(this.ContextMenu!=null)
			{
				contextMenu =this.ContextMenu;
				this.ContextMenu=null;
			}
		}

		private void miShowTips_Click(object sender,EventArgs e)
		{
			miShowTips.Checked=!miShowTips.Checked;
			// Updates the shared flag and rewrites the settings file.
			IsToolTipVisible=miShowTips.Checked;
		}

		#endregion

		#region 行头使用数据

		/// <summary>
		/// 重写OnPaint,在行首显示字段数据
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The base grid paints first; row header labels are drawn over it.
			base.OnPaint (e);

			//若数据集为空,不作操作
			if(this.DataSource==null) return;

			//增加行头
			int i=GetTopRowIndex();	
			if(i==-1) return;
			int spacebetweenRow=1;
			int spacebottom=2;
			int spaceRightleft=5;
			int spaceRightx=15;//行头要向右
			int spacelefty=5;
			int rowSpan=this.GetCellBounds(i,0).Height+spacebetweenRow;
			int x=this.GetCellBounds(i,0).Top+spacebottom;
			// y lies one font height plus 5 pixels above the first row and is used for the column
			// caption.
			int y=x-this.Font.Height-spaceRightleft;

			int lastRow=0;
			// Editable grids draw one row fewer. For example, with top row 10 and VisibleRowCount
			// 8, lastRow is 17 when read-only and 16 when editable.
			if(base.ReadOnly)
				lastRow=i+base.VisibleRowCount-1;
			else
				lastRow=i+base.VisibleRowCount-2;

			// Row headers are at least 20 pixels wide and grow to the widest label plus padding.
			int headerwidth=20;
			string stringindex;
			int temp;
			if (this.rowheadercolumnindex==-1) 
			{
				for(;x<this.Height && i<=lastRow;i++)
				{
					x=this.GetCellBounds(i,0).Top+spacebottom;
					rowSpan=this.GetCellBounds(i,0).Height+spacebetweenRow;
					// Row numbers are 1-based: row index 0 shows "1".
					stringindex=(i+1).ToString();
					temp=(int)e.Graphics.MeasureString(stringindex,this.Font).Width+15;
					if(temp > headerwidth)
						headerwidth=temp;
					e.Graphics.DrawString(stringindex,this.Font,new SolidBrush(rowheadercolor),spaceRightx,x);
				}
			}
			else
			{
				DataView dv=null;
				// Only DataView or DataTable sources are supported. Any other source returns
				// without drawing labels or setting the header width.
				if(this.DataSource is DataView)
					dv=(DataView)this.DataSource;
				else if(this.DataSource is DataTable)
					dv=((DataTable)this.DataSource).DefaultView;	
				else
					return;
				while(x<this.Height && i<=lastRow)
				{
					x=this.GetCellBounds(i,0).Top+spacebottom;
					rowSpan=this.GetCellBounds(i,0).Height+spacebetweenRow;
					// Assumes grid row i is row i of the view.
					string stringdata=dv[i][rowheadercolumnindex].ToString();
					temp=(int)e.Graphics.MeasureString(stringdata,this.Font).Width+spaceRightx+spacelefty;
					if(temp > headerwidth)
						headerwidth=temp;
					e.Graphics.DrawString(stringdata,this.Font,new SolidBrush(rowheadercolor),spaceRightx,x);
					x=x+rowSpan;
					i++;
				}
				//增加列头列名
				string columnname=dv.Table.Columns[rowheadercolumnindex].Caption;
				e.Graphics.DrawString(columnname,this.Font,new SolidBrush(rowheadercolor),spaceRightx,y);	
				temp=(int)e.Graphics.MeasureString(columnname,this.Font).Width+spaceRightx+spacelefty;
				if(temp > headerwidth)
					headerwidth=temp;
			}
			//设置左侧缝隙
			tableStyle.RowHeaderWidth=headerwidth;
		}
		#endregion

		#region 按控制数据字段操作

		private void eTierDataGrid_Scroll(object sender, EventArgs e)
		{
			// A scroll changes the top row, so the whole control is repainted to redraw the row
			// headers.
			this.Refresh();
		}

		/// <summary>
		/// 设置为行头
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miSetAsFixed_Click(object sender,EventArgs e)
		{
			// Hit-tests where the menu was opened. A point outside any column leaves the setting
			// unchanged.
			DataGrid.HitTestInfo hitTestInfo = HitTest(defaultMenuPosition);
			int i=hitTestInfo.Column;
			//对列进行操作
			if (i!=-1)
			{
				//声明列头使用该单元
				rowheadercolumnindex=i;
				this.Refresh();
			}
		}
		#endregion

		#region 回车触发事件

		private void eTierDataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(tableStyle!=null)
			{
				DataGridColumnStyle dgts=tableStyle.GridColumnStyles[CurrentCell.ColumnNumber];
				if(dgts!=null && dgts.Width ==0)
				{
					// Landing on a hidden (width 0) column sends Tab to move past it; column 0 is
					// exempt. SendKeys goes to whichever control has focus.
					if(CurrentCell.ColumnNumber!=0)
						SendKeys.Send("{TAB}");
				}
			}
		}

		private void eTierDataGrid_BeforeAcceptInput(object sender, DataGridAcceptInputArgs e)
		{
		}
		#endregion

		private void miShowColumns_Click(object sender, EventArgs e)
		{
			if(tableStyle == null) return;
			if(selectcolumnform.ShowDialog()==DialogResult.OK)
			{
				// Checked columns get their stored width back; unchecked ones get width 0. The
				// aggregate function of every column is copied from the form, then all of it is
				// saved.
				for(int i=0;i<tableStyle.GridColumnStyles.Count;i++)
				{
					if(selectcolumnform.IsItemChecked(i))
					{
						tableStyle.GridColumnStyles[i].Width = visiblebi.GetWidth(i);
						visiblebi.SetVisible(i,true);
					}
					else
					{
						tableStyle.GridColumnStyles[i].Width = 0;
						visiblebi.SetVisible(i,false);
					}
					visiblebi.SetAggregateFun(i,selectcolumnform.GetAggregateFunction(i));
				}
				visiblebi.Save();
			}
		}


		/// <summary>
		/// 回车操作,直接调用base.ProcessCmdKey会产生异常
		/// 改用SendMessage
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(msg.Msg==WM_KEYDOWN || msg.Msg==WM_SYSKEYDOWN)
			{
				switch (keyData) 
				{
					// Enter is handled only when the grid is editable. Every handler sees the same
					// args, so the value of IsAccepted after the last one decides.
					case Keys.Enter: 
					{
						if(!ReadOnly)
						{
							DataGridAcceptInputArgs gridargs=new DataGridAcceptInputArgs(CurrentCell.RowNumber,CurrentCell.ColumnNumber);
							acceptInputHandler(this,gridargs);
							// Tab moves to the next cell, so Enter advances like Tab.
							if(gridargs.IsAccepted)
								SendKeys.Send("{Tab}");
							// Enter is swallowed whether or not it was accepted.
							return true; 
						}
						else
						{
							return base.ProcessCmdKey(ref msg,keyData);
						}
					}
				} 
			}
			// All other keys go to the base class.
			return base.ProcessCmdKey(ref msg,keyData);
		}
	}
}
