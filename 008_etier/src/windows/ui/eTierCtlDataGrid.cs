/*
 * Lets a DataGrid column be edited through a hosted control placed inside that column's text box
 * editor. htControls maps column mapping names to controls. Entering a cell copies its value into
 * the control, and edits in the control are written back to the current cell.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace etier.windows.ui
{
	/// <summary>
	/// eTierDataGrid 的摘要说明。
	/// </summary>
	public class eTierCtlDataGrid : System.Windows.Forms.DataGrid
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Hashtable htControls = new Hashtable();
		private bool IsEnterAsTab = true;	//如果为真，表示将回车当成tab处理

		public eTierCtlDataGrid()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			this.CurrentCellChanged +=new EventHandler(eTierDataGrid_CurrentCellChanged);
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public void SetColumnControl(string strColumnName,Control control)
		{
			if(control == null)
				return;

			// Without a table style, no column style can be found, so a default one is created for
			// the bound table; other data sources leave the control unregistered.
			if(this.TableStyles.Count == 0)
			{
				DataGridTableStyle tbstyle = new DataGridTableStyle();
				if(this.DataSource is DataView)
					tbstyle.MappingName = ((DataView)this.DataSource).Table.TableName;
				else if(this.DataSource is DataTable)
					tbstyle.MappingName = ((DataTable)this.DataSource).TableName;
				else
					return;
				this.TableStyles.Add(tbstyle);
			}
			// The column style must be a text box column; if the name has no style, the control is
			// only registered in htControls.
			DataGridTextBoxColumn cs = (DataGridTextBoxColumn)this.TableStyles[0].GridColumnStyles[strColumnName];
			if(cs != null)
			{
				control.Dock = DockStyle.Fill;
				control.TextChanged += new EventHandler(ctl_TextChanged);
				
				if(control.GetType().Equals(typeof(ComboBox)) || control.GetType().IsSubclassOf(typeof(ComboBox)))
				{
					((ComboBox)control).SelectedIndexChanged +=new EventHandler(eTierCtlDataGrid_SelectedIndexChanged);
				}
				cs.TextBox.Controls.Clear();
				cs.TextBox.Controls.Add(control);
				cs.TextBox.KeyPress +=new KeyPressEventHandler(TextBox_KeyPress);
				cs.TextBox.Enter +=new EventHandler(TextBox_Enter);
			}
			htControls[strColumnName] = control;
		}

		private void ctl_TextChanged(object sender, EventArgs e)
		{
			// Copies the control's text into the current cell and into its host text box, so both
			// show the same value.
			this[CurrentCell] = ((Control)sender).Text;
			((Control)sender).Parent.Text = ((Control)sender).Text;
		}
		private void eTierDataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			if(this.TableStyles.Count > 0)
			{
				// Finds the hosted control for the new cell's column; errors while loading the
				// value into it are ignored.
				string mappingName = this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber].MappingName;
				Control ctl = (Control)htControls[mappingName];
				if(ctl != null)
				{
					try
					{
						string str = this[this.CurrentCell].ToString();
						if(ctl.GetType().Equals(typeof(ComboBox)) || ctl.GetType().IsSubclassOf(typeof(ComboBox)))
						{
							((ComboBox)ctl).SelectedValue = str;
						}
						else 
							ctl.Text = str;
					}
					catch
					{}
				}
			}
		}

		private void eTierCtlDataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Combo boxes write their SelectedValue, not their text, into the cell.
			this[this.CurrentCell] = ((ComboBox)sender).SelectedValue;
		}

		private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if(tb != null && tb.Controls.Count > 0)
			{
				// The host text box ignores the key, and the typed character becomes the hosted
				// control's whole text.
				e.Handled = true;
				tb.Controls[0].Focus();
				tb.Controls[0].Text = e.KeyChar.ToString();
				if(tb.Controls[0] is TextBox)
				{
					TextBox ctb = (TextBox)tb.Controls[0];
					ctb.Select(ctb.Text.Length,0);
				}
			}
		}

		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if(tb != null && tb.Controls.Count > 0)
			{
				tb.Controls[0].Focus();
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Tab:
					return true;
				// IsEnterAsTab is true, so Enter moves to the cell on the right; false would move
				// down.
				case Keys.Enter:
					if(this.IsEnterAsTab)
						SendKeys.Send("{RIGHT}");	//实现回车当Tab键使用
					else
						SendKeys.Send("{DOWN}");	//实现回车当移动使用
					return true;
				default:
					return base.ProcessCmdKey(ref msg,keyData);
			}
		}
	}
}
