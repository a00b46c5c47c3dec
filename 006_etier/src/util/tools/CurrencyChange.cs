/*
 * Turns a decimal amount into the traditional Chinese uppercase form, with units down to 分.
 * GetBigNumber formats the amount to two decimals and right-aligns it in 12 characters. It then
 * passes each character position to yGetChg, skipping the decimal point. yGetChg maps the digit to
 * a numeral and adds the unit found at the same index of its unit string.
 */
using System;

namespace etier.util.tools
{
	/// <summary>
	/// 将数字转换为大写数字。
	/// </summary>
	public class CurrencyChange
	{
		public CurrencyChange()
		{
		}
		
		/// <summary>
		/// 取得数字的大写。
		/// </summary>
		/// <param name="strAmount">需要变换的数字。</param>
		/// <returns>数字的大写。</returns>
		public static string GetBigNumber(string strAmount)
		{
			double dblAmt;
			string wlAmtt;
			string strTmpValue="";
     
			dblAmt = Double.Parse(strAmount);
			// The 12-character layout fits at most nine integer digits. For example, 1234.5
			// becomes "     1234.50" and yields 壹仟貳佰參拾肆元伍角, with the leading spaces giving
			// nothing.
			wlAmtt = dblAmt.ToString("f").PadLeft(12);
			
			for (int i=0 ;i <=11;i++)
			{
				if(i!=9)
				{
					strTmpValue += yGetChg(wlAmtt.Substring(i,1),i ,wlAmtt);
				}
			}
     
			return strTmpValue;
		}
		
		/// <summary>
		/// 格式化数字。
		/// </summary>
		/// <param name="wlCd"></param>
		/// <param name="wlLoc"></param>
		/// <param name="wlAmtt"></param>
		/// <returns>取得当前字符的大写字符。</returns>
		private static string yGetChg(string wlCd,int wlLoc,string wlAmtt)
		{
			// Index 9 is blank because it lines up with the decimal point in the padded string.
			string sSntv = "億仟佰拾萬仟佰拾元 角分";
			string strTmpValue = "";
			int iTmpValue ;
			string strTmpLoc = wlAmtt.Substring(1,1) +
				wlAmtt.Substring(2,1) +
				wlAmtt.Substring(3,1) +
				wlAmtt.Substring(4,1) + 
				"0";

			iTmpValue = int.Parse(strTmpLoc);

			switch(wlCd)
			{
				case "1": 
					strTmpValue ="壹"+ sSntv.Substring(wlLoc , 1) ;
					break;
				case "2":
					strTmpValue ="貳"+ sSntv.Substring(wlLoc , 1) ;
					break;
				case "3": 
					strTmpValue ="參"+ sSntv.Substring(wlLoc , 1);
					break;
				case "4": 
					strTmpValue ="肆" + sSntv.Substring(wlLoc , 1) ;
					break;
				case "5": 
					strTmpValue ="伍"+ sSntv.Substring(wlLoc , 1) ;
					break;
				case "6": 
					strTmpValue ="陸"+ sSntv.Substring(wlLoc , 1) ;
					break;
				case "7": 
					strTmpValue ="柒"+ sSntv.Substring(wlLoc , 1) ;
					break;
				case "8": 
					strTmpValue ="捌"+ sSntv.Substring(wlLoc , 1) ;
					break;
				case "9": 
					strTmpValue ="玖"+ sSntv.Substring(wlLoc , 1) ;
					break;
				case "0": 
					// For a zero digit: 零 is written at positions 2 to 7 when the next character
					// is not 0. The 元 unit alone is written when the next character is the point.
					// 萬 is written at position 4 when positions 1 to 4 hold a nonzero value. For
					// example, 10.00 gives 壹拾元.
					if(wlLoc < 11 )
					{//11為末位尾數
						if ("1234567".IndexOf(wlLoc.ToString())>0 & "0".IndexOf(wlAmtt.Substring(wlLoc+1 ,1)) < 0) //大小寫對照下一位
						{   
							//如果萬位有零,億位為參,零捌元,則零不顯示
							// 只有萬位和元位之間的0不顯示
							strTmpValue ="零";
						}
						if(wlAmtt.Substring(wlLoc+1 ,1) == ".")
						{//如果比較下一位為[.]
		     
							strTmpValue = sSntv.Substring(wlLoc , 1) ;
						}
						if(wlLoc == 4 &  iTmpValue > 0) //如果壹萬元以上時,加上萬.
							strTmpValue = "萬";
					}
		 
					break;
			}
			return strTmpValue.Trim();	
		}
	}
}
