/*
 * A read-only grid control that shows rows of an employee custom table. TableName is passed
 * straight to a business object made by BusinessFactory, and Condition is only stored.
 * ResetDataSource runs the query and rebuilds the grid, so callers set both properties and then
 * call it.
 */
namespace HumanResource.common
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using static humanresource.business.ABusinessFactory;
	using humanresource.business.bi;

	/// <summary>
	/// Summary description for EmployeeCustomTableDetailUC.
	/// </summary>
	public class EmployeeCustomTableDetailUC : System.Windows.Forms.UserControl
	{
		private etier.windows.ui.janus.JanusDataGrid dgMain;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created with the control; TableName reads and writes this object directly, with no local
		/// copy.
		/// </summary>
		EmployeeCustomTableBI _custombi=BusinessFactory.CreateEmployeeCustomTableBI();
		string _condition=null;

		public EmployeeCustomTableDetailUC()
		{

			InitializeComponent();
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


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.AutoFocus = true;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.XP;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.XP;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.GroupAndChilds;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(368, 232);
			this.dgMain.TabIndex = 4;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// EmployeeCustomTableDetailUC
			// 
			this.Controls.Add(this.dgMain);
			this.Name = "EmployeeCustomTableDetailUC";
			this.Size = new System.Drawing.Size(368, 232);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		public string TableName
		{
			get{return this._custombi.TableName;}
			set{this._custombi.TableName=value;}

		}
		public string Condition
		{
			get{return this._condition;}
			set{this._condition=value;}
		}

		public void ResetDataSource()
		{
			// A null or empty condition clears the grid rather than running a query.
			if(this._condition!=null && this._condition.Length>0)
			{
				this.dgMain.DataSource=this._custombi.QueryByCondition(this._condition);
				// Rebuilds the columns so they match whatever the new source returns.
				this.dgMain.RetrieveStructure();
			}
			else
			{
				this.dgMain.DataSource=null;
			}
		}


	}
}
