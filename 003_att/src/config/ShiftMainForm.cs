/*
 * A shift-management window: the left tree lists every shift grouped under its shift type, and the
 * right grid shows the time periods of the selected shift. Toolbar clicks are dispatched by each
 * button's Tag text after a role privilege check, and lead to add, edit, copy, delete or wizard
 * actions. Each change rebuilds the tree through InitTreeView and reselects a shift by its id.
 * Selecting a node reloads the grid in tvShift_AfterSelect, which also records the parent type in
 * _shifttype for the period dialog. The two business objects are shared by all methods, and each
 * sets IDValue before calling Retrieve, Delete or Insert.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using etier.windows.ui;
using etier.windows.ui.janus;
using Janus.Windows.GridEX;
using etier.business;
using att.business;
using att.business.bi;
using att.util;
using etier.privilege;
using etier.util.system;

namespace att.config
{
	/// <summary>
	/// ShiftMainForm 的摘要说明。
	/// </summary>
	public class ShiftMainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolBar toolBar2;
		private eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolBarButton tbbAdd;
		private System.Windows.Forms.ToolBarButton tbbChange;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private JanusDataGrid dgShiftDetail;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.Button btnClearDetail;
		private System.Windows.Forms.Button btnAddDetail;
		/// <summary>
		/// The methods reuse one shared instance, so IDValue stays at whatever the most recent call
		/// set it to, and Retrieve overwrites the loaded fields.
		/// </summary>
		private ShiftBI _shiftbi = att.business.ABOFactory.BOFactory.GetShiftBI();
		private ShiftDetailBI _shiftdetailbi = att.business.ABOFactory.BOFactory.GetShiftDetailBI();
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbCopy;
		private System.Windows.Forms.Button btnAddClass;
		private System.Windows.Forms.TreeView tvShift;
		private System.Windows.Forms.ImageList ilType;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbbWizard;
		/// <summary>
		/// Holds the parent node text of the last selected shift and is passed to
		/// ShiftDetailAddForm; it stays null until a shift node is selected.
		/// </summary>
		private string _shifttype=null;

		private System.ComponentModel.IContainer components;

		public ShiftMainForm()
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

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ShiftMainForm));
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.tbbAdd = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbbChange = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbCopy = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbbDelete = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbexit = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgShiftDetail = new etier.windows.ui.janus.JanusDataGrid();
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddClass = new System.Windows.Forms.Button();
            this.btnClearDetail = new System.Windows.Forms.Button();
            this.btnAddDetail = new System.Windows.Forms.Button();
            this.tvShift = new System.Windows.Forms.TreeView();
            this.ilType = new System.Windows.Forms.ImageList(this.components);
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbbWizard = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgShiftDetail)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbWizard,
            this.toolBarButton5,
            this.tbbAdd,
            this.toolBarButton1,
            this.tbbChange,
            this.toolBarButton2,
            this.tbbCopy,
            this.toolBarButton4,
            this.tbbDelete,
            this.toolBarButton3,
            this.tbbexit});
            this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageList1;
            this.toolBar2.Location = new System.Drawing.Point(0, 0);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(760, 28);
            this.toolBar2.TabIndex = 8;
            this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar2.Wrappable = false;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // tbbAdd
            // 
            this.tbbAdd.ImageIndex = 0;
            this.tbbAdd.Tag = "新增班次";
            this.tbbAdd.Text = "新增班次";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbChange
            // 
            this.tbbChange.ImageIndex = 1;
            this.tbbChange.Tag = "编辑班次";
            this.tbbChange.Text = "编辑班次";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbCopy
            // 
            this.tbbCopy.ImageIndex = 7;
            this.tbbCopy.Tag = "复制班次";
            this.tbbCopy.Text = "复制班次";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbDelete
            // 
            this.tbbDelete.ImageIndex = 2;
            this.tbbDelete.Tag = "删除班次";
            this.tbbDelete.Text = "删除班次";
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
            // dgShiftDetail
            // 
            this.dgShiftDetail.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgShiftDetail.AlternatingColors = true;
            this.dgShiftDetail.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgShiftDetail.BackColor = System.Drawing.Color.GhostWhite;
            this.dgShiftDetail.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgShiftDetail.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
            this.dgShiftDetail.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgShiftDetail.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgShiftDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgShiftDetail.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgShiftDetail.FilterText = "";
            this.dgShiftDetail.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgShiftDetail.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgShiftDetail.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgShiftDetail.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgShiftDetail.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgShiftDetail.GroupByBoxVisible = false;
            this.dgShiftDetail.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgShiftDetail.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgShiftDetail.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgShiftDetail.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgShiftDetail.IsShowOrder = false;
            this.dgShiftDetail.Location = new System.Drawing.Point(204, 28);
            this.dgShiftDetail.ModuleName = null;
            this.dgShiftDetail.Name = "dgShiftDetail";
            this.dgShiftDetail.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgShiftDetail.RecordNavigator = true;
            this.dgShiftDetail.RecordNavigatorText = "记录:|到";
            this.dgShiftDetail.ReportFooter = "";
            this.dgShiftDetail.ReportHeader = "";
            this.dgShiftDetail.ReportModuleName = null;
            this.dgShiftDetail.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgShiftDetail.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgShiftDetail.Size = new System.Drawing.Size(556, 468);
            this.dgShiftDetail.TabIndex = 9;
            this.dgShiftDetail.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // splitter1
            // 
            this.splitter1.BindingControl = null;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(192, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 506);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddClass);
            this.panel1.Controls.Add(this.btnClearDetail);
            this.panel1.Controls.Add(this.btnAddDetail);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(204, 496);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(556, 38);
            this.panel1.TabIndex = 11;
            // 
            // btnAddClass
            // 
            this.btnAddClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddClass.Location = new System.Drawing.Point(464, 8);
            this.btnAddClass.Name = "btnAddClass";
            this.btnAddClass.TabIndex = 2;
            this.btnAddClass.Text = "新增时段";
            this.btnAddClass.Click += new System.EventHandler(this.btnAddClass_Click);
            // 
            // btnClearDetail
            // 
            this.btnClearDetail.Location = new System.Drawing.Point(104, 8);
            this.btnClearDetail.Name = "btnClearDetail";
            this.btnClearDetail.TabIndex = 1;
            this.btnClearDetail.Text = "清除时段";
            this.btnClearDetail.Click += new System.EventHandler(this.btnClearDetail_Click);
            // 
            // btnAddDetail
            // 
            this.btnAddDetail.Location = new System.Drawing.Point(16, 8);
            this.btnAddDetail.Name = "btnAddDetail";
            this.btnAddDetail.TabIndex = 0;
            this.btnAddDetail.Text = "选择时段";
            this.btnAddDetail.Click += new System.EventHandler(this.btnAddDetail_Click);
            // 
            // tvShift
            // 
            this.tvShift.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvShift.ImageIndex = 1;
            this.tvShift.ImageList = this.ilType;
            this.tvShift.Location = new System.Drawing.Point(0, 28);
            this.tvShift.Name = "tvShift";
            this.tvShift.SelectedImageIndex = 2;
            this.tvShift.Size = new System.Drawing.Size(192, 506);
            this.tvShift.TabIndex = 12;
            this.tvShift.DoubleClick += new System.EventHandler(this.tvShift_DoubleClick);
            this.tvShift.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvShift_AfterSelect);
            // 
            // ilType
            // 
            this.ilType.ImageSize = new System.Drawing.Size(16, 16);
            this.ilType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilType.ImageStream")));
            this.ilType.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbWizard
            // 
            this.tbbWizard.ImageIndex = 8;
            this.tbbWizard.Tag = "班次向导";
            this.tbbWizard.Text = "班次向导";
            // 
            // ShiftMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(760, 534);
            this.Controls.Add(this.dgShiftDetail);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvShift);
            this.Controls.Add(this.toolBar2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShiftMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "班次管理";
            this.Load += new System.EventHandler(this.ShiftMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgShiftDetail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		#region 交互
		#region 将班次按照班次类型分类显示

		/// <summary>
		/// Only child (shift) nodes carry a Tag, holding the shift id, so the Tag==null checks
		/// elsewhere mean that a type node or nothing is selected.
		/// </summary>
		private void InitTreeView(string selectid)
		
		{
			// The current selection is read before Nodes.Clear, because clearing discards the
			// selected node; passing null therefore keeps the same shift selected.
			if(selectid==null && tvShift.SelectedNode!=null && tvShift.SelectedNode.Tag!=null)
				selectid=tvShift.SelectedNode.Tag.ToString();

			tvShift.Nodes.Clear();
			DataView dvAll=_shiftbi.QueryByCondition(null);
			TreeNode tn=null;
            for(int j=0;j<ShiftType.AllTypes.Length;j++)
			{
				TreeNode tnParent=new TreeNode();
                tnParent.Text=ShiftType.AllTypes[j];
				tnParent.ImageIndex=0;
				tvShift.Nodes.Add(tnParent);
				// RowFilter narrows the one queried view to the current type, and a type with no
				// shifts still gets an empty parent node.
				dvAll.RowFilter="shifttype='"+tnParent.Text+"'";
				foreach(DataRowView rv in dvAll)
				{
					TreeNode tnChild=new TreeNode();
					tnChild.Text=rv["shiftname"].ToString();
					tnChild.Tag=rv["shiftid"].ToString();
					if(selectid!=null && selectid==tnChild.Tag.ToString())
						tn=tnChild;
					tnParent.Nodes.Add(tnChild);
				}
			}
			// Setting SelectedNode raises AfterSelect, which reloads the detail grid for the
			// reselected shift.
			if(tn!=null)
				tvShift.SelectedNode=tn;
			tvShift.ExpandAll();
		}

		#endregion
       
		#region 维护某个班次的信息
		/// <summary>
		/// For a new shift IDValue is left unset on the dialog; the tree is rebuilt only if the
		/// dialog reports an update, and the shift whose id the dialog returns is selected.
		/// </summary>
		private void EditDetail(bool isnew)
		{
			ShiftModifyForm smform=new ShiftModifyForm();

			if(!isnew)
			{
				if(tvShift.SelectedNode==null || tvShift.SelectedNode.Tag==null)
				{
					MessageBox.Show("请选中班次!","修改",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				smform.IDValue=tvShift.SelectedNode.Tag.ToString();
			}

			smform.ShowDialog();

			if(smform.IsUpdated)
				InitTreeView(smform.IDValue);
		}


		#endregion

		#region 删除班次
		private void DeleteRecord()
		{
			if(tvShift.SelectedNode==null || tvShift.SelectedNode.Tag==null)
			{
				MessageBox.Show("请选中班次!","删除",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			if(MessageBox.Show("是否要删除选中的班次？","删除",MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				string shiftid=tvShift.SelectedNode.Tag.ToString();
				_shiftbi.IDValue=shiftid;
				// InitTreeView(null) reads the deleted shift's id from the still-selected node, so
				// a node is reselected only if that id still appears in the reloaded query.
				if(_shiftbi.Delete())
					InitTreeView(null);
			}
		}
		#endregion

		#region 复制班次
		private void CopyShift()
		{
			if(tvShift.SelectedNode==null || tvShift.SelectedNode.Tag==null)
			{
				MessageBox.Show("请选中班次!","删除",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			eTierSetTextForm etsfrom=new eTierSetTextForm();
			etsfrom.Text="设置新的班次的名称";
			if(etsfrom.ShowDialog()==DialogResult.OK)
			{
				string oldshiftid=tvShift.SelectedNode.Tag.ToString();

                //1、查询源班次表中指定的班次
				_shiftbi.IDValue=oldshiftid;
				// Retrieve loads the source shift into _shiftbi; IDValue is then cleared so that
				// Insert creates a new record with the same fields and the new name.
				if(_shiftbi.Retrieve())
				{
					_shiftbi.IDValue=null;
                    //2、去掉班次ID，班次名称使用目标班次名称
					((DefaultShiftBI)_shiftbi).SHIFTNAME=etsfrom.TextValue;
					//3、插入班次表
					if(_shiftbi.Insert())
					{   
                        //4、查找指定班次的班次明细
						DataView dv=_shiftdetailbi.QueryByCondition("shiftid="+oldshiftid);
						// When the source has no periods the loop is skipped, but InsertRows is
						// still called with the same view.
						if(dv!=null && dv.Count>0)
						{
							for(int i=0;i<dv.Count;i++)
							{
								//5、去掉班次明细ID,使用新的班次ID，其他不变。
								dv[i]["shiftdetailid"]=System.DBNull.Value;
								// After Insert the code reads _shiftbi.IDValue as the new shift's
								// id, so each copied row is attached to the copy.
								dv[i]["shiftid"]=_shiftbi.IDValue;
								dv[i].EndEdit();
							}
						}
						//6、保存到数据库
						if(_shiftdetailbi.InsertRows(dv))
							InitTreeView(oldshiftid);
					}
				}
			}
		
		}
		#endregion

		#region 判断访问权限
		/// <summary>
		/// The function name is the button's Tag text, checked for the logged-in role under the
		/// module name "班次管理"; a denial shows a message and returns false.
		/// </summary>
		private bool CanAccessFunction(string function)
		{
			if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "班次管理",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;		
		}
		#endregion


		#endregion

		#region 事件
		private void ShiftMainForm_Load(object sender, System.EventArgs e)
		{
			InitTreeView(null);
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is tested before the privilege check, so closing the window never needs a
				// permission.
				if(e.Button.Tag.ToString().ToLower()=="exit")
				{
					this.Close();
					return;
				}
				//检查权限
				if(!CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}

				#region 完成相关功能的实现

				switch(e.Button.Tag.ToString())
				{
					case "新增班次":
						EditDetail(true);
						break;

					case "编辑班次":
						EditDetail(false);
						break;

					case "复制班次":
						CopyShift();
						break;

					case "删除班次":
						DeleteRecord();
						break;
					// The wizard returns the id of the shift it created, and the tree reselects
					// that shift.
					case "班次向导":
						AddShiftWizardForm f=new AddShiftWizardForm();
						if(f.ShowDialog()==DialogResult.OK)
							InitTreeView(f.ShiftID);
						break;
				}
				#endregion
			}
			catch(Exception exp)
			{
				// Any exception from the dispatched actions ends up here as a message box instead
				// of propagating.
				MessageBox.Show(exp.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
		}

	
		private void btnClearDetail_Click(object sender, System.EventArgs e)
		{
			//清除班次时段
			if(tvShift.SelectedNode==null || tvShift.SelectedNode.Tag==null)
			{
				MessageBox.Show("请选中班次!","清除",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(MessageBox.Show("是否要清除选中的班次时段？","清除",MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if(dgShiftDetail.SelectedItems.Count>0)
				{
					// Example: two selected rows with 天号 1 and 2 on shift 5 build "(startday='1'
					// or startday='2' or ", then the trailing " or " is removed and ") and
					// shiftid=5" is appended.
					string condition="(";

					for(int i=0;i<dgShiftDetail.SelectedItems.Count;i++)
						condition+="startday='"+dgShiftDetail.SelectedItems[i].GetRow().Cells["天号"].Value+"' or ";

					if(condition.Length>0)
					{
						condition=condition.Remove(condition.Length-4,4);
						condition+=") and shiftid="+tvShift.SelectedNode.Tag.ToString();

						if(_shiftdetailbi.DeleteByCondition(condition))
						{
							//重新查询明细表
							this.tvShift_AfterSelect(null,null);
						}
					}
				}
			}
			
		}

		private void btnAddDetail_Click(object sender, System.EventArgs e)
		{
			if(tvShift.SelectedNode==null || tvShift.SelectedNode.Tag==null)
			{
				MessageBox.Show("请选中班次!","选择",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			ShiftDetailAddForm f=new ShiftDetailAddForm();
			// The dialog receives the grid's current view of periods along with the shift type and
			// id.
			f.DetailDataView=(DataView)dgShiftDetail.DataSource;
			f.ShiftType=_shifttype;
			f.IDValue=tvShift.SelectedNode.Tag.ToString();
			f.ShowDialog();
			if(f.IsUpdated)
				tvShift_AfterSelect(null,null);
		}

		/// <summary>
		/// Opens the class-time editor; nothing on this form is refreshed afterward.
		/// </summary>
		private void btnAddClass_Click(object sender, System.EventArgs e)
		{
			ClassTimeModifyForm f=new ClassTimeModifyForm();
			f.ShowDialog();
		}

		private void tvShift_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(tvShift.SelectedNode==null || tvShift.SelectedNode.Tag==null)
			{
				dgShiftDetail.DataSource=null;
				panel1.Enabled=false;
				return;
			}
            // Parent.Text is the shift type, because only child nodes pass the Tag check above.
            _shifttype=tvShift.SelectedNode.Parent.Text;
			// Shifts under "自由排班" show no period grid and keep the buttons disabled.
			if(_shifttype!="自由排班")
			{
				panel1.Enabled=true;
			    string shiftid=tvShift.SelectedNode.Tag.ToString();
			    //查询某个班次类型的结构和数据
                dgShiftDetail.DataSource=_shiftbi.QueryShiftDetail(shiftid);
	  			dgShiftDetail.RetrieveStructure();
                _shiftbi.IDValue=shiftid;
                 
                // Retrieve loads the shift so CYCLEUNIT is current; weekly shifts get red Saturday
                // and Sunday names, and the Count check keeps later selections from adding the
                // pair again.
                if(_shiftbi.Retrieve()&&((DefaultShiftBI)_shiftbi).CYCLEUNIT =="周" && dgShiftDetail.RootTable.FormatConditions.Count ==0)
                {
                    GridEXFormatCondition fm1=new GridEXFormatCondition(this.dgShiftDetail.RootTable.Columns["名称"],ConditionOperator.Contains,"星期六");
                    fm1.FormatStyle.ForeColor  = System.Drawing.Color.Red;
				    this.dgShiftDetail.RootTable.FormatConditions.Add(fm1);   
                     fm1 = new GridEXFormatCondition(this.dgShiftDetail.RootTable.Columns["名称"],ConditionOperator.Contains,"星期日");
                    fm1.FormatStyle.ForeColor = System.Drawing.Color.Red;
				    this.dgShiftDetail.RootTable.FormatConditions .Add(fm1); 
                }
			}
			else
			{
				panel1.Enabled=false;
				dgShiftDetail.DataSource=null;
			}
		    
		}

		private void tvShift_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click applies the same privilege name as the edit toolbar button and ignores
			// type nodes.
			if(tvShift.SelectedNode!=null && tvShift.SelectedNode.Tag!=null && CanAccessFunction("编辑班次"))
				EditDetail(false);
		}
		#endregion


	}
}
