/*
 * Lets the user edit the definitions of user-defined columns in a grid and applies them to the
 * database. On load, the grid is bound to the definition rows and only the name, type and default
 * value columns are shown. If the definitions no longer match the stored table's columns, they are
 * rebuilt from that table. SaveValue works inside one transaction: it renames or retypes modified
 * rows, adds columns for added rows, drops columns for deleted rows, then writes the definition
 * rows, rolling back at the first failure. Save and recalculate both go through SaveValue, and
 * IsUpdated tells the caller that a change was applied.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using humanresource.business;
using etier.db;
using etier.windows;
using etier.windows.ui.janus;
using System.Data;
using System.Data.OleDb;
using Janus.Windows.GridEX;
using humanresource.business.bi;

namespace HumanResource
{
	/// <summary>
	/// 客户化字段定义配置窗体
	/// </summary>
	public class CustomerColumnConfigForm : System.Windows.Forms.Form
	{
		#region -->自定义成员
		
		
		private Button btnCancel;
		private Button btnSave;
		private Panel panel1;
		private JanusDataGrid dgMain;
		private Button btnCongfigKind;
		private Button btnDelete;
		/// <summary>
		/// Hidden at design time; its handler runs from the load-time consistency check instead.
		/// </summary>
		private Button btnLoad;
		private Button btnCalculate;

		/// <summary>
		/// 客户化属性管理BI
		/// </summary>
		private CustomerColumnBI _custBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();
		/// <summary>
		/// Writes the definition rows through UpdateRows, in both SaveValue and btnLoad_Click.
		/// </summary>
		private ColumnDefinitionBI _dbcolumnbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI()	;
		#endregion

        #region -->自定义变量
        /// <summary>
        /// Set to true after a successful save or recalculation, so the caller can check it once
        /// the form closes.
        /// </summary>
        public bool IsUpdated = false;
        #endregion

        #region -->窗体和组件设计器生成的代码
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 构造器。
		/// </summary>
		public CustomerColumnConfigForm()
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
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Sunken;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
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
		#endregion

		#region -->自定义属性
		/// <summary>
		/// 设置来自客户化BI类
		/// </summary>
		public CustomerColumnBI CustomerColumnBI
		{
			// Replaces the default BI from the field initializer; set it before the form loads,
			// because Load subscribes to its errors and reads the table structure from it.
			set{_custBI = value;}
		}
		#endregion

		#region -->自定义方法

		/// <summary>
		/// 保存用户的更改到数据库
		/// </summary>
		bool SaveValue()
		{
			// This is the view bound in CustomerColumnConfigForm_Load; SaveValue switches its
			// RowStateFilter to visit one kind of change at a time.
			System.Data.DataView mDataView = (System.Data.DataView)dgMain.DataSource;

			string sTableName = _custBI.TableName;

            try
            {

                // Every failure path below calls EndTransaction(false) before returning false, so
                // no exit leaves the transaction open.
                DBAccessFactory.GetDBAccess().BeginTransaction();

                //先处理修改过列,包括修改列名和更改列类型
                mDataView.RowStateFilter = DataViewRowState.ModifiedCurrent;
                int i = 0;
                string sKey;
                for (i = 0; i < mDataView.Count; i++)
                {
                    // The trimmed name is written back so the stored name never carries
                    // surrounding spaces.
                    sKey = mDataView[i]["chinesename"].ToString().Trim();
                    
                    mDataView[i]["chinesename"] = sKey;
                    mDataView[i].EndEdit();

                    // dbcolumnname holds the name the database column has now. For example,
                    // dbcolumnname "Age" with an edited name " Tenure " becomes
                    // RenameColumn("Age", "Tenure"), after which dbcolumnname is set to "Tenure".
                    if (sKey != mDataView[i]["dbcolumnname"].ToString())
                    {
                        if (!_custBI.RenameColumn(mDataView[i]["dbcolumnname"].ToString(), mDataView[i]["chinesename"].ToString()))
                        {
                            DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                        mDataView[i]["dbcolumnname"] = mDataView[i]["chinesename"];
                    }
                    // description holds the type last applied to the database column, and a
                    // difference from datatype means the user changed it. This check runs after
                    // the rename, so ChangeColumnType receives the new name.
                    if (mDataView[i]["datatype"].ToString() != mDataView[i]["description"].ToString())
                    {
                        if (!_custBI.ChangeColumnType(mDataView[i]["dbcolumnname"].ToString(), mDataView[i]["datatype"].ToString()))
                        {
                            DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                        mDataView[i]["description"] = mDataView[i]["datatype"];
                    }
                }

                //处理添加列的部分
                mDataView.RowStateFilter = DataViewRowState.Added;
                i = 0;
                for (i = 0; i < mDataView.Count; i++)
                {
                    sKey = mDataView[i]["chinesename"].ToString().Trim();
                    mDataView[i]["chinesename"] = sKey;
                    mDataView[i].EndEdit();

                    // An added row with an empty name or type creates no column and is discarded.
                    if (sKey.Length > 0 && mDataView[i]["datatype"].ToString().Length > 0)
                    {
                        if (_custBI.ADDColumn(sKey, mDataView[i]["datatype"].ToString(), null))
                        {
                            mDataView[i]["description"] = mDataView[i]["datatype"];
                            mDataView[i]["dbcolumnname"] = mDataView[i]["chinesename"];
                            mDataView[i]["dbobjectname"] = sTableName;
                        }
                        else
                        {
                            DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                    }
                    else
                    {
                        // Deleting an Added row removes it from the table, so the view shrinks;
                        // i-- keeps the next row from being skipped.
                        mDataView.Delete(i);
                        i--;
                    }
                }

                //处理删除列的部分
                mDataView.RowStateFilter = DataViewRowState.Deleted;
                i = 0;
                for (i = 0; i < mDataView.Count; i++)
                {
                    // The Deleted filter exposes original values, so this reads the name the
                    // column had in the database; rows with no database name are skipped.
                    if (mDataView[i]["dbcolumnname"].ToString().Length > 0)
                        if (!_custBI.DeleteColumn(mDataView[i]["dbcolumnname"].ToString()))
                        {
                            DBAccessFactory.GetDBAccess().EndTransaction(false);
                            return false;
                        }
                }
                //将修改、增加和未变的项目一并提交
                mDataView.RowStateFilter = DataViewRowState.ModifiedCurrent | DataViewRowState.Added | DataViewRowState.Unchanged;
                // The definition rows are written inside the same transaction, which is committed
                // only when that write succeeds. (On MariaDB an ALTER TABLE commits by itself, so a
                // failed write does not undo the column changes above.)
                if (!_dbcolumnbi.UpdateRows(mDataView))
                {
                    DBAccessFactory.GetDBAccess().EndTransaction(false);
                    return false;
                }
                // The commit happens only after both the column changes and the definition rows
                // have succeeded.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                _custBI.UpdateSalaryView(); //自定义项目变更，重新建立本地计算基本薪资视图
                IsUpdated = true;
                return true;
            }
            catch
            {
                // Any exception in the three passes or the final write rolls back and reports
                // failure.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                return false;
            }
            finally
            {
                // All rows are shown again, so after a failed save the user sees every row to correct.
                if (mDataView != null) mDataView.RowStateFilter = DataViewRowState.CurrentRows;
            }
        }
        #endregion

        #region --> 相关事件处理
        /// <summary>
        /// 保存按钮
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // On failure the form stays open with the user's edits still in the grid.
            if (SaveValue())
            {
                this.Close();
            }
        }

        private void CustomerColumnConfigForm_Load(object sender, System.EventArgs e)
        {
            // Both BIs report errors through the same message box handler.
            _custBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            _dbcolumnbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            DataView dv = _custBI.GatTableStructure();
            dgMain.DataSource = dv;
            // Builds grid columns from the bound view; the visibility settings below depend on
            // this running first.
            dgMain.RetrieveStructure();

            //隐藏那些无关列
            for (int i = 0; i < dgMain.RootTable.Columns.Count; i++)
            {
                dgMain.RootTable.Columns[i].Visible = false;
            }
            dgMain.RootTable.Columns["chinesename"].Visible = true;

            dgMain.RootTable.Columns["datatype"].Visible = true;
            // The type is chosen from a fixed combo list, and these strings are what SaveValue
            // compares and passes to the BI.
            dgMain.RootTable.Columns["datatype"].EditType = EditType.Combo;
            dgMain.RootTable.Columns["datatype"].HasValueList = true;
            GridEXValueListItemCollection itemlist = dgMain.RootTable.Columns["datatype"].ValueList;
            itemlist.Add(new GridEXValueListItem("字符串类型", "字符串类型"));
            itemlist.Add(new GridEXValueListItem("小类类型", "小类类型"));
            itemlist.Add(new GridEXValueListItem("日期类型", "日期类型"));
            itemlist.Add(new GridEXValueListItem("整数类型", "整数类型"));
            itemlist.Add(new GridEXValueListItem("数字类型", "数字类型"));
            itemlist.Add(new GridEXValueListItem("长文本", "长文本"));
            dgMain.RootTable.Columns["datatype"].DefaultValue = "字符串类型";
            dgMain.RootTable.Columns["defaultvalue"].Visible = true;


            // Column 0 of the stored table is not compared; columns 1..n are matched by position
            // to definition rows 0..n-1. For example, 4 table columns against 3 definition rows
            // compares names pairwise, while 5 against 3 forces a reload.
            DataView curdv = _custBI.GetTableValue("");
            if (curdv != null && dv != null)
            {
                bool IsUpdateExisit = false;
                if (curdv.Table.Columns.Count - 1 == dv.Count)
                {
                    for (int i = 0; i < dv.Count; i++)
                    {
                        if (curdv.Table.Columns[i + 1].ColumnName != dv[i]["chinesename"].ToString())
                            IsUpdateExisit = true;
                    }
                }
                else
                    IsUpdateExisit = true;
                if (IsUpdateExisit)
                    btnLoad_Click(null, null);
            }
        }

		private void btnCongfigKind_Click(object sender, System.EventArgs e)
		{
			// Opens the kind configuration for the current row's column name; nothing opens when
			// there is no current value.
			TypeConfigForm frm = new TypeConfigForm();
			object objValue = dgMain.GetValue("chinesename");
			if(objValue != null)
			{
				frm.KindName = objValue.ToString();
				frm.ShowDialog();
			}				
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Rows removed here reach the database only through SaveValue's deleted-row pass.
			dgMain.Delete();
		}

		void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// ErrMsg is the message text and OperateInfo the caption.
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		/// <summary>
		/// 载入列
		/// </summary>
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			DataView curdv = _custBI.GetTableValue("");
			if(curdv != null)
			{
				DataView dv = (DataView)dgMain.DataSource;
				if(dv != null)
				{
					//清除以前的数据
					for(int i = dv.Count -1; i >=0; i--)
					{
						// Deletes from the end because each delete can shrink the view.
						dv.Delete(i);
					}

					//添加后台表中的信息
					string sTableName = _custBI.TableName;
					// Rebuilds one definition row per stored column, skipping column 0 as the load
					// check does.
					for(int i=1;i<curdv.Table.Columns.Count;i++)
					{
						DataRowView rv = dv.AddNew();
						// Only string and non-string are told apart; every non-string column is
						// recorded as the numeric type.
						if(curdv.Table.Columns[i].DataType.Equals(typeof(string)))
						{
							rv["datatype"] = "字符串类型";
							rv["description"] = "字符串类型";
						}
						else
						{
							rv["datatype"] = "数字类型";
							rv["description"] = "数字类型";
						}
						// Name, database name and recorded type all match the table, so a later
						// save sees no rename or type change for these rows.
						rv["chinesename"] = curdv.Table.Columns[i].ColumnName;
						rv["dbcolumnname"] = curdv.Table.Columns[i].ColumnName;
						rv["dbobjectname"] = sTableName;
						rv.EndEdit();

					}
					
					// Changes are accepted only when the write succeeds; otherwise the rows keep
					// their pending state for the next save.
					if(_dbcolumnbi.UpdateRows(dv))
					{
						dv.Table.AcceptChanges();
					}
				}
			}

		}

		/// <summary>
		/// Saving first makes the recalculation run against the current definitions, and a failed
		/// save stops it.
		/// </summary>
		private void btnCalculate_Click(object sender, System.EventArgs e)
		{
			//重新计算
			if(!SaveValue())
				return;

			if(_custBI.RecalculateByCondition(null))
			{
				IsUpdated = true;
				// Recalculation has already succeeded at this point; the user only chooses whether
				// to close.
				DialogResult dlr = MessageBox.Show("自定义项目重新计算成功，是否关闭","操作成功",MessageBoxButtons.YesNo);
				if(dlr == DialogResult.Yes)
					this.Close();
			}
		}
		#endregion
	}
}
