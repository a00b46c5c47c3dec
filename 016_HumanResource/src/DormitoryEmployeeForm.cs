/*
 * Shows a department tree, a single column of dormitory buttons and a six-wide grid of room
 * buttons, with bottom buttons that open the dormitory, room, move-in audit and utility-fee
 * dialogs. On load it builds the dormitory list, which picks the first dormitory by id as current.
 * It then fills the rooms for that dormitory, filtered by the departments checked in the tree, and
 * shows the user's salaried employees that have no bed row. The fields dormitoryid and
 * dormitoryname hold the current dormitory; the dormitory click sets them and the room loading and
 * room setup read them. Double-clicking a room opens bed setup and refreshes that room's counts. A
 * static property hands out one reused instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using humanresource.business.bi;
using HumanResource.common;
using static humanresource.business.ABusinessFactory;
using etier.util;
using System.Drawing.Printing;

namespace HumanResource
{
	/// <summary>
	/// DormitoryEmployeeForm 的摘要说明。
	/// </summary>
	public class DormitoryEmployeeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pictureBox1;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Panel panHome;
		private System.Windows.Forms.Button butAddRoom;
		private System.Windows.Forms.Button butAddDormitory;
		private System.Windows.Forms.Panel panRoom;
		private HumanResource.common.PrivilegeDeptTreeView treeDept;
		private System.Windows.Forms.Button btnAuditMove;
		/// <summary>
		/// The business objects also hold state: callers set an id property such as DORMITORYID or
		/// ROOMID before calling Retrieve or the count methods.
		/// </summary>
		private DormitoryBI dormitoryBI = BusinessFactory.DormitoryBI;
        private RoomBI roomBI = BusinessFactory.RoomBI;
        private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
        private humanresource.business.bi.LodgingBI _lodgingbi = humanresource.business.ABusinessFactory.BusinessFactory.LodgingBI;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		DataView dormitorydv,roomdv;
		/// <summary>
		/// Holds the room buttons built by the last LoadRoom; the double-click handler uses it to
		/// mark the current room on every button.
		/// </summary>
		private RoomCmd[] cmdrom;
		/// <summary>
		/// An empty value means no dormitory is selected, and butAddRoom_Click refuses to open the
		/// room dialog in that case.
		/// </summary>
		private string dormitoryid = "";
		private string dormitoryname = "";
		private string roomno="";
		private DormitoryCmd[] cmdHome;
        private System.Windows.Forms.Button btnFees;
        /// <summary>
        /// The single cached instance returned by DormitoryForm.
        /// </summary>
        private static DormitoryEmployeeForm dormitoryform;
		public DormitoryEmployeeForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // Business-layer errors from the dormitory and room objects are reported through these
            // events as message boxes, not as exceptions.
            dormitoryBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(dormitoryBI_FireBusinessError);
            roomBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(roomBI_FireBusinessError);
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DormitoryEmployeeForm));
            this.panHome = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.Panel();
            this.btnAuditMove = new System.Windows.Forms.Button();
            this.butAddRoom = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.butAddDormitory = new System.Windows.Forms.Button();
            this.panRoom = new System.Windows.Forms.Panel();
            this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.btnFees = new System.Windows.Forms.Button();
            this.pictureBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panHome
            // 
            this.panHome.AutoScroll = true;
            this.panHome.BackColor = System.Drawing.Color.White;
            this.panHome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panHome.Dock = System.Windows.Forms.DockStyle.Left;
            this.panHome.Location = new System.Drawing.Point(184, 0);
            this.panHome.Name = "panHome";
            this.panHome.Size = new System.Drawing.Size(136, 560);
            this.panHome.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Controls.Add(this.btnFees);
            this.pictureBox1.Controls.Add(this.btnAuditMove);
            this.pictureBox1.Controls.Add(this.butAddRoom);
            this.pictureBox1.Controls.Add(this.butCancel);
            this.pictureBox1.Controls.Add(this.butAddDormitory);
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox1.Location = new System.Drawing.Point(0, 560);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(866, 48);
            this.pictureBox1.TabIndex = 2;
            // 
            // btnAuditMove
            // 
            this.btnAuditMove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnAuditMove.Location = new System.Drawing.Point(504, 16);
            this.btnAuditMove.Name = "btnAuditMove";
            this.btnAuditMove.TabIndex = 6;
            this.btnAuditMove.Text = "入住审核";
            this.btnAuditMove.Click += new System.EventHandler(this.btnAuditMove_Click);
            // 
            // butAddRoom
            // 
            this.butAddRoom.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.butAddRoom.BackColor = System.Drawing.SystemColors.Control;
            this.butAddRoom.Location = new System.Drawing.Point(680, 16);
            this.butAddRoom.Name = "butAddRoom";
            this.butAddRoom.TabIndex = 4;
            this.butAddRoom.Text = "配置房间";
            this.butAddRoom.Click += new System.EventHandler(this.butAddRoom_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.butCancel.BackColor = System.Drawing.SystemColors.Control;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(768, 16);
            this.butCancel.Name = "butCancel";
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "关闭";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butAddDormitory
            // 
            this.butAddDormitory.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.butAddDormitory.BackColor = System.Drawing.SystemColors.Control;
            this.butAddDormitory.Location = new System.Drawing.Point(592, 16);
            this.butAddDormitory.Name = "butAddDormitory";
            this.butAddDormitory.TabIndex = 5;
            this.butAddDormitory.Text = "配置宿舍";
            this.butAddDormitory.Click += new System.EventHandler(this.butAddDormitory_Click);
            // 
            // panRoom
            // 
            this.panRoom.AutoScroll = true;
            this.panRoom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(153)), ((System.Byte)(207)));
            this.panRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRoom.Location = new System.Drawing.Point(320, 0);
            this.panRoom.Name = "panRoom";
            this.panRoom.Size = new System.Drawing.Size(546, 560);
            this.panRoom.TabIndex = 6;
            // 
            // treeDept
            // 
            this.treeDept.AccessFieldName = null;
            this.treeDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeDept.CheckBoxes = true;
            this.treeDept.DataSource = null;
            this.treeDept.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeDept.HasSetRootID = false;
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
            this.treeDept.Size = new System.Drawing.Size(184, 560);
            this.treeDept.TabIndex = 7;
            this.treeDept.TextFieldName = "deptname";
            this.treeDept.UncheckedAccessType = "只显示";
            this.treeDept.UserID = null;
            this.treeDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDept_AfterCheck);
            this.treeDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.treeDept_FireCheckAll);
            // 
            // btnFees
            // 
            this.btnFees.Location = new System.Drawing.Point(24, 16);
            this.btnFees.Name = "btnFees";
            this.btnFees.TabIndex = 7;
            this.btnFees.Text = "水电费录入";
            this.btnFees.Click += new System.EventHandler(this.btnFees_Click);
            // 
            // DormitoryEmployeeForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(866, 608);
            this.Controls.Add(this.panRoom);
            this.Controls.Add(this.panHome);
            this.Controls.Add(this.treeDept);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "DormitoryEmployeeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工宿舍配置";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DormitoryEmployeeForm_Load);
            this.pictureBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		//加载宿舍
		private void LoadDormitor()
		{
			try
			{
				
				dormitorydv = dormitoryBI.QueryByCondition(null);
				int i=0;//显示的列
				int j=0;//显示的行
				panHome.Controls.Clear();
				dormitorydv.Sort = "dormitoryid ASC";
				// The array is sized to the row count, so it is empty when no dormitory exists.
				cmdHome = new DormitoryCmd[dormitorydv.Count];
				// The first row after the ascending sort becomes current, and Retrieve loads its
				// record so the name comes from the business object. With no rows, dormitoryid
				// keeps its previous value.
				if(dormitorydv.Count>0)
				{
					dormitoryid = dormitorydv[0]["dormitoryid"].ToString();
					dormitoryBI.DORMITORYID = dormitoryid;
					dormitoryBI.Retrieve();
					dormitoryname = dormitoryBI.DORMITORYNAME;
				}
				for(int k=0;k<dormitorydv.Count;k++)
				{
					cmdHome[k] = new DormitoryCmd();
					// Multiplication runs before division, so the gap is (i*Height)/1 and
					// (j*Height)/500. Because i is reset to 0 after every button, Left is always
					// 5. With Height 40, the third button (j=2) gets Top 80+0+15=95.
					cmdHome[k].Left = i*cmdHome[k].Height+i*cmdHome[k].Height/1+5;
					cmdHome[k].Top = j*cmdHome[k].Height+j*cmdHome[k].Height/500+15;
					cmdHome[k].Name = "RCmd"+Convert.ToString(k);
					cmdHome[k].Title = dormitorydv[k]["dormitoryname"].ToString();
                    cmdHome[k].Dormitoryid = dormitorydv[k]["dormitoryid"].ToString();
					cmdHome[k].CurrentID = dormitoryid;
					panHome.Controls.Add(cmdHome[k]);
					// The handler parses sender.ToString() as "id-name", so each button's text
					// form must follow that shape.
					cmdHome[k].FireMouseUp+=new EventHandler(DormitoryEmployeeForm_FireMouseUp);
					i++;
					// The test i>0 holds after every increment, so each dormitory button starts a
					// new row.
					if(i>1-1)
					{
						j++;
						i=0;
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		//加载房间
		private void LoadRoom(string dormitorid)
		{
			try
			{
				int i=0;//显示的列
				int j=0;//显示的行
				// treeDept.QueryString carries the checked-department filter, so the room list
				// narrows to those departments within the given dormitory.
				roomdv = roomBI.GetDormitoryRoom(treeDept.QueryString,dormitorid);
				panRoom.Controls.Clear();
				roomdv.Sort = "roomno ASC";
				cmdrom = new RoomCmd[roomdv.Count];
				for(int k=0;k<roomdv.Count;k++)
				{
					cmdrom[k] = new RoomCmd();
					// Six columns per row. With Width 80, the fourth column (i=3) gets Left
					// 240+240/200+10=251.
					cmdrom[k].Left = i*cmdrom[k].Width+i*cmdrom[k].Width/200+10;
					cmdrom[k].Top = j*cmdrom[k].Height+j*cmdrom[k].Height/200+2;
					cmdrom[k].RoomNo = roomdv[k]["roomno"].ToString();
					cmdrom[k].RoomID = roomdv[k]["roomid"].ToString();
					cmdrom[k].Description = roomdv[k]["description"].ToString();
					cmdrom[k].Honor =  roomdv[k]["honor"].ToString();
					cmdrom[k].Equipment =  roomdv[k]["equipment"].ToString();
                    // The shared roomBI is pointed at each room in turn before the bed count and
                    // the occupied-bed count are read for that room.
                    roomBI.ROOMID = roomdv[k]["roomid"].ToString();
					cmdrom[k].BedCount = roomBI.GetBedCount();
                    cmdrom[k].InBedCount = roomBI.GetEmployeeCount();
					cmdrom[k].FireDoubleClick+=new EventHandler(DormitoryEmployeeForm_FireDoubleClick);
					panRoom.Controls.Add(cmdrom[k]);
					i++;
					if(i>6-1)
					{
						j++;
						i=0;
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
        private void butCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void DormitoryEmployeeForm_Load(object sender, System.EventArgs e)
        {
            // LoadDormitor must run first because it sets the dormitoryid that LoadRoom receives.
            this.LoadDormitor();
            this.LoadRoom(dormitoryid);
            // The user's department condition is extended with a salary filter and an exclusion of
            // anyone in t_bed. The list is shown modally, so the form's load waits until that
            // dialog closes.
            String strCondition = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI().GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
            strCondition += " and hassalary='是' and employeeid not in (select employeeid from t_bed)";
            DataView dv = _employeebi.QueryWithMultiDept(strCondition);
            QueryResultForm form = new QueryResultForm();
            form.Text = "住宿未得到安排的员工";
            form.DataSource = dv;
            form.ShowDialog();
        }
        //宿舍选择
        private void DormitoryEmployeeForm_FireMouseUp(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // The split is at the first hyphen, so "12-East" gives id "12" and name
                    // "East". A text with no hyphen makes Substring throw, and the catch below
                    // reports it.
                    string str = sender.ToString();
                    int nIndex = str.IndexOf("-");
                    dormitoryid = str.Substring(0, nIndex);
                    dormitoryname = str.Substring(nIndex + 1);
                    LoadRoom(dormitoryid);
                    // Every dormitory button gets the new current id, so each can compare it with
                    // its own Dormitoryid.
                    for (int i = 0; i < cmdHome.Length; i++)
                    {
                        cmdHome[i].CurrentID = dormitoryid;
                    }
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //添加宿舍
        private void butAddDormitory_Click(object sender, System.EventArgs e)
        {
            try
            {
                DormitoryConfigForm frm = new DormitoryConfigForm();
                frm.ShowDialog();
                if (frm.IsUpdated)
                {
                    // dormitoryid is cleared after LoadDormitor chose the first dormitory, so
                    // adding a room needs a fresh selection. The room panel is not reloaded here.
                    this.LoadDormitor();
                    dormitoryid = "";
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //添加房间
        private void butAddRoom_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dormitoryid.Length == 0)
                {
                    MessageBox.Show("请选择房间所属的宿舍!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                RoomConfigForm frm = new RoomConfigForm();
                frm.DormitoryID = dormitoryid;
                frm.DormitoryName = dormitoryname;
                frm.ShowDialog();
                // Rooms are reloaded only when the dialog reports a change.
                if (frm.IsUpdated)
                {
                    this.LoadRoom(dormitoryid);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //房间选择
        private void DormitoryEmployeeForm_FireDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    SetBedFrom frm = new SetBedFrom();
                    string str = sender.ToString();
                    // The split is at the last hyphen, so a room number that contains hyphens
                    // survives: "2-101-77" gives room number "2-101" and room id "77".
                    int nIndex = str.LastIndexOf("-");
                    roomno = str.Substring(0, nIndex);
                    string roomid = str.Substring(nIndex + 1);
                    frm.RoomID = roomid;
                    frm.RoomNo = roomno;
                    for (int i = 0; i < cmdrom.Length; i++)
                    {
                        cmdrom[i].CurrentID = roomid;
                    }
                    frm.DormitoryName = dormitoryname;
                    frm.ShowDialog();
                    if (frm.IsUpdated)
                    {
                        // Only the double-clicked button is refreshed with fresh bed and occupant
                        // counts; the other room buttons keep their values.
                        roomBI.IDValue = roomid;
                        RoomCmd cmd = (RoomCmd)sender;
                        cmd.BedCount = roomBI.GetBedCount();
                        cmd.InBedCount = roomBI.GetEmployeeCount();
                    }

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void dormitoryBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void roomBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void treeDept_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Reloading is skipped while the tree checks nodes itself, so cascading checks do not
            // trigger one reload per node; FireCheckAll reloads once afterwards.
            if (!treeDept.IsChecking)
            {
                LoadRoom(dormitoryid);
            }
        }

        private void treeDept_FireCheckAll(object sender, bool bChecked)
        {
            LoadRoom(dormitoryid);
        }

        private void btnAuditMove_Click(object sender, EventArgs e)
        {
            etier.windows.ui.eTierQueryResultForm frm = new etier.windows.ui.eTierQueryResultForm();
            // Lists lodging records whose bedstatus equals the application-state value.
            DataView dv = _lodgingbi.QueryByCondition("bedstatus='申请状态'");
            frm.DataSource = dv;
            DialogResult result = frm.ShowDialog();
            // OK with a selected row asks for a move-in date, prefilled from startdate, then
            // audits the bed. Cancel with a selected row offers to delete the application. A
            // SelectRow below 0 means nothing was chosen, and nothing happens.
            if (result == DialogResult.OK && frm.SelectRow>=0)
            {
                string bedid = dv[frm.SelectRow]["bedid"].ToString();
                SimpleSelectDateForm dlg = new SimpleSelectDateForm();
                dlg.SelectedDate = dv[frm.SelectRow]["startdate"].ToString();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _lodgingbi.AuditMoveIn(bedid,dlg.SelectedDate);
                }
            }
            else if (result == DialogResult.Cancel && frm.SelectRow>=0)
            {
                DialogResult bret = MessageBox.Show("是否删除选中的住宿申请记录？","住宿审核",MessageBoxButtons.YesNo);
                if (bret == DialogResult.Yes)
                {
                    string bedid = dv[frm.SelectRow]["bedid"].ToString();
                    _lodgingbi.UnAuditMoveIn(bedid);
                }
            }
        }

        private void btnFees_Click(object sender, EventArgs e)
        {
            RoomFeesAddMainUI frm = new RoomFeesAddMainUI();
            frm.ShowDialog();
        }
        public static DormitoryEmployeeForm DormitoryForm
        {
            get
            {
                // A new form is made when none exists or the last one was disposed on close.
                // Otherwise the existing one is restored from minimized and brought to the front.
                if (dormitoryform == null || dormitoryform.IsDisposed)
                {
                    dormitoryform = new DormitoryEmployeeForm();
                }
                if (dormitoryform.WindowState == FormWindowState.Minimized)
                {
                    dormitoryform.WindowState = FormWindowState.Normal;
                }
                dormitoryform.Activate();
                return dormitoryform;
            }
        }
	}
}
