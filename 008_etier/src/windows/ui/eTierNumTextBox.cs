/*
 * Right-aligned number box that filters keystrokes in WndProc and then rewrites the text in
 * TextChanged. Leading zeros are dropped, a lone non-numeric character becomes 0, and digits after
 * the point are cut to Decimals. Leaving the box reparses the text as a decimal, and the font is
 * bold italic only while the box has focus. IntValue, DoubleValue and DecimalValue parse the
 * current text and return zero when it does not convert.
 */
using System;
using System.Windows.Forms;
using System.Drawing ;

namespace etier.windows.ui
{
	/// <summary>
	/// 数字文本框类
	/// </summary>
	public class eTierNumTextBox:TextBox
	{
		/// <summary>
		/// This flag is set while TextChanged rewrites Text, because each assignment raises
		/// TextChanged again; the nested call returns at once.
		/// </summary>
		private bool isChanging=false;
		/// <summary>
		/// A value of -1 means no limit on digits after the point, and 0 drops the point and the
		/// fraction.
		/// </summary>
		private int decimals=-1;

		/// <summary>
		/// 构造函数
		/// </summary>
		public eTierNumTextBox()
		{
			this.TextAlign=HorizontalAlignment.Right;
			this.TextChanged+=new EventHandler(this.eTierNumTextBox_TextChanged);
			this.Leave+=new EventHandler(this.eTierNumTextBox_Leave);
			this.Enter+=new EventHandler(this.eTierNumTextBox_Enter);       
			this.Text="0";
            this.Font=new Font("宋体",(float)9,FontStyle.Regular,GraphicsUnit.Point,(byte)(134));
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			int WM_CHAR = 0x0102;
			if (m.Msg == WM_CHAR)
			{			
				// Only ASCII digits, backspace, enter and tab reach the base handler; other
				// characters are swallowed unless a check below lets them through.
				if ((((ushort)(int)m.WParam >= (ushort)48) && ((ushort)(int)m.WParam <= (ushort)57))   
					|| ((int)m.WParam==8 || (int)m.WParam==13 || (int)m.WParam==9))
				{
					base.WndProc(ref m);
				}				
				// A point is accepted once, and only after something has been typed.
				if((int)m.WParam==46 && this.Text.IndexOf('.')==-1
					&& this.Text.Trim().Length>0)
				{
					base.WndProc(ref m);
				}
				// A minus is not inserted at the caret. It is put before the text, replacing a
				// lone 0, and the caret moves one place right; a second minus is ignored.
				if ((((ushort)(int)m.WParam == (ushort)45) && (this.Text.IndexOf('-')<0)))
				{
					if (this.Text=="0")
					{
						this.Text="-";
					}
					else
					{
						this.Text="-"+this.Text ; 
					}
					this.SelectionStart=this.SelectionStart+1;
					this.SelectionLength=0;
					return;
				}
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// 文本框能输入的小数位数，默认值为-1
		/// </summary>
		public int Decimals
		{
			get{return decimals;}
			set
			{
				int dec=value;
				// Values outside 0 to 10 are ignored, so -1 cannot be set back once it has been
				// changed.
				if (dec >= 0 && dec <= 10)
				{
					decimals=dec;
				}				
			}
		}

		/// <summary>
		/// 文本框输入的整数
		/// </summary>
		public int IntValue
		{
			get
			{
				try
				{
					// Text with a fraction, such as 3.5, fails Convert.ToInt32 and reads as 0.
					return Convert.ToInt32(this.Text);
				}
				catch
				{
					return 0;
				}
			}
			set
			{
				this.Text=value.ToString();
			}
		}
		/// <summary>
		/// 输入浮点数
		/// </summary>
		public double DoubleValue
		{
			get
			{
				try
				{
					return Convert.ToDouble(this.Text);
				}
				catch
				{
					return 0d;
				}
			}
			set
			{
				this.Text=value.ToString();
			}
		}

		/// <summary>
		/// 输入dec类型数
		/// </summary>
		public decimal DecimalValue
		{
			get
			{
				try
				{
					return Convert.ToDecimal(this.Text);
				}
				catch
				{
					return new decimal(0);
				}
			}
			set
			{
				this.Text=value.ToString();
			}
		}

		//eTierNumTextBox_TextChanged
		protected void eTierNumTextBox_TextChanged(object sender,EventArgs e)
		{
			if (isChanging)
			{
				return ;
			}

			isChanging=true;

			if (this.Text.Length==1)
			{
				char curChar=System.Convert.ToChar(this.Text);
				if (curChar < '0' || curChar > '9')
				{
					if (curChar!='-' && curChar!='.')
					{
						this.Text="0";
						this.SelectionStart=this.Text.Length;
						this.SelectionLength=0;
						isChanging=false;
						return;
					}
					
				}
			}

			if(this.Text.Length >1)
			{				
				// For example, "05" becomes "5" and "-012" becomes "-12", while "0.5" keeps its
				// zero.
				if (this.Text.Substring(0,1)=="0" && this.Text.Substring(1,1)!=".")
				{
					this.Text=this.Text.Substring(1);
					this.SelectionStart=this.SelectionStart+1;
				}
				else if(this.Text.Length>3 && this.Text.Substring(0,1)=="-" 
					&& this.Text.Substring(1,1)=="0" && this.Text.Substring(2,1)!=".")
				{
					this.Text="-"+this.Text.Substring(2);
				}
			}
			
			//截取小数位数
			int pointIndex=this.Text.IndexOf(".");
			if (pointIndex < 0)
			{
				if (this.Text.Length==0)
				{
					this.Text="0";
					this.SelectionStart=this.Text.Length;
					this.SelectionLength=0;
				}
			}
			else
			{
				string intPart=this.Text.Substring(0,pointIndex);
				string floatPart=this.Text.Substring(pointIndex+1);

				if (intPart==null || intPart.Length==0)
				{
					intPart="0";
				}

				// With Decimals 2, "3.14159" becomes "3.14"; with 0, "3.7" becomes "3"; a missing
				// integer part turns ".5" into "0.5".
				if (decimals==0)
				{
					this.Text=intPart;
				}
				else
				{
					if ((decimals!=-1) && floatPart.Length>decimals)
					{
						floatPart=floatPart.Substring(0,decimals);
					}
					this.Text=intPart+"."+floatPart;
				}
				
			}

			isChanging=false;
		}
		//	eTierNumTextBox_Leave
		private void eTierNumTextBox_Leave(object sender, EventArgs e)
		{
			try
			{
				// The text goes through decimal and back so it is normalized; anything that does
				// not parse, such as a lone minus, becomes 0.
				decimal mynum=Convert.ToDecimal(this.Text);
				
				this.Text=mynum.ToString();
			}
			catch
			{
				this.Text="0";
				this.SelectionStart=this.Text.Length;
				this.SelectionLength=0;
			}

			this.Font=new Font("宋体",(float)9,FontStyle.Regular,GraphicsUnit.Point,(byte)(134));
		}

		private void eTierNumTextBox_Enter(object sender, EventArgs e)
		{
			this.SelectionStart=this.Text.Length;
			this.SelectionLength=0;

			this.Font=new Font("宋体",(float)9,FontStyle.Bold|FontStyle.Italic,GraphicsUnit.Point,(byte)(134));       
		}

	}
}
