/*
 * Edits the custom column definitions of the table behind a CustomColumnTableBI, which the caller
 * must supply through the CustomColumnTableBI property before the form loads. On load, the grid is
 * bound to the structure view and shows only the name, type and default value columns. When the
 * value table's columns disagree with the definitions, the definitions are rebuilt from the value
 * table. Saving walks the modified, added and deleted rows in that order inside one transaction,
 * issuing rename, type change, add and delete column calls, then writes the definition rows and
 * refreshes the salary view. Recalculation runs only after a successful save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.db;
using etier.windows.ui.janus;
using Janus.Windows.GridEX;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;

namespace HumanResource
{
	/// <summary>
	/// CustomerColumnConfigForm 的摘要说明。
	/// </summary>
	public class CustomerColumnTableConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Panel panel1;
        private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.Button btnCongfigKind;
	    private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnCalculate;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Stays null until the property setter runs; Load dereferences it at once, so the setter
        /// must be called before the form is shown.
        /// </summary>
        private humanresource.business.bi.CustomColumnTableBI _custBI = null;
        /// <summary>
        /// Persists the definition rows held in the grid's view, both on save and after a rebuild
        /// from the value table.
        /// </summary>
        private humanresource.business.bi.ColumnDefinitionBI _dbcolumnbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
        /// <summary>
        /// Set to true after a successful save or recalculation, so the caller can check it once
        /// the dialog closes.
        /// </summary>
        public bool IsUpdated = false;

        public CustomerColumnTableConfigForm()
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCongfigKind = new System.Windows.Forms.Button();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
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
            this.panel1.Controls.Add(this.btnCalculate);
            this.panel1.Controls.Add(this.btnLoad);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnCongfigKind);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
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
            this.btnLoad.Location = new System.Drawing.Point(176, 16);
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
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(674, 415);
            this.dgMain.TabIndex = 2;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // CustomerColumnConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(674, 463);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CustomerColumnConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自定义属性配置";
            this.Load += new System.EventHandler(this.CustomerColumnConfigForm_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Write-only property, and the only way to give the form its table; nothing here checks
        /// for null.
        /// </summary>
        public humanresource.business.bi.CustomColumnTableBI CustomColumnTableBI
        {
            set
            {
                _custBI = value;
            }
        }



        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        private bool SaveValue()
        {
            // The cast assumes the DataSource is still the DataView assigned in Load.
            System.Data.DataView dv = (System.Data.DataView)dgMain.DataSource;
            string strTablename = _custBI.TableName;
            try
            {
                // Every return inside the try ends the transaction first: false on any failed step
                // or exception, true only after the definition rows are written.
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();


                //修改的
                dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
                // In this loop, dbcolumnname holds the last saved name and description the last
                // saved type, so comparing them with the edited chinesename and datatype detects
                // renames and type changes.
                for (int i = 0; i < dv.Count; i++)
                {
                    // The name is trimmed and written back, so the rename, the stored name and the
                    // later comparison all use the trimmed form.
                    string chname = dv[i]["chinesename"].ToString().Trim();
                    dv[i]["chinesename"] = chname;
                    dv[i].EndEdit();

                    // Example: a row saved as "A" and edited to "B" calls RenameColumn("A", "B"),
                    // then dbcolumnname becomes "B". The rename comes first, so the type change
                    // below uses the new column name.
                    if (chname != dv[i]["dbcolumnname"].ToString())      //如果是修改了自定义项目名称
                    {
                        //进行列修改
                        if (!_custBI.RenameColumn(dv[i]["dbcolumnname"].ToString(), dv[i]["chinesename"].ToString()))
                        {
                            etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                        else
                        {
                            dv[i]["dbcolumnname"] = dv[i]["chinesename"];
                        }

                    }

                    // This only works if description was kept equal to datatype at every earlier
                    // save or load, as the add and rebuild paths do.
                    if (dv[i]["datatype"].ToString() != dv[i]["description"].ToString())//如果是修改了自定义项目类型
                    {
                        //进行列类型修改
                        if (!_custBI.ChangeColumnType(dv[i]["dbcolumnname"].ToString(), dv[i]["datatype"].ToString()))
                        {
                            etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                        else
                        {
                            dv[i]["description"] = dv[i]["datatype"];
                        }

                    }
                }

                //新增的
                dv.RowStateFilter = System.Data.DataViewRowState.Added;
                // An added row with an empty name or type is deleted rather than saved. Deleting
                // it drops it from the Added view, so i-- keeps the index on the row that moved
                // into its place. Example: with three added rows and row 0 blank, Count becomes 2
                // and i returns to 0.
                for (int i = 0; i < dv.Count; i++)
                {
                    string chname = dv[i]["chinesename"].ToString().Trim();
                    dv[i]["chinesename"] = chname;
                    dv[i].EndEdit();

                    if (chname.Length > 0 && dv[i]["datatype"].ToString().Length > 0)
                    {
                        // After the column is created, description, dbcolumnname and dbobjectname
                        // are filled so that the next save sees no rename or type change for this
                        // row.
                        if (_custBI.AddColumn(chname, dv[i]["datatype"].ToString(), null))
                        {
                            dv[i]["description"] = dv[i]["datatype"];
                            dv[i]["dbcolumnname"] = dv[i]["chinesename"];
                            dv[i]["dbobjectname"] = strTablename;

                        }
                        else
                        {
                            etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                    }
                    else
                    {
                        dv.Delete(i);
                        i--;
                    }
                }

                //删除的
                dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
                // Only rows with a dbcolumnname cause a column drop; any other deleted row just
                // loses its definition when the rows are written.
                for (int i = 0; i < dv.Count; i++)
                {
                    if (dv[i]["dbcolumnname"].ToString().Length > 0)
                    {
                        if (!_custBI.DeleteColumn(dv[i]["dbcolumnname"].ToString()))
                        {
                            etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                    }
                }
                // The view is switched back to current rows before the definition rows are handed
                // to UpdateRows.
                dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;

                // The definition rows are written inside the same transaction; it is committed and
                // the view refreshed only when that write succeeds. (On MariaDB an ALTER TABLE
                // commits by itself, so a failed write does not undo the column changes above.)
                if (!_dbcolumnbi.UpdateRows(dv))
                {
                    etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                    return false;
                }
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);

                //更新动态数据源
                _custBI.UpdateSalaryView();
                // Set only after the commit, so a failed save leaves IsUpdated unchanged.
                IsUpdated = true;
                return true;
            }
            catch (Exception)
            {
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                return false;
            }
            finally
            {
                // All rows are shown again, so after a failed save the user sees every row to correct.
                if (dv != null) dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
            }
        }





        /// <summary>
        /// 保存单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // After a successful save, FillCustomColumn reloads the column list and the form
            // closes. On failure the form stays open with the rows as edited.
            if (SaveValue())
            {
                //重新加载列
                _custBI.FillCustomColumn();
                this.Close();
            }
        }






        /// <summary>
        /// Both business objects report errors through OnFireBusinessError, so a failed step shows
        /// a message box before SaveValue returns false.
        /// </summary>
        private void CustomerColumnConfigForm_Load(object sender, EventArgs e)
        {
            _custBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            _dbcolumnbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            System.Data.DataView dvstruct = _custBI.GatTableStructure();

            dgMain.DataSource = dvstruct;
            dgMain.RetrieveStructure();

            // Every column is hidden first, then only chinesename, datatype and defaultvalue are
            // shown.
            for (int i = 0; i < dgMain.RootTable.Columns.Count; i++)
            {
                dgMain.RootTable.Columns[i].Visible = false;
            }
            dgMain.RootTable.Columns["chinesename"].Visible = true;
            dgMain.RootTable.Columns["datatype"].Visible = true;
            dgMain.RootTable.Columns["datatype"].EditType = EditType.DropDownList;
            dgMain.RootTable.Columns["datatype"].HasValueList = true;

            // The type column is limited to these six fixed choices, and new rows default to the
            // first one.
            GridEXValueListItemCollection lc = dgMain.RootTable.Columns["datatype"].ValueList;
            lc.Add(new GridEXValueListItem("字符串类型", "字符串类型"));
            lc.Add(new GridEXValueListItem("小类类型", "小类类型"));
            lc.Add(new GridEXValueListItem("日期类型", "日期类型"));
            lc.Add(new GridEXValueListItem("整数类型", "整数类型"));
            lc.Add(new GridEXValueListItem("数字类型", "数字类型"));
            lc.Add(new GridEXValueListItem("长文本", "长文本"));

            dgMain.RootTable.Columns["datatype"].DefaultValue = "字符串类型";
            dgMain.RootTable.Columns["defaultvalue"].Visible = true;

            //表结构与配置不一致时重新载入列
            System.Data.DataView dvvalue = _custBI.GetTableValue("");
            // The first column of the value table is skipped (i + 1), and each remaining column is
            // compared by position with a definition's chinesename. Example: four value columns
            // and three definitions compares columns 1–3 with rows 0–2, while five value columns
            // marks the table as changed at once.
            if (dvvalue != null && dvstruct != null)
            {
                bool isChanged = false;
                if (dvvalue.Table.Columns.Count - 1 == dvstruct.Count)
                {
                    for (int i = 0; i < dvstruct.Count; i++)
                    {
                        if (dvvalue.Table.Columns[i + 1].ColumnName != dvstruct[i]["chinesename"].ToString())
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
                    // btnLoad_Click does not use its arguments, so passing nulls is harmless.
                    btnLoad_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Opens the subtype configuration for the current row's name; when there is no current
        /// value, nothing happens.
        /// </summary>
        private void btnCongfigKind_Click(object sender, EventArgs e)
        {
            TypeConfigForm f = new TypeConfigForm();
            object kindname = dgMain.GetValue("chinesename");
            if (kindname != null)
            {
                f.KindName = kindname.ToString();
                f.ShowDialog();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
           // Only marks the selected rows as deleted in the view; the columns are dropped when
           // SaveValue processes the Deleted rows.
           dgMain.Delete();
        }





        /// <summary>
        /// Shows the business error message, with the operation info as the caption.
        /// </summary>
        private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo);
        }

        /// <summary>
        /// Replaces every definition row with one row per value-table column from index 1 onward.
        /// String columns become the string type and all other types become the numeric type, with
        /// the name and type also copied into dbcolumnname and description.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            System.Data.DataView dvvalue = _custBI.GetTableValue("");
            if (dvvalue != null)
            {
                System.Data.DataView dvstruct = (System.Data.DataView)dgMain.DataSource;
                if (dvstruct != null)
                {
                    // Deleting from the end keeps the remaining indices valid while rows leave the
                    // view.
                    for (int i = dvstruct.Count - 1; i >= 0; i--)
                    {
                        dvstruct.Delete(i);
                    }

                    string strTablename = _custBI.TableName;
                    for (int i = 1; i < dvvalue.Table.Columns.Count; i++)
                    {
                        System.Data.DataRowView drv = dvstruct.AddNew();
                        if (dvvalue.Table.Columns[i].DataType.Equals(typeof(string)))
                        {
                            drv["datatype"] = "字符串类型";
                            drv["description"] = "字符串类型";
                        }
                        else
                        {
                            drv["datatype"] = "数字类型";
                            drv["description"] = "数字类型";
                        }
                        drv["chinesename"] = dvvalue.Table.Columns[i].ColumnName;
                        drv["dbcolumnname"] = dvvalue.Table.Columns[i].ColumnName;
                        drv["dbobjectname"] = strTablename;
                        drv.EndEdit();
                    }

                    // This write runs outside any transaction. AcceptChanges on success stops a
                    // later save from treating these rows as newly added or deleted.
                    if (_dbcolumnbi.UpdateRows(dvstruct))
                    {
                        dvstruct.Table.AcceptChanges();
                    }

                }
            }
        }

        /// <summary>
        /// Unsaved edits are saved first; when the save fails, no recalculation happens.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            if (SaveValue())
            {
                // Recalculates with a null condition, and on success offers to close the form.
                bool b = _custBI.RecalculateByCondition(null);
                if (b)
                {
                    IsUpdated = true;
                    if (MessageBox.Show("自定义项目重新计算成功，是否关闭", "操作成功", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.Close();
                    }
                }
            }
        }

    }
}
