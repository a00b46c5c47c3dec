/*
 * Builds a grouped count or sum report for a named statistic. On load, the statistic's item
 * definitions are fetched by StaticsticsName. Their first row gives the source table, and the rows
 * flagged as group or numeric items fill the combo boxes. A query sends the chosen function,
 * numeric field, table, one to three group fields and the department tree's filter string to
 * QueryHoriResult, then shows the returned view in the grid with summed totals. A linked query
 * keeps the shown result and appends the columns of a new query, matching rows on the first
 * column; with both extra groups checked, dash-named columns are arranged into captioned column
 * sets with subtotal columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using etier.windows.ui.janus;

namespace HumanResource
{
	/// <summary>
	/// 人事统计分析。
	/// </summary>
	public class EmployeeAnalyseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnQuery;
		/// <summary>
		/// Its QueryString is passed as the filter of both the plain and the linked query.
		/// </summary>
		private HumanResource.common.PrivilegeDeptTreeView treeDept;
		private System.Windows.Forms.ComboBox cmbItem1;
		private System.Windows.Forms.ComboBox cmbItem2;
		private System.Windows.Forms.ComboBox cbFunction;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbItem3;
		/// <summary>
		/// Numeric field whose values are aggregated; it is disabled while the function is the
		/// record count.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbNumber;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		/// <summary>
		/// Checking this enables cmbItem3 and adds the third group; with chbItem2 also checked, the
		/// grid is laid out in column sets.
		/// </summary>
		private System.Windows.Forms.CheckBox chbItem3;
		private System.Windows.Forms.CheckBox chbItem2;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnLinkQuery;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Business object that loads the statistic's item definitions and runs the grouped
        /// queries.
        /// </summary>
        private etier.business.bi.StatItemBI _statitembi = new etier.business.bo.StatItemBO();
		/// <summary>
		/// Statistic name set through StaticsticsName; it has to be set before the form loads,
		/// because Load queries the item definitions by it.
		/// </summary>
		private string _statName = null;
		/// <summary>
		/// Source table name, read from the first item definition on load and passed to every
		/// query.
		/// </summary>
		private string _tablename = null;

		public EmployeeAnalyseForm()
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
			// Designer components are released only on an explicit dispose, not from a finalizer.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmployeeAnalyseForm));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbItem3 = new System.Windows.Forms.ComboBox();
            this.chbItem3 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFunction = new System.Windows.Forms.ComboBox();
            this.cmbItem2 = new System.Windows.Forms.ComboBox();
            this.chbItem2 = new System.Windows.Forms.CheckBox();
            this.cmbItem1 = new System.Windows.Forms.ComboBox();
            this.cmbNumber = new System.Windows.Forms.ComboBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.btnLinkQuery = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(192, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 541);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnLinkQuery);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.cmbItem3);
            this.panel2.Controls.Add(this.chbItem3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbFunction);
            this.panel2.Controls.Add(this.cmbItem2);
            this.panel2.Controls.Add(this.chbItem2);
            this.panel2.Controls.Add(this.cmbItem1);
            this.panel2.Controls.Add(this.cmbNumber);
            this.panel2.Controls.Add(this.btnQuery);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(195, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(637, 120);
            this.panel2.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 23);
            this.label2.TabIndex = 24;
            this.label2.Text = "分组一：";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(480, 16);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabIndex = 23;
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cmbItem3
            // 
            this.cmbItem3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem3.Enabled = false;
            this.cmbItem3.Location = new System.Drawing.Point(104, 88);
            this.cmbItem3.Name = "cmbItem3";
            this.cmbItem3.Size = new System.Drawing.Size(184, 20);
            this.cmbItem3.TabIndex = 22;
            // 
            // chbItem3
            // 
            this.chbItem3.Location = new System.Drawing.Point(16, 88);
            this.chbItem3.Name = "chbItem3";
            this.chbItem3.Size = new System.Drawing.Size(88, 24);
            this.chbItem3.TabIndex = 21;
            this.chbItem3.Text = "分组三：";
            this.chbItem3.CheckedChanged += new System.EventHandler(this.chbItem3_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 20;
            this.label1.Text = "统计项目：";
            // 
            // cbFunction
            // 
            this.cbFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFunction.Items.AddRange(new object[] {
            "记录数",
            "平均数",
            "合计数"});
            this.cbFunction.Location = new System.Drawing.Point(104, 16);
            this.cbFunction.Name = "cbFunction";
            this.cbFunction.Size = new System.Drawing.Size(80, 20);
            this.cbFunction.TabIndex = 19;
            this.cbFunction.SelectedIndexChanged += new System.EventHandler(this.cbFunction_SelectedIndexChanged);
            // 
            // cmbItem2
            // 
            this.cmbItem2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem2.Enabled = false;
            this.cmbItem2.Location = new System.Drawing.Point(104, 64);
            this.cmbItem2.Name = "cmbItem2";
            this.cmbItem2.Size = new System.Drawing.Size(184, 20);
            this.cmbItem2.TabIndex = 18;
            // 
            // chbItem2
            // 
            this.chbItem2.Location = new System.Drawing.Point(16, 64);
            this.chbItem2.Name = "chbItem2";
            this.chbItem2.Size = new System.Drawing.Size(88, 24);
            this.chbItem2.TabIndex = 17;
            this.chbItem2.Text = "分组二：";
            this.chbItem2.CheckedChanged += new System.EventHandler(this.chbItem2_CheckedChanged);
            // 
            // cmbItem1
            // 
            this.cmbItem1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem1.Location = new System.Drawing.Point(104, 40);
            this.cmbItem1.Name = "cmbItem1";
            this.cmbItem1.Size = new System.Drawing.Size(184, 20);
            this.cmbItem1.TabIndex = 16;
            this.cmbItem1.SelectedIndexChanged += new System.EventHandler(this.cmbItem1_SelectedIndexChanged);
            // 
            // cmbNumber
            // 
            this.cmbNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNumber.Location = new System.Drawing.Point(192, 16);
            this.cmbNumber.Name = "cmbNumber";
            this.cmbNumber.Size = new System.Drawing.Size(96, 20);
            this.cmbNumber.TabIndex = 13;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(304, 16);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 12;
            this.btnQuery.Text = "重新统计";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // treeDept
            // 
            this.treeDept.AccessFieldName = null;
            this.treeDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeDept.CheckBoxes = true;
            this.treeDept.DataSource = null;
            this.treeDept.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeDept.HideSelection = false;
            this.treeDept.IDFieldName = "deptid";
            this.treeDept.IsChecking = false;
            this.treeDept.IsInitializing = false;
            this.treeDept.Location = new System.Drawing.Point(0, 0);
            this.treeDept.ModuleID = null;
            this.treeDept.ModuleName = null;
            this.treeDept.Name = "treeDept";
            this.treeDept.OrderFieldName = "ordernumber";
            this.treeDept.ParentFieldName = "parentdeptid";
            this.treeDept.RoleID = null;
            this.treeDept.RootID = "1";
            this.treeDept.RootImageIndex = 0;
            this.treeDept.SelectedID = null;
            this.treeDept.SelectedImageIndex = 2;
            this.treeDept.SelectedText = null;
            this.treeDept.SingleChecked = false;
            this.treeDept.Size = new System.Drawing.Size(192, 541);
            this.treeDept.TabIndex = 8;
            this.treeDept.TextFieldName = "deptname";
            this.treeDept.UncheckedAccessType = null;
            this.treeDept.UserID = null;
            // 
            // dgMain
            // 
            this.dgMain.AcceptsEscape = false;
            this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(195, 120);
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgMain.Size = new System.Drawing.Size(637, 421);
            this.dgMain.TabIndex = 9;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            // 
            // btnLinkQuery
            // 
            this.btnLinkQuery.Location = new System.Drawing.Point(392, 16);
            this.btnLinkQuery.Name = "btnLinkQuery";
            this.btnLinkQuery.TabIndex = 25;
            this.btnLinkQuery.Text = "连接统计";
            this.btnLinkQuery.Click += new System.EventHandler(this.btnLinkQuery_Click);
            // 
            // EmployeeAnalyseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(832, 541);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeDept);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EmployeeAnalyseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "人事统计分析";
            this.Load += new System.EventHandler(this.EmployeeAnalyseForm_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Name of the statistic to analyse; it is read only in Load, so a value set after loading
		/// does not change the combo boxes.
		/// </summary>
		public string StaticsticsName
		{
			get
			{
				return this._statName;
			}
			set
			{
				this._statName = value;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void EmployeeAnalyseForm_Load(object sender, System.EventArgs e)
		{
			// Replaces the designer's three items with two function names; the chosen text is
			// passed as is to QueryHoriResult, and the record-count text also disables cmbNumber.
			this.cbFunction.DataSource=new String[]{"记录数","求和数"};
			
			DataView dvStatItem=this._statitembi.QueryByStatName(this._statName);
			// Needs at least one definition row; the table name is taken from row 0 before any
			// filter is applied.
			this._tablename=dvStatItem[0]["tablename"].ToString();

			dvStatItem.RowFilter="isgroup='是'";
			this.cmbItem1.ValueMember="fieldname";
			this.cmbItem1.DisplayMember="statitemname";
			this.cmbItem1.DataSource=dvStatItem;

			// Each combo box gets its own copy of the table, so their bindings keep separate
			// positions and picking a group in one does not move the others.
			dvStatItem=dvStatItem.Table.Copy().DefaultView;
			// Copy() takes every row regardless of the previous view's filter, so the filter is
			// set again.
			dvStatItem.RowFilter="isgroup='是'";
			this.cmbItem2.ValueMember="fieldname";
			this.cmbItem2.DisplayMember="statitemname";
			this.cmbItem2.DataSource=dvStatItem;

			dvStatItem=dvStatItem.Table.Copy().DefaultView;
			dvStatItem.RowFilter="isgroup='是'";
			this.cmbItem3.ValueMember="fieldname";
			this.cmbItem3.DisplayMember="statitemname";
			this.cmbItem3.DataSource=dvStatItem;

			dvStatItem=dvStatItem.Table.Copy().DefaultView;
			// Only numeric items are offered as the value to aggregate.
			dvStatItem.RowFilter="isnumber='是'";
			this.cmbNumber.ValueMember="fieldname";
			this.cmbNumber.DisplayMember="statitemname";
			this.cmbNumber.DataSource=dvStatItem;

		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			this.dgMain.Print();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			string queryString=this.treeDept.QueryString;
			DataView dvStat=null;
			string[] groupField=null;
			string[] groupField2=null;
			// Group fields follow the checkboxes: item 1 always leads, and items 2 and 3 follow
			// when checked; when both are checked but items 1 and 2 hold the same field, the else
			// branch groups by item 1 alone.
			if(this.chbItem2.Checked && this.chbItem3.Checked
				&&this.cmbItem1.SelectedValue.ToString()!=
				this.cmbItem2.SelectedValue.ToString())
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString(),
										   this.cmbItem2.SelectedValue.ToString(),
                                          this.cmbItem3.SelectedValue.ToString()};
                // Display names run parallel to the field names, in the same order.
                groupField2 = new string[] { this.cmbItem1.Text,
										   this.cmbItem2.Text,
										   this.cmbItem3.Text };
			}
			else if(this.chbItem2.Checked && !this.chbItem3.Checked)
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString(),
										   this.cmbItem2.SelectedValue.ToString()};
                groupField2 = new string[] { this.cmbItem1.Text,
										   this.cmbItem2.Text };
			}
			else if(!this.chbItem2.Checked && this.chbItem3.Checked)
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString(),
										   this.cmbItem3.SelectedValue.ToString()};
                groupField2 = new string[] { this.cmbItem1.Text,
										   this.cmbItem3.Text };
			}
			else
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString()};
                groupField2 = new string[] { this.cmbItem1.Text };
			}
			// cmbNumber.SelectedValue is read here even while cmbNumber is disabled for the record
			// count.
			dvStat=this._statitembi.QueryHoriResult(cbFunction.Text,this.cmbNumber.SelectedValue.ToString(),this._tablename,
                groupField2, groupField, queryString);

			this.dgMain.DataSource=dvStat;

			// The column-set code below indexes grid columns by the position of the data columns,
			// which this call has just created.
			this.dgMain.RetrieveStructure();
			if(dvStat!=null) 
			{
				// The column-set layout depends only on both checkboxes being checked, not on
				// which branch picked the group fields.
				if(chbItem2.Checked && chbItem3.Checked)
				{
					this.dgMain.RootTable.CellLayoutMode=Janus.Windows.GridEX.CellLayoutMode.DynamicCellLayout;
					this.dgMain.RootTable.ColumnSetHeaders=Janus.Windows.GridEX.InheritableBoolean.True;
					string partprevname=null;
					int startpos=0;
                
					this.dgMain.RootTable.ColumnSetRowCount=1;
					// Counted before subtotal columns are added, so the loop visits only returned
					// columns; the extra pass with j equal to the count uses an empty name to
					// close the last run.
					int columncount=dvStat.Table.Columns.Count;
					for(int j=0;j<=columncount;j++)	
					{
						string colname=j<columncount?this.dgMain.RootTable.Columns[j].Key:"";
						// Keys holding '-' are split at the first dash: the prefix names a column
						// set and the rest becomes the column caption. Consecutive keys with the
						// same prefix form one run, counted by startpos. The run is closed into a
						// set when the prefix changes, a key without a dash follows or the keys end.
						if(colname.IndexOf('-')>=0)
						{
							string[] names=new string[2];
							names[0]=colname.Substring(0,colname.IndexOf('-'));
							names[1]=colname.Substring(colname.IndexOf('-')+1);
							if(partprevname!=names[0])
							{
								if(startpos>0)
								{
									// Example: keys dept, A-x, A-y, B-z. At B-z the run A has
									// startpos 2, so a set captioned A with 3 slots gets A-y at
									// slot 2, A-x at slot 1, and a subtotal column A小计 computed as
									// [A-y]+[A-x] at slot 0; then B starts a new run of one.
									Janus.Windows.GridEX.GridEXColumnSet column=this.dgMain.RootTable.ColumnSets.Add();
									column.Caption=partprevname;
									column.ColumnCount=startpos+1;

									string expression="";
									for(int m=0;m<startpos;m++)
									{
										expression+="["+this.dgMain.RootTable.Columns[j-m-1].Key+"]+";
										column.Add(this.dgMain.RootTable.Columns[j-m-1],0,startpos-m,1,1);
									}
                            
									//大分类列集合小计
									DataColumn dataColumn=dvStat.Table.Columns.Add(partprevname+"小计",typeof(System.Int32));
									// Removes the trailing '+'; the expression column totals the
									// run per row as Int32.
									dataColumn.Expression=expression.Remove(expression.Length-1,1);

									Janus.Windows.GridEX.GridEXColumn colSum=this.dgMain.RootTable.Columns.Add(partprevname+"小计");
									colSum.DataMember=partprevname+"小计";
									colSum.Caption="小计";
									colSum.AggregateFunction=Janus.Windows.GridEX.AggregateFunction.Sum;
									column.Add(this.dgMain.RootTable.Columns[partprevname+"小计"],0,0,1,1);
							
								
								}
								// A new prefix starts a run of one column.
								startpos=1;
								partprevname=names[0];
							}
							else
							{
								startpos++;
							}

							// Only the part after the dash is shown; the prefix becomes the set
							// caption.
							this.dgMain.RootTable.Columns[j].Caption=names[1];
							this.dgMain.RootTable.Columns[j].AggregateFunction=
								Janus.Windows.GridEX.AggregateFunction.Sum;
						}
						else
						{
							// A key without a dash closes any open run in the same way, then gets
							// its own uncaptioned one-column set.
							if(startpos>0)
							{
								Janus.Windows.GridEX.GridEXColumnSet column=this.dgMain.RootTable.ColumnSets.Add();
								column.Caption=partprevname;
								column.ColumnCount=startpos+1;

								string expression="";
								for(int m=0;m<startpos;m++)
								{
									expression+="["+this.dgMain.RootTable.Columns[j-m-1].Key+"]+";
									column.Add(this.dgMain.RootTable.Columns[j-m-1],0,startpos-m,1,1);
								}
                            
								//大分类列集合小计
								DataColumn dataColumn=dvStat.Table.Columns.Add(partprevname+"小计",typeof(System.Int32));
								dataColumn.Expression=expression.Remove(expression.Length-1,1);

								Janus.Windows.GridEX.GridEXColumn colSum=this.dgMain.RootTable.Columns.Add(partprevname+"小计");
								colSum.DataMember=partprevname+"小计";
								colSum.Caption="小计";
								colSum.AggregateFunction=Janus.Windows.GridEX.AggregateFunction.Sum;
								column.Add(this.dgMain.RootTable.Columns[partprevname+"小计"],0,0,1,1);
								startpos=0;
							}
							// The closing pass past the last column stops here, once the final run
							// is closed.
							if(j==columncount) break;
							Janus.Windows.GridEX.GridEXColumnSet norcol=this.dgMain.RootTable.ColumnSets.Add();
							norcol.Caption="";
							norcol.ColumnCount=1;
							norcol.Add(this.dgMain.RootTable.Columns[j],0,0,1,1);

							// Non-string columns are summed in the total row; string columns such
							// as group names are not.
							if(this.dgMain.RootTable.Columns[j].Type!=typeof(string))
							{
								this.dgMain.RootTable.Columns[j].AggregateFunction=
									Janus.Windows.GridEX.AggregateFunction.Sum;
							}
						}
                
					}
				}
				else
				{
					// Without the column-set layout, every non-string column is summed.
					for(int i=0;i<this.dgMain.RootTable.Columns.Count;i++)
					{
						if(this.dgMain.RootTable.Columns[i].Type!=typeof(string))
						{
							this.dgMain.RootTable.Columns[i].AggregateFunction=
								Janus.Windows.GridEX.AggregateFunction.Sum;
						}
					}
				}
				this.dgMain.ReAutoSize();
			}
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{}

		private void cbFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The record count needs no numeric field, so its selector is disabled; any other
			// function enables it.
			if(cbFunction.Text=="记录数")	{this.cmbNumber.Enabled=false;}
			else  {this.cmbNumber.Enabled=true;}
		}

		private void chbItem2_CheckedChanged(object sender, System.EventArgs e)
		{
			// The second group takes part in a query only while this box is checked.
			this.cmbItem2.Enabled=this.chbItem2.Checked;
		}

		private void chbItem3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cmbItem3.Enabled=this.chbItem3.Checked;
		}

		private void cmbItem1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clears the grid so the next linked query starts a fresh result, since appended
			// columns are matched to rows by the group of this item.
			this.dgMain.DataSource=null;
			this.dgMain.RootTable=null;
		}

		private void btnLinkQuery_Click(object sender, System.EventArgs e)
		{
			// With nothing shown, a linked query falls back to a plain query.
			if(this.dgMain.DataSource==null || this.dgMain.RowCount==0) 
			{
				this.btnQuery_Click(null,null);
				return;
			}

			string queryString=this.treeDept.QueryString;
			DataView dvStat=null;
			string[] groupField=null;
			string[] groupField2 = null;
			// Group fields are chosen exactly as in btnQuery_Click.
			if(this.chbItem2.Checked && this.chbItem3.Checked
				&&this.cmbItem1.SelectedValue.ToString()!=
				this.cmbItem2.SelectedValue.ToString())
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString(),
										   this.cmbItem2.SelectedValue.ToString(),
                                          this.cmbItem3.SelectedValue.ToString()};
                groupField2 = new string[] { this.cmbItem1.Text,
										   this.cmbItem2.Text,
										   this.cmbItem3.Text };
			}
			else if(this.chbItem2.Checked && !this.chbItem3.Checked)
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString(),
										   this.cmbItem2.SelectedValue.ToString()};
                groupField2 = new string[] { this.cmbItem1.Text,
										   this.cmbItem2.Text };
			}
			else if(!this.chbItem2.Checked && this.chbItem3.Checked)
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString(),
										   this.cmbItem3.SelectedValue.ToString()};
                groupField2 = new string[] { this.cmbItem1.Text,
										   this.cmbItem3.Text };
			}
			else
			{
				groupField=new string[]{this.cmbItem1.SelectedValue.ToString()};
                groupField2 = new string[] { this.cmbItem1.Text };
			}
			
			dvStat=this._statitembi.QueryHoriResult(cbFunction.Text,this.cmbNumber.SelectedValue.ToString(),this._tablename,
				groupField2, groupField,queryString);
			// A null or empty result leaves the grid unchanged.
			if(dvStat!=null && dvStat.Count>0) 
			{
				DataView dvTable=(DataView)this.dgMain.DataSource;
				// Column count before appending; the layout pass below starts here, so earlier
				// columns keep their sets.
				int colcount=dvTable.Table.Columns.Count;

				foreach(DataColumn col in dvStat.Table.Columns)
				{
					// Only columns whose names are not yet in the shown table are appended, so the
					// shared group column and repeated columns are skipped.
					if(dvTable.Table.Columns.IndexOf(col.ColumnName)<0)
					{
						// Appended as Int32 whatever the returned type; the grid column is added
						// by hand because RetrieveStructure is not called again.
						dvTable.Table.Columns.Add(col.ColumnName,typeof(System.Int32));
						Janus.Windows.GridEX.GridEXColumn gridcol=this.dgMain.RootTable.Columns.Add(col.ColumnName);
						gridcol.DataMember=col.ColumnName;
						gridcol.AggregateFunction=Janus.Windows.GridEX.AggregateFunction.Sum;
						//把统计计算出来的数据添加到行中。
						for(int k=0;k<dvStat.Count;k++)
						{
							// Rows are matched by their row group (the first column of both results);
							// a group the shown result does not list gets no row.
							for(int r=0;r<dvTable.Count;r++)
							{
								// Equals compares the boxed first-column values, so both the type
								// and the value must match.
								if(!dvTable[r][0].Equals(dvStat[k][0])) continue;
								dvTable[r][col.ColumnName]=dvStat[k][col.ColumnName];
								// Each edit is ended so the copied value is committed to the row.
								dvTable[r].EndEdit();
							}
						}
					}
				}
				
				// Same layout as in btnQuery_Click, limited to the appended columns; only captions
				// change, because aggregates were set to Sum when the columns were added.
				if(chbItem2.Checked && chbItem3.Checked)
				{
					string partprevname=null;
					int startpos=0;
                
					this.dgMain.RootTable.ColumnSetRowCount=1;
					// Includes the appended columns; subtotal columns added inside the loop are
					// not visited.
					int columncount=dvTable.Table.Columns.Count;
					for(int j=colcount;j<=columncount;j++)	
					{
						string colname=j<columncount?this.dgMain.RootTable.Columns[j].Key:"";
						if(colname.IndexOf('-')>=0)
						{
							string[] names=new string[2];
							names[0]=colname.Substring(0,colname.IndexOf('-'));
							names[1]=colname.Substring(colname.IndexOf('-')+1);
							if(partprevname!=names[0])
							{
								if(startpos>0)
								{
									Janus.Windows.GridEX.GridEXColumnSet column=this.dgMain.RootTable.ColumnSets.Add();
									column.Caption=partprevname;
									column.ColumnCount=startpos+1;

									string expression="";
									for(int m=0;m<startpos;m++)
									{
										expression+="["+this.dgMain.RootTable.Columns[j-m-1].Key+"]+";
										column.Add(this.dgMain.RootTable.Columns[j-m-1],0,startpos-m,1,1);
									}
                            
									//大分类列集合小计
									DataColumn dataColumn=dvTable.Table.Columns.Add(partprevname+"小计",typeof(System.Int32));
									dataColumn.Expression=expression.Remove(expression.Length-1,1);

									Janus.Windows.GridEX.GridEXColumn colSum=this.dgMain.RootTable.Columns.Add(partprevname+"小计");
									colSum.DataMember=partprevname+"小计";
									colSum.Caption="小计";
									colSum.AggregateFunction=Janus.Windows.GridEX.AggregateFunction.Sum;
									column.Add(this.dgMain.RootTable.Columns[partprevname+"小计"],0,0,1,1);
							
								
								}
								startpos=1;
								partprevname=names[0];
							}
							else
							{
								startpos++;
							}

							this.dgMain.RootTable.Columns[j].Caption=names[1];
						}
						else
						{
							if(startpos>0)
							{
								Janus.Windows.GridEX.GridEXColumnSet column=this.dgMain.RootTable.ColumnSets.Add();
								column.Caption=partprevname;
								column.ColumnCount=startpos+1;

								string expression="";
								for(int m=0;m<startpos;m++)
								{
									expression+="["+this.dgMain.RootTable.Columns[j-m-1].Key+"]+";
									column.Add(this.dgMain.RootTable.Columns[j-m-1],0,startpos-m,1,1);
								}
                            
								//大分类列集合小计
								DataColumn dataColumn=dvTable.Table.Columns.Add(partprevname+"小计",typeof(System.Int32));
								dataColumn.Expression=expression.Remove(expression.Length-1,1);

								Janus.Windows.GridEX.GridEXColumn colSum=this.dgMain.RootTable.Columns.Add(partprevname+"小计");
								colSum.DataMember=partprevname+"小计";
								colSum.Caption="小计";
								colSum.AggregateFunction=Janus.Windows.GridEX.AggregateFunction.Sum;
								column.Add(this.dgMain.RootTable.Columns[partprevname+"小计"],0,0,1,1);
								startpos=0;
							}
							if(j==columncount) break;
							Janus.Windows.GridEX.GridEXColumnSet norcol=this.dgMain.RootTable.ColumnSets.Add();
							norcol.Caption="";
							norcol.ColumnCount=1;
							norcol.Add(this.dgMain.RootTable.Columns[j],0,0,1,1);
						}
                
					}
				}
				// Resizes the grid columns to fit the appended data.
				this.dgMain.ReAutoSize();
			}
		}
	}
}
