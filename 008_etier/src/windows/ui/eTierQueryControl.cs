/*
 * User control that docks an eTierQueryTreeView below a button panel and passes calls through to
 * it. QueryName is handed to the tree, which is then rebound, and QueryString is read back from
 * the tree. Pressing the query button raises FireQuery, from which a handler can read QueryString.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace etier.windows.ui
{
	/// <summary>
	/// eTierQueryControl ,包含了一个eTierQueryTreeView和一些按钮、
	/// 实现了一些方法和事件的封装，需要通过设置eTierQueryTreeView的属性
	/// 来实现树形结构的设置
	/// </summary>
	public class eTierQueryControl:System.Windows.Forms.UserControl
	{		
		private System.Windows.Forms.Panel pnlButtons;

		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ImageList ilQuery;
		private System.Windows.Forms.Button btnSelect;
		private eTierQueryTreeView tvQuery;
		private System.ComponentModel.IContainer components;

		//事件
		public event System.EventHandler FireQuery;		

		/// <summary>
		/// Constructor
		/// </summary>
		public eTierQueryControl()
		{
			// The first call is required by the Windows Form Designer
			this.InitializeComponent();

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierQueryControl));
			this.tvQuery = new eTierQueryTreeView();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.ilQuery = new System.Windows.Forms.ImageList(this.components);
			this.btnSelect = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvQuery 
			// 
			this.tvQuery.CheckBoxes = true;
			this.tvQuery.DataSource = null;
			this.tvQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvQuery.ImageList = this.ilQuery;
			this.tvQuery.Location = new System.Drawing.Point(0, 48);
			this.tvQuery.Name = "tvQuery";
			this.tvQuery.QueryName = null;
			this.tvQuery.SelectedImageIndex = 1;
			this.tvQuery.Size = new System.Drawing.Size(192, 352);
			this.tvQuery.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnSelect);
			this.pnlButtons.Controls.Add(this.button2);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(192, 48);
			this.pnlButtons.TabIndex = 1;
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button2.Location = new System.Drawing.Point(16, 16);
			this.button2.Name = "button2";
			this.button2.TabIndex = 1;
			this.button2.Text = "配置";
			// 
			// ilQuery
			// 
			this.ilQuery.ImageSize = new System.Drawing.Size(16, 16);
			this.ilQuery.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilQuery.ImageStream")));
			this.ilQuery.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
			this.btnSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelect.Location = new System.Drawing.Point(104, 16);

			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(72, 24);

			this.btnSelect.TabIndex = 68;
			this.btnSelect.Text = "查询";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// eTierQueryControl
			// 
			this.Controls.Add(this.tvQuery);
			this.Controls.Add(this.pnlButtons);
			this.Name = "eTierQueryControl";
			this.Size = new System.Drawing.Size(192, 400);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// FireQuery is raised only when a handler is attached, with this control as sender and
			// the button's event args.
			if (this.FireQuery!=null)
			{
				this.FireQuery(this,e);	
			}
				
		}


		#region Public Properties
		/// <summary>
		/// 查询名称
		/// </summary>
		public string QueryName
		{
			get
			{
				return this.tvQuery.QueryName;
			}
			set
			{
				this.tvQuery.QueryName=value;
				// Each assignment calls BindData, so setting the same name twice binds the tree
				// twice.
				this.tvQuery.BindData();
			}

		}

		/// <summary>
		/// 查询字符串
		/// </summary>
		public string QueryString
		{
			get
			{
				return this.tvQuery.QueryString;		
			}
		}

		#endregion

		private void eTierQueryControl_FireQuery(object sender, System.EventArgs e)
		{

		}

	}
}
