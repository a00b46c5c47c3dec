/*
 * Lets a user edit the column definitions of one custom table and applies those edits to the
 * table's real database columns. On load, the grid is bound to the definition rows from the table
 * business object. If the live table's columns after the first no longer match those rows, the
 * definitions are rebuilt from the live table. Saving walks the grid's DataView by row state
 * inside one transaction: modified rows drive renames and type changes, added rows add columns,
 * deleted rows drop columns, and then the definition rows are written through the column
 * definition object. Any failure ends the transaction without committing and resets the recorded
 * database name and type on modified rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using etier.windows.ui.janus;
using etier.business;
using etier.db;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
namespace HumanResource
{
	public class CustomTableConfigForm : System.Windows.Forms.Form
	{
        /*实业务类客户表对象*/
        private humanresource.business.bi.CustomTableBI _custBI;
        /*列定义业务对象*/
        private humanresource.business.bi.ColumnDefinitionBI _dbcolumnbi;
        /*保存是否有更新状态*/
        public bool IsUpdated=false;

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Bound to the DataView of definition rows; save and load both read it back by casting
		/// DataSource to DataView.
		/// </summary>
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.Button btnCongfigKind;
		private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Button btnCalculate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox txtModulename;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CustomTableConfigForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Both business objects come from the factory here, so they exist before Load
            // subscribes to their error events.
            this._custBI = humanresource.business.
                ABusinessFactory.BusinessFactory.CreateCustomTableBI();
            this._dbcolumnbi =
                humanresource.business.
                ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCalculate = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnCongfigKind = new System.Windows.Forms.Button();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtModulename = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(584, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(424, 16);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnCalculate,
																				 this.btnLoad,
																				 this.btnDelete,
																				 this.btnCongfigKind,
																				 this.btnCancel,
																				 this.btnSave});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 415);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(674, 48);
			this.panel1.TabIndex = 1;
			// 
			// btnCalculate
			// 
			this.btnCalculate.Location = new System.Drawing.Point(96, 16);
			this.btnCalculate.Name = "btnCalculate";
			this.btnCalculate.TabIndex = 5;
			this.btnCalculate.Text = "重新计算";
			this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(184, 16);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.TabIndex = 4;
			this.btnLoad.Text = "列载入";
			this.btnLoad.Visible = false;
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(504, 16);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCongfigKind
			// 
			this.btnCongfigKind.Location = new System.Drawing.Point(16, 16);
			this.btnCongfigKind.Name = "btnCongfigKind";
			this.btnCongfigKind.TabIndex = 2;
			this.btnCongfigKind.Text = "配置小类";
			this.btnCongfigKind.Click += new System.EventHandler(this.btnCongfigKind_Click);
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
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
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
			this.dgMain.Location = new System.Drawing.Point(0, 48);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(674, 367);
			this.dgMain.TabIndex = 2;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Text = "表名：";
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.txtModulename,
																				 this.label1});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(674, 48);
			this.panel2.TabIndex = 4;
			// 
			// txtModulename
			// 
			this.txtModulename.Location = new System.Drawing.Point(104, 16);
			this.txtModulename.Name = "txtModulename";
			this.txtModulename.Size = new System.Drawing.Size(536, 21);
			this.txtModulename.TabIndex = 4;
			this.txtModulename.Text = "";
			// 
			// CustomTableConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(674, 463);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dgMain,
																		  this.panel2,
																		  this.panel1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CustomTableConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "属性配置";
			this.Load += new System.EventHandler(this.CustomTableConfigForm_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// 实业务类客户表对象的set方法
        /// </summary>
        public CustomTableBI CustomTableBI
        {
            set
            {
                // Replaces the factory-created object; it must be assigned before the form loads,
                // because Load reads the structure and module name from whichever object is
                // current then.
                this._custBI = value;
            }
        }


        /// <summary>
        /// 保存更新的字段属性
        /// </summary>
        /// <returns>true:操作成功，false:抱错或用户取消</returns>
        private bool SaveValue()
        {
            // In each definition row, dbcolumnname and description hold the name and type last
            // applied to the database, while chinesename and datatype hold what the user edited;
            // comparing the pairs shows what changed.
            DataView dwState = (DataView)this.dgMain.DataSource;
            string tblName = this._custBI.TableName;
            try
            {
                // Every business call below runs between this and either EndTransaction(true) or
                // the EndTransaction(false) inside RollBack.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                /*处理属性名改变的更新*/
                dwState.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for (int i = 0; i < dwState.Count; i++)
                {
                    // Example: a row renamed from A to B still has dbcolumnname A, so
                    // RenameColumn(A, B) runs and dbcolumnname becomes B; the type change that
                    // follows then targets B, which is why renaming comes first.
                    if (dwState[i]["chinesename"].ToString() != dwState[i]["dbcolumnname"].ToString())
                    {
                        if (!this._custBI.RenameColumn(dwState[i]["dbcolumnname"].ToString(), dwState[i]["chinesename"].ToString()))
                        {
                            RollBack(dwState);
                            return false;
                        }
                        dwState[i]["dbcolumnname"] = dwState[i]["chinesename"];
                    }
                    if (dwState[i]["datatype"].ToString() != dwState[i]["description"].ToString())
                    {
                        if (!this._custBI.ChangeColumnType(dwState[i]["dbcolumnname"].ToString(), dwState[i]["datatype"].ToString()))
                        {
                            RollBack(dwState);
                            return false;
                        }
                        dwState[i]["description"] = dwState[i]["datatype"];
                    }
                }

                /*处理属性新添更新*/
                dwState.RowStateFilter = DataViewRowState.Added;
                // Added rows lacking a name or type are discarded; deleting an Added row removes
                // it from the view, so i-- makes the loop revisit the same index.
                for (int i = 0; i < dwState.Count; i++)
                {
                    if (dwState[i]["chinesename"].ToString().Length > 0 &&
                        dwState[i]["datatype"].ToString().Length > 0)
                    {
                        if (this._custBI.ADDColumn(dwState[i]["chinesename"].ToString(), dwState[i]["datatype"].ToString(), null))
                        {
                            // Filling the database fields makes the stored definition match the
                            // column just created, so later saves see no difference for this row.
                            dwState[i]["description"] = dwState[i]["datatype"];
                            dwState[i]["dbcolumnname"] = dwState[i]["chinesename"];
                            dwState[i]["dbobjectname"] = tblName;
                        }
                        else
                        {
                            RollBack(dwState);
                            return false;
                        }
                    }
                    else
                    {
                        dwState.Delete(i);
                        i--;
                    }
                }
                /*处理属性删除更新*/
                dwState.RowStateFilter = DataViewRowState.Deleted;
                // Reading a deleted row through the Deleted filter returns its original values; an
                // empty dbcolumnname means no database column exists to drop.
                for (int i = 0; i < dwState.Count; i++)
                {
                    if (dwState[i]["dbcolumnname"].ToString().Length > 0)
                    {
                        if (!this._custBI.DeleteColumn(dwState[i]["dbcolumnname"].ToString()))
                        {
                            RollBack(dwState);
                            return false;
                        }
                    }
                }
                // Widened filter so UpdateRows receives every pending change, including the
                // database fields set in the loops above.
                dwState.RowStateFilter = DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.Added;
                if (!this._dbcolumnbi.UpdateRows(dwState))
                {
                    RollBack(dwState);
                    return false;
                }
                // Commits only after both the column changes and the definition rows have
                // succeeded.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                this.IsUpdated=true;
                return true;
            }
            catch
            {
                // Any exception is swallowed and reported only as a false result, after the same
                // rollback as a failed call.
                RollBack(dwState);
                return false;
            }
        }

        /// <summary>
        /// Rolls back the transaction and restores the database name and type recorded in the
        /// modified definition rows.
        /// </summary>
        private void RollBack(DataView dwState)
        {
            DBAccessFactory.GetDBAccess().EndTransaction(false);
            // Modified rows get back the database values they had before this save, while the
            // edited name and type are kept.
            DataViewRowState filter = dwState.RowStateFilter;
            dwState.RowStateFilter = DataViewRowState.ModifiedCurrent;
            for (int i = 0; i < dwState.Count; i++)
            {
                dwState[i]["dbcolumnname"] = dwState[i].Row["dbcolumnname", DataRowVersion.Original];
                dwState[i]["description"] = dwState[i].Row["description", DataRowVersion.Original];
            }
            dwState.RowStateFilter = filter;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Copied before saving and not undone if the save fails.
            this._custBI.ModuleName = this.txtModulename.Text;
            if (SaveValue())
            {
                // On failure the form stays open with the user's edits intact.
                this.Close();
            }
        }

        private void CustomTableConfigForm_Load(object sender, System.EventArgs e)
        {
            // Error events from either business object surface as a message box here.
            this._custBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            this._dbcolumnbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            this.txtModulename.Text = this._custBI.ModuleName;
            // 加载表头结构信息
            DataView dwStructure = this._custBI.GatTableStructure();
            this.dgMain.DataSource = dwStructure;
            this.dgMain.RetrieveStructure();
            //设置每一列可见性
            for (int i = 0; i < this.dgMain.RootTable.Columns.Count; i++)
            {
                // Hides every retrieved column, and then only the name, type and default value are
                // shown again.
                this.dgMain.RootTable.Columns[i].Visible = false;
            }
            this.dgMain.RootTable.Columns["chinesename"].Visible = true;
            this.dgMain.RootTable.Columns["datatype"].Visible = true;
            // The type column becomes a combo limited to six type names, and new rows default to
            // the string type.
            this.dgMain.RootTable.Columns["datatype"].EditType = Janus.Windows.GridEX.EditType.Combo;
            this.dgMain.RootTable.Columns["datatype"].HasValueList = true;
            Janus.Windows.GridEX.GridEXValueListItemCollection valueList = this.dgMain.RootTable.Columns["datatype"].ValueList;
            valueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("字符串类型", "字符串类型"));
            valueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("小类类型", "小类类型"));
            valueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("日期类型", "日期类型"));
            valueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("整数类型", "整数类型"));
            valueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("数字类型", "数字类型"));
            valueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("长文本", "长文本"));
            this.dgMain.RootTable.Columns["datatype"].DefaultValue = "字符串类型";
            this.dgMain.RootTable.Columns["defaultvalue"].Visible = true;

            //获取主表记录
            DataView dwResult = this._custBI.GetTableValue("");
            if (dwResult != null && dwStructure != null)
            {
                bool isChanged = false;
                // The live table's first column is not a definition. Example: columns [X, A, B]
                // with definition rows A, B give 3 - 1 == 2 and matching names, so no reload; a
                // missing or renamed column sets isChanged.
                if (dwResult.Table.Columns.Count - 1 == dwStructure.Count)
                {
                    for (int i = 0; i < dwStructure.Count; i++)
                    {
                        if (dwResult.Table.Columns[i + 1].ColumnName != dwStructure[i]["chinesename"].ToString())
                        {
                            isChanged = true;
                        }
                    }
                }
                else
                {
                    isChanged = true;
                }
                if (isChanged)
                {
                    // Rebuilds the definitions from the live table, which replaces every existing
                    // definition row.
                    btnLoad_Click(null, null);
                }
            }
        }

        private void btnCongfigKind_Click(object sender, System.EventArgs e)
        {
            TypeConfigForm typeconfigform = new TypeConfigForm();
            // Reads the name in the grid's current row; with no usable value no dialog opens.
            object objValue = this.dgMain.GetValue("chinesename");
            if (objValue != null)
            {
                typeconfigform.KindName = objValue.ToString();
                typeconfigform.ShowDialog();
            }
        }

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Only marks the selected rows as deleted; the columns are dropped when SaveValue
			// processes the Deleted state.
			this.dgMain.Delete();
		}

		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// ErrMsg is shown as the message text and OperateInfo as the caption.
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

        private void btnLoad_Click(object sender, System.EventArgs e)
        {
            //获取主表记录，以便提取列属性
            DataView tblMain = this._custBI.GetTableValue("");
            if (tblMain != null)
            {
                DataView tblStructure = (DataView)dgMain.DataSource;
                if (tblStructure != null)
                {
                    int j;
                    // Deletes from the end so the indices of rows not yet visited stay valid as
                    // deleted rows leave the view.
                    for (j = tblStructure.Count - 1; j >= 0; j--)
                    {
                        tblStructure.Delete(j);
                    }
                    string tblName = this._custBI.TableName;
                    // Definitions start at table column 1. For example, a 5-column table yields
                    // four rows.
                    for (int i = 1; i < tblMain.Table.Columns.Count; i++)
                    {
                        DataRowView drv = tblStructure.AddNew();
                        // Only string columns map to the string type; any other data type is
                        // recorded as the number type.
                        if (tblMain.Table.Columns[i].DataType.Equals(typeof(string)))
                        {
                            drv["datatype"] = "字符串类型";
                            drv["description"] = "字符串类型";
                        }
                        else
                        {
                            drv["datatype"] = "数字类型";
                            drv["description"] = "数字类型";
                        }
                        drv["chinesename"] = tblMain.Table.Columns[i].ColumnName;
                        // Both name pairs and both type fields are set equal, so a later SaveValue
                        // sees no rename or type change for these rows.
                        drv["dbcolumnname"] = tblMain.Table.Columns[i].ColumnName;
                        drv["dbobjectname"] = tblName;
                        drv.EndEdit();
                    }
                    if (this._dbcolumnbi.UpdateRows(tblStructure))
                    {
                        // Accepting the changes after a successful write clears the row states, so
                        // SaveValue does not add these columns again or drop the old ones.
                        tblStructure.Table.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// 重新计算事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalculate_Click(object sender, System.EventArgs e)
        {
            // Pending edits are saved first; recalculation with a null condition runs only if that
            // save succeeded.
            if (SaveValue())
            {
                if (this._custBI.RecalculateByCondition(null))
                {
                    this.IsUpdated=true;
                    // The form closes only if the user answers Yes; otherwise it stays open with
                    // IsUpdated already true.
                    if (MessageBox.Show("自定义项目重新计算成功，是否关闭", "操作成功", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.Close();
                    }
                }
            }
        }
	}
}
