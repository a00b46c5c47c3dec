/*
 * Shows a dialog for creating or editing one room's fee record for one month. The record holds
 * water and electricity meter readings, unit prices, computed fees, a management fee and a note.
 * On Load the form hooks business error events and locks the month picker and room selector
 * according to ID and RoomID, so callers set those, plus RoomName and DormName, before showing it.
 * It then fills in prices, allowances and start readings, and lets a stored record overwrite them.
 * Leaving a meter or price box recomputes that fee, and OK checks for a duplicate before saving
 * through the room-fees business object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HumanResource
{
	public class RoomFeesEditForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtRoom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDorm;
		private System.Windows.Forms.Label label3;
		private etier.windows.ui.eTierNumTextBox txtWaterStart;
		private System.Windows.Forms.Label label4;
		private etier.windows.ui.eTierNumTextBox txtWaterEnd;
		private etier.windows.ui.eTierNumTextBox txtWaterPrice;
		private System.Windows.Forms.Label label5;
		private etier.windows.ui.eTierNumTextBox txtWaterFees;
		private System.Windows.Forms.Label label6;
		private etier.windows.ui.eTierNumTextBox txtElecFees;
		private System.Windows.Forms.Label label7;
		private etier.windows.ui.eTierNumTextBox txtElecPrice;
		private System.Windows.Forms.Label label8;
		private etier.windows.ui.eTierNumTextBox txtElecEnd;
		private System.Windows.Forms.Label label9;
		private etier.windows.ui.eTierNumTextBox txtElecStart;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnSetInitial;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.DateTimePicker dtpMonth;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label11;
		private etier.windows.ui.eTierNumTextBox txtManageFees;

		/// <summary>
		/// Null or empty means a new record. A non-empty value means editing: the month picker is
		/// locked, the duplicate check is skipped and month changes no longer reload start
		/// readings.
		/// </summary>
		private string _id = null;
		private string _roomid = null;


		/// <summary>
		/// One instance serves loading, the duplicate count and the save, so its properties hold
		/// whatever the last of those set.
		/// </summary>
		private humanresource.business.bi.RoomFeesBI _roomfeesbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateRoomFeesBI();
		private etier.business.bi.SystemParamBI _systembi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		private humanresource.business.bi.RoomBI _roombi = humanresource.business.ABusinessFactory.BusinessFactory.RoomBI;

		/// <summary>
		/// Becomes true after any successful save and stays true even if the user keeps the dialog
		/// open.
		/// </summary>
		private bool _bUpdated = false;

		/// <summary>
		/// Free allowance in meter units, subtracted from usage before pricing; stays 0 when the
		/// system parameter is empty.
		/// </summary>
		private decimal _freewater = 0;
		private decimal _freeelec = 0;

		public RoomFeesEditForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (RoomFeesEditForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.dtpMonth = new System.Windows.Forms.DateTimePicker();
			this.label29 = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRoom = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDorm = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtWaterStart = new etier.windows.ui.eTierNumTextBox();
			this.txtWaterEnd = new etier.windows.ui.eTierNumTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtWaterPrice = new etier.windows.ui.eTierNumTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtWaterFees = new etier.windows.ui.eTierNumTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtElecFees = new etier.windows.ui.eTierNumTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtElecPrice = new etier.windows.ui.eTierNumTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtElecEnd = new etier.windows.ui.eTierNumTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtElecStart = new etier.windows.ui.eTierNumTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnSetInitial = new System.Windows.Forms.Button();
			this.btnSelect = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.txtManageFees = new etier.windows.ui.eTierNumTextBox();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(424, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			// 
			// dtpMonth
			// 
			this.dtpMonth.CustomFormat = "yyyy-MM";
			this.dtpMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpMonth.Location = new System.Drawing.Point(112, 48);
			this.dtpMonth.Name = "dtpMonth";
			this.dtpMonth.Size = new System.Drawing.Size(144, 21);
			this.dtpMonth.TabIndex = 47;
			this.dtpMonth.ValueChanged += new System.EventHandler(this.dtpMonth_ValueChanged);
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(32, 48);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(42, 17);
			this.label29.TabIndex = 51;
			this.label29.Text = "月份：";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(336, 272);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 67;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click_1);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(280, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 68;
			this.label1.Text = "房间：";
			// 
			// txtRoom
			// 
			this.txtRoom.Location = new System.Drawing.Point(360, 16);
			this.txtRoom.Name = "txtRoom";
			this.txtRoom.ReadOnly = true;
			this.txtRoom.Size = new System.Drawing.Size(88, 21);
			this.txtRoom.TabIndex = 69;
			this.txtRoom.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 70;
			this.label2.Text = "宿舍：";
			// 
			// txtDorm
			// 
			this.txtDorm.Location = new System.Drawing.Point(112, 16);
			this.txtDorm.Name = "txtDorm";
			this.txtDorm.ReadOnly = true;
			this.txtDorm.Size = new System.Drawing.Size(144, 21);
			this.txtDorm.TabIndex = 71;
			this.txtDorm.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 23);
			this.label3.TabIndex = 72;
			this.label3.Text = "用水月初值：";
			// 
			// txtWaterStart
			// 
			this.txtWaterStart.Decimals = -1;
			this.txtWaterStart.DecimalValue = new System.Decimal(new int[] {
																			   0,
																			   0,
																			   0,
																			   0});
			this.txtWaterStart.DoubleValue = 0;
			this.txtWaterStart.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtWaterStart.IntValue = 0;
			this.txtWaterStart.Location = new System.Drawing.Point(112, 80);
			this.txtWaterStart.Name = "txtWaterStart";
			this.txtWaterStart.ReadOnly = true;
			this.txtWaterStart.Size = new System.Drawing.Size(144, 21);
			this.txtWaterStart.TabIndex = 73;
			this.txtWaterStart.Text = "0";
			this.txtWaterStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtWaterStart.Leave += new System.EventHandler(this.txtWaterStart_Leave);
			// 
			// txtWaterEnd
			// 
			this.txtWaterEnd.Decimals = -1;
			this.txtWaterEnd.DecimalValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.txtWaterEnd.DoubleValue = 0;
			this.txtWaterEnd.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtWaterEnd.IntValue = 0;
			this.txtWaterEnd.Location = new System.Drawing.Point(360, 80);
			this.txtWaterEnd.Name = "txtWaterEnd";
			this.txtWaterEnd.Size = new System.Drawing.Size(144, 21);
			this.txtWaterEnd.TabIndex = 75;
			this.txtWaterEnd.Text = "0";
			this.txtWaterEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtWaterEnd.Leave += new System.EventHandler(this.txtWaterStart_Leave);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(280, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 23);
			this.label4.TabIndex = 74;
			this.label4.Text = "用水月末值：";
			// 
			// txtWaterPrice
			// 
			this.txtWaterPrice.Decimals = -1;
			this.txtWaterPrice.DecimalValue = new System.Decimal(new int[] {
																			   0,
																			   0,
																			   0,
																			   0});
			this.txtWaterPrice.DoubleValue = 0;
			this.txtWaterPrice.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtWaterPrice.IntValue = 0;
			this.txtWaterPrice.Location = new System.Drawing.Point(112, 112);
			this.txtWaterPrice.Name = "txtWaterPrice";
			this.txtWaterPrice.ReadOnly = true;
			this.txtWaterPrice.Size = new System.Drawing.Size(144, 21);
			this.txtWaterPrice.TabIndex = 77;
			this.txtWaterPrice.Text = "0";
			this.txtWaterPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtWaterPrice.Leave += new System.EventHandler(this.txtWaterStart_Leave);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(32, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 23);
			this.label5.TabIndex = 76;
			this.label5.Text = "水价：";
			// 
			// txtWaterFees
			// 
			this.txtWaterFees.Decimals = -1;
			this.txtWaterFees.DecimalValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.txtWaterFees.DoubleValue = 0;
			this.txtWaterFees.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtWaterFees.IntValue = 0;
			this.txtWaterFees.Location = new System.Drawing.Point(360, 112);
			this.txtWaterFees.Name = "txtWaterFees";
			this.txtWaterFees.Size = new System.Drawing.Size(144, 21);
			this.txtWaterFees.TabIndex = 79;
			this.txtWaterFees.Text = "0";
			this.txtWaterFees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(280, 112);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 23);
			this.label6.TabIndex = 78;
			this.label6.Text = "水费：";
			// 
			// txtElecFees
			// 
			this.txtElecFees.Decimals = -1;
			this.txtElecFees.DecimalValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.txtElecFees.DoubleValue = 0;
			this.txtElecFees.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtElecFees.IntValue = 0;
			this.txtElecFees.Location = new System.Drawing.Point(360, 176);
			this.txtElecFees.Name = "txtElecFees";
			this.txtElecFees.Size = new System.Drawing.Size(144, 21);
			this.txtElecFees.TabIndex = 87;
			this.txtElecFees.Text = "0";
			this.txtElecFees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(280, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 23);
			this.label7.TabIndex = 86;
			this.label7.Text = "电费：";
			// 
			// txtElecPrice
			// 
			this.txtElecPrice.Decimals = -1;
			this.txtElecPrice.DecimalValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.txtElecPrice.DoubleValue = 0;
			this.txtElecPrice.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtElecPrice.IntValue = 0;
			this.txtElecPrice.Location = new System.Drawing.Point(112, 176);
			this.txtElecPrice.Name = "txtElecPrice";
			this.txtElecPrice.ReadOnly = true;
			this.txtElecPrice.Size = new System.Drawing.Size(144, 21);
			this.txtElecPrice.TabIndex = 85;
			this.txtElecPrice.Text = "0";
			this.txtElecPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtElecPrice.Leave += new System.EventHandler(this.txtElecStart_Leave);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(32, 176);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 23);
			this.label8.TabIndex = 84;
			this.label8.Text = "电价：";
			// 
			// txtElecEnd
			// 
			this.txtElecEnd.Decimals = -1;
			this.txtElecEnd.DecimalValue = new System.Decimal(new int[] {
																			0,
																			0,
																			0,
																			0});
			this.txtElecEnd.DoubleValue = 0;
			this.txtElecEnd.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtElecEnd.IntValue = 0;
			this.txtElecEnd.Location = new System.Drawing.Point(360, 144);
			this.txtElecEnd.Name = "txtElecEnd";
			this.txtElecEnd.Size = new System.Drawing.Size(144, 21);
			this.txtElecEnd.TabIndex = 83;
			this.txtElecEnd.Text = "0";
			this.txtElecEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtElecEnd.Leave += new System.EventHandler(this.txtElecStart_Leave);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(280, 144);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 23);
			this.label9.TabIndex = 82;
			this.label9.Text = "用电月末值：";
			// 
			// txtElecStart
			// 
			this.txtElecStart.Decimals = -1;
			this.txtElecStart.DecimalValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.txtElecStart.DoubleValue = 0;
			this.txtElecStart.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtElecStart.IntValue = 0;
			this.txtElecStart.Location = new System.Drawing.Point(112, 144);
			this.txtElecStart.Name = "txtElecStart";
			this.txtElecStart.ReadOnly = true;
			this.txtElecStart.Size = new System.Drawing.Size(144, 21);
			this.txtElecStart.TabIndex = 81;
			this.txtElecStart.Text = "0";
			this.txtElecStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtElecStart.Leave += new System.EventHandler(this.txtElecStart_Leave);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(32, 144);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 23);
			this.label10.TabIndex = 80;
			this.label10.Text = "用电月初值：";
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(112, 208);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(392, 48);
			this.txtDesc.TabIndex = 90;
			this.txtDesc.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(32, 208);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 23);
			this.label12.TabIndex = 91;
			this.label12.Text = "备注：";
			// 
			// btnSetInitial
			// 
			this.btnSetInitial.Location = new System.Drawing.Point(32, 272);
			this.btnSetInitial.Name = "btnSetInitial";
			this.btnSetInitial.TabIndex = 92;
			this.btnSetInitial.Text = "设置初始值";
			this.btnSetInitial.Click += new System.EventHandler(this.btnSetInitial_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
			this.btnSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelect.Location = new System.Drawing.Point(448, 16);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(56, 23);
			this.btnSelect.TabIndex = 93;
			this.btnSelect.Text = "选择";
			this.btnSelect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(280, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 23);
			this.label11.TabIndex = 94;
			this.label11.Text = "物业费：";
			// 
			// txtManageFees
			// 
			this.txtManageFees.Decimals = -1;
			this.txtManageFees.DecimalValue = new System.Decimal(new int[] {
																			   0,
																			   0,
																			   0,
																			   0});
			this.txtManageFees.DoubleValue = 0;
			this.txtManageFees.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtManageFees.IntValue = 0;
			this.txtManageFees.Location = new System.Drawing.Point(360, 48);
			this.txtManageFees.Name = "txtManageFees";
			this.txtManageFees.Size = new System.Drawing.Size(144, 21);
			this.txtManageFees.TabIndex = 95;
			this.txtManageFees.Text = "0";
			this.txtManageFees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// RoomFeesEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(530, 311);
			this.Controls.Add(this.txtManageFees);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnSetInitial);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.txtDesc);
			this.Controls.Add(this.txtElecFees);
			this.Controls.Add(this.txtElecPrice);
			this.Controls.Add(this.txtElecEnd);
			this.Controls.Add(this.txtElecStart);
			this.Controls.Add(this.txtWaterFees);
			this.Controls.Add(this.txtWaterPrice);
			this.Controls.Add(this.txtWaterEnd);
			this.Controls.Add(this.txtWaterStart);
			this.Controls.Add(this.txtDorm);
			this.Controls.Add(this.txtRoom);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.label29);
			this.Controls.Add(this.dtpMonth);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RoomFeesEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "费用记录编辑";
			this.Load += new System.EventHandler(this.RoomFeesEditForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public string ID
		{
			set
			{
				_id = value;
			}
			get
			{
				return _id;
			}
		}

		public string RoomID
		{
			set
			{
				_roomid = value;
			}
			get
			{
				return _roomid;
			}
		}

		public string RoomName
		{
			set
			{
				txtRoom.Text = value;
			}
			get
			{
				return txtRoom.Text;
			}
		}

		public string DormName
		{
			set
			{
				txtDorm.Text = value;
			}
			get
			{
				return txtDorm.Text;
			}
		}

		public bool IsUpdated
		{
			set
			{
				_bUpdated = value;
			}
			get
			{
				return _bUpdated;
			}
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted literal in the condition
		/// strings built below; null passes through unchanged.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void InitControls()
		{
			if (_id != null && _id.Length > 0)
			{
				dtpMonth.Enabled = false;
			}

			if (_roomid != null && _roomid.Length > 0)
			{
				btnSelect.Enabled = false;
			}
		}

		/// <summary>
		/// Defaults come first and a stored record overwrites them afterwards, so the order of
		/// these blocks decides which values win. btnSelect calls this again after a room is
		/// chosen.
		/// </summary>
		private void InitValues()
		{
			txtElecPrice.Text = _systembi.QueryValueByName("电费");
			// An empty price parameter becomes "0" so the fee handlers always have text to parse.
			if (txtElecPrice.Text.Length == 0)
			{
				txtElecPrice.Text = "0";
			}

			txtWaterPrice.Text = _systembi.QueryValueByName("水费");
			if (txtWaterPrice.Text.Length == 0)
			{
				txtWaterPrice.Text = "0";
			}

			string strTemp = _systembi.QueryValueByName("补贴水");
			if (strTemp != null && strTemp.Length > 0)
			{
				_freewater = decimal.Parse(strTemp);
			}

			strTemp = _systembi.QueryValueByName("补贴电");
			if (strTemp != null && strTemp.Length > 0)
			{
				_freeelec = decimal.Parse(strTemp);
			}


			// Start readings are looked up by room and the picker's "yyyy-MM" text, then replaced
			// below when an existing record is loaded.
			txtElecStart.Text = _roomfeesbi.GetInitialElecMeter(_roomid, dtpMonth.Text).ToString();
			txtWaterStart.Text = _roomfeesbi.GetInitialWaterMeter(_roomid, dtpMonth.Text).ToString();
			txtManageFees.Text = _roomfeesbi.GetManageFees(_roomid).ToString();
	
			if (_id != null && _id.Length > 0)
			{
				_roomfeesbi.IDValue = _id;
				if (_roomfeesbi.Retrieve())
				{
					txtDesc.Text = _roomfeesbi.DESCRIPTION;
					txtElecFees.Text = _roomfeesbi.ELECFEES;
					txtElecEnd.Text = _roomfeesbi.ELECMETEREND;
					txtElecStart.Text = _roomfeesbi.ELECMETERSTART;
					txtElecPrice.Text = _roomfeesbi.ELECPRICE;
					// The month is saved as "yyyy-MM" text, so "-01" makes it a full date to
					// parse (Mono's picker Text parses only its own "yyyy-MM" format). This fires
					// dtpMonth_ValueChanged, but _id is set at that point, so the stored start readings are kept.
					dtpMonth.Value = DateTime.Parse(_roomfeesbi.ROOMFEESMONTH + "-01");
					// The room comes from the stored record, so a caller that sets only ID still
					// saves against the correct room.
					_roomid = _roomfeesbi.ROOMID;
					txtWaterFees.Text = _roomfeesbi.WATERFEES;
					txtWaterEnd.Text = _roomfeesbi.WATERMETEREND;
					txtWaterStart.Text = _roomfeesbi.WATERMETERSTART;
					txtWaterPrice.Text = _roomfeesbi.WATERPRICE;
					txtManageFees.Text = _roomfeesbi.MANAGEFEES;
				}
			}
		}

		/// <summary>
		/// Only new records are checked: if any record already has this room and month text, a
		/// message is shown and false is returned.
		/// </summary>
		private bool ValidateValues()
		{
			if (_id == null || _id.Length <= 0)
			{
				string strCondition = "roomid='" + EscapeSql(RoomID) + "' and roomfeesmonth='" + EscapeSql(dtpMonth.Text) + "'";
				if (_roomfeesbi.GetCountByCondition(strCondition) > 0)
				{
					MessageBox.Show("这个月份此房间已经存在费用记录", "提示");
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Copies every field as text into the business object and returns the result of Update. It
		/// returns false without saving when the duplicate check fails.
		/// </summary>
		private bool UpdateValues()
		{
			if (ValidateValues())
			{
				_roomfeesbi.IDValue = _id;
				_roomfeesbi.DESCRIPTION = txtDesc.Text;
				_roomfeesbi.ELECFEES = txtElecFees.Text;
				_roomfeesbi.ELECMETEREND = txtElecEnd.Text;
				_roomfeesbi.ELECMETERSTART = txtElecStart.Text;
				_roomfeesbi.ELECPRICE = txtElecPrice.Text;
				_roomfeesbi.ROOMFEESMONTH = dtpMonth.Text;
				_roomfeesbi.ROOMID = _roomid;
				_roomfeesbi.WATERFEES = txtWaterFees.Text;
				_roomfeesbi.WATERMETEREND = txtWaterEnd.Text;
				_roomfeesbi.WATERMETERSTART = txtWaterStart.Text;
				_roomfeesbi.WATERPRICE = txtWaterPrice.Text;
				_roomfeesbi.MANAGEFEES = txtManageFees.Text;


				return _roomfeesbi.Update();
			}

			return false;
		}

		private void RoomFeesEditForm_Load(object sender, System.EventArgs e)
		{
			// Errors raised by the room-fees and system-parameter objects appear as a message box,
			// using ErrMsg as the text and OperateInfo as the caption.
			_roomfeesbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(_bi_FireBusinessError);
			_systembi.FireBusinessError += new etier.business.BusinessErrorEventHandler(_bi_FireBusinessError);

			// Controls are locked before values load, because both steps read the same _id and
			// _roomid.
			InitControls();
			InitValues();
		}

		private void _bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void btnOk_Click_1(object sender, System.EventArgs e)
		{
			if (UpdateValues())
			{
				_bUpdated = true;
				if (MessageBox.Show("房间费用记录保存成功，是否关闭", "保存", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.Close();
				}
			}
		}

		/// <summary>
		/// Shared by the Leave events of the water start, end and price boxes. Usage is end minus
		/// start minus the free allowance, and only positive usage is priced. Example: start 120,
		/// end 150, allowance 5, price 2 gives 25 × 2 = 50; usage of 0 or less shows "0".
		/// </summary>
		private void txtWaterStart_Leave(object sender, System.EventArgs e)
		{
			decimal startValue = decimal.Parse(txtWaterStart.Text);
			decimal endValue = decimal.Parse(txtWaterEnd.Text);
			decimal price = decimal.Parse(txtWaterPrice.Text);

			decimal fWaterValue = endValue - startValue - _freewater;
			if (fWaterValue > 0)
			{
				decimal fWaterFees = price * fWaterValue;
				txtWaterFees.Text = fWaterFees.ToString();
			}
			else
			{
				txtWaterFees.Text = "0";
			}

		}

		/// <summary>
		/// Electricity counterpart of the water handler, fed by the three electricity boxes.
		/// Example: start 300, end 310, allowance 20 gives negative usage, so the fee is "0".
		/// </summary>
		private void txtElecStart_Leave(object sender, System.EventArgs e)
		{
			decimal startValue = decimal.Parse(txtElecStart.Text);
			decimal endValue = decimal.Parse(txtElecEnd.Text);
			decimal price = decimal.Parse(txtElecPrice.Text);

			decimal fElecValue = endValue - startValue - _freeelec;
			if (fElecValue > 0)
			{
				decimal fElecFees = price * fElecValue;
				txtElecFees.Text = fElecFees.ToString();
			}
			else
			{
				txtElecFees.Text = "0";
			}

		}

		/// <summary>
		/// Also fires when InitValues sets the month of a stored record, but _id is already set
		/// then, so the stored start readings are kept.
		/// </summary>
		private void dtpMonth_ValueChanged(object sender, System.EventArgs e)
		{
			if (_id == null || _id.Length <= 0)
			{
				txtElecStart.Text = _roomfeesbi.GetInitialElecMeter(_roomid, dtpMonth.Text).ToString();
				txtWaterStart.Text = _roomfeesbi.GetInitialWaterMeter(_roomid, dtpMonth.Text).ToString();
			}
		}

		/// <summary>
		/// Only role "1" unlocks the start readings and prices for manual entry; for other roles
		/// the click has no effect.
		/// </summary>
		private void btnSetInitial_Click(object sender, System.EventArgs e)
		{
			if (etier.util.system.AppGlobalParams.loginBI.RoleID == "1")
			{
				txtElecStart.ReadOnly = false;
				txtWaterStart.ReadOnly = false;
				txtWaterPrice.ReadOnly = false;
				txtElecPrice.ReadOnly = false;
			}
		}

		/// <summary>
		/// Uses the first selected id and proceeds only when exactly one room row matches it.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			etier.windows.ui.eTierSelectDialog dlg = new etier.windows.ui.eTierSelectDialog();
			dlg.BusinessInterface = _roombi;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				System.Data.DataView dataview = _roombi.QueryByCondition("roomid='" + EscapeSql(dlg.SelectIDs[0]) + "'");
				if (dataview != null && dataview.Count == 1)
				{
					this.txtDorm.Text = dataview[0]["dormitoryname"].ToString();
					this.txtRoom.Text = dataview[0]["roomno"].ToString();

					this._roomid = dlg.SelectIDs[0];

					// Reloads prices, start readings and management fee for the new room,
					// replacing values already shown.
					InitValues();
				}
			}
		}



	}
}
