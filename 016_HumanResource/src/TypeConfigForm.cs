/*
 * A WinForms dialog for keeping the information types that belong to one main kind: a tree of kind
 * names on the left, and a grid of types with a details box and buttons on the right. Assigning
 * KindNames fills the tree, and picking a node or setting KindName runs LoadTypeCofing, which
 * resolves the kind id, loads the types into typeDv and binds the grid and text boxes to it. The
 * add, modify, save, cancel and delete handlers switch isEdit, which UpdateButEnabled turns into
 * control states. Save and delete work through the shared typeBI, whose TYPEID must be set by add
 * or modify before saving. When IsChoose is true, clicking a grid row stores that row's id and
 * name for TypeID and TypeName and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using etier.windows.ui;
using etier.business;

namespace HumanResource
{
	/// <summary>
	/// 信息类型窗体
	/// </summary>
	public class TypeConfigForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared business object whose TYPEID is set by the add, modify and delete handlers and
		/// read by Update in butSave_Click.
		/// </summary>
		private etier.business.bi.TypeBI typeBI = humanresource.business.ABusinessFactory.BusinessFactory.TypeBI;
		private etier.business.bi.KindBI kindBI = humanresource.business.ABusinessFactory.BusinessFactory.KindBI;
		private System.Data.DataView typeDv;                //信息类型DataView
		private System.Data.DataView kindDv;
		/// <summary>
		/// Read by UpdateButEnabled to switch the form between browsing and editing.
		/// </summary>
		private bool isEdit = false;                        //是否编辑状态
		private bool isChoose = false;                      //是否选择信息类型
		string[] kindNames;
		string Ttypename = "";                              //信息类型名称
		string Ttypeid = "";                                //信息类型编号
		string Tkindname = "";								//主类型名称
		string tkinid = "";									//主类型编号
		/// <summary>
		/// Set when delete or cancel leaves typeDv empty; butnewadd_Click then calls
		/// CheckDataViewCount before adding a row.
		/// </summary>
		bool iscancel = false;
		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TreeView trvType;
		private System.Windows.Forms.GroupBox grbInfo;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.TextBox txtTypeName;
		private System.Windows.Forms.TextBox txtTypeID;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private etier.windows.ui.eTierDataGrid dgTypeDetails;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butEixt;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.Button butdel;
		private System.Windows.Forms.Button butmodify;
		private System.Windows.Forms.Button butnewadd; 
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TypeConfigForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			kindBI.IsShowChineseColumnName = false;
			// Business errors from either object are shown in a message box through the two
			// handlers below.
			kindBI.FireBusinessError +=new etier.business.BusinessErrorEventHandler(kindBI_FireBusinessError);
			typeBI.FireBusinessError +=new etier.business.BusinessErrorEventHandler(typeBI_FireBusinessError);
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

		//检查DataView中是否有记录并设定相应状态
		private void CheckDataViewCount()
		{
			// An empty view leaves the grid disabled; with rows it is enabled but read-only, so
			// edits go through the text boxes.
			if (typeDv.Count == 0)
			{
				dgTypeDetails.ReadOnly = false;
				dgTypeDetails.Enabled = false;
			}
			else
			{
				dgTypeDetails.ReadOnly = true;
				dgTypeDetails.Enabled = true;
			}
		}

		//更新各个按钮的Enabled属性
		private void UpdateButEnabled()
		{
			// Editing locks the tree as well as add, modify and delete, so neither the kind nor
			// the row can change until save or cancel.
			if(isEdit == true)
			{
				butnewadd.Enabled = false;
				butmodify.Enabled = false;
				butdel.Enabled = false;
				butSave.Enabled = true;
				butCancel.Enabled = true;
				grbInfo.Enabled = true;
				trvType.Enabled = false;
			}
			else
			{
				butnewadd.Enabled = true;
				butmodify.Enabled = true;
				butdel.Enabled = true;
				butSave.Enabled = false;
				butCancel.Enabled = false;
				grbInfo.Enabled = false;
				trvType.Enabled = true;
			}
		}

		//属性绑定DataGrid数据显示
		private void BindingDgDeils()
		{
			dgTypeDetails.CaptionText = Tkindname+"配置";
			dgTypeDetails.DataSource = typeDv;
		}

		//绑定各文本框的属性值
		private void Bindtext()
		{
			// Bindtext runs on every load, and binding a control's Text a second time throws, so
			// old bindings are cleared first.
			txtTypeID.DataBindings.Clear();
			txtTypeName.DataBindings.Clear();
			txtRemark.DataBindings.Clear();

			txtTypeID.DataBindings.Add("Text", typeDv, "typeid");
			txtTypeName.DataBindings.Add("Text", typeDv, "typename");
			txtRemark.DataBindings.Add("Text", typeDv, "description");
		}
		
		//根据所选择的信息类型属性，设置相应的信息类型配置属性
		private void LoadTypeCofing()
		{
			
			try
			{
				kindDv = kindBI.QueryByCondition(null);
				if (Tkindname != null && Tkindname.Length>0)
				{
					typeDv = typeBI.QueryByKindName(KindName);
					// Quotes are doubled to keep the filter literal valid; a name O'Neil becomes
					// kindname = 'O''Neil'.
					kindDv.RowFilter = "kindname = '"+Tkindname.Replace("'", "''")+"'";
					if (kindDv.Count>0)
					{
						tkinid = kindDv[0]["kindid"].ToString();
					}
					else
					{
						// When no kind has this name, kindBI.Update is called with an empty KINDID
						// and parent "0", and the KINDID it holds afterwards becomes tkinid.
						kindBI.KINDID = "";
						kindBI.KINDNAME = Tkindname;
						kindBI.PARENTKINDID = "0";
						kindBI.Update();
						tkinid = kindBI.KINDID;
					}
				}
				else if(tkinid!= null && tkinid.Length>0)
				{
					typeBI.KINDID = tkinid;
					typeDv = typeBI.TypeDataView;
					dgTypeDetails.DataSource = typeDv;
					// The id goes into the filter unquoted, for example kindid = 12.
					kindDv.RowFilter = "kindid = " + tkinid;
					if (kindDv.Count>0)
					{
						Tkindname = kindDv[0]["kindname"].ToString();
					}
				}
				else
				{
					// With neither a name nor an id, nothing is bound and the form keeps its
					// previous state.
					return;
				}
			
				//绑定DataGrid
				BindingDgDeils();
				this.Text = Tkindname+"配置";
				isEdit = false;
				UpdateButEnabled();

				//绑定Text
				Bindtext();
				// With no rows the bindings show nothing, so the text boxes are cleared; otherwise
				// the right panel is enabled.
				if(typeDv.Count == 0)
				{
					txtTypeID.Text = "";
					txtRemark.Text = "";
					txtTypeName.Text = "";
				}
				else
				{
					panel2.Enabled = true;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		private void LoadtrvType()
		{
			// Nodes are appended without clearing the tree, so each KindNames assignment adds to
			// it.
			for(int i=0;i<kindNames.Length;i++)
			{
				trvType.Nodes.Add(kindNames[i]);
			}
			trvType.ExpandAll();
		}
		public string[] KindNames
		{
			set 
			{
				kindNames = value;
				LoadtrvType();
			}
			get
			{
				return kindNames;
			}
		}
		/// <summary>
		/// 是否为选择信息类型
		/// </summary>
		public bool IsChoose
		{
			get
			{
				return isChoose;
			}
			set
			{
				isChoose = value;
			}
		}

		/// <summary>
		/// 主类型名称
		/// </summary>
		public string KindName
		{
			get
			{
				return Tkindname;
			}
			set
			{
				// Every assignment reloads the kind and its types; trvType_AfterSelect takes this
				// path.
				Tkindname = value;
				LoadTypeCofing();
			}
		}

		/// <summary>
		/// 信息类型名称
		/// </summary>
		public string TypeName
		{
			get
			{
				return this.Ttypename;
			}
		}

		/// <summary>
		/// 信息类型编号
		/// </summary>
		public string TypeID
		{
			get
			{
				return this.Ttypeid;
			}
		}

		private static TypeConfigForm typeconfigform;

		/// <summary>
		/// One reusable instance: it is recreated after disposal, restored from minimized and
		/// activated each time it is read.
		/// </summary>
		public static TypeConfigForm TypeConfig
		{
			get
			{
				if (typeconfigform == null || typeconfigform.IsDisposed)
				{
					typeconfigform = new TypeConfigForm();
				}
				if (typeconfigform.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				{
					typeconfigform.WindowState = System.Windows.Forms.FormWindowState.Normal;
				}
				typeconfigform.Activate();
				return typeconfigform;
			}
		}

		#region 控件事件
		/// <summary>
		/// 窗体的Load事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmTypeCofingForm_Load(object sender, System.EventArgs e)
		{
			// Without kind names the tree panel is hidden and the form narrowed; without a kind,
			// the right panel stays disabled.
			if(kindNames == null || kindNames.Length==0)
			{
				this.panel1.Visible = false;
				this.Width = 480;
			}
			if(Tkindname == null || Tkindname.Length == 0)
			{
				this.panel2.Enabled = false;
			}


		}
		private void kindBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		private void typeBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		/// <summary>
		/// "退出"按钮的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butEixt_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// "保存"按钮的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (txtTypeName.Text.Trim().Length==0)
				{
					MessageBox.Show("类型名称不能为空!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtTypeName.Focus();
					return;
				}
				System.Data.DataView dv = typeDv;
				// The name is written into the current row and the edit ended, so the table
				// already holds it; Select then counts that row too, which is why more than one
				// match means a duplicate. Example: rows "A" and "B", and "B" renamed to "A",
				// gives 2 matches, and the row's name is blanked.
				dv[BindingContext[dv].Position]["typename"] = txtTypeName.Text;  
				BindingContext[dv].EndCurrentEdit();
				if(dv.Table.Select("typename='"+txtTypeName.Text.Replace("'", "''")+"'").Length>1)
				{
					MessageBox.Show("类型名称["+txtTypeName.Text+"]已存在,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtTypeName.Focus();
					dv[BindingContext[dv].Position]["typename"] = "";
					return;
				}
				//赋新值
				typeBI.TYPENAME = txtTypeName.Text;
				typeBI.DESCRIPTION = txtRemark.Text;
				typeBI.KINDID = tkinid;
				typeBI.PARENTTYPEID = "0";
				if (!typeBI.Update())
				{
					// A failed save keeps the edit open, and the id goes back to the row's own.
					typeBI.TYPEID = typeDv[BindingContext[typeDv].Position]["typeid"].ToString();
					return;
				}

				BindingContext[typeDv].EndCurrentEdit();
				MessageBox.Show("更新成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// The id held by typeBI after Update is written into the row, so a newly added row
				// gets its id; AcceptChanges makes the saved values the ones a later cancel
				// returns to.
				typeDv[BindingContext[typeDv].Position]["typeid"] = typeBI.TYPEID;
				isEdit = false;
				UpdateButEnabled(); 
				dgTypeDetails.Enabled = true;
				typeDv[BindingContext[typeDv].Position].Row.AcceptChanges();
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// "删除"按钮的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butdel_Click(object sender, System.EventArgs e)
		{
			if (typeDv.Count > 0)
			{
				// TYPEID is pointed at the current row before Delete, and the row is then removed
				// from typeDv.
				typeBI.TYPEID = typeDv[BindingContext[typeDv].Position]["typeid"].ToString();
				typeBI.Delete();
				typeDv[BindingContext[typeDv].Position].Delete();
			}
			if (typeDv.Count == 0)
			{
				iscancel = true;
			}
		}

		/// <summary>
		/// "修改"按钮的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			// The grid is disabled so the position cannot move during the edit, and TYPEID is set
			// so the save updates this row's record.
			if (typeDv.Count>0)
			{			
				isEdit = true;
				UpdateButEnabled();
				dgTypeDetails.Enabled = false;
                typeBI.TYPEID = typeDv[BindingContext[typeDv].Position]["typeid"].ToString();
				txtTypeName.Focus();
           }
		}

		/// <summary>
		/// "取消"按钮的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			isEdit = false;
			UpdateButEnabled();
			// An empty typeid marks a row added by butnewadd_Click and never saved, so it is
			// removed; a saved row gets its last accepted values back.
			string cancleid = typeDv[BindingContext[typeDv].Position]["typeid"].ToString();
			if (cancleid.Length == 0)
			{
				typeDv[BindingContext[typeDv].Position].Delete();
			}
			else
			{
				typeDv[BindingContext[typeDv].Position].Row.RejectChanges();
			}
			if (typeDv.Count == 0)
			{
				iscancel = true;
			}
			dgTypeDetails.Enabled = true;      
		}

		/// <summary>
		/// "增加"按钮的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
			isEdit = true;
			if (iscancel)
			{
				CheckDataViewCount();
			}
			UpdateButEnabled();
			// An empty TYPEID is what butSave_Click passes to Update for a new record.
			typeBI.TYPEID = "";
			typeDv.AddNew();
			// The position moves to the new last row so the bound text boxes show it; with 3 rows
			// before AddNew it becomes 3.
			this.BindingContext[typeDv].Position = typeDv.Count-1;	
			txtTypeName.Focus();
			CheckDataViewCount();
			dgTypeDetails.Enabled = false;
		}

		/// <summary>
		/// DataGrid的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgTypeDetails_Click(object sender, System.EventArgs e)
		{
			// Callers read TypeID and TypeName once the form closes; outside choose mode a click
			// does nothing here.
			if (isChoose)
			{
				//记录信息类型编号
				this.Ttypeid = typeDv[this.BindingContext[typeDv].Position]["typeid"].ToString();
				//记录信息类型名称
				this.Ttypename = typeDv[this.BindingContext[typeDv].Position]["typename"].ToString();
				this.Close();
			}
		}

		/// <summary>
		/// TreeView选择节点后的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trvType_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// The node text becomes KindName, which loads that kind's types before the panel
				// is enabled.
				this.KindName = trvType.SelectedNode.Text;
				this.panel2.Enabled = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		#endregion
		/// <summary>
		/// Builds the controls and wires every event handler used above; panel2 fills the client
		/// area and holds the grid, the details box and the buttons.
		/// </summary>
		private void InitializeComponent()
		{
			panel1 = new System.Windows.Forms.Panel();
			trvType = new System.Windows.Forms.TreeView();
			grbInfo = new System.Windows.Forms.GroupBox();
			txtRemark = new System.Windows.Forms.TextBox();
			txtTypeName = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			txtTypeID = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			dgTypeDetails = new etier.windows.ui.eTierDataGrid();
			butCancel = new System.Windows.Forms.Button();
			butEixt = new System.Windows.Forms.Button();
			butSave = new System.Windows.Forms.Button();
			butdel = new System.Windows.Forms.Button();
			butmodify = new System.Windows.Forms.Button();
			butnewadd = new System.Windows.Forms.Button();
			panel2 = new System.Windows.Forms.Panel();
			panel1.SuspendLayout();
			grbInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(dgTypeDetails)).BeginInit();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(trvType);
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(144, 463);
			panel1.TabIndex = 29;
			// 
			// trvType
			// 
			trvType.ImageIndex = -1;
			trvType.Location = new System.Drawing.Point(-32, 0);
			trvType.Name = "trvType";
			trvType.SelectedImageIndex = -1;
			trvType.Size = new System.Drawing.Size(152, 463);
			trvType.TabIndex = 1;
			trvType.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(trvType_AfterSelect);
			// 
			// grbInfo
			// 
			grbInfo.BackColor = System.Drawing.SystemColors.Control;
			grbInfo.Controls.Add(txtRemark);
			grbInfo.Controls.Add(txtTypeName);
			grbInfo.Controls.Add(label3);
			grbInfo.Controls.Add(label2);
			grbInfo.Controls.Add(txtTypeID);
			grbInfo.Controls.Add(label1);
			grbInfo.Location = new System.Drawing.Point(16, 8);
			grbInfo.Name = "grbInfo";
			grbInfo.Size = new System.Drawing.Size(442, 88);
			grbInfo.TabIndex = 36;
			grbInfo.TabStop = false;
			// 
			// txtRemark
			// 
			txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRemark.Location = new System.Drawing.Point(88, 53);
			txtRemark.Name = "txtRemark";
			txtRemark.Size = new System.Drawing.Size(328, 21);
			txtRemark.TabIndex = 3;
			txtRemark.Text = "";
			// 
			// txtTypeName
			// 
			txtTypeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtTypeName.Location = new System.Drawing.Point(88, 21);
			txtTypeName.Name = "txtTypeName";
			txtTypeName.Size = new System.Drawing.Size(208, 21);
			txtTypeName.TabIndex = 2;
			txtTypeName.Text = "";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(21, 53);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(42, 17);
			label3.TabIndex = 8;
			label3.Text = "备注：";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(21, 24);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(66, 17);
			label2.TabIndex = 7;
			label2.Text = "类型名称：";
			// 
			// txtTypeID
			// 
			txtTypeID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtTypeID.Location = new System.Drawing.Point(304, 21);
			txtTypeID.Name = "txtTypeID";
			txtTypeID.ReadOnly = true;
			txtTypeID.Size = new System.Drawing.Size(96, 21);
			txtTypeID.TabIndex = 1;
			txtTypeID.Text = "";
			txtTypeID.Visible = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(232, 21);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(66, 17);
			label1.TabIndex = 6;
			label1.Text = "类型编号：";
			label1.Visible = false;
			// 
			// dgTypeDetails
			// 
			dgTypeDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			dgTypeDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			dgTypeDetails.BackColor = System.Drawing.Color.GhostWhite;
			dgTypeDetails.BackgroundColor = System.Drawing.Color.Lavender;
			dgTypeDetails.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			dgTypeDetails.CaptionForeColor = System.Drawing.Color.White;
			dgTypeDetails.DataMember = "";
			dgTypeDetails.FlatMode = true;
			dgTypeDetails.Font = new System.Drawing.Font("Tahoma", 8F);
			dgTypeDetails.ForeColor = System.Drawing.Color.MidnightBlue;
			dgTypeDetails.GridLineColor = System.Drawing.Color.RoyalBlue;
			dgTypeDetails.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			dgTypeDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			dgTypeDetails.HeaderForeColor = System.Drawing.Color.Lavender;
			dgTypeDetails.LinkColor = System.Drawing.Color.Teal;
			dgTypeDetails.Location = new System.Drawing.Point(8, 136);
			dgTypeDetails.Name = "dgTypeDetails";
			dgTypeDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
			dgTypeDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			dgTypeDetails.ReadOnly = true;
			dgTypeDetails.SelectionBackColor = System.Drawing.Color.Teal;
			dgTypeDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
			dgTypeDetails.Size = new System.Drawing.Size(458, 174);
			dgTypeDetails.TabIndex = 35;
			dgTypeDetails.Click += new System.EventHandler(dgTypeDetails_Click);
			// 
			// butCancel
			// 
			butCancel.BackColor = System.Drawing.SystemColors.Control;
			butCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			butCancel.Location = new System.Drawing.Point(243, 104);
			butCancel.Name = "butCancel";
			butCancel.Size = new System.Drawing.Size(64, 23);
			butCancel.TabIndex = 32;
			butCancel.Text = "取消";
			butCancel.Click += new System.EventHandler(butCancel_Click);
			// 
			// butEixt
			// 
			butEixt.BackColor = System.Drawing.SystemColors.Control;
			butEixt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			butEixt.Location = new System.Drawing.Point(373, 104);
			butEixt.Name = "butEixt";
			butEixt.Size = new System.Drawing.Size(64, 23);
			butEixt.TabIndex = 34;
			butEixt.Text = "退出";
			butEixt.Click += new System.EventHandler(butEixt_Click);
			// 
			// butSave
			// 
			butSave.BackColor = System.Drawing.SystemColors.Control;
			butSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			butSave.Location = new System.Drawing.Point(308, 104);
			butSave.Name = "butSave";
			butSave.Size = new System.Drawing.Size(64, 23);
			butSave.TabIndex = 33;
			butSave.Text = "保存";
			butSave.Click += new System.EventHandler(butSave_Click);
			// 
			// butdel
			// 
			butdel.BackColor = System.Drawing.SystemColors.Control;
			butdel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			butdel.Location = new System.Drawing.Point(178, 104);
			butdel.Name = "butdel";
			butdel.Size = new System.Drawing.Size(64, 23);
			butdel.TabIndex = 31;
			butdel.Text = "删除";
			butdel.Click += new System.EventHandler(butdel_Click);
			// 
			// butmodify
			// 
			butmodify.BackColor = System.Drawing.SystemColors.Control;
			butmodify.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			butmodify.Location = new System.Drawing.Point(113, 104);
			butmodify.Name = "butmodify";
			butmodify.Size = new System.Drawing.Size(64, 23);
			butmodify.TabIndex = 30;
			butmodify.Text = "修改";
			butmodify.Click += new System.EventHandler(butmodify_Click);
			// 
			// butnewadd
			// 
			butnewadd.BackColor = System.Drawing.SystemColors.Control;
			butnewadd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			butnewadd.Location = new System.Drawing.Point(48, 104);
			butnewadd.Name = "butnewadd";
			butnewadd.Size = new System.Drawing.Size(64, 23);
			butnewadd.TabIndex = 29;
			butnewadd.Text = "新增";
			butnewadd.Click += new System.EventHandler(butnewadd_Click);
			// 
			// panel2
			// 
			panel2.BackColor = System.Drawing.SystemColors.Control;
			panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel2.Controls.Add(grbInfo);
			panel2.Controls.Add(dgTypeDetails);
			panel2.Controls.Add(butCancel);
			panel2.Controls.Add(butEixt);
			panel2.Controls.Add(butSave);
			panel2.Controls.Add(butdel);
			panel2.Controls.Add(butmodify);
			panel2.Controls.Add(butnewadd);
			panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			panel2.Location = new System.Drawing.Point(0, 0);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(474, 319);
			panel2.TabIndex = 30;
			// 
			// TypeConfigForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(249)), ((System.Byte)(254)));
			ClientSize = new System.Drawing.Size(474, 319);
			Controls.Add(panel2);
			Controls.Add(panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "TypeConfigForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "配置";
			Load += new System.EventHandler(frmTypeCofingForm_Load);
			panel1.ResumeLayout(false);
			grbInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(dgTypeDetails)).EndInit();
			panel2.ResumeLayout(false);
			ResumeLayout(false);

		}
	}
}
