/*
 * Maintains dormitory records in a dialog. On load it fetches a dormitory view and a room view
 * from business objects, then binds the dormitory view to a read-only grid and four text boxes
 * that share the form's BindingContext position. The isEdit flag and UpdateButEnabled switch the
 * form between a browse mode and an edit mode. Add and modify set dormitoryBI.DORMITORYID and
 * enter edit mode. Save validates the fields, copies the text boxes into dormitoryBI, calls
 * Update, and writes the returned id back into the current row. Load must succeed before the
 * button handlers run, because they all dereference dormitorydv.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using etier.business;

using humanresource.business.bi;

namespace HumanResource
{
	public class DormitoryConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butEixt;
		private System.Windows.Forms.Button butdel;
		private System.Windows.Forms.Button butmodify;
		private System.Windows.Forms.Button butnewadd;
		private System.Windows.Forms.Button butSave;
		private System.Data.DataView dormitorydv;
		private System.Data.DataView roomdv;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grbInfo;
		private System.Windows.Forms.Label label4;
		private etier.windows.ui.eTierDataGrid dgDormitory;
		/// <summary>
		/// The form sets DORMITORYID to an empty string before adding and to the selected row's id
		/// before modifying or deleting. After a successful Update it reads DORMITORYID back to
		/// fill the row's id.
		/// </summary>
		private humanresource.business.bi.DormitoryBI dormitoryBI = humanresource.business.ABusinessFactory.BusinessFactory.DormitoryBI;
		/// <summary>
		/// Used only to load roomdv, which the delete handler checks for rooms that still reference
		/// a dormitory.
		/// </summary>
		private humanresource.business.bi.RoomBI roomBI = humanresource.business.ABusinessFactory.BusinessFactory.RoomBI;
		private System.Windows.Forms.TextBox txtdormitoryaddress;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.TextBox txtTelePhone;
		private System.Windows.Forms.TextBox txtDormitoryName;
		/// <summary>
		/// True while a row is being added or modified; UpdateButEnabled reads it to enable either
		/// the edit controls or the browse controls.
		/// </summary>
		private bool isEdit =false;
		/// <summary>
		/// Set when the view becomes empty after a cancel or a delete, and never reset here; while
		/// it is set, the add handler re-runs CheckDataViewCount before adding.
		/// </summary>
		private bool iscancel =false;
		private bool _isupdated = false;
		private System.ComponentModel.Container components = null;
		public DormitoryConfigForm()
		{
			InitializeComponent();
			// Business errors raised inside Update or Delete reach the user through these handlers
			// as message boxes.
			dormitoryBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(dormitoryBI_FireBusinessError);
			roomBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(roomBI_FireBusinessError);
		}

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
			this.dgDormitory = new etier.windows.ui.eTierDataGrid();
			this.grbInfo = new System.Windows.Forms.GroupBox();
			this.txtdormitoryaddress = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.txtTelePhone = new System.Windows.Forms.TextBox();
			this.txtDormitoryName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgDormitory)).BeginInit();
			this.grbInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.SystemColors.Control;
			this.butCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butCancel.Location = new System.Drawing.Point(248, 128);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "取消";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butEixt
			// 
			this.butEixt.BackColor = System.Drawing.SystemColors.Control;
			this.butEixt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butEixt.Location = new System.Drawing.Point(392, 128);
			this.butEixt.Name = "butEixt";
			this.butEixt.Size = new System.Drawing.Size(64, 23);
			this.butEixt.TabIndex = 5;
			this.butEixt.Text = "退出";
			this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
			// 
			// butSave
			// 
			this.butSave.BackColor = System.Drawing.SystemColors.Control;
			this.butSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butSave.Location = new System.Drawing.Point(320, 128);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(64, 23);
			this.butSave.TabIndex = 4;
			this.butSave.Text = "保存";
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// butdel
			// 
			this.butdel.BackColor = System.Drawing.SystemColors.Control;
			this.butdel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butdel.Location = new System.Drawing.Point(176, 128);
			this.butdel.Name = "butdel";
			this.butdel.Size = new System.Drawing.Size(64, 23);
			this.butdel.TabIndex = 2;
			this.butdel.Text = "删除";
			this.butdel.Click += new System.EventHandler(this.butdel_Click);
			// 
			// butmodify
			// 
			this.butmodify.BackColor = System.Drawing.SystemColors.Control;
			this.butmodify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butmodify.Location = new System.Drawing.Point(104, 128);
			this.butmodify.Name = "butmodify";
			this.butmodify.Size = new System.Drawing.Size(64, 23);
			this.butmodify.TabIndex = 1;
			this.butmodify.Text = "修改";
			this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
			// 
			// butnewadd
			// 
			this.butnewadd.BackColor = System.Drawing.SystemColors.Control;
			this.butnewadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butnewadd.Location = new System.Drawing.Point(32, 128);
			this.butnewadd.Name = "butnewadd";
			this.butnewadd.Size = new System.Drawing.Size(64, 23);
			this.butnewadd.TabIndex = 0;
			this.butnewadd.Text = "新增";
			this.butnewadd.Click += new System.EventHandler(this.butnewadd_Click);
			// 
			// dgDormitory
			// 
			this.dgDormitory.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgDormitory.BackColor = System.Drawing.Color.GhostWhite;
			this.dgDormitory.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgDormitory.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgDormitory.CaptionForeColor = System.Drawing.Color.White;
			this.dgDormitory.DataMember = "";
			this.dgDormitory.FlatMode = true;
			this.dgDormitory.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgDormitory.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDormitory.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgDormitory.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgDormitory.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgDormitory.HeaderForeColor = System.Drawing.Color.Lavender;
			this.dgDormitory.LinkColor = System.Drawing.Color.Teal;
			this.dgDormitory.Location = new System.Drawing.Point(8, 160);
			this.dgDormitory.Name = "dgDormitory";
			this.dgDormitory.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.dgDormitory.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDormitory.ReadOnly = true;
			this.dgDormitory.SelectionBackColor = System.Drawing.Color.Teal;
			this.dgDormitory.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.dgDormitory.Size = new System.Drawing.Size(488, 200);
			this.dgDormitory.TabIndex = 27;
			// 
			// grbInfo
			// 
			this.grbInfo.Controls.Add(this.txtdormitoryaddress);
			this.grbInfo.Controls.Add(this.label4);
			this.grbInfo.Controls.Add(this.txtdescription);
			this.grbInfo.Controls.Add(this.txtTelePhone);
			this.grbInfo.Controls.Add(this.txtDormitoryName);
			this.grbInfo.Controls.Add(this.label3);
			this.grbInfo.Controls.Add(this.label2);
			this.grbInfo.Controls.Add(this.label1);
			this.grbInfo.Location = new System.Drawing.Point(8, 0);
			this.grbInfo.Name = "grbInfo";
			this.grbInfo.Size = new System.Drawing.Size(488, 120);
			this.grbInfo.TabIndex = 28;
			this.grbInfo.TabStop = false;
			// 
			// txtdormitoryaddress
			// 
			this.txtdormitoryaddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtdormitoryaddress.Location = new System.Drawing.Point(80, 54);
			this.txtdormitoryaddress.MaxLength = 40;
			this.txtdormitoryaddress.Name = "txtdormitoryaddress";
			this.txtdormitoryaddress.Size = new System.Drawing.Size(392, 21);
			this.txtdormitoryaddress.TabIndex = 2;
			this.txtdormitoryaddress.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 17);
			this.label4.TabIndex = 9;
			this.label4.Text = "宿舍地址：";
			// 
			// txtdescription
			// 
			this.txtdescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtdescription.Location = new System.Drawing.Point(80, 86);
			this.txtdescription.MaxLength = 240;
			this.txtdescription.Name = "txtdescription";
			this.txtdescription.Size = new System.Drawing.Size(392, 21);
			this.txtdescription.TabIndex = 3;
			this.txtdescription.Text = "";
			// 
			// txtTelePhone
			// 
			this.txtTelePhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTelePhone.Location = new System.Drawing.Point(328, 22);
			this.txtTelePhone.Name = "txtTelePhone";
			this.txtTelePhone.Size = new System.Drawing.Size(144, 21);
			this.txtTelePhone.TabIndex = 1;
			this.txtTelePhone.Text = "";
			// 
			// txtDormitoryName
			// 
			this.txtDormitoryName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDormitoryName.Location = new System.Drawing.Point(80, 22);
			this.txtDormitoryName.Name = "txtDormitoryName";
			this.txtDormitoryName.Size = new System.Drawing.Size(144, 21);
			this.txtDormitoryName.TabIndex = 0;
			this.txtDormitoryName.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 17);
			this.label3.TabIndex = 8;
			this.label3.Text = "描    述：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(264, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 7;
			this.label2.Text = "联系电话：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 17);
			this.label1.TabIndex = 6;
			this.label1.Text = "宿舍名称：";
			// 
			// DormitoryConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(506, 367);
			this.Controls.Add(this.grbInfo);
			this.Controls.Add(this.dgDormitory);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butEixt);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.butdel);
			this.Controls.Add(this.butmodify);
			this.Controls.Add(this.butnewadd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DormitoryConfigForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "宿舍资料配置";
			this.Load += new System.EventHandler(this.DormitoryConfigForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgDormitory)).EndInit();
			this.grbInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region 控件属性
		/// <summary>
		/// Becomes true after any successful save or delete, so the caller can tell after the
		/// dialog closes whether the data changed.
		/// </summary>
		public bool IsUpdated{
			get{
				return _isupdated;
			}
			set{
				_isupdated = value;
			}
		}
		#endregion
		#region 公共方法
		#region 设置控件的Enabled,使具有一致性(依据isEdit的值)
		/// <summary>
		/// In edit mode only Save, Cancel and the field group are enabled and the grid is locked.
		/// Browse mode is the exact inverse. Some callers adjust dgDormitory.Enabled again
		/// afterwards.
		/// </summary>
		private void UpdateButEnabled()
		{
			if(isEdit)
			{
				butnewadd.Enabled =false;
				butmodify.Enabled  =false;
				butdel.Enabled =false;
				butSave.Enabled =true;
				butCancel.Enabled =true;
				grbInfo.Enabled =true;
				dgDormitory.Enabled =false;
			}else{
				butnewadd.Enabled=true;
				butmodify.Enabled =true;
				butdel.Enabled = true;
				butSave.Enabled =false;
				butCancel.Enabled =false;
				grbInfo.Enabled =false;
				dgDormitory.Enabled =true;
			}
		}
		#endregion
		#region 检查dataview的count,dataview.count=0时取消datagrid只读,否则设为只读
		/// <summary>
		/// Makes the grid editable only while the view has no rows, and read-only otherwise.
		/// </summary>
		private void CheckDataViewCount()
		{
			if(dormitorydv.Count ==0)
			{
				dgDormitory.ReadOnly =false;
			}
			else
			{
				dgDormitory.ReadOnly =true;
			}
		}
		#endregion
		#region 格式化宿舍列表数据显示
		private void BindingDgDeils()
		{
			dgDormitory.CaptionText ="宿舍列表";
			// The table style is created only once, mapped by table name. The column lookups below
			// assume the style holds columns named dormitoryid, dormitoryname, dormitoryaddress,
			// telephone and description.
			if(dgDormitory.TableStyles.Count <=0)
			{				
				DataGridTableStyle myGridTableStyle = new DataGridTableStyle();
				myGridTableStyle.MappingName =dormitorydv.Table.TableName;
				dgDormitory.TableStyles.Add(myGridTableStyle);
			}
			dgDormitory.TableStyles[0].AlternatingBackColor = Color.Lavender;
			dgDormitory.TableStyles[0].BackColor = Color.WhiteSmoke;
			dgDormitory.TableStyles[0].ForeColor = Color.MidnightBlue;
			dgDormitory.TableStyles[0].GridLineColor = Color.Gainsboro;
			dgDormitory.TableStyles[0].HeaderBackColor = Color.MidnightBlue;
			dgDormitory.TableStyles[0].HeaderForeColor = Color.WhiteSmoke;
			dgDormitory.TableStyles[0].SelectionBackColor = Color.CadetBlue;
			dgDormitory.TableStyles[0].SelectionForeColor = Color.WhiteSmoke;
			// A width of 0 hides the id column while keeping it in the bound data.
			dgDormitory.TableStyles[0].GridColumnStyles["dormitoryid"].Width =0;
			dgDormitory.TableStyles[0].GridColumnStyles["description"].NullText ="";
			dgDormitory.TableStyles[0].GridColumnStyles["dormitoryname"].Width =100;
			dgDormitory.TableStyles[0].GridColumnStyles["dormitoryaddress"].Width =120;
			dgDormitory.TableStyles[0].GridColumnStyles["telephone"].Width = 100;
			dgDormitory.TableStyles[0].GridColumnStyles["description"].Width =120;
			dgDormitory.TableStyles[0].GridColumnStyles["description"].NullText ="";
			dgDormitory.TableStyles[0].GridColumnStyles["dormitoryname"].NullText="";
			dgDormitory.TableStyles[0].GridColumnStyles["dormitoryaddress"].NullText="";
			dgDormitory.TableStyles[0].GridColumnStyles["telephone"].NullText="";
			dgDormitory.TableStyles[0].GridColumnStyles["description"].NullText ="";
		}
		#endregion
		
		#region 绑定txt数据		
		/// <summary>
		/// All four text boxes bind through the same view as the grid, so moving the grid selection
		/// changes which row they show. This is called only once, from Load.
		/// </summary>
		private void Bindtext()
		{
			this.txtDormitoryName.DataBindings.Add("Text",dormitorydv,"dormitoryname");
			this.txtTelePhone.DataBindings.Add("Text",dormitorydv,"telephone");
			this.txtdormitoryaddress.DataBindings.Add("Text",dormitorydv,"dormitoryaddress");
			this.txtdescription.DataBindings.Add("Text",dormitorydv,"description");
		}		
		#endregion
		#endregion
		#region 事件方法
		#region  验证页面输入信息
		/// <summary>
		/// Rejects a name or address that is blank after trimming, then rejects a name and address
		/// pair already used by another row.
		/// </summary>
		private bool TextCheck()
		{
			if(txtDormitoryName.Text.Trim().Length ==0)
			{
				MessageBox.Show("宿舍名称不能为空,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtDormitoryName.Focus();
				return false;
			}		
			if(txtdormitoryaddress.Text.Trim().Length ==0)
			{
				MessageBox.Show("宿舍地址不能为空,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtdormitoryaddress.Focus();
				return false;
			}
			DataView dv =dormitorydv;
			// Committing the pending edit first writes the text box values into the current row,
			// so the Select below also matches that row itself.
			this.BindingContext[dv].EndCurrentEdit();
			// Single quotes are doubled so the filter expression stays valid; for example, O'Hara
			// becomes O''Hara.
			string find="dormitoryname='"+txtDormitoryName.Text.Replace("'","''") +"' and dormitoryaddress= '"
				+txtdormitoryaddress.Text.Replace("'","''")+"'";                                        
			// Because the edited row always matches itself, more than one match means a duplicate.
			// For example, editing a row to "A"/"X" while another row already holds "A"/"X" yields
			// 2 matches.
			if(dv.Table.Select(find).Length >1)
			{
				MessageBox.Show("[地址："+txtdormitoryaddress.Text+" 名称:"+txtDormitoryName.Text+"] 已存在,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtDormitoryName.Focus();
				// Clearing the row's name and address also clears the bound text boxes, so the
				// user has to re-enter both.
				dv[this.BindingContext[dv].Position]["dormitoryname"]="";
				dv[this.BindingContext[dv].Position]["dormitoryaddress"]="";
				return false;
			}
			return true;
		}
		#endregion
		/// <summary>
		/// The order matters: the views are fetched, the grid is bound and styled, browse mode is
		/// set, and then the text boxes are bound. An exception is only reported, which can leave
		/// dormitorydv null.
		/// </summary>
		private void DormitoryConfigForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				//数据绑定
				dormitorydv = dormitoryBI.QueryByCondition(null);
				roomdv = roomBI.QueryByCondition(null);
				dgDormitory.DataSource = dormitorydv;
				BindingDgDeils();				
				UpdateButEnabled();
				Bindtext();
				CheckDataViewCount();
				// An empty view disables the grid even though UpdateButEnabled has just enabled
				// it.
				if(dormitorydv != null && dormitorydv.Count ==0 )
				{
					dgDormitory.Enabled =false;
				}
			}catch(Exception ex){
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void butEixt_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region  处理编辑状态
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
			// DORMITORYID is cleared so that Update receives an empty id for the appended row. The
			// position is then moved to the last row so the text boxes show the blank new row.
			isEdit =true;
			UpdateButEnabled();
			if(iscancel)
			{
				CheckDataViewCount();
			}
			dormitoryBI.DORMITORYID ="";
			dormitorydv.AddNew();
			this.BindingContext[dormitorydv].Position = dormitorydv.Count -1;
			
			txtDormitoryName.Focus();
			dgDormitory.Enabled =false;
			//检查dataview的count,设置datagrid是否只读
			CheckDataViewCount();
		}

		/// <summary>
		/// A row whose dormitoryid is still empty was added and never saved, so it is deleted. Any
		/// other row has its field values restored by RejectChanges.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			isEdit =false;
			UpdateButEnabled();
			string id = dormitorydv[this.BindingContext[dormitorydv].Position]["dormitoryid"].ToString();
			if(id.Length ==0)
			{
				dormitorydv[this.BindingContext[dormitorydv].Position].Delete();
			}
			else
			{
				dormitorydv[this.BindingContext[dormitorydv].Position].Row.RejectChanges();
			}
			if(dormitorydv.Count ==0)
			{
				iscancel =true;
			}
		}

		/// <summary>
		/// Does nothing when the view is empty. Otherwise it records the current row's id before
		/// editing starts.
		/// </summary>
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			if(dormitorydv.Count >0)
			{
				isEdit =true;
				UpdateButEnabled();
				dgDormitory.Enabled =false;
				dormitoryBI.DORMITORYID =dormitorydv[this.BindingContext[dormitorydv].Position]["dormitoryid"].ToString();
				txtDormitoryName.Focus();
			}
		}
		#endregion
		/// <summary>
		/// Deletion is refused while roomdv holds any room with this dormitoryid. The row is
		/// removed from the view only if dormitoryBI.Delete returns true.
		/// </summary>
		private void butdel_Click(object sender, System.EventArgs e)
		{
			if(dormitorydv.Count >0)
			{
				string find ="dormitoryid='"+
					dormitorydv[this.BindingContext[dormitorydv].Position]["dormitoryid"].ToString() +"'";
				if(roomdv.Table.Select(find).Length==0)
				{
					dormitoryBI.DORMITORYID =dormitorydv[this.BindingContext[dormitorydv].Position]["dormitoryid"].ToString();
					if(dormitoryBI.Delete())
					{
						_isupdated =true;
						dormitorydv[this.BindingContext[dormitorydv].Position].Delete();
					}
					if(dormitorydv.Count ==0)
					{
						iscancel =true;
					}
				}else{
					// Shown when at least one room still references the selected dormitory.
					MessageBox.Show(
						dormitorydv[this.BindingContext[dormitorydv].Position]["dormitoryname"].ToString()+
						 "房间已经分配房间不能删除,确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
		}

		#region 保存数据
		/// <summary>
		/// Nothing is saved unless TextCheck passes. Any exception is shown in a message box and
		/// leaves the form in edit mode.
		/// </summary>
		private void butSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(TextCheck())
				{
					
					dormitoryBI.DORMITORYNAME =txtDormitoryName.Text;
					dormitoryBI.TELEPHONE =txtTelePhone.Text;
					dormitoryBI.DORMITORYADDRESS =txtdormitoryaddress.Text;
					dormitoryBI.DESCRIPTION = txtdescription.Text;
					if(dormitoryBI.Update())
					{
						_isupdated =true;
						this.BindingContext[dormitorydv].EndCurrentEdit();
						MessageBox.Show("更新成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// Writing the id back means a later cancel treats this row as saved, and a
						// later delete can find its rooms.
						dormitorydv[this.BindingContext[dormitorydv].Position]["dormitoryid"] =dormitoryBI.DORMITORYID;
						isEdit =false;
						UpdateButEnabled();
						dgDormitory.Enabled =true;	
						//检查dataview的count,设置datagrid是否只读
						CheckDataViewCount();	
					    // Accepting the changes stops a later cancel's RejectChanges from
					    // reverting the row to its values before this save.
					    dormitorydv[this.BindingContext[dormitorydv].Position].Row.AcceptChanges();
					}
				}
			}catch(Exception ex){
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		#endregion
		//响应业务逻辑消息
		#region
		private void dormitoryBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Shows the business object's error text, using OperateInfo as the caption.
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
				
		}
		private void roomBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Same display for errors raised by roomBI while the room view is loaded.
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
				
		}
		#endregion
		#endregion
	}
}
