/*
 * Lets the user maintain the list of custom employee sub-modules as type rows under one named
 * kind, and gives each row a generated table name. On load, InitDataGrid finds or creates the kind
 * record and binds its type rows to the grid. OK fills in missing table names, then saves every
 * change through _typebi.UpdateRows. Business errors from both business objects go to a message
 * box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using static etier.business.ABusinessFactory;
using System.Data.SqlClient;


namespace HumanResource
{
	/// <summary>
	/// 员工自定义子集模块配置
	/// </summary>
	public class SetEmployeeCustomerModuleForm : System.Windows.Forms.Form
	{
		
		#region 变量部分
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.Button btnDelete;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		etier.business.bi.TypeBI _typebi=BusinessFactory.CreateTypeBI();
		/// <summary>
		/// Holds the kind record that InitDataGrid finds or inserts; its IDValue and KINDID are
		/// read afterwards to query and to default new rows.
		/// </summary>
		etier.business.bi.KindBI _kindbi=BusinessFactory.CreateKindBI();
		#endregion

		#region 窗体初始化

		public SetEmployeeCustomerModuleForm()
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
				if( components != null )
					components.Dispose();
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
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDelete = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.AutoFocus = true;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Document, ((System.Byte)(134)));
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
			this.dgMain.Size = new System.Drawing.Size(378, 303);
			this.dgMain.TabIndex = 0;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnOK.Location = new System.Drawing.Point(16, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定(&S)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(282, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消(&C)";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 303);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(378, 40);
			this.panel1.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnDelete.Location = new System.Drawing.Point(194, 8);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "删除(&D)";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// SetEmployeeCustomerModuleForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(378, 343);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetEmployeeCustomerModuleForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工自定义子集模块配置";
			this.Load += new System.EventHandler(this.SetEmployeeCustomerModuleForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region 窗体变量初始化
		/// <summary>
		/// 初始化字典数据列表
		/// </summary>
		private void InitDataGrid()
		{
			DataView dvType=null;

			
			// If the kind does not exist yet, it is inserted first, so the query below always has
			// an id to use.
			if(! _kindbi.RetrieveByKindName("自定义员工子集"))
			{
				_kindbi.KINDNAME="自定义员工子集";
				if(! _kindbi.Insert() )
				{
					MessageBox.Show("不能创建员工自定义子集列表！","错误");
					Close();
				}

			}

			dvType=_typebi.QueryByKindID(_kindbi.IDValue);
			
			dvType.Table.Columns["typename"].Caption="模块名称";
			dvType.Table.Columns["attr1"].Caption="表名";


			this.dgMain.DataSource=dvType;  
			this.dgMain.RetrieveStructure();
			
			
			// New rows added in the grid inherit this kind id, which ties them to the same list.
			this.dgMain.RootTable.Columns["kindid"].DefaultValue=_kindbi.KINDID;	
			// The table name is generated on save rather than typed by the user.
			this.dgMain.RootTable.Columns["attr1"].Selectable=false;
		}
		#endregion

		#region 窗体事件
		private void SetEmployeeCustomerModuleForm_Load(object sender, System.EventArgs e)
		{
			this._kindbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			this._typebi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			InitDataGrid();
		}
		
		private void bi_FireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			
			MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DataView dvType=(DataView)dgMain.DataSource;


			foreach(DataRowView rowView in (DataView)dgMain.DataSource)
			{
				

				// Picks the smallest free suffix, checked against the whole table. For example,
				// with t_employeetable1 and t_employeetable2 in use, the first empty row gets
				// t_employeetable3. Because that value is written into the table before the next
				// row is checked, the next empty row gets t_employeetable4.
				if(rowView["attr1"].ToString().Length==0)
				{
					int i=1;
					while(dvType.Table.Select("attr1='"+"t_employeetable"+i+"'").Length>0)
					{


						i=i+1;


					}

					rowView["attr1"]="t_employeetable"+i;
					rowView.EndEdit();

				}
			}

			if(_typebi.UpdateRows(dvType))
			{
							

				MessageBox.Show("员工自定义子集模块更新成功!","提示");
				// Setting DialogResult closes a modally shown form; on failure the form stays
				// open.
				DialogResult =DialogResult.OK;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			dgMain.Delete ();
		}
		#endregion
	}
}
