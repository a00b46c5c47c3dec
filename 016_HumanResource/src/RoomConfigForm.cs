/*
 * Edits the rooms of one dormitory in a modal dialog. Load fetches the rooms into roomDv, which
 * feeds both the grid and the bound text boxes, and takes the bed records into bedDv, which
 * CheckRoomBedNumber filters by room to fill the bed count. The isEdit flag and UpdateButEnabled
 * switch the form between browsing and editing, and Save or Cancel return it to browsing. Save
 * writes the boxes into roomBI, calls Update, inserts beds when the room has none yet, then writes
 * the id back into the row and accepts it. Callers set DormitoryID, DormitoryName and
 * DeptCondition before showing the form, and can read IsUpdated after it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using etier.business;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
using HumanResource;

namespace HumanResource
{
	/// <summary>
	/// Summary description for RoomConfigForm.
	/// </summary>
	public class RoomConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butEixt;
		private System.Windows.Forms.Button butdel;
		private System.Windows.Forms.Button butmodify;
		private System.Windows.Forms.Button butnewadd;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grbInfo;
		private etier.windows.ui.eTierDataGrid dgRoomDetails;
		private System.Windows.Forms.TextBox txtRoomNo;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.TextBox txtDormitory;
		private System.Windows.Forms.Label label4;
		private etier.windows.ui.eTierNumTextBox txtbednumber;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtHonor;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtEquipment;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDeptname;
		private System.Windows.Forms.Button btnNewSelect;
        private DataView roomDv;
		/// <summary>
		/// Its ROOMID carries the room being worked on between clicks: empty for a new room, the
		/// current row's id for modify or delete. After Update it is read back and stored in the
		/// row.
		/// </summary>
		private humanresource.business.bi.RoomBI roomBI=humanresource.business.ABusinessFactory.BusinessFactory.RoomBI;	
		private DataView bedDv;
		/// <summary>
		/// BedDataView is taken at load and again after new beds are inserted; CheckRoomBedNumber
		/// changes its RowFilter for each room shown.
		/// </summary>
		private humanresource.business.bi.BedBI bedBI=humanresource.business.ABusinessFactory.BusinessFactory.BedBI;	


		private etier.business.bi.DepartmentBI _deptbi=BusinessFactory.DepartmentBI;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Read by UpdateButEnabled; set by new and modify, cleared by cancel and by a successful
		/// save.
		/// </summary>
		private bool isEdit=false; //是否处于编辑模式
		/// <summary>
		/// Set when a delete or cancel leaves no rooms, so the next new add runs CheckDataViewCount
		/// again first.
		/// </summary>
		private bool iscancel=false; //房间是否已被全部删除或取消
		private string dormitoryid ="";
		private string dormitoryname ="";
		/// <summary>
		/// Passed with dormitoryid to GetDormitoryRoom; stays null unless the caller sets
		/// DeptCondition.
		/// </summary>
		private string deptcondition=null; //部门条件

		//是否改变过数据信息
		private bool _isupdated=false;

		public RoomConfigForm()
		{
			InitializeComponent();
			roomBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.roomBI_FireBusinessError);
		    bedBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.bedBI_FireBusinessError);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RoomConfigForm));
			this.butCancel = new System.Windows.Forms.Button();
			this.butEixt = new System.Windows.Forms.Button();
			this.butSave = new System.Windows.Forms.Button();
			this.butdel = new System.Windows.Forms.Button();
			this.butmodify = new System.Windows.Forms.Button();
			this.butnewadd = new System.Windows.Forms.Button();
			this.dgRoomDetails = new etier.windows.ui.eTierDataGrid();
			this.grbInfo = new System.Windows.Forms.GroupBox();
			this.btnNewSelect = new System.Windows.Forms.Button();
			this.txtDeptname = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtHonor = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtEquipment = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtbednumber = new etier.windows.ui.eTierNumTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDormitory = new System.Windows.Forms.TextBox();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.txtRoomNo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgRoomDetails)).BeginInit();
			this.grbInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.SystemColors.Control;
			this.butCancel.Location = new System.Drawing.Point(256, 208);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "取消";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butEixt
			// 
			this.butEixt.BackColor = System.Drawing.SystemColors.Control;
			this.butEixt.Location = new System.Drawing.Point(400, 208);
			this.butEixt.Name = "butEixt";
			this.butEixt.Size = new System.Drawing.Size(64, 23);
			this.butEixt.TabIndex = 6;
			this.butEixt.Text = "退出";
			this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
			// 
			// butSave
			// 
			this.butSave.BackColor = System.Drawing.SystemColors.Control;
			this.butSave.Location = new System.Drawing.Point(328, 208);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(64, 23);
			this.butSave.TabIndex = 5;
			this.butSave.Text = "保存";
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// butdel
			// 
			this.butdel.BackColor = System.Drawing.SystemColors.Control;
			this.butdel.Location = new System.Drawing.Point(184, 208);
			this.butdel.Name = "butdel";
			this.butdel.Size = new System.Drawing.Size(64, 23);
			this.butdel.TabIndex = 3;
			this.butdel.Text = "删除";
			this.butdel.Click += new System.EventHandler(this.butdel_Click);
			// 
			// butmodify
			// 
			this.butmodify.BackColor = System.Drawing.SystemColors.Control;
			this.butmodify.Location = new System.Drawing.Point(112, 208);
			this.butmodify.Name = "butmodify";
			this.butmodify.Size = new System.Drawing.Size(64, 23);
			this.butmodify.TabIndex = 2;
			this.butmodify.Text = "修改";
			this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
			// 
			// butnewadd
			// 
			this.butnewadd.BackColor = System.Drawing.SystemColors.Control;
			this.butnewadd.Location = new System.Drawing.Point(40, 208);
			this.butnewadd.Name = "butnewadd";
			this.butnewadd.Size = new System.Drawing.Size(64, 23);
			this.butnewadd.TabIndex = 1;
			this.butnewadd.Text = "新增";
			this.butnewadd.Click += new System.EventHandler(this.butnewadd_Click);
			// 
			// dgRoomDetails
			// 
			this.dgRoomDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgRoomDetails.BackColor = System.Drawing.Color.GhostWhite;
			this.dgRoomDetails.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgRoomDetails.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgRoomDetails.CaptionForeColor = System.Drawing.Color.White;
			this.dgRoomDetails.DataMember = "";
			this.dgRoomDetails.FlatMode = true;
			this.dgRoomDetails.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgRoomDetails.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgRoomDetails.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgRoomDetails.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgRoomDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgRoomDetails.HeaderForeColor = System.Drawing.Color.Lavender;
			this.dgRoomDetails.LinkColor = System.Drawing.Color.Teal;
			this.dgRoomDetails.Location = new System.Drawing.Point(16, 240);
			this.dgRoomDetails.Name = "dgRoomDetails";
			this.dgRoomDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.dgRoomDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dgRoomDetails.ReadOnly = true;
			this.dgRoomDetails.ReportTitle = "";
			this.dgRoomDetails.RowHeaderColor = System.Drawing.Color.White;
			this.dgRoomDetails.RowHeaderColumnIndex = -1;
			this.dgRoomDetails.SelectionBackColor = System.Drawing.Color.Teal;
			this.dgRoomDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.dgRoomDetails.Size = new System.Drawing.Size(488, 216);
			this.dgRoomDetails.TabIndex = 7;
			this.dgRoomDetails.TableStyle = null;
			this.dgRoomDetails.UseToolTip = false;
			// 
			// grbInfo
			// 
			this.grbInfo.Controls.Add(this.btnNewSelect);
			this.grbInfo.Controls.Add(this.txtDeptname);
			this.grbInfo.Controls.Add(this.label7);
			this.grbInfo.Controls.Add(this.txtHonor);
			this.grbInfo.Controls.Add(this.label6);
			this.grbInfo.Controls.Add(this.txtEquipment);
			this.grbInfo.Controls.Add(this.label5);
			this.grbInfo.Controls.Add(this.txtbednumber);
			this.grbInfo.Controls.Add(this.label4);
			this.grbInfo.Controls.Add(this.txtDormitory);
			this.grbInfo.Controls.Add(this.txtdescription);
			this.grbInfo.Controls.Add(this.txtRoomNo);
			this.grbInfo.Controls.Add(this.label3);
			this.grbInfo.Controls.Add(this.label2);
			this.grbInfo.Controls.Add(this.label1);
			this.grbInfo.Location = new System.Drawing.Point(16, 0);
			this.grbInfo.Name = "grbInfo";
			this.grbInfo.Size = new System.Drawing.Size(488, 200);
			this.grbInfo.TabIndex = 0;
			this.grbInfo.TabStop = false;
			// 
			// btnNewSelect
			// 
			this.btnNewSelect.BackColor = System.Drawing.SystemColors.Control;
			this.btnNewSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnNewSelect.Image")));
			this.btnNewSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNewSelect.Location = new System.Drawing.Point(448, 16);
			this.btnNewSelect.Name = "btnNewSelect";
			this.btnNewSelect.Size = new System.Drawing.Size(24, 22);
			this.btnNewSelect.TabIndex = 17;
			this.btnNewSelect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnNewSelect.Click += new System.EventHandler(this.btnNewSelect_Click);
			// 
			// txtDeptname
			// 
			this.txtDeptname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDeptname.Location = new System.Drawing.Point(312, 16);
			this.txtDeptname.Name = "txtDeptname";
			this.txtDeptname.ReadOnly = true;
			this.txtDeptname.Size = new System.Drawing.Size(136, 21);
			this.txtDeptname.TabIndex = 15;
			this.txtDeptname.Text = "";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(248, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(66, 17);
			this.label7.TabIndex = 16;
			this.label7.Text = "所属部门：";
			// 
			// txtHonor
			// 
			this.txtHonor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtHonor.Location = new System.Drawing.Point(80, 120);
			this.txtHonor.MaxLength = 240;
			this.txtHonor.Multiline = true;
			this.txtHonor.Name = "txtHonor";
			this.txtHonor.Size = new System.Drawing.Size(392, 32);
			this.txtHonor.TabIndex = 13;
			this.txtHonor.Text = "";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 17);
			this.label6.TabIndex = 14;
			this.label6.Text = "荣    誉：";
			// 
			// txtEquipment
			// 
			this.txtEquipment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEquipment.Location = new System.Drawing.Point(80, 80);
			this.txtEquipment.MaxLength = 240;
			this.txtEquipment.Multiline = true;
			this.txtEquipment.Name = "txtEquipment";
			this.txtEquipment.Size = new System.Drawing.Size(392, 32);
			this.txtEquipment.TabIndex = 11;
			this.txtEquipment.Text = "";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 17);
			this.label5.TabIndex = 12;
			this.label5.Text = "设    备：";
			// 
			// txtbednumber
			// 
			this.txtbednumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtbednumber.Decimals = -1;
			this.txtbednumber.DecimalValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.txtbednumber.DoubleValue = 0;
			this.txtbednumber.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtbednumber.IntValue = 0;
			this.txtbednumber.Location = new System.Drawing.Point(312, 48);
			this.txtbednumber.Name = "txtbednumber";
			this.txtbednumber.Size = new System.Drawing.Size(160, 21);
			this.txtbednumber.TabIndex = 1;
			this.txtbednumber.Text = "0";
			this.txtbednumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(248, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(54, 17);
			this.label4.TabIndex = 10;
			this.label4.Text = "床位数：";
			// 
			// txtDormitory
			// 
			this.txtDormitory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDormitory.Location = new System.Drawing.Point(80, 16);
			this.txtDormitory.Name = "txtDormitory";
			this.txtDormitory.ReadOnly = true;
			this.txtDormitory.Size = new System.Drawing.Size(144, 21);
			this.txtDormitory.TabIndex = 3;
			this.txtDormitory.Text = "";
			// 
			// txtdescription
			// 
			this.txtdescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtdescription.Location = new System.Drawing.Point(80, 160);
			this.txtdescription.MaxLength = 5000;
			this.txtdescription.Multiline = true;
			this.txtdescription.Name = "txtdescription";
			this.txtdescription.Size = new System.Drawing.Size(392, 32);
			this.txtdescription.TabIndex = 2;
			this.txtdescription.Text = "";
			// 
			// txtRoomNo
			// 
			this.txtRoomNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRoomNo.Location = new System.Drawing.Point(80, 48);
			this.txtRoomNo.Name = "txtRoomNo";
			this.txtRoomNo.Size = new System.Drawing.Size(144, 21);
			this.txtRoomNo.TabIndex = 0;
			this.txtRoomNo.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 17);
			this.label3.TabIndex = 8;
			this.label3.Text = "备    注：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 7;
			this.label2.Text = "所属宿舍：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 17);
			this.label1.TabIndex = 6;
			this.label1.Text = "房 间 号：";
			// 
			// RoomConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(522, 472);
			this.Controls.Add(this.grbInfo);
			this.Controls.Add(this.dgRoomDetails);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butEixt);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.butdel);
			this.Controls.Add(this.butmodify);
			this.Controls.Add(this.butnewadd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RoomConfigForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "房间资料配置";
			this.Load += new System.EventHandler(this.RoomConfigForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgRoomDetails)).EndInit();
			this.grbInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Must be set before the form loads: Load reads it to fetch rooms, and Save writes it to
		/// each saved room.
		/// </summary>
		public string DormitoryID
		{
			get{return dormitoryid;}
			set{dormitoryid=value;}
		}
		/// <summary>
		/// Only displayed in the read-only dormitory box and in the duplicate room message.
		/// </summary>
		public string DormitoryName
		{
			get{return dormitoryname;}
			set{dormitoryname=value;}
		}
		public string DeptCondition
		{
			get{return deptcondition;}
			set{deptcondition=value;}
		}

		//是否改变过数据
		public bool IsUpdated
		{
			// True after any successful save or delete, so the caller knows to refresh its own
			// data.
			get{return _isupdated;}
			set{_isupdated=value;}
		}

		/// <summary>
		/// 更新按钮的状态
		/// </summary>
		private void UpdateButEnabled()
		{			
			// While editing, the grid and the list buttons are locked so the current position
			// cannot move while the bound boxes hold unsaved values; Save and Cancel are the only
			// way out.
			if(isEdit)
			{
				this.butnewadd.Enabled=false;
				this.butmodify.Enabled=false;
				this.butdel.Enabled=false;
				this.butSave.Enabled=true;
				this.butCancel.Enabled=true;
				this.grbInfo.Enabled=true;
				this.dgRoomDetails.Enabled=false;
			}
			else
			{		
				this.butnewadd.Enabled=true;
				this.butmodify.Enabled=true;
				this.butdel.Enabled=true;
				this.butSave.Enabled=false;
				this.butCancel.Enabled=false;
				this.grbInfo.Enabled=false;
				this.dgRoomDetails.Enabled=true;
			}
		}
		/// <summary>
		/// Binds four boxes to the current row of roomDv. The bed count and department boxes are
		/// not bound; CheckRoomBedNumber and the position handler fill them. Call this once,
		/// because WinForms rejects a second binding of the same property.
		/// </summary>
		private void Bindtext()
		{
			txtRoomNo.DataBindings.Add("Text",roomDv,"roomno");
			txtdescription.DataBindings.Add("Text",roomDv,"description");
			txtEquipment.DataBindings.Add("Text",roomDv,"equipment");
			txtHonor.DataBindings.Add("Text",roomDv,"honor");
		}
		/// <summary>
		/// 检查容器的列数,为了查询出来后,能确定用户编辑进去以后不在显示查询的信息.
		/// </summary>
		private void CheckDataViewCount()
		{
			if(roomDv.Count==0)
			{
				this.dgRoomDetails.ReadOnly=false;
			}
			else
			{
				this.dgRoomDetails.ReadOnly=true;
			}
		}
		/// <summary>
		/// 数据合法性的检查
		/// </summary>
		/// <returns></returns>
		private bool TextCheck()
		{
			// An empty room number is rejected before anything is committed to the row.
			if (this.txtRoomNo.Text.Length==0)
			{
				MessageBox.Show("房间号不能为空,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtRoomNo.Focus();
				return false;
			}

			DataView templateDv = roomDv;
			// Pushes the text box value into the current row first, so the row being edited is
			// counted too. That is why more than one match means another room already has this
			// number. Committing a new row raises PositionChanged under Mono, whose
			// CheckRoomBedNumber sets the bed count box to "0", so the count typed is put back.
			string bednumber=this.txtbednumber.Text;
			this.BindingContext[templateDv].EndCurrentEdit();
			this.txtbednumber.Text=bednumber;
			// Single quotes are doubled for the Select expression: A'1 becomes roomno='A''1'.
			string condition = "roomno='"+ this.txtRoomNo.Text.Replace("'","''")+"' ";
			// Table.Select searches the whole table, not the view. Example: an existing 101 and a
			// new row typed 101 give two matches and are rejected.
			if(templateDv.Table.Select(condition).Length > 1)
			{
				MessageBox.Show("["+"宿舍："+this.txtDormitory.Text+" 房间编号:"+
					this.txtRoomNo.Text+"] 已存在,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtRoomNo.Focus();
				// Clears the duplicate number from the committed row so it does not stay in the
				// table.
				templateDv[this.BindingContext[templateDv].Position]["roomno"]="";
				return false;
			}
			return true;
		}

		/// <summary>
		/// CheckRoomBedNumber (检查一个房间的床位数,如果不存在床位则床位数可修改)
		/// </summary>
		private void CheckRoomBedNumber()
		{
			try
			{
				// With no rooms the bed box is left as it is.
				if(roomDv.Count >0)
				{
					string roomid=roomDv[this.BindingContext[roomDv].Position]["roomid"].ToString();					
					// A new, unsaved row has an empty roomid, so this filter matches only beds
					// with an empty room id.
					string condition="roomid ='"+roomid+"'" ;
					bedDv.RowFilter=condition;

					// A room with beds shows their count and locks the box. Three bed rows show a
					// read-only "3", so the count can only be typed for rooms without beds.
					if(bedDv.Count > 0)
					{
						this.txtbednumber.Text=bedDv.Count.ToString();
						this.txtbednumber.ReadOnly=true;
					}
					else
					{
						// No beds: the box is unlocked and reset, and Save will create as many
						// beds as are typed.
						this.txtbednumber.ReadOnly=false;
						this.txtbednumber.Text="0";
					}
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		
		#region Event
		/// <summary>
		/// 退  出
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butEixt_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		//business interface FireBusinessError
		private void roomBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// 窗体加载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RoomConfigForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The bed view holds all beds; it is narrowed per room later, not here.
				roomDv=roomBI.GetDormitoryRoom(deptcondition,dormitoryid);
				dgRoomDetails.DataSource=roomDv;

				bedDv=bedBI.BedDataView;

				//初始化按钮状态
				UpdateButEnabled();
				//绑定文本框
				Bindtext();

				// Filled once, because this box is not bound to the room rows.
				txtDormitory.Text=this.dormitoryname;
				//检查房间信息
				CheckDataViewCount();

				//如果此宿舍没房间，不允许修改房间
				if(roomDv != null && roomDv.Count==0)
				{
					// New rooms can still be added while the grid is disabled.
					this.dgRoomDetails.Enabled=false;
				}
				else
				{
					//检查床位数量
					CheckRoomBedNumber();
				}

				//房间绑定事件
				this.BindingContext[roomDv].PositionChanged +=new EventHandler(RoomConfigForm_PositionChanged);
				// Mono raises only CurrentChanged when the current room leaves the list (删除, 取消 of a new room).
				this.BindingContext[roomDv].CurrentChanged +=new EventHandler(RoomConfigForm_PositionChanged);
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		//agreeBusinessInterface FireBusinssError
		private void lgdgingBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		//dormitoryBusinessInterface FireBusinessError
		private void dormitoryBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// 新  增
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
			isEdit=true;
			UpdateButEnabled();

			// The row's roomid stays empty until a save succeeds, which is how Cancel knows to
			// remove the row instead of reverting it.
			roomBI.ROOMID="";

			//新增的处理 当你从前死删除了数据的处理
			if(iscancel)
			{
                CheckDataViewCount();
			}
			// Mono's grid fails on the first room of an empty list and the handlers after it (the boxes, the bed count) do
			// not run: the list is refreshed once that room is there.
			bool first=roomDv.Count==0;
			roomDv.AddNew();
			if(first) ((CurrencyManager)this.BindingContext[roomDv]).Refresh();
			// AddNew appends at the end, so this moves the bound boxes to the new row, which
			// raises PositionChanged and leaves an editable bed count of 0.
			this.BindingContext[roomDv].Position=roomDv.Count-1;

			this.txtRoomNo.Focus(); //让光标照顾房间红

			//检查房间信息
			CheckDataViewCount();            
		}

		/// <summary>
		/// 修  改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			// Does nothing when the list is empty.
			if(roomDv.Count >0)
			{
				isEdit=true;
				UpdateButEnabled();
				dgRoomDetails.Enabled=false;				
				// Points Update at this room so saving changes it in place.
				roomBI.ROOMID=roomDv[this.BindingContext[roomDv].Position]["roomid"].ToString();
				this.txtRoomNo.Focus(); //让光标照顾房间红
			}
		}

		/// <summary>
		/// 删  除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butdel_Click(object sender, System.EventArgs e)
		{
			if(roomDv.Count>0)
			{
				// Held before deletion, because deleting the row moves the current position.
				DataRowView rowView=roomDv[this.BindingContext[roomDv].Position];
				roomBI.ROOMID=rowView["roomid"].ToString();

				// GetEmployeeCount uses the ROOMID set just above; only a room with nobody living
				// in it is deleted.
				if(roomBI.GetEmployeeCount() ==0)
				{
					if(roomBI.Delete())
					{
						_isupdated=true;
						// The row is removed locally only after the backend delete succeeds.
						rowView.Delete();
					}
					if(roomDv.Count==0)
					{
						this.iscancel=true;
					}
				}
				else
				{
					MessageBox.Show("此房间已有员工入住,不能删除！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}                
			}
		}

		/// <summary>
		/// 取  消
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			isEdit=false;
			UpdateButEnabled();

			// An empty roomid means the row was never saved, so it is dropped. Otherwise
			// RejectChanges restores the values as loaded or last accepted.
			string roomid =roomDv[this.BindingContext[roomDv].Position]["roomid"].ToString();

			if(roomid.Length==0)
			{
				roomDv[this.BindingContext[roomDv].Position].Delete();
			}
			else
			{
				roomDv[this.BindingContext[roomDv].Position].Row.RejectChanges();
			}

			if(roomDv.Count==0)
			{
				this.iscancel=true;
			}
		}

		/// <summary>
		/// 保  存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butSave_Click(object sender, System.EventArgs e)
		{
			// TextCheck also commits the box values into the current row.
			if(TextCheck())
			{
				roomBI.ROOMNO=this.txtRoomNo.Text;
				roomBI.DORMITORYID=dormitoryid;
				roomBI.DESCRIPTION=this.txtdescription.Text;
				roomBI.BEDNUMBER=this.txtbednumber.Text;
				roomBI.EQUIPMENT=this.txtEquipment.Text;
				roomBI.HONOR=this.txtHonor.Text;
				// The department comes from the row, where btnNewSelect_Click puts it, not from a
				// text box.
				roomBI.DEPTID=roomDv[this.BindingContext[roomDv].Position]["deptid"].ToString();

				if(roomBI.Update())
				{
					_isupdated=true;

					//保存房间时要检测床位是否已保存
					if(!this.txtbednumber.ReadOnly)
					{
						// Beds are made only when the box was editable, meaning the room had none.
						// Typing 3 inserts 1号床, 2号床 and 3号床 for this room.
						for(int i=0 ;i< Convert.ToInt16(this.txtbednumber.Text);i++)
						{
							bedBI.BEDNO=(i+1).ToString() +"号床";
							bedBI.ROOMID=roomBI.ROOMID;
							bedBI.Insert(); 
						}
						// The beds made are counted by CheckRoomBedNumber once the room's id is in its row.
						bedBI.ROOMID=null;
						bedDv=bedBI.BedDataView;
					}
					MessageBox.Show("更新成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);				

					// Storing the id makes a later Cancel revert the row instead of deleting it,
					// and lets CheckRoomBedNumber find the new beds.
					roomDv[this.BindingContext[roomDv].Position]["roomid"]=roomBI.ROOMID;
					roomDv[this.BindingContext[roomDv].Position]["bednumber"]=roomBI.BEDNUMBER;
					roomDv[this.BindingContext[roomDv].Position].EndEdit();

					isEdit=false;
					UpdateButEnabled();

					//提交修改
					roomDv[this.BindingContext[roomDv].Position].Row.AcceptChanges();
					CheckRoomBedNumber();
				}
			}
		}

		/// <summary>
		/// 床位的填命周期报错事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bedBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// 房间的移动事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RoomConfigForm_PositionChanged(object sender, EventArgs e)
		{
			// The last room gone (删除, 取消 of a new room), no room is shown: the list swallows a throw here and keeps its change from the grid.
			if(roomDv.Count==0) return;
			// The department name is looked up for each row. If Retrieve fails, the box keeps the
			// previous room's name.
			string deptid=roomDv[this.BindingContext[roomDv].Position]["deptid"].ToString();
			if(deptid.Length > 0)
			{
				_deptbi.IDValue=deptid;
				if(_deptbi.Retrieve())
				{
					txtDeptname.Text=_deptbi.DEPTNAME;
				}
			}
			else
			{
				txtDeptname.Text="";
			}

			// Refreshes the bed count and its lock for the room now shown.
			CheckRoomBedNumber();
		}

		/// <summary>
		/// 显示部门树
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNewSelect_Click(object sender, EventArgs e)
		{
			// Modal: the code below runs after the picker closes.
			SelectDepartmentForm _deptselectfrm=new  SelectDepartmentForm();
			_deptselectfrm.ShowDialog();
			if(_deptselectfrm.IsSelected)
			{
				this.txtDeptname.Text=_deptselectfrm.DeptName;
				// The chosen id goes into the current row and is saved with the next Save. The
				// button sits in grbInfo, which is enabled only while editing.
				roomDv[this.BindingContext[roomDv].Position]["deptid"]=_deptselectfrm.DeptID;
			}
		}
		#endregion
	}
}
