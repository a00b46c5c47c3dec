/*
 * Edits the beds of one room in a dialog. The caller sets RoomID and RoomNo before showing it. On
 * load, the form asks the bed business object for that room's bed DataView and binds it to the
 * grid and to two text boxes. An edit flag switches which buttons are enabled. New, modify,
 * delete, cancel and save all act on the row at the binding context's current position: they copy
 * its values into the business object, then call Delete or Update. IsUpdated becomes true after a
 * successful delete or save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
using etier.business;
namespace HumanResource
{
	public class BedConfigForm : System.Windows.Forms.Form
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
		private System.Windows.Forms.TextBox txtRoomID;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.TextBox txtDormitory;
		private DataView bedDv;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Shared business object whose ROOMID, BEDID, BEDNO and DESCRIPTION properties are set
		/// before BedDataView, Delete or Update are used.
		/// </summary>
		private BedBI bedBI = BusinessFactory.BedBI;
		/// <summary>
		/// True from New or Modify until Save succeeds or Cancel runs; UpdateButEnabled and
		/// CheckDataViewCount read it.
		/// </summary>
		bool isEdit=false;
		/// <summary>
		/// Set when the view becomes empty after a delete or a cancel; it is read only by the New
		/// handler.
		/// </summary>
		bool iscancel = false;
		private string roomno="";//宿舍号码
		private string roomid="";//页面上获得的宿舍的id
		/// <summary>
		/// Becomes true after any successful delete or save, so the caller can tell through
		/// IsUpdated whether the data changed.
		/// </summary>
		private bool _isupdated=false;

		public BedConfigForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Errors raised by the business object during Delete or Update reach the user through
			// OnFireBusinessError.
			bedBI.FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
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
			this.butCancel = new System.Windows.Forms.Button();
			this.butEixt = new System.Windows.Forms.Button();
			this.butSave = new System.Windows.Forms.Button();
			this.butdel = new System.Windows.Forms.Button();
			this.butmodify = new System.Windows.Forms.Button();
			this.butnewadd = new System.Windows.Forms.Button();
            this.dgRoomDetails = new etier.windows.ui.eTierDataGrid();
			this.grbInfo = new System.Windows.Forms.GroupBox();
            this.txtDormitory = new System.Windows.Forms.TextBox();
            this.txtdescription = new System.Windows.Forms.TextBox();
            this.txtRoomID = new System.Windows.Forms.TextBox();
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
            this.butCancel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.butCancel.Location = new System.Drawing.Point(288, 112);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(64, 23);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "取消";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butEixt
            // 
            this.butEixt.BackColor = System.Drawing.SystemColors.Control;
            this.butEixt.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.butEixt.Location = new System.Drawing.Point(432, 112);
            this.butEixt.Name = "butEixt";
            this.butEixt.Size = new System.Drawing.Size(64, 23);
            this.butEixt.TabIndex = 5;
            this.butEixt.Text = "退出";
            this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
            // 
            // butSave
            // 
            this.butSave.BackColor = System.Drawing.SystemColors.Control;
            this.butSave.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.butSave.Location = new System.Drawing.Point(360, 112);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(64, 23);
            this.butSave.TabIndex = 4;
            this.butSave.Text = "保存";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // butdel
            // 
            this.butdel.BackColor = System.Drawing.SystemColors.Control;
            this.butdel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.butdel.Location = new System.Drawing.Point(216, 112);
            this.butdel.Name = "butdel";
            this.butdel.Size = new System.Drawing.Size(64, 23);
            this.butdel.TabIndex = 2;
            this.butdel.Text = "删除";
            this.butdel.Click += new System.EventHandler(this.butdel_Click);
            // 
            // butmodify
            // 
            this.butmodify.BackColor = System.Drawing.SystemColors.Control;
            this.butmodify.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.butmodify.Location = new System.Drawing.Point(144, 112);
            this.butmodify.Name = "butmodify";
            this.butmodify.Size = new System.Drawing.Size(64, 23);
            this.butmodify.TabIndex = 1;
            this.butmodify.Text = "修改";
            this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
            // 
            // butnewadd
            // 
            this.butnewadd.BackColor = System.Drawing.SystemColors.Control;
            this.butnewadd.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.butnewadd.Location = new System.Drawing.Point(72, 112);
            this.butnewadd.Name = "butnewadd";
            this.butnewadd.Size = new System.Drawing.Size(64, 23);
            this.butnewadd.TabIndex = 0;
            this.butnewadd.Text = "新增";
            this.butnewadd.Click += new System.EventHandler(this.butnewadd_Click);
            // 
            // dgRoomDetails
            // 
            this.dgRoomDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite;
            this.dgRoomDetails.BackColor = System.Drawing.Color.GhostWhite;
            this.dgRoomDetails.BackgroundColor = System.Drawing.Color.Lavender;
            this.dgRoomDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.dgRoomDetails.Location = new System.Drawing.Point(16, 144);
            this.dgRoomDetails.Name = "dgRoomDetails";
            this.dgRoomDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
            this.dgRoomDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
            this.dgRoomDetails.ReadOnly = true;
            this.dgRoomDetails.SelectionBackColor = System.Drawing.Color.Teal;
            this.dgRoomDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
            this.dgRoomDetails.Size = new System.Drawing.Size(488, 216);
            this.dgRoomDetails.TabIndex = 0;
            // 
            // grbInfo
            // 
            this.grbInfo.Controls.Add(this.txtDormitory);
            this.grbInfo.Controls.Add(this.txtdescription);
            this.grbInfo.Controls.Add(this.txtRoomID);
            this.grbInfo.Controls.Add(this.label3);
            this.grbInfo.Controls.Add(this.label2);
            this.grbInfo.Controls.Add(this.label1);
            this.grbInfo.Location = new System.Drawing.Point(16, 0);
            this.grbInfo.Name = "grbInfo";
            this.grbInfo.Size = new System.Drawing.Size(488, 104);
            this.grbInfo.TabIndex = 28;
            this.grbInfo.TabStop = false;
            // 
            // txtDormitory
            // 
            this.txtDormitory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDormitory.Location = new System.Drawing.Point(328, 24);
            this.txtDormitory.Name = "txtDormitory";
            this.txtDormitory.ReadOnly = true;
            this.txtDormitory.Size = new System.Drawing.Size(144, 21);
            this.txtDormitory.TabIndex = 9;
            this.txtDormitory.Text = "";
            // 
            // txtdescription
            // 
            this.txtdescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdescription.Location = new System.Drawing.Point(80, 64);
            this.txtdescription.MaxLength = 240;
            this.txtdescription.Name = "txtdescription";
            this.txtdescription.Size = new System.Drawing.Size(392, 21);
            this.txtdescription.TabIndex = 2;
            this.txtdescription.Text = "";
            // 
            // txtRoomID
            // 
            this.txtRoomID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRoomID.Location = new System.Drawing.Point(80, 22);
            this.txtRoomID.Name = "txtRoomID";
            this.txtRoomID.Size = new System.Drawing.Size(144, 21);
            this.txtRoomID.TabIndex = 0;
            this.txtRoomID.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "备    注：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(264, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "所属房间：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "床位号：";
            // 
            // BedConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(522, 375);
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
            this.Name = "BedConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "床位资料配置";
            this.Load += new System.EventHandler(this.RoomConfigForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRoomDetails)).EndInit();
            this.grbInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		public string RoomNo
		{
			get{return roomno;}
			set{roomno=value;}
		}
		public string RoomID
		{
			get{return roomid;}
			set{roomid=value;}
		}
		public bool IsUpdated
		{
			get{return _isupdated;}
			set{_isupdated=value;}
		}
		/// <summary>
		/// In edit mode only Save, Cancel and the input group are usable and the grid is locked;
		/// outside edit mode it is the reverse. CheckDataViewCount runs last and can still disable
		/// the grid when the view is empty.
		/// </summary>
		private void UpdateButEnabled()
		{
			if (isEdit)  //修改状态的按钮设置
			{
				this.butnewadd.Enabled = false;
				this.butmodify.Enabled = false;
				this.butdel.Enabled = false;
				this.butSave.Enabled = true;
				this.butCancel.Enabled = true;
				this.grbInfo.Enabled = true;
				this.dgRoomDetails.Enabled = false;
			}
			else //非修改状态按钮的设置
			{
				this.butnewadd.Enabled = true;
				this.butmodify.Enabled = true;
				this.butdel.Enabled = true;
				this.butSave.Enabled = false;
				this.butCancel.Enabled = false;
				this.grbInfo.Enabled = false;
				this.dgRoomDetails.Enabled = true;
			}
			CheckDataViewCount();
		}
		private void  BindingDgDeils() //绑定DataGrid
		{
			this.dgRoomDetails.CaptionText = "床位信息";
			// The table style is created only on the first binding, and its MappingName must equal
			// the table name for the grid to apply it; later code always addresses style index 0.
			if(this.dgRoomDetails.TableStyles.Count<=0)
			{
				DataGridTableStyle ts=new DataGridTableStyle();
				ts.MappingName=this.bedDv.Table.TableName;
				this.dgRoomDetails.TableStyles.Add(ts);
			}
			this.dgRoomDetails.TableStyles[0].AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dgRoomDetails.TableStyles[0].BackColor = System.Drawing.Color.WhiteSmoke;
			this.dgRoomDetails.TableStyles[0].ForeColor=System.Drawing.Color.MidnightBlue;
			this.dgRoomDetails.TableStyles[0].GridLineColor = System.Drawing.Color.Gainsboro;
			this.dgRoomDetails.TableStyles[0].HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgRoomDetails.TableStyles[0].HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dgRoomDetails.TableStyles[0].SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dgRoomDetails.TableStyles[0].SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			
			// A width of 0 hides a column, so only bedno and description are visible. Each name
			// must match a column of the bed table, or the indexer yields no style to set.
			dgRoomDetails.TableStyles[0].GridColumnStyles["bedid"].Width= 0;
			dgRoomDetails.TableStyles[0].GridColumnStyles["bedno"].Width= 150;
			dgRoomDetails.TableStyles[0].GridColumnStyles["bedno"].NullText="";
			dgRoomDetails.TableStyles[0].GridColumnStyles["startdate"].Width= 0;
			dgRoomDetails.TableStyles[0].GridColumnStyles["description"].Width= 200;
			dgRoomDetails.TableStyles[0].GridColumnStyles["bedstatus"].Width= 0;
			dgRoomDetails.TableStyles[0].GridColumnStyles["description"].NullText="";
			dgRoomDetails.TableStyles[0].GridColumnStyles["roomid"].Width= 0;
			dgRoomDetails.TableStyles[0].GridColumnStyles["employeeid"].Width= 0;
		}
		
		private void Bindtext()//绑定textbox
		{
			// The bed number text box is bound to bedno despite its name. Bindings are added only
			// once, from Load.
			txtRoomID.DataBindings.Add("Text",bedDv,"bedno");
			txtdescription.DataBindings.Add("Text",bedDv,"description");
		}
		private bool TextCheck()
		{
			if(this.txtRoomID.Text.Trim().Length==0)
			{
				MessageBox.Show("房间号不能为空,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtRoomID.Focus();
				return false;
			}
			
			DataView dataview=this.bedDv;
			// EndCurrentEdit pushes the typed value into the row first, so the Select below sees
			// it. The limit is >1 because the edited row matches itself: with an existing "A1" and
			// a new row typed "A1", two rows match and the save is refused.
			this.BindingContext[dataview].EndCurrentEdit();
			// Single quotes are doubled so the typed number stays a literal in the DataTable
			// filter expression.
			string sqlstr="bedno='"+this.txtRoomID.Text.Replace("'","''")+"' ";
			if(dataview.Table.Select(sqlstr).Length>1)
			{
				MessageBox.Show("[宿舍："+this.txtDormitory.Text+" 房间编号:"+this.txtRoomID.Text+" 床位编号："+this.txtRoomID.Text+"] 已存在,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtRoomID.Focus();
				// Blanks the duplicate bed number in the current row, so the user must enter a new
				// one.
				dataview[this.BindingContext[dataview].Position]["bedno"]="";
				return false;
			}
			return true;
		}
		private void CheckDataViewCount()
		{
			// An empty view leaves nothing to select, so the grid is disabled; otherwise it is
			// read-only and enabled only outside edit mode.
			if (this.bedDv.Count == 0) //彻底记录数为零的时候
			{
				this.dgRoomDetails.ReadOnly=false;
				this.dgRoomDetails.Enabled=false;
			}
			else
			{
				this.dgRoomDetails.ReadOnly=true;
				this.dgRoomDetails.Enabled=!isEdit;
			}

		}
		private void butEixt_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)  //通用错误处理
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		private void RoomConfigForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// ROOMID has to be set before BedDataView is read, so that the view holds this
				// room's beds.
				this.bedBI.ROOMID=roomid;
				bedDv = bedBI.BedDataView;  
				dgRoomDetails.DataSource = bedDv;
				txtDormitory.Text= roomno;
				BindingDgDeils(); //填充DataGrid
				UpdateButEnabled();//设置按钮的可用状态
				Bindtext();//填充相应文本框的值
				CheckDataViewCount();
				if(bedDv!=null && bedDv.Count == 0)
				{
					this.dgRoomDetails.Enabled=false;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		
		}
		
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
			isEdit=true;
			UpdateButEnabled();	  //刷新按钮状态
			this.bedBI.BEDID="";
			if (iscancel)
			{
				CheckDataViewCount();
			}
			// AddNew appends a row. Moving the position to the last index points the bound text
			// boxes at it: with 3 beds, the new row sits at index 3.
			bedDv.AddNew();
			this.BindingContext[bedDv].Position = bedDv.Count-1; //去到最后一条记录
			txtRoomID.Focus();
			CheckDataViewCount();
		}
		
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			if (bedDv.Count > 0)
			{
				isEdit=true;
				UpdateButEnabled();
				// The current row's bedid is handed to the business object so that the later
				// Update targets this bed.
				this.bedBI.BEDID=this.bedDv[this.BindingContext[bedDv].Position]["bedid"].ToString();
				txtRoomID.Focus();
			}

		}
		
		private void butdel_Click(object sender, System.EventArgs e)
		{
			if (bedDv.Count > 0)
			{
				string employeeid=this.bedDv[this.BindingContext[bedDv].Position]["employeeid"].ToString();
				// A bed with a non-empty employeeid is occupied and cannot be deleted.
				if(employeeid.Length==0)
				{
					this.bedBI.BEDID = this.bedDv[this.BindingContext[bedDv].Position]["bedid"].ToString();

					if(bedBI.Delete())
					{
						this._isupdated=true;
						// The row leaves the view only after the business delete has succeeded.
						bedDv[this.BindingContext[bedDv].Position].Delete();
					}
					if (bedDv.Count==0)
					{
						iscancel = true;
						return;
					}
				}
				else
				{
					MessageBox.Show("此床位已经有人住，请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Question);
				}
			}

		}
		
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			isEdit=false;
			UpdateButEnabled();
			// This local holds the current row's bedid. An empty value marks a row added by New
			// and never saved, so that row is removed; a saved row instead has its pending edits
			// rejected.
			string roomid=this.bedDv[this.BindingContext[bedDv].Position]["bedid"].ToString();
			if (roomid.Length == 0)
			{
				bedDv[this.BindingContext[bedDv].Position].Delete();
			}
			else
			{
				bedDv[this.BindingContext[bedDv].Position].Row.RejectChanges();
			}
			if (bedDv.Count == 0)
			{
				iscancel = true;
			}

		}
		
		private void butSave_Click(object sender, System.EventArgs e)
		{
			if(TextCheck())
			{
				this.bedBI.ROOMID=this.txtRoomID.Text;
				this.bedBI.DESCRIPTION=this.txtdescription.Text;
				// ROOMID ends up as the form's room id because this assignment comes last; BEDNO
				// takes the typed bed number.
				this.bedBI.ROOMID=this.roomid;
				this.bedBI.BEDNO=this.txtRoomID.Text;
				if(bedBI.Update())//保存
				{
					_isupdated=true;
					this.BindingContext[this.bedDv].EndCurrentEdit();
					// The BEDID held by the business object after Update is written into the row,
					// so a later Cancel or Modify sees a non-empty bedid.
					this.bedDv[this.BindingContext[this.bedDv].Position]["bedid"] = this.bedBI.BEDID; 
					isEdit=false;
					UpdateButEnabled();
					MessageBox.Show("更新成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					// Accepting the changes here means a later Cancel's RejectChanges restores
					// these saved values rather than older ones.
					bedDv[this.BindingContext[bedDv].Position].Row.AcceptChanges();
				}
			}
		}
	}
}
