/*
 * Shows the beds of one dormitory room as a grid of BedCmd controls and lets the user move
 * employees in or out, configure beds, view an occupant's details and open the room's utility
 * fees. On Load, LoadBed gets the room's bed rows through BedBI and builds one control per row. A
 * click on a bed, or the automatic pick of the first bed after each load, runs
 * SetBedFrom_FireMouseUp. That handler parses the bed's text into the fields bedno, bedid,
 * employeename and employeeid, which every action button then reads. Actions open dialogs or call
 * LodgingBI, and on success they reload the grid and set IsUpdated. RoomID should be set before
 * the form is shown, because the grid is built from it during Load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using humanresource.business.bi;
using etier.windows.ui;


namespace HumanResource
{
	/// <summary>
	/// SetBedFrom 的摘要说明。
	/// </summary>
	public class SetBedFrom : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Panel panBed;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butBed;
		// 宿舍编号
		private string roomno = "";
		// 宿舍ID
		private string roomid = "";
//		内容视图
		private System.Data.DataView bedDV;
		/// <summary>
		/// Holds one control per row of bedDV, in bedid order. It is replaced on every LoadBed, so
		/// indexes match the current view only.
		/// </summary>
		private HumanResource.BedCmd[] cmdbed;
		/// BedBI
		private humanresource.business.bi.BedBI bedBI = humanresource.business.ABusinessFactory.BusinessFactory.BedBI;
		///lodgingBI
		private humanresource.business.bi.LodgingBI lodgingBI = humanresource.business.ABusinessFactory.BusinessFactory.LodgingBI;

		// 临时字符串
		private string tempstr = "";
		// 床位号
		private string bedno = string.Empty;
		/// <summary>
		/// Like bedno, employeename and employeeid, this holds the current selection parsed in
		/// SetBedFrom_FireMouseUp. It stays empty until a bed is selected.
		/// </summary>
		private string bedid = string.Empty;
		//员工名
		private string employeename = string.Empty;
		// 员工名id
		private string employeeid = string.Empty;
		private System.Windows.Forms.Button butMovein;
		private System.Windows.Forms.Button butMoveout;
		private System.Windows.Forms.Button butShowInfo;
		private System.Windows.Forms.Button btnWater;

		/// <summary>
		/// Used only to pass the dormitory name to the fees dialog.
		/// </summary>
		private string _dormitoryname = null ;

		// 是否有更新
		private bool _isupdated = false;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// SetBedFrom 的构造函数
		/// </summary>
		public SetBedFrom()
		{
			InitializeComponent();
			// Business errors from either object are shown in a message box. The calls that return
			// bool can then just return false without this form reporting anything.
			bedBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(bedBI_FireBusinessError);
			lodgingBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(lodgingBI_FireBusinessError);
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
			this.panBed = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.butShowInfo = new System.Windows.Forms.Button();
			this.butMovein = new System.Windows.Forms.Button();
			this.butMoveout = new System.Windows.Forms.Button();
			this.butBed = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.btnWater = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBed
			// 
			this.panBed.AutoScroll = true;
			this.panBed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(70)), ((System.Byte)(173)), ((System.Byte)(83)));
			this.panBed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBed.Location = new System.Drawing.Point(0, 0);
			this.panBed.Name = "panBed";
			this.panBed.Size = new System.Drawing.Size(698, 375);
			this.panBed.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnWater,
																				 this.butShowInfo,
																				 this.butMovein,
																				 this.butMoveout,
																				 this.butBed,
																				 this.butCancel});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 375);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(698, 40);
			this.panel2.TabIndex = 1;
			// 
			// butShowInfo
			// 
			this.butShowInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.butShowInfo.BackColor = System.Drawing.SystemColors.Control;
			this.butShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butShowInfo.Location = new System.Drawing.Point(264, 8);
			this.butShowInfo.Name = "butShowInfo";
			this.butShowInfo.Size = new System.Drawing.Size(96, 23);
			this.butShowInfo.TabIndex = 5;
			this.butShowInfo.Text = "查看员工信息";
			this.butShowInfo.Click += new System.EventHandler(this.butShowInfo_Click);
			// 
			// butMovein
			// 
			this.butMovein.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.butMovein.BackColor = System.Drawing.SystemColors.Control;
			this.butMovein.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butMovein.Location = new System.Drawing.Point(368, 8);
			this.butMovein.Name = "butMovein";
			this.butMovein.TabIndex = 3;
			this.butMovein.Text = "搬入";
			this.butMovein.Click += new System.EventHandler(this.butMovein_Click);
			// 
			// butMoveout
			// 
			this.butMoveout.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.butMoveout.BackColor = System.Drawing.SystemColors.Control;
			this.butMoveout.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butMoveout.Location = new System.Drawing.Point(448, 8);
			this.butMoveout.Name = "butMoveout";
			this.butMoveout.TabIndex = 2;
			this.butMoveout.Text = "搬出";
			this.butMoveout.Click += new System.EventHandler(this.butMoveout_Click);
			// 
			// butBed
			// 
			this.butBed.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.butBed.BackColor = System.Drawing.SystemColors.Control;
			this.butBed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butBed.Location = new System.Drawing.Point(528, 8);
			this.butBed.Name = "butBed";
			this.butBed.TabIndex = 1;
			this.butBed.Text = "配置床位";
			this.butBed.Click += new System.EventHandler(this.butBed_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.butCancel.BackColor = System.Drawing.SystemColors.Control;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butCancel.Location = new System.Drawing.Point(608, 8);
			this.butCancel.Name = "butCancel";
			this.butCancel.TabIndex = 0;
			this.butCancel.Text = "关闭";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// btnWater
			// 
			this.btnWater.Location = new System.Drawing.Point(16, 8);
			this.btnWater.Name = "btnWater";
			this.btnWater.TabIndex = 6;
			this.btnWater.Text = "水电费";
			this.btnWater.Click += new System.EventHandler(this.btnWater_Click);
			// 
			// SetBedFrom
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(698, 415);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panBed,
																		  this.panel2});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetBedFrom";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "床位设置";
			this.Load += new System.EventHandler(this.SetBedFrom_Load);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public string RoomNo
		{
			get
			{
				return this.roomno ;
			}
			set
			{
				this.roomno =value ;
			}
		}

		// 宿舍名
		public string DormitoryName
		{
			get
			{
				return this._dormitoryname ;
			}
			set
			{
				this._dormitoryname =value ;
			}
		}

		/// <summary>
		/// 宿舍ID
		/// </summary>
		public string RoomID
		{
			get
			{
				return this.roomid ;
			}
			set
			{
				this.roomid =value ;
			}
		}
		/// <summary>
		/// 是否有更新
		/// </summary>
		public bool IsUpdated
		{
			get
			{
				return this._isupdated ;
			}
			set
			{
				this._isupdated =value ;
			}
		}

		/// <summary>
		/// The room to show comes from the roomid field, which is set through RoomID. Every reload
		/// rebuilds all controls and moves the selection back to the first bed.
		/// </summary>
		private void LoadBed(string Roomid)
		{
			try
			{
				int Left = 0;
				int Top = 0;
                // 宿舍ID
				bedBI.ROOMID = roomid;
				// 宿舍内床位内容
				bedDV = bedBI.BedDataView;
				// 清空床位容器
				panBed.Controls.Clear();
				// Sorting by bedid fixes the order of the grid and decides which bed becomes the
				// default selection.
				bedDV.Sort = "bedid ASC";
				 
				cmdbed = new BedCmd[bedDV.Count];
				for (int i = 0; i < bedDV.Count ;i++)
				{
					cmdbed[i]= new BedCmd();
					// 布局
					cmdbed[i].Left =  Left * cmdbed[i].Width + Left * cmdbed[i].Width/200 + 5;
					cmdbed[i].Top =  Top * cmdbed[i].Height + Top * cmdbed[i].Height/200 + 15;
					cmdbed[i].EmployID = bedDV[i]["employeeid"].ToString();
					cmdbed[i].BedNo = bedDV[i]["bedno"].ToString();
					cmdbed[i].BedID = bedDV[i]["bedid"].ToString();
					cmdbed[i].FireMouseUp += new System.EventHandler(this.SetBedFrom_FireMouseUp);

					panBed.Controls.Add(cmdbed[i]);
					Left =  Left + 1;
					// Wraps after five beds per row. For example, the sixth bed goes to column 0
					// of row 1.
					if(Left == 5 )
					{
						Top = Top + 1;
						Left = 0;
					}
				}
				// 新增床位后，自动选中第1条
				if (bedDV!= null && bedDV.Count >0)
				{
                    // Passes the first bed's FlagString as the sender, so it is parsed exactly as
                    // a real click would be. An empty room skips this step, and the old selection
                    // fields are kept.
                    this.SetBedFrom_FireMouseUp(cmdbed[0].FlagString,new EventArgs());
				}
				


			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 取消
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		// 配置床位

		private void butBed_Click(object sender, System.EventArgs e)
		{
			BedConfigForm bedoutcfg = new BedConfigForm();
			//宿舍号
			bedoutcfg.RoomNo = this.roomno;
			// 宿舍ID
			bedoutcfg.RoomID = this.roomid;
			// The grid is rebuilt only when the configuration dialog reports a change.
			bedoutcfg.ShowDialog();
			if(bedoutcfg.IsUpdated)
			{
				this.LoadBed(roomid);
				this.IsUpdated = true;
			}
		}
		
		/// <summary>
		/// 加载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetBedFrom_Load(object sender, System.EventArgs e)
		{
			this.LoadBed(roomid);
		}
		/// <summary>
		/// 错误
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bedBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		/// <summary>
		/// 鼠标点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetBedFrom_FireMouseUp(object sender, System.EventArgs e)
		{
			try
			{
				if(sender!=null)
				{
					// The text is expected in the form bedno-name(employeeid)-bedid. For example,
					// "3-X(42)-17" gives bedno "3", name "X", employeeid "42" and bedid "17". If a
					// dash or a bracket is missing, Substring throws and the error is shown in the
					// catch.
					tempstr = sender.ToString();
					int j = tempstr.IndexOf("-");
					int jj = tempstr.LastIndexOf("-");
					bedno = tempstr.Substring(0,j);
					bedid = tempstr.Substring(jj+1);
					int k = tempstr.IndexOf("(");
					int kk = tempstr.IndexOf(")");
					employeename = tempstr.Substring(j+1,k-j-1);
					employeeid = tempstr.Substring(k+1,kk-k-1);
					for (int i = 0; i < cmdbed.Length ;i++)
					{
						// Every control gets the selected bedid, so each one can compare it with
						// its own BedID.
						cmdbed[i].CurrentID = bedid;
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 床位更新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetBedFrom_FireUpdate(object sender, System.EventArgs e)
		{
			this.LoadBed(roomid);
			// Reloading also reselects the first bed, so the bed that was just changed is no
			// longer the selection.
			this._isupdated = true ;
		}

		/// <summary>
		/// 搬入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butMovein_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An empty name means no bed has been parsed yet.
				if(employeename ==string.Empty|| employeename.Length == 0)
				{
					MessageBox.Show("请选择您要搬入的床位！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// This marker name means the bed is empty (see the move-out branch). Only then can
				// an employee be assigned through SetBedEmployee.
				if(employeename =="无人")
				{
					SetBedEmployee sBed =new SetBedEmployee();
					sBed.BedID = bedid;
					sBed.ShowDialog();
					if(sBed.IsSave)
					{
						this.SetBedFrom_FireUpdate(null,null);
					}
					
				}
				else
				{
				    MessageBox.Show("["+employeename+" ]已住["+bedid+"]","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 搬出
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butMoveout_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(employeename ==string.Empty || employeename.Length == 0)
				{
					MessageBox.Show("请选择您要搬出的床位！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				if(employeename =="无人")
				{
					MessageBox.Show("空床位不用搬出!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				else
				{
					DialogResult result1;
					// Yes moves the current occupant to another bed. No ends the stay and leaves
					// the employee without a bed.
					result1= MessageBox.Show("是否搬到其它床位？按“是”搬出到其它床位，“否”搬出到外部",
						"提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if(result1 == DialogResult.Yes)
					{
						eTierQueryResultForm qresult = new eTierQueryResultForm();
						// Lists lodging rows with an empty or null deptid. The chosen row supplies
						// the target bed.
						DataView dv1 = lodgingBI.QueryByCondition("deptid='' or deptid is null");
						qresult.DataSource = dv1;
						if(qresult.ShowDialog() == DialogResult.OK)
						{
							// SelectRow indexes dv1 directly. This relies on the result form
							// keeping the rows in the same order as the view.
							string id1 = dv1[qresult.SelectRow]["bedid"].ToString();
							SimpleSelectDateForm sDate = new SimpleSelectDateForm();
							if(sDate.ShowDialog() == DialogResult.OK)
							{
								lodgingBI.BEDID = id1;
								lodgingBI.EMPLOYEEID = employeeid ;
								lodgingBI.STARTDATE = sDate.SelectedDate ;
								// Moves the selected employee into the chosen bed from the picked
								// start date. The grid reloads only if the call reports success.
								if(lodgingBI.MoveIn(true))
								{
									MessageBox.Show("操作成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
									this.SetBedFrom_FireUpdate(null,null);
								}
							}
						}
					}
					else if(result1 == DialogResult.No)
					{
						SelectDateForm sdatef = new SelectDateForm();
						if(sdatef.ShowDialog() == DialogResult.OK)
						{
							lodgingBI.BEDID  = bedid;
							// Ends the stay in the selected bed, using the date and description
							// entered in the dialog.
							if(lodgingBI.MoveOut(sdatef.StrDate,sdatef.StrDesc))
							{
								MessageBox.Show("操作成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
								this.SetBedFrom_FireUpdate(null,null);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 查看员工信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butShowInfo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An empty bed parses to an empty employeeid, so no employee form opens for it.
				if(employeeid!=null && employeeid.Length >0)
				{
					EmployeeInfoModifyForm employeeInfo = new EmployeeInfoModifyForm();
					employeeInfo.employeeId = employeeid ;
					employeeInfo.ShowDialog();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 错误
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lodgingBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void btnWater_Click(object sender, System.EventArgs e)
		{
			// 水电费用
			RoomFeesEditForm waterBill = new RoomFeesEditForm();
			// The room number is passed as the room name, together with the room ID and the
			// dormitory name.
			waterBill.RoomID = roomid;
			waterBill.RoomName = roomno;
			waterBill.DormName = this._dormitoryname;
			waterBill.ShowDialog();
		}

	}
}
