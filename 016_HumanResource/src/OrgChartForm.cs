/*
 * Draws a department organization chart in a FlowChartX diagram, rooted at a chosen department or
 * at the root ID. Load reads the box size and orientation from system parameters and loads every
 * department into _datasource. It then creates the root box, and BuildSubTree walks _datasource
 * depth-first, adding each child box through addChild, which reruns the tree layout after every
 * box. Two checkboxes can append the manager's name and an employee count covering the department
 * and all its descendants, which GetSubDeptID collects. Changing the orientation, a checkbox or
 * the size clears the chart and reruns Load.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MindFusion.FlowChartX;
using MindFusion.FlowChartX.LayoutSystem;
using etier.business;
using etier.business.bi;
using humanresource.business;
using humanresource.business.bi;

namespace HumanResource
{
	/// <summary>
	/// Summary description for OrgChartForm.
	/// </summary>
	public class OrgChartForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ContextMenu cmNode;
		private System.Windows.Forms.MenuItem miPrint;
		private System.Windows.Forms.MenuItem miExport;
		private MindFusion.FlowChartX.FlowChart fcMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.RadioButton rbHorizontal;
		private System.Windows.Forms.RadioButton rbVertical;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.CheckBox chbShowCharger;
		private System.Windows.Forms.CheckBox chbShowCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtWidth;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtHigth;
		private System.Windows.Forms.Button btnApply;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OrgChartForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrgChartForm));
			this.fcMain = new MindFusion.FlowChartX.FlowChart();
			this.cmNode = new System.Windows.Forms.ContextMenu();
			this.miPrint = new System.Windows.Forms.MenuItem();
			this.miExport = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chbShowCount = new System.Windows.Forms.CheckBox();
			this.chbShowCharger = new System.Windows.Forms.CheckBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.rbVertical = new System.Windows.Forms.RadioButton();
			this.rbHorizontal = new System.Windows.Forms.RadioButton();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.txtWidth = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtHigth = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// fcMain
			// 
			this.fcMain.ArrowBrush = new MindFusion.FlowChartX.SolidBrush("#FF78DCFF");
			this.fcMain.ArrowColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.fcMain.ArrowHead = MindFusion.FlowChartX.EArrowHead.OutHead;
			this.fcMain.ArrowHeadSize = 3F;
			this.fcMain.ArrowIntermSize = 3F;
			this.fcMain.ArrowPen = new MindFusion.FlowChartX.Pen("0;#FF000000;0;0;0;");
			this.fcMain.BackBrush = new MindFusion.FlowChartX.SolidBrush("#FFF8F8FF");
			this.fcMain.BoxBrush = new MindFusion.FlowChartX.SolidBrush("#FFDCDCFF");
			this.fcMain.BoxFrameColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.fcMain.BoxPen = new MindFusion.FlowChartX.Pen("0;#FF000000;0;0;0;");
			this.fcMain.ContextMenu = this.cmNode;
			this.fcMain.CurArrowCannotCreate = System.Windows.Forms.Cursors.No;
			this.fcMain.CurArrowEnd = System.Windows.Forms.Cursors.Hand;
			this.fcMain.CurArrowStart = System.Windows.Forms.Cursors.Hand;
			this.fcMain.CurCannotCreate = System.Windows.Forms.Cursors.No;
			this.fcMain.CurHorzResize = System.Windows.Forms.Cursors.SizeWE;
			this.fcMain.CurMainDgnlResize = System.Windows.Forms.Cursors.SizeNWSE;
			this.fcMain.CurModify = System.Windows.Forms.Cursors.SizeAll;
			this.fcMain.CurPointer = System.Windows.Forms.Cursors.Arrow;
			this.fcMain.CurSecDgnlResize = System.Windows.Forms.Cursors.SizeNESW;
			this.fcMain.CurVertResize = System.Windows.Forms.Cursors.SizeNS;
			this.fcMain.DefaultControlType = typeof(System.Windows.Forms.Button);
			this.fcMain.DocExtents = ((System.Drawing.RectangleF)(resources.GetObject("fcMain.DocExtents")));
			this.fcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fcMain.ExteriorBrush = null;
			this.fcMain.InplaceEditFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.fcMain.Location = new System.Drawing.Point(0, 0);
			this.fcMain.Name = "fcMain";
			this.fcMain.PreviewOptions.DecreaseScaleCmdText = "缩小";
			this.fcMain.PreviewOptions.DoubleScaleCmdText = "200%";
			this.fcMain.PreviewOptions.FirstPageToolTip = "第一页";
			this.fcMain.PreviewOptions.FitToPageToolTip = "适合大小";
			this.fcMain.PreviewOptions.FourPagesToolTip = "显示四页";
			this.fcMain.PreviewOptions.HalveScaleCmdText = "50%";
			this.fcMain.PreviewOptions.IncreaseScaleCmdText = "放大";
			this.fcMain.PreviewOptions.LandscapeToolTip = "横排";
			this.fcMain.PreviewOptions.LastPageToolTip = "最后一页";
			this.fcMain.PreviewOptions.NextPageToolTip = "下一页";
			this.fcMain.PreviewOptions.OnePageToolTip = "显示一页";
			this.fcMain.PreviewOptions.OriginalScaleCmdText = "100%";
			this.fcMain.PreviewOptions.PortraitToolTip = "竖排";
			this.fcMain.PreviewOptions.PreviousPageToolTip = "前一页";
			this.fcMain.PreviewOptions.PrintToolTip = "打印";
			this.fcMain.PreviewOptions.ScaleFitToPageCmdText = "适合大小";
			this.fcMain.PreviewOptions.SixPagesToolTip = "显示六页";
			this.fcMain.PreviewOptions.ThreePagesToolTip = "显示三页";
			this.fcMain.PreviewOptions.TwoPagesToolTip = "显示二页";
			this.fcMain.PreviewOptions.ZoomAutoCmdText = "自动缩放";
			this.fcMain.PreviewOptions.ZoomToolTip = "放大";
			this.fcMain.PrintOptions.HeaderFormat = "%D";
			this.fcMain.Size = new System.Drawing.Size(736, 437);
			this.fcMain.TabIndex = 0;
			this.fcMain.TableBrush = new MindFusion.FlowChartX.SolidBrush("#FFB4A0A0");
			this.fcMain.TableFrameColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.fcMain.TablePen = new MindFusion.FlowChartX.Pen("0;#FF000000;0;0;0;");
			this.fcMain.TextFormat.Alignment = System.Drawing.StringAlignment.Center;
			this.fcMain.TextFormat.FormatFlags = System.Drawing.StringFormatFlags.NoClip;
			this.fcMain.TextFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			this.fcMain.TextFormat.LineAlignment = System.Drawing.StringAlignment.Center;
			this.fcMain.TextFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// cmNode
			// 
			this.cmNode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miPrint,
																				   this.miExport});
			// 
			// miPrint
			// 
			this.miPrint.Index = 0;
			this.miPrint.Text = "打印";
			this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// miExport
			// 
			this.miExport.Index = 1;
			this.miExport.Text = "导出";
			this.miExport.Click += new System.EventHandler(this.miExport_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtWidth);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtHigth);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.chbShowCount);
			this.panel1.Controls.Add(this.chbShowCharger);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.rbVertical);
			this.panel1.Controls.Add(this.rbHorizontal);
			this.panel1.Controls.Add(this.btnExport);
			this.panel1.Controls.Add(this.btnPrint);
			this.panel1.Controls.Add(this.btnApply);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 437);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(736, 48);
			this.panel1.TabIndex = 1;
			// 
			// chbShowCount
			// 
			this.chbShowCount.Location = new System.Drawing.Point(264, 16);
			this.chbShowCount.Name = "chbShowCount";
			this.chbShowCount.Size = new System.Drawing.Size(70, 24);
			this.chbShowCount.TabIndex = 6;
			this.chbShowCount.Text = "显示人数";
			this.chbShowCount.CheckedChanged += new System.EventHandler(this.chbShowCount_CheckedChanged);
			// 
			// chbShowCharger
			// 
			this.chbShowCharger.Location = new System.Drawing.Point(168, 16);
			this.chbShowCharger.Name = "chbShowCharger";
			this.chbShowCharger.TabIndex = 5;
			this.chbShowCharger.Text = "显示负责人";
			this.chbShowCharger.CheckedChanged += new System.EventHandler(this.chbShowCharger_CheckedChanged);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(664, 16);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(64, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "关闭";
			// 
			// rbVertical
			// 
			this.rbVertical.Location = new System.Drawing.Point(88, 16);
			this.rbVertical.Name = "rbVertical";
			this.rbVertical.TabIndex = 3;
			this.rbVertical.Text = "垂直排列";
			this.rbVertical.CheckedChanged += new System.EventHandler(this.rbHorizontal_CheckedChanged);
			// 
			// rbHorizontal
			// 
			this.rbHorizontal.Checked = true;
			this.rbHorizontal.Location = new System.Drawing.Point(8, 16);
			this.rbHorizontal.Name = "rbHorizontal";
			this.rbHorizontal.TabIndex = 2;
			this.rbHorizontal.TabStop = true;
			this.rbHorizontal.Text = "水平排列";
			this.rbHorizontal.CheckedChanged += new System.EventHandler(this.rbHorizontal_CheckedChanged);
			// 
			// btnExport
			// 
			this.btnExport.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnExport.Location = new System.Drawing.Point(592, 16);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(64, 23);
			this.btnExport.TabIndex = 1;
			this.btnExport.Text = "导出";
			this.btnExport.Click += new System.EventHandler(this.miExport_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnPrint.Location = new System.Drawing.Point(520, 16);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(64, 23);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "打印";
			this.btnPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnApply.Location = new System.Drawing.Point(448, 16);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(64, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "应用";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// txtWidth
			// 
			this.txtWidth.Location = new System.Drawing.Point(360, 16);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new System.Drawing.Size(32, 21);
			this.txtWidth.TabIndex = 7;
			this.txtWidth.Text = "18";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(392, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 23);
			this.label1.TabIndex = 8;
			this.label1.Text = "高：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtHigth
			// 
			this.txtHigth.Location = new System.Drawing.Point(416, 16);
			this.txtHigth.Name = "txtHigth";
			this.txtHigth.Size = new System.Drawing.Size(32, 21);
			this.txtHigth.TabIndex = 7;
			this.txtHigth.Text = "10";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(336, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 23);
			this.label2.TabIndex = 8;
			this.label2.Text = "宽：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// OrgChartForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(736, 485);
			this.Controls.Add(this.fcMain);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "OrgChartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "组织结构图";
			this.Load += new System.EventHandler(this.OrgChartForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private DataView _datasource = null;
		/// <summary>
		/// One shared EmployeeBI instance: each manager lookup overwrites its IDValue before
		/// Retrieve, so its state belongs to the last department handled.
		/// </summary>
		private DepartmentBI _deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
		private EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private SystemParamBI _systemparambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		/// <summary>
		/// Stays null until Load finds the requested department; the change handlers use this to do
		/// nothing before the first draw.
		/// </summary>
		private Box _rootNode = null;
		private string _deptid = null;
		/// <summary>
		/// Cached layout; Load sets it to null before each rebuild.
		/// </summary>
		private TreeLayout _treeLayout = null;

		/// <summary>
		/// Write-only; must be set before the form loads, because Load falls back to ROOTID when it
		/// is null or empty.
		/// </summary>
		public string DeptID
		{
			set
			{
				this._deptid = value;
			}
		}

		/// <summary>
		/// 根据一个部门，查找改部门下的所有子部门ID
		/// </summary>
		/// <param name="strDeptid"></param>
		/// <returns></returns>
		private string GetSubDeptID(string strDeptid,string strReturn)
		{ 
			// Appends the id and a comma, then recurses into each child found by a separate query
			// per department; for A with children B (child D) and C the result is "A,B,D,C,". A
			// row naming itself as its own parent is skipped, and a null or empty id returns
			// strReturn unchanged.
			if (strDeptid != null && strDeptid.Length > 0)
			{
				strReturn = strReturn + strDeptid + ",";
				DataView dv = _deptbi.QueryByCondition("parentdeptid='" + strDeptid.Replace("'", "''") + "'");
				if (dv != null && dv.Count > 0)
				{
					for (int i = 0; i < dv.Count; i++)
					{
						if (!dv[i]["deptid"].ToString().Equals(strDeptid))
							strReturn = GetSubDeptID(dv[i]["deptid"].ToString(), strReturn);
					}
				}

			}
			return strReturn;
		}

		/// <summary>
		/// Scans all of _datasource for rows whose parentdeptid equals node.Tag, so node.Tag must
		/// already hold the department id and _datasource must be loaded by Load.
		/// </summary>
		public void BuildSubTree(Box node)
		{ 
			for (int i = 0; i < _datasource.Count; i++)
			{ 				
				if (_datasource[i]["parentdeptid"].ToString().Equals(node.Tag.ToString()) && !_datasource[i]["deptid"].ToString().Equals(node.Tag.ToString()))
				{ 
					Box child = addChild(node, _datasource[i]["deptname"].ToString(), _datasource[i]["deptid"].ToString());
					// The name is appended only when Retrieve finds the manager; otherwise the box
					// keeps only the department name.
					if (chbShowCharger.Checked && _datasource[i]["manager"].ToString().Length > 0)
					{
						_employeebi.IDValue = _datasource[i]["manager"].ToString();
						if (_employeebi.Retrieve())
						{
							child.Text  = child.Text + "：" + _employeebi.EMPLOYEENAME;
						}
					}
					if (chbShowCount.Checked)
					{
						string strid = GetSubDeptID(_datasource[i]["deptid"].ToString(), string.Empty);
						// Drops the trailing comma, turning "A,B,D,C," into "A,B,D,C" for the IN
						// list.
						strid = strid.Substring(0,strid.Length-1);
						int count = _employeebi.GetCountByCondition("deptid in (" + strid + ")" );
						child.Text =  child.Text + "：" + count + "人";
					}
					// Recursion goes depth-first, so a whole branch is built before the next
					// sibling row is examined.
					BuildSubTree(child);
				}
			}
		}

		/// <summary>
		/// Child default size is 18 by 10 when either size box is empty; non-numeric text makes
		/// float.Parse throw.
		/// </summary>
		private Box addChild(Box node, String deptname, String deptid)
		{
			// The parent's group must already exist: Load creates the root's group, and each call
			// below creates the child's group so its own children can attach.
			Group g = this.fcMain.FindGroup(node.Tag);
			Box child = null;
			if (this.txtWidth.TextLength == 0 || this.txtHigth.TextLength == 0)
			{
				child = this.fcMain.CreateBox(0, 0, 18, 10);	
			}
			else
			{
				child = this.fcMain.CreateBox(0, 0, float.Parse(this.txtWidth.Text), float.Parse(this.txtHigth.Text));	
			}
			child.Text = deptname;
			child.Tag = deptid;
			// Attaching the child to the parent's group makes it move with the parent.
			g.AttachToCorner(child, 0);
			this.fcMain.CreateArrow(node, child);

			Group cg = this.fcMain.CreateGroup(child);
			cg.Tag = child.Tag;

			// The layout is rearranged after every single box, not once per tree.
			this.Rearrange();
			this.fcMain.Selection.Change(child);
			return child;
		}

		private void Rearrange()
		{
			// The layout and its direction are fixed when it is first built and reused after that.
			// Load sets it back to null for each new root, so a new root or direction takes effect.
			if (_treeLayout == null)
			{
				// The two layouts differ only in direction, Left for horizontal and Top for
				// vertical.
				if (this.rbHorizontal.Checked)
				{
					_treeLayout = new TreeLayout(this._rootNode,
						TreeLayoutType.Simple,
						false,
						TreeLayoutArrowType.Smooth,
						TreeLayoutDirection.Left,
						15,
						5,
						true,
						10,
						10);
				}
				else
				{
					_treeLayout = new TreeLayout(this._rootNode,
						TreeLayoutType.Simple,
						false,
						TreeLayoutArrowType.Smooth,
						TreeLayoutDirection.Top,
						15,
						5,
						true,
						10,
						10);	
				}
				
			}

			_treeLayout.Arrange(this.fcMain);
		}

		/// <summary>
		/// Returns the chosen file name, or null when the dialog is cancelled or throws, the
		/// exception message being shown first.
		/// </summary>
		private string GetExportPath()
		{
			try
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Title = "导出图表到...";
				sfd.Filter = "BMP文件(*.bmp)|*.bmp|JPG文件(*.jpg)|*.jpg|GIF文件(*.gif)|*.gif|所有文件 (*.*)|*.*" ;
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true ;
				sfd.CheckPathExists = true;
				sfd.FileName = "orgchart";
				if ( sfd.ShowDialog() == DialogResult.OK )
				{
					return sfd.FileName;
				}
				else
				{
					return null;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
		}


		/// <summary>
		/// Also rerun by the change handlers with null arguments, after they clear the chart.
		/// </summary>
		private void OrgChartForm_Load(object sender, System.EventArgs e)
		{
			string orgWidth = this._systemparambi.QueryValueByName("orgWidth");
			string orgHigth = this._systemparambi.QueryValueByName("orgHigth");

			//默认的节点尺寸
			if (orgHigth != null && orgHigth.Length > 0 &&
				orgWidth != null && orgWidth.Length > 0)
			{
				// The saved size is applied only when both width and height parameters are
				// non-empty.
				this.txtHigth.Text = orgHigth;
				this.txtWidth.Text = orgWidth;
			}

			string orgShow = this._systemparambi.QueryValueByName("orgShow");
			if (orgShow != null && orgShow.Length > 0)
			{
				// Any orgShow value other than these two leaves the radio buttons as they are. On
				// the first load _rootNode is still null, so the handler that setting a radio
				// fires does nothing.
				if (orgShow == "Horizontal")
				{
					this.rbHorizontal.Checked = true;
				}
				else if (orgShow == "Vertical")
				{
					this.rbVertical.Checked = true;
				}
			}

			// Loads every department with no condition; BuildSubTree filters them in memory.
			this._datasource = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI().QueryByCondition(null);

			for (int i = 0; i < this._datasource.Count; i ++)
			{
				if (this._deptid == null || this._deptid.Length == 0)
				{
					this._deptid = etier.business.util.Department.ROOTID;
				}
				// Only the first matching row is used; if no row matches, nothing is drawn and
				// _rootNode keeps its previous value.
				if (this._datasource[i]["deptid"].ToString().Equals(this._deptid))
				{

					Box rootNode = null;

					if (this.txtWidth.TextLength == 0 || this.txtHigth.TextLength == 0)
					{
						// The root's default size is 30 by 10, wider than the children's default.
						rootNode = this.fcMain.CreateBox(75, 75, 30, 10);
					}
					else
					{
						rootNode =
							this.fcMain.CreateBox(75, 75, float.Parse(this.txtWidth.Text), float.Parse(this.txtHigth.Text));	
					}
					//根节点名称
					rootNode.Text = this._datasource[i]["deptname"].ToString();
					if (chbShowCharger.Checked && this._datasource[i]["manager"].ToString().Length > 0)
					{
						this._employeebi.IDValue = this._datasource[i]["manager"].ToString();
						if (this._employeebi.Retrieve())
						{
							rootNode.Text  = rootNode.Text + "：" + this._employeebi.EMPLOYEENAME;
						}
					}

					if (chbShowCount.Checked)
					{
						string strid = GetSubDeptID(this._datasource[i]["deptid"].ToString(), string.Empty);
						strid = strid.Substring(0,strid.Length-1);
						int count = this._employeebi.GetCountByCondition("deptid in (" + strid + ")" );
						rootNode.Text =  rootNode.Text + "：" + count + "人";
					}

					// The tag must be set before BuildSubTree, which matches children against it,
					// and before the group is created, whose tag addChild looks up.
					rootNode.Tag = this._datasource[i]["deptid"];

					//创建分组
					Group g = this.fcMain.CreateGroup(rootNode);
					g.Tag = rootNode.Tag;

					this._rootNode = rootNode;
					// Cleared so that Rearrange builds a layout for this new root.
					this._treeLayout = null;
					this.BuildSubTree(rootNode);
					this.fcMain.FitDocToObjects(5F);
					return;
				}
			}

		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
			// Nothing to print until Load has drawn a root.
			if (this._rootNode == null)
			{
				return;
			}
			this.fcMain.PrintOptions.DocumentName = this._rootNode.Text + " 组织结构图";
			this.fcMain.PrintOptions.HeaderFormat = "%D";
			this.fcMain.PrintPreviewEx();
		}

		private void miExport_Click(object sender, System.EventArgs e)
		{
			// The bitmap is made before the dialog opens, so it is created even if the user
			// cancels.
			System.Drawing.Bitmap bmp = this.fcMain.CreateBmpFromChart();
			string exportPath = this.GetExportPath();
			if (exportPath != null)
			{ 
				// The format comes from ".jpg" or ".gif" appearing after the first character of
				// the path; other paths use Save's default format.
				if (exportPath.ToLower().IndexOf(".jpg") > 0)
				{
					bmp.Save(exportPath, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				else if (exportPath.ToLower().IndexOf(".gif") > 0)
				{
					bmp.Save(exportPath, System.Drawing.Imaging.ImageFormat.Gif);
				}
				else
				{
					bmp.Save(exportPath);
				}
			}
		}

		/// <summary>
		/// Handles both radio buttons: it saves the orientation, clears the chart, resets the root
		/// and layout so the new direction is used, then rebuilds.
		/// </summary>
		private void rbHorizontal_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_rootNode != null)
			{
				if (this.rbHorizontal.Checked)
				{
					this._systemparambi.UpdateValue("orgShow", "Horizontal");
				}
				else
				{
					this._systemparambi.UpdateValue("orgShow", "Vertical");
				}

				this.fcMain.ClearAll();
				_rootNode = null;
				this._treeLayout = null;
				this.OrgChartForm_Load(null, null);
			}
		}

		private void chbShowCharger_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_rootNode != null)
			{
				// ClearAll is needed because Load only adds boxes and never removes the old ones.
				this.fcMain.ClearAll();
				this.OrgChartForm_Load(null, null);
			}
		}

		private void chbShowCount_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_rootNode != null)
			{
				this.fcMain.ClearAll();
				this.OrgChartForm_Load(null, null);
			}
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Sizes are parsed as Load and addChild parse them; an empty box means the default size.
			float w, h;
			if (this._rootNode != null && (this.txtWidth.TextLength == 0 || this.txtHigth.TextLength == 0
				|| float.TryParse(this.txtWidth.Text, out w) && float.TryParse(this.txtHigth.Text, out h)))
			{
				// Width is saved before height; the chart is rebuilt only if both updates return
				// true, and a failed width update means the height is not saved.
				if (this._systemparambi.UpdateValue("orgWidth",this.txtWidth.Text) &&
					this._systemparambi.UpdateValue("orgHigth",this.txtHigth.Text))
				{
					this.fcMain.ClearAll();
					this.OrgChartForm_Load(null, null);
				}
			}

		}
	}
}
