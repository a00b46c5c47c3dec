/*
 * A location-code picker dialog: it lists location rows from a location business object in a
 * read-only grid and lets the user filter them by typing a numeric area code. From there the user
 * can open an editor dialog to add or change an entry, delete the current row, or choose a row.
 * Typing exactly two digits reloads the list for that province prefix, and longer input narrows
 * the loaded view with a RowFilter. Each successful edit reloads the list using the first two
 * characters of the current row's first column. The select button copies grid columns 1–3 into the
 * Province, City and County properties and sets DialogResult to OK, which closes the form when it
 * is shown with ShowDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace HumanResource
{
	public class LocalConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butEixt;
		private System.Windows.Forms.Button butmodify;
		private System.Windows.Forms.Button butnewadd;
		private etier.windows.ui.eTierDataGrid dgDetails;
		private System.Data.DataView Infodv;
		/// <summary>
		/// Delete reads LocationCode, so LocationCode must be assigned first, as butdel_Click does.
		/// </summary>
		private etier.business.bi.LocationConfigBI locationConfigBI = humanresource.business.ABusinessFactory.BusinessFactory.LocationConfigBI;
		private System.Data.DataView ProvinceNamedv;
		private etier.business.bi.ProvinceBI provinceBI = humanresource.business.ABusinessFactory.BusinessFactory.ProvinceBI;
		private System.Windows.Forms.Button butdel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtCode;
		private bool isEdit=false;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// These stay null until the select button runs while the grid has a current row.
		/// </summary>
		string _province=null;
		string _city=null;
		string _county=null;
	
		public LocalConfigForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			provinceBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(provinceBI_FireBusinessError);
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
			this.butEixt = new System.Windows.Forms.Button();
			this.butmodify = new System.Windows.Forms.Button();
			this.butnewadd = new System.Windows.Forms.Button();
			this.dgDetails = new etier.windows.ui.eTierDataGrid();
			this.butdel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// butEixt
			// 
			this.butEixt.Location = new System.Drawing.Point(527, 12);
			this.butEixt.Name = "butEixt";
			this.butEixt.Size = new System.Drawing.Size(64, 23);
			this.butEixt.TabIndex = 10;
			this.butEixt.Text = "选择";
			this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
			// 
			// butmodify
			// 
			this.butmodify.Location = new System.Drawing.Point(389, 12);
			this.butmodify.Name = "butmodify";
			this.butmodify.Size = new System.Drawing.Size(64, 23);
			this.butmodify.TabIndex = 6;
			this.butmodify.Text = "修改";
			this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
			// 
			// butnewadd
			// 
			this.butnewadd.Location = new System.Drawing.Point(320, 12);
			this.butnewadd.Name = "butnewadd";
			this.butnewadd.Size = new System.Drawing.Size(64, 23);
			this.butnewadd.TabIndex = 5;
			this.butnewadd.Text = "新增";
			this.butnewadd.Click += new System.EventHandler(this.butnewadd_Click);
			// 
			// dgDetails
			// 
			this.dgDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgDetails.BackColor = System.Drawing.Color.GhostWhite;
			this.dgDetails.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgDetails.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgDetails.CaptionForeColor = System.Drawing.Color.White;
			this.dgDetails.DataMember = "";
			this.dgDetails.FlatMode = true;
			this.dgDetails.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgDetails.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDetails.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgDetails.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgDetails.HeaderForeColor = System.Drawing.Color.Lavender;
			this.dgDetails.LinkColor = System.Drawing.Color.Teal;
			this.dgDetails.Location = new System.Drawing.Point(8, 48);
			this.dgDetails.Name = "dgDetails";
			this.dgDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.dgDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDetails.ReadOnly = true;
			this.dgDetails.ReportTitle = "";
			this.dgDetails.RowHeaderColor = System.Drawing.Color.White;
			this.dgDetails.RowHeaderColumnIndex = -1;
			this.dgDetails.SelectionBackColor = System.Drawing.Color.Teal;
			this.dgDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.dgDetails.Size = new System.Drawing.Size(584, 376);
			this.dgDetails.TabIndex = 33;
			this.dgDetails.TableStyle = null;
			this.dgDetails.UseToolTip = false;
			this.dgDetails.DoubleClick += new System.EventHandler(this.dgDetails_DoubleClick);
			// 
			// butdel
			// 
			this.butdel.Location = new System.Drawing.Point(458, 12);
			this.butdel.Name = "butdel";
			this.butdel.Size = new System.Drawing.Size(64, 23);
			this.butdel.TabIndex = 7;
			this.butdel.Text = "删除";
			this.butdel.Click += new System.EventHandler(this.butdel_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(116, 17);
			this.label5.TabIndex = 34;
			this.label5.Text = "身份证中区域编码：";
			// 
			// txtCode
			// 
			this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCode.Location = new System.Drawing.Point(136, 14);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(152, 21);
			this.txtCode.TabIndex = 35;
			this.txtCode.Text = "";
			this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode_KeyPress);
			this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
			// 
			// LocalConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(602, 431);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.butEixt);
			this.Controls.Add(this.butdel);
			this.Controls.Add(this.butmodify);
			this.Controls.Add(this.butnewadd);
			this.Controls.Add(this.dgDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LocalConfigForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "添加信息";
			this.Load += new System.EventHandler(this.AddCityForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		public string Province
		{
			get{return _province;}
		}
		public string City
		{
			get{return _city;}
		}
		public string County
		{
			get{return _county;}
		}
/// <summary>
/// 刷新界面中可用的按钮
/// </summary>
		private void UpdateButEnabled()
		{
			if(isEdit)
			{
				this.butnewadd.Enabled=false;
				this.butmodify.Enabled=false;
				this.butdel.Enabled=false;
				this.dgDetails.Enabled=false;
			}
			else
			{
				this.butnewadd.Enabled=true;
				this.butmodify.Enabled=true;
				this.butdel.Enabled=true;
				this.dgDetails.Enabled=true;
			}
		}//end func: UpdateButEnabled
		/// <summary>
		/// 绑定信息列表
		/// </summary>
		private void BindingDgDeils()
		{
			dgDetails.CaptionText="信息列表";
			if(dgDetails.TableStyles.Count<=0)
			{
				DataGridTableStyle ts=new DataGridTableStyle();
				dgDetails.TableStyles.Add(ts);
			}//end if
			dgDetails.DataSource=Infodv;
			// The DataGrid applies a table style only when MappingName equals the bound table's
			// name; a style is created only if none exists, so repeated calls reuse it.
			dgDetails.TableStyles[0].MappingName=Infodv.Table.TableName;
			dgDetails.TableStyles[0].AlternatingBackColor=Color.Lavender;
			dgDetails.TableStyles[0].BackColor=Color.WhiteSmoke;
			dgDetails.TableStyles[0].ForeColor=Color.MidnightBlue;
			dgDetails.TableStyles[0].GridLineColor=Color.Gainsboro;
			dgDetails.TableStyles[0].HeaderBackColor=Color.MidnightBlue;
			dgDetails.TableStyles[0].HeaderForeColor=Color.WhiteSmoke;
			dgDetails.TableStyles[0].SelectionBackColor=Color.CadetBlue;
			dgDetails.TableStyles[0].SelectionForeColor=Color.WhiteSmoke;
		}//end func: BindingDgDeils
		private void AddCityForm_Load(object sender, System.EventArgs e)
		{
			// The first list shown is the one returned for the fixed province code "11".
			Infodv = locationConfigBI.GetLocationsByProvinceCode("11");
			dgDetails.DataSource = Infodv;
			ProvinceNamedv=provinceBI.QueryByCondition(null);
		}//end func : AddCityForm_Load

		/// <summary>
		/// 新增 
		/// </summary>
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
			AddCtiyCodeForm addCityCode= new AddCtiyCodeForm();
			// An empty CountyNO is passed for a new entry, while modify passes the typed code and
			// double-click passes the row's first column.
			addCityCode.CountyNO="";
			addCityCode.ShowDialog();		
			if(addCityCode.IsSave)
			{
				// The list is reloaded from the first two characters of the current row's first
				// column, so "110105" reloads with "11"; an empty view skips the reload.
				if(Infodv.Count>0)
				{
					//修改后取得新的数据
					Infodv = locationConfigBI.GetLocationsByProvinceCode(dgDetails[dgDetails.CurrentCell.RowNumber,0].ToString().Substring(0,2));
					dgDetails.DataSource = Infodv;

				}
			}
		}

		/// <summary>
		/// 修改
		/// </summary>
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			// At least two characters are required; with one or none, only the message is shown.
			if(txtCode.Text.Length>1)
			{
				AddCtiyCodeForm addCityCode= new AddCtiyCodeForm();
				addCityCode.CountyNO=txtCode.Text;
				addCityCode.ShowDialog();	
				if(addCityCode.IsSave)
				{
					if(Infodv.Count>0)
					{
						Infodv = locationConfigBI.GetLocationsByProvinceCode(dgDetails[dgDetails.CurrentCell.RowNumber,0].ToString().Substring(0,2));
						dgDetails.DataSource = Infodv;

					}
				}
			}
			else
			{
				MessageBox.Show("输入区域号码有误，请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			
			}
		}//end func: butmodify_Click
		/// <summary>
		/// 删除
		/// </summary>
		private void butdel_Click(object sender, System.EventArgs e)
		{
				if(Infodv.Count>0)
				{
					// DataView.Delete throws while AllowDelete is false.
					if(Infodv.AllowDelete==false)
					{
						Infodv.AllowDelete=true;
					}
					// BindingContext's position for Infodv identifies the current row. Its 区域码
					// value is sent to the business delete, and then the same row is removed from
					// the view.
					locationConfigBI.LocationCode=Infodv[this.BindingContext[Infodv].Position]["区域码"].ToString();
					locationConfigBI.Delete();
					Infodv[this.BindingContext[Infodv].Position].Delete();
					// Clearing the box raises TextChanged with length 0, which changes nothing.
					txtCode.Text="";
				}//end if Infodv.Count>0


		}//end func: butdel_Click
		private void butEixt_Click(object sender, System.EventArgs e)
		{
			// CurrentRowIndex is -1 when there is no row; the properties then keep their previous
			// values, yet OK is still returned.
			if(dgDetails.CurrentRowIndex>=0)
			{
				_province=dgDetails[dgDetails.CurrentRowIndex,1].ToString();
				_city=dgDetails[dgDetails.CurrentRowIndex,2].ToString();
				_county=dgDetails[dgDetails.CurrentRowIndex,3].ToString();
			}
			this.DialogResult=DialogResult.OK;
		}

	
		private void provinceBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);		
		}

		private void txtCode_TextChanged(object sender, System.EventArgs e)
		{
			// Exactly two characters reload from the business layer, which also drops any filter
			// set on the earlier view. Shorter text leaves the view unchanged.
			if(txtCode.Text.Length==2)
			{
				//目的显示所有信息
				Infodv = locationConfigBI.GetLocationsByProvinceCode(txtCode.Text.Substring(0,2));
				dgDetails.DataSource = Infodv;
			} 
			else if(txtCode.Text.Length>2)
			{
				// This is a prefix match: "1101" becomes 区域码 like '1101%'. Quotes are doubled, and
				// '[', '%' and '*' are bracketed so they count as literal characters in the
				// DataView LIKE.
				Infodv.RowFilter="区域码 like '"+txtCode.Text.Replace("'","''").Replace("[","[[]").Replace("%","[%]").Replace("*","[*]")+"%'";
			}
			

		}//end func: txtCode_TextChanged

		private void dgDetails_DoubleClick(object sender, System.EventArgs e)
		{
			// The guard stops the editor from opening when there is no current row or the view is
			// empty.
			if(dgDetails.CurrentRowIndex<0 || Infodv.Count==0) return;
			AddCtiyCodeForm addCityCode= new AddCtiyCodeForm();
			addCityCode.CountyNO=dgDetails[dgDetails.CurrentRowIndex,0].ToString();
			addCityCode.ShowDialog();	
			if(addCityCode.IsSave)
			{
				if(Infodv.Count>0)
				{
					//修改后取得新的数据
					Infodv = locationConfigBI.GetLocationsByProvinceCode(dgDetails[dgDetails.CurrentCell.RowNumber,0].ToString().Substring(0,2));
					dgDetails.DataSource = Infodv;

				}
			}

		}

		private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only keys 48–57 (digits 0–9) and 8 (backspace) reach the box; any other key is
			// marked handled and dropped.
			if((e.KeyChar<48||e.KeyChar>57)&&(e.KeyChar!=8))

			{

				e.Handled=true;
			}

		}
 

		

}
}
