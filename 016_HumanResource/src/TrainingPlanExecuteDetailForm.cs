/*
 * Records how a training plan was carried out, as an editable grid with one row per participating
 * employee. Once a caller sets TrainingplanID, loading the form queries the training rows stored
 * for that plan, seeds rows from the plan's assigned employees if there are none, and binds them
 * with the plan details hidden. The Select button appends rows for chosen employees and the Delete
 * button removes selected rows. OK writes the summed fees to the plan first and then saves the
 * rows. TrainingplanID must be set before the form loads, because InitValues reads it only once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace HumanResource
{
	/// <summary>
	/// TrainingPlanExecuteDetailForm 的摘要说明。
	/// </summary>
	public class TrainingPlanExecuteDetailForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSelectEmp;

		/// <summary>
		/// Holds the current plan: its IDValue backs TrainingplanID, and Retrieve fills the plan
		/// fields that are copied into new rows.
		/// </summary>
		private humanresource.business.bi.TrainingPlanBI _trainingplanbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingPlanBI();
		private humanresource.business.bi.Trainingplan_employeeBI _trainingplanemployeebi = humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingplan_employeeBI();
		private humanresource.business.bi.TrainingBI _trainingbi = humanresource.business.ABusinessFactory.BusinessFactory.TrainingBI;
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private humanresource.business.bi.CustomerColumnBI _customercolumnBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingCustomerColumnBI();

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TrainingPlanExecuteDetailForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrainingPlanExecuteDetailForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnSelectEmp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(682, 390);
			this.dgMain.TabIndex = 0;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(498, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定(&S)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(586, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消(&C)";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSelectEmp);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 390);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(682, 40);
			this.panel1.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(104, 8);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "删除(&D)";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSelectEmp
			// 
			this.btnSelectEmp.Location = new System.Drawing.Point(16, 8);
			this.btnSelectEmp.Name = "btnSelectEmp";
			this.btnSelectEmp.TabIndex = 30;
			this.btnSelectEmp.Text = "选择(&S)";
			this.btnSelectEmp.Click += new System.EventHandler(this.btnSelectEmp_Click);
			// 
			// TrainingPlanExecuteDetailForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(682, 430);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "TrainingPlanExecuteDetailForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "培训执行情况";
			this.Load += new System.EventHandler(this.TrainingPlanExecuteDetailForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 属性
		/// <summary>
		/// Passes straight through to the plan object's id, so the value set here decides which
		/// plan InitValues, the Select button and OK all work on.
		/// </summary>
		public string TrainingplanID
		{
			get{ return this._trainingplanbi.IDValue; }
			set{ this._trainingplanbi.IDValue = value; }
		}
		#endregion

		/// <summary>
		/// Does nothing when the id is null or empty, and in that case the grid stays unbound.
		/// </summary>
		private void InitValues()
		{
			if(this.TrainingplanID!=null && this.TrainingplanID.Length>0)
			{
				// Single quotes are doubled so the id stays one literal inside the filter, e.g.
				// a'b becomes 'a''b'.
				DataView dvSource = this._trainingbi.QueryByCondition(
					"trainingplanid='" +  this.TrainingplanID.Replace("'", "''") + "'"
					);
				// Seeding happens only when the plan has no training rows yet and the plan itself
				// loads. After a save, reopening the form shows the stored rows instead of seeding
				// again.
				if(dvSource.Count==0 && this._trainingplanbi.Retrieve())
				{
					DataView dv = this._trainingplanemployeebi.QueryEmployeesByTrainingPlanID(this.TrainingplanID);
					if(dv!=null)
					{
						for(int i=0;i<dv.Count;i++)
						{
							// Each row is filled with the employee's fields from the assignment
							// query and the plan's fields. EndEdit then adds it to the underlying
							// table as an Added row.
							DataRowView drNew = dvSource.AddNew();
							drNew["trainingplanid"] = this.TrainingplanID;
							drNew["employeeid"] = dv[i]["employeeid"];
							drNew["employeename"] = dv[i]["employeename"];
							drNew["employeeno"] = dv[i]["employeeno"];
							drNew["coursename"] = this._trainingplanbi.COURSENAME;
							drNew["description"] = this._trainingplanbi.DESCRIPTION;
							drNew["enddate"] = this._trainingplanbi.ENDDATE;
							drNew["startdate"] = this._trainingplanbi.STARTDATE;
							drNew["endtime"] = this._trainingplanbi.ENDTIME;
							drNew["starttime"] = this._trainingplanbi.STARTTIME;
							drNew["purpose"] = this._trainingplanbi.PURPOSE;
							drNew["teacher"] = this._trainingplanbi.TEACHER;
							drNew["trainingmode"] = this._trainingplanbi.TRAININGMODE;
							drNew["trainingorg"] =  this._trainingplanbi.TRAININGORG;
							drNew["trainingplace"] = this._trainingplanbi.TRAININGPLACE;
							drNew["trainingtype"] = this._trainingplanbi.TRAININGTYPE;
							drNew["isstay"] = this._trainingplanbi.ISSTAY;
							drNew["staydate"] = this._trainingplanbi.STAYDATE;
							drNew.EndEdit();
						}
					}	
				}
				// Makes selfpaid a read-only computed column. For example, trainingfees 1000 and
				// companypaid 600 give 400, and it is null when either value is null.
				dvSource.Table.Columns["selfpaid"].Expression = "trainingfees-companypaid";
				this.dgMain.DataSource = dvSource;
				// Builds the grid columns from the bound view, so the hiding below must come after
				// it.
				this.dgMain.RetrieveStructure();
				// These columns hold plan details copied into every row. They remain in the data
				// but are not shown.
				this.dgMain.RootTable.Columns["trainingplanid"].Visible = false;
				this.dgMain.RootTable.Columns["employeeid"].Visible = false;
				this.dgMain.RootTable.Columns["coursename"].Visible = false;
				this.dgMain.RootTable.Columns["description"].Visible = false;
				this.dgMain.RootTable.Columns["enddate"].Visible = false;
				this.dgMain.RootTable.Columns["startdate"].Visible = false;
				this.dgMain.RootTable.Columns["endtime"].Visible = false;
				this.dgMain.RootTable.Columns["starttime"].Visible = false;
				this.dgMain.RootTable.Columns["purpose"].Visible = false;
				this.dgMain.RootTable.Columns["teacher"].Visible = false;
				this.dgMain.RootTable.Columns["trainingmode"].Visible = false;
				this.dgMain.RootTable.Columns["trainingorg"].Visible = false;
				this.dgMain.RootTable.Columns["trainingplace"].Visible = false;
				this.dgMain.RootTable.Columns["trainingtype"].Visible = false;
				this.dgMain.RootTable.Columns["isstay"].Visible = false;
				this.dgMain.RootTable.Columns["staydate"].Visible = false;
			}
		}

		private void TrainingPlanExecuteDetailForm_Load(object sender, System.EventArgs e)
		{
			// Errors from the training records and from the plan are reported in a message box.
			this._trainingbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			this._trainingplanbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);

			this.InitValues();
		}

		/// <summary>
		/// Shows the error text, with OperateInfo as the message box caption.
		/// </summary>
		private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DataView dv = (DataView)this.dgMain.DataSource;
			// Sums trainingfees over the table's rows. For example, 300 and 500 give 800, which is
			// stored as text on the plan.
			object objTrainingFees = dv.Table.Compute("sum(trainingfees)",null);
			this._trainingplanbi.TRANINGFEES =objTrainingFees.ToString() ;
			// The plan total is written first; when it fails the participant rows are not saved
			// and the dialog stays open.
			if(!this._trainingplanbi.Update())
			{
				return;
			}
			// Only when the rows save is the custom column refilled and the dialog closed. On
			// failure the form stays open with its edits.
			if(this._trainingbi.UpdateRows(dv))
			{
				this._customercolumnBI.FillCustomColumn();
				MessageBox.Show("培训计划执行成功！","提示");
				
				// Setting DialogResult on a modal form closes it.
				this.DialogResult = DialogResult.OK;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Removes the rows selected in the grid, which allows multiple selection.
			this.dgMain.Delete();
		}

		/// <summary>
		/// Ignored when no plan id is set. Nothing checks whether a chosen employee is already
		/// listed, so picking one again adds a second row.
		/// </summary>
		private void btnSelectEmp_Click(object sender, System.EventArgs e)
		{
			if(this.TrainingplanID!=null && this.TrainingplanID.Length>0)
			{
				SelectEmployeeForm dlg = new SelectEmployeeForm();
				dlg.ShowDialog();
				// Rows are added only when the selection dialog reports a change.
				if(dlg.IsUpdated)
				{
					string[] ids = dlg.SelectIDs;
					// The plan is retrieved once, and its details are copied into every new row.
					if(this._trainingplanbi.Retrieve())
					{
						DataView dv = (DataView)this.dgMain.DataSource;
						for(int i=0;i<ids.Length;i++)
						{
							// The one employee object is reused for every id. Each Retrieve
							// overwrites its fields, so they are read right after the lookup.
							this._employeebi.IDValue = ids[i];
							this._employeebi.Retrieve();

							DataRowView drNew = dv.AddNew();
							drNew["trainingplanid"] = this.TrainingplanID;
							drNew["employeeid"] = ids[i];
							drNew["employeeno"] = this._employeebi.EMPLOYEENO;
							drNew["employeename"] = this._employeebi.EMPLOYEENAME;

							drNew["coursename"] = this._trainingplanbi.COURSENAME;
							drNew["description"] = this._trainingplanbi.DESCRIPTION;
							drNew["enddate"] = this._trainingplanbi.ENDDATE;
							drNew["startdate"] = this._trainingplanbi.STARTDATE;
							drNew["endtime"] = this._trainingplanbi.ENDTIME;
							drNew["starttime"] = this._trainingplanbi.STARTTIME;
							drNew["purpose"] = this._trainingplanbi.PURPOSE;
							drNew["teacher"] = this._trainingplanbi.TEACHER;
							drNew["trainingmode"] = this._trainingplanbi.TRAININGMODE;
							drNew["trainingorg"] =  this._trainingplanbi.TRAININGORG;
							drNew["trainingplace"] = this._trainingplanbi.TRAININGPLACE;
							drNew["trainingtype"] = this._trainingplanbi.TRAININGTYPE;
							drNew["isstay"] = this._trainingplanbi.ISSTAY;
							drNew["staydate"] = this._trainingplanbi.STAYDATE;
							drNew.EndEdit();
						}
					}
				}
			}
		}

	}
}
