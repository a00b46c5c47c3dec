/*
 * Edits the custom columns of a table through a grid that holds one definition row per column
 * (name, type, default value). Saving turns the grid's edits into column renames, type changes,
 * additions and drops on the table inside one transaction, then writes the definition rows back.
 * Save, recalculation and reload all work on the one DataView bound to the grid, and each row's
 * RowState tells new, changed and removed columns apart. On load the grid is bound and trimmed to
 * three visible columns, and the definitions are rebuilt from the table when the two disagree.
 * Business errors from both business objects appear as message boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// EmployeeCustomTableConfigForm 的摘要说明。
	/// </summary>
	public class EmployeeCustomTableConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		/// <summary>
		/// Business object for the table itself; the setter below can replace it, but only before
		/// Load, since Load subscribes to its error event and reads its module name and structure.
		/// </summary>
		private humanresource.business.bi.EmployeeCustomTableBI _custBI=humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomTableBI();
		private System.Windows.Forms.Panel panel1;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.Button btnCongfigKind;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnLoad;
		/// <summary>
		/// Writes the definition rows themselves; used by both SaveValue and the reload handler.
		/// </summary>
		private humanresource.business.bi.ColumnDefinitionBI _dbcolumnbi=humanresource.business.ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
		private System.Windows.Forms.Button btnCalculate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox txtModulename;
		/// <summary>
		/// Set to true only after a save or a recalculation succeeds.
		/// </summary>
		public bool IsUpdated=false;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EmployeeCustomTableConfigForm()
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
				if(components != null)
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
            this.panel2.Controls.Add(this.txtModulename);
            this.panel2.Controls.Add(this.label1);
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
            // EmployeeCustomTableConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(674, 463);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EmployeeCustomTableConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "属性配置";
            this.Load += new System.EventHandler(this.EmployeeCustomTableConfigForm_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Write-only; replaces the default instance created in the field initializer.
		/// </summary>
		public humanresource.business.bi.EmployeeCustomTableBI EmployeeCustomTableBI
		{
			set
			{
				_custBI=value;
			}
		}
		/// <summary>
		/// Runs three passes over the grid's view, each selected by RowStateFilter: modified rows,
		/// then added rows, then deleted rows. It then saves the remaining definitions. Any
		/// failure, returned or thrown, ends the transaction with false and returns false.
		/// </summary>
		private bool SaveValue()
		{
			System.Data.DataView dataviewMain=(System.Data.DataView)dgMain.DataSource;
			//更新表资料
			string moduleName_=_custBI.TableName;
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//更改列
				dataviewMain.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
				for(int j=0;j<dataviewMain.Count;j++)
				{
					// dbcolumnname keeps the column's stored name and chinesename the edited one,
					// so a difference means a rename. Copying the new name back makes the type
					// change below use the renamed column.
					if(dataviewMain[j]["chinesename"].ToString()!=dataviewMain[j]["dbcolumnname"].ToString())
					{
						if(!this._custBI.RenameColumn(dataviewMain[j]["dbcolumnname"].ToString(),dataviewMain[j]["chinesename"].ToString()))
						{
							etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
							return false;
						}
						else
						{
							dataviewMain[j]["dbcolumnname"]=dataviewMain[j]["chinesename"];
						}
					}
					// description keeps the stored type in the same way that dbcolumnname keeps
					// the stored name; a difference from datatype means the type was edited.
					if(dataviewMain[j]["datatype"].ToString()!=dataviewMain[j]["description"].ToString())
					{
						if(!this._custBI.ChangeColumnType(dataviewMain[j]["dbcolumnname"].ToString(),dataviewMain[j]["datatype"].ToString()))
						{
							etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
							return false;
						}
						else
						{
							dataviewMain[j]["description"]=dataviewMain[j]["datatype"];
						}
					}
				}
				//新加列
				dataviewMain.RowStateFilter=System.Data.DataViewRowState.Added;
				for(int j=0;j<dataviewMain.Count;j++)
				{
					// A new row needs both a name and a type to become a column. Incomplete rows
					// are discarded instead.
					if(dataviewMain[j]["chinesename"].ToString().Length>0 && dataviewMain[j]["datatype"].ToString().Length>0)
					{
						if(_custBI.ADDColumn(dataviewMain[j]["chinesename"].ToString(),
							dataviewMain[j]["datatype"].ToString(),null))
						{
							dataviewMain[j]["description"]=dataviewMain[j]["datatype"];							
							dataviewMain[j]["dbcolumnname"]=dataviewMain[j]["chinesename"];							
							dataviewMain[j]["dbobjectname"]=moduleName_;
						}
						else
						{
							etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
							return false;
						}
					}
					else
					{
						// Deleting an Added row removes it entirely, so it drops out of this
						// filtered view. Stepping j back keeps the next row from being skipped.
						dataviewMain.Delete(j);
						j--;
					}
				}
				//删除列
				dataviewMain.RowStateFilter=System.Data.DataViewRowState.Deleted;
				// With the Deleted filter the view exposes each removed row's original values, so
				// dbcolumnname still holds the stored name. Rows with an empty stored name are
				// skipped because they never had a column.
				for(int j=0;j<dataviewMain.Count;j++)
				{
					if(dataviewMain[j]["dbcolumnname"].ToString().Length>0)
					{
						if(!this._custBI.DeleteColumn(dataviewMain[j]["dbcolumnname"].ToString()))
						{
							etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
							return false;
						}
					}
				}

				// Removed rows are filtered out before the remaining definitions are handed to
				// UpdateRows.
				dataviewMain.RowStateFilter=System.Data.DataViewRowState.Added
					| System.Data.DataViewRowState.Unchanged | System.Data.DataViewRowState.ModifiedCurrent;
				if(this._dbcolumnbi.UpdateRows(dataviewMain))
				{
					// The transaction is committed and the salary view is refreshed only when
					// the definitions are written. (On MariaDB an ALTER TABLE commits by itself,
					// so a failed write does not undo the column changes above.)
					etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
					this._custBI.UpdateSalaryView();
				}
				else
				{
					etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
					return false;
				}
				IsUpdated=true;
				return true;
			}
			catch
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				return false;
			}
		}

		/// <summary>
		/// The module name is copied into the business object before saving. The dialog closes only
		/// when the save succeeds.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			_custBI.ModuleName=txtModulename.Text;
			if(SaveValue())
			{
				Close();
			}
		}

		private void EmployeeCustomTableConfigForm_Load(object sender, System.EventArgs e)
		{
			_custBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._dbcolumnbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			txtModulename.Text=_custBI.ModuleName;
			// The returned view is the one every other handler later reads back from
			// dgMain.DataSource.
			System.Data.DataView dataviewMain=_custBI.GatTableStructure();
			dgMain.DataSource=dataviewMain;
			dgMain.RetrieveStructure();
			for(int i=0;i<dgMain.RootTable.Columns.Count;i++)
			{
				dgMain.RootTable.Columns[i].Visible=false;
			}
			dgMain.RootTable.Columns["chinesename"].Visible=true;
			dgMain.RootTable.Columns["datatype"].Visible=true;
			dgMain.RootTable.Columns["datatype"].EditType=Janus.Windows.GridEX.EditType.Combo;
			dgMain.RootTable.Columns["datatype"].HasValueList=true;
			Janus.Windows.GridEX.GridEXValueListItemCollection valuelist=dgMain.RootTable.Columns["datatype"].ValueList;
			valuelist.Add(new Janus.Windows.GridEX.GridEXValueListItem("字符串类型","字符串类型"));
			valuelist.Add(new Janus.Windows.GridEX.GridEXValueListItem("小类类型","小类类型"));
			valuelist.Add(new Janus.Windows.GridEX.GridEXValueListItem("日期类型","日期类型"));
			valuelist.Add(new Janus.Windows.GridEX.GridEXValueListItem("整数类型","整数类型"));
			valuelist.Add(new Janus.Windows.GridEX.GridEXValueListItem("数字类型","数字类型"));
			valuelist.Add(new Janus.Windows.GridEX.GridEXValueListItem("长文本","长文本"));
			dgMain.RootTable.Columns["datatype"].DefaultValue="字符串类型";
			dgMain.RootTable.Columns["defaultvalue"].Visible=true;

			//检验数据表的字段与配置的列是否一致。不一致则载入。
			System.Data.DataView moduleData=_custBI.GetTableValue("");
			if(moduleData!=null && dataviewMain!=null)
			{
				bool bRef=false;
				// The table has two leading columns with no definition row. For example, a table
				// with 5 columns matches 3 rows, and table columns 2 to 4 are compared by name
				// with rows 0 to 2. A different count or any name mismatch triggers a reload.
				if(moduleData.Table.Columns.Count-2==dataviewMain.Count)
				{
					for(int i=0;i<dataviewMain.Count;i++)
					{
						if(moduleData.Table.Columns[i+2].ColumnName!=dataviewMain[i]["chinesename"].ToString())
						{
							bRef=true;
						}
					}
				}
				else
				{
					bRef=true;
				}
				if(bRef)
				{
					btnLoad_Click(null,null);
				}
			}
		}

		private void btnCongfigKind_Click(object sender, System.EventArgs e)
		{
			TypeConfigForm frm=new TypeConfigForm();
			// GetValue returns null when there is no current row, and then no dialog opens.
			object o=this.dgMain.GetValue("chinesename");
			if(o!=null)
			{
				frm.KindName=o.ToString();
				frm.ShowDialog();
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Rows deleted from the bound view stay in the Deleted state until the save, and the
			// third pass of SaveValue drops their columns.
			dgMain.Delete();
		}
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// The operation info is used as the caption and the error message as the body.
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{		
			System.Data.DataView dataview=_custBI.GetTableValue("");
			if(dataview!=null)
			{
				System.Data.DataView dataviewMain=(System.Data.DataView)dgMain.DataSource;
				if(dataviewMain!=null)
				{
					// Deleting from the last index down keeps the remaining indexes valid as rows
					// leave the view.
					for(int j=dataviewMain.Count-1;j>=0;j--)
					{
						dataviewMain.Delete(j);
					}
					string objectname=_custBI.TableName;

					//添加新的项目
					for(int j=2;j<dataview.Table.Columns.Count;j++)
					{
						System.Data.DataRowView newrow_=dataviewMain.AddNew();
						if(dataview.Table.Columns[j].DataType.Equals(typeof(string)))
						{
							newrow_["datatype"]="字符串类型";
							newrow_["description"]="字符串类型";
						}
						else
						{
							newrow_["datatype"]="数字类型";
							newrow_["description"]="数字类型";
						}
						newrow_["chinesename"]=dataview.Table.Columns[j].ColumnName;
						newrow_["dbcolumnname"]=dataview.Table.Columns[j].ColumnName;
						newrow_["dbobjectname"]=objectname;
						newrow_.EndEdit();
					}
					if(this._dbcolumnbi.UpdateRows(dataviewMain))
					{
						// Accepting the changes marks the rebuilt rows Unchanged, so a later
						// SaveValue does not try to add them as new columns again.
						dataviewMain.Table.AcceptChanges();
					}
				}
			}
		}

		private void btnCalculate_Click(object sender, System.EventArgs e)
		{
			// The structure is saved first, so recalculation runs against the edited columns. A
			// failed save skips the recalculation.
			if(SaveValue())
			{
				if(_custBI.RecalculateByCondition(null))
				{
					IsUpdated = true;
					if(MessageBox.Show("自定义项目重新计算成功，是否关闭","操作成功",MessageBoxButtons.YesNo)==DialogResult.Yes)
						Close();
				}
			}
		}

	}
}
