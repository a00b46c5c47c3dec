/*
 * A tile control that shows a bed number and the name of the employee assigned to it over a
 * clickable picture. On Load it looks up the name from EmployID through the employee business
 * object, falling back to a fixed placeholder text, and builds a composite flag string. Clicking
 * the picture or the tile raises FireMouseUp, passing a freshly built string of the same form as
 * the sender. CurrentID outlines the picture when it matches BedID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
using etier.business;
using etier.business.common;

namespace HumanResource
{
	public class BedCmd : System.Windows.Forms.UserControl
	{
        private LodgingBI lodgingBI = BusinessFactory.LodgingBI;
		private System.Windows.Forms.Label lblEName;
		private System.Windows.Forms.Label lblBed;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private EmployeeBI employeeBI = BusinessFactory.EmployeeBI;
		private System.Windows.Forms.PictureBox pictureBox1;

		public BedCmd()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Errors raised by either business object are shown as message boxes from this tile.
            this.lodgingBI.FireBusinessError += new BusinessErrorEventHandler(lodgingBI_FireBusinessError);
            this.employeeBI.FireBusinessError += new BusinessErrorEventHandler(employeeBI_FireBusinessError);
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BedCmd));
            this.lblEName = new System.Windows.Forms.Label();
            this.lblBed = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lblEName
            // 
            this.lblEName.BackColor = System.Drawing.Color.White;
            this.lblEName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.lblEName.Location = new System.Drawing.Point(29, 72);
            this.lblEName.Name = "lblEName";
            this.lblEName.Size = new System.Drawing.Size(80, 18);
            this.lblEName.TabIndex = 1;
            this.lblEName.Text = "1";
            this.lblEName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBed
            // 
            this.lblBed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(188)), ((System.Byte)(206)));
            this.lblBed.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.lblBed.Location = new System.Drawing.Point(45, 18);
            this.lblBed.Name = "lblBed";
            this.lblBed.Size = new System.Drawing.Size(50, 18);
            this.lblBed.TabIndex = 4;
            this.lblBed.Text = "1";
            this.lblBed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 90);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // BedCmd
            // 
            this.Controls.Add(this.lblBed);
            this.Controls.Add(this.lblEName);
            this.Controls.Add(this.pictureBox1);
            this.Name = "BedCmd";
            this.Size = new System.Drawing.Size(136, 104);
            this.Click += new System.EventHandler(this.pictureBox1_Click);
            this.Load += new System.EventHandler(this.BedCmd_Load);
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Read only in Load, so it must be set before the control loads; later changes do not
		/// refresh the shown name.
		/// </summary>
		private string employeeid = string.Empty;

		public string EmployID 
		{
			get 
			{
				return employeeid;
			}
			set 
			{ 
				employeeid = value;
			}
		}

		private string bedflagstring = string.Empty;

		/// <summary>
		/// Stays empty until Load has run.
		/// </summary>
		public string FlagString 
		{
			get 
			{
				return bedflagstring;
			}
		}

		public string CurrentID
		{
			set 
			{
				// The null check matters because BedID's setter accepts null even though the field
				// starts as an empty string.
				if (bedid!=null&&bedid.Equals(value))
				{
					this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				}
				else
					this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
				// Under Mono a new border style makes the picture's window anew above the labels,
				// so both labels are raised again: the name first, as the bed number is already
				// first among the controls and raising the first control does nothing.
				this.lblEName.BringToFront();
				this.lblBed.BringToFront();
			}
		}

		public string BedNo{
			get
			{
				return this.lblBed.Text;
			}
			set
			{
				lblBed.Text = value;
			}
		}

		private string bedid="";
		
		public string BedID{
			get
			{
				return bedid;
			}
			set
			{
				bedid = value;
			}
		}
		private event System.EventHandler mouseUpHandler;
        public event System.EventHandler FireMouseUp
        {
            // Synchronized accessors lock on the instance while a handler is added or removed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { mouseUpHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { mouseUpHandler -= value; }
        }


		private void BedCmd_Load(object sender, System.EventArgs e)
		{
			// An empty or null id skips the lookup and shows the placeholder.
			if(employeeid==null||employeeid.Length==0)
			{
				this.lblEName.Text = "无人";
			}
			else
			{
                // EMPLOYEEID selects the record that Retrieve loads; EMPLOYEENAME is read only
                // when Retrieve reports success.
                this.employeeBI.EMPLOYEEID = this.employeeid;
                if (this.employeeBI.Retrieve())
                {
                    this.lblEName.Text = this.employeeBI.EMPLOYEENAME;
                }
                else
                {
                    this.lblEName.Text = "无人";
                }
			}
			// For example, bed "3", name "NAME", employee "E01" and bed id "B7" give
			// "3-NAME(E01)-B7".
			this.bedflagstring = this.lblBed.Text+"-"+this.lblEName.Text
				+"("+this.employeeid+")-"+this.bedid;
		}

        private void employeeBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void lodgingBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		private void BedCmd_FireUpdate(object sender, System.EventArgs e)
		{
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			// The sender is rebuilt from the current label text, so it equals FlagString only if
			// the labels have not changed since Load.
			if(mouseUpHandler!=null)
				mouseUpHandler(this.lblBed.Text+"-"+this.lblEName.Text
					+"("+this.employeeid+")-"+this.bedid,e);
		}
	}
}
