/*
 * Spells an amount in Chinese capital financial characters: GetBigNumber lays the value out as a
 * fixed 12-character string and passes each digit position to yGetChg, which pairs the digit with
 * that position's unit and decides what a zero yields.
 */
using System;
namespace etier.util.tools
{
	/// <summary>
	/// 将小写金额转化为大写金额
	/// 范围：12位内的double类型的小写金额。如30123.05，或者30,123.05或者＋30,123.05
	/// </summary>
	public class CurrencyChange
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public CurrencyChange()
		{
		}
	

		/// <summary>
		/// 转化小写金额为大写
		/// </summary>
		/// <param name="strAmount">小写金额，double类型,字符串直接转化为double.范围在 0.01-999999999.99之间</param>
		/// <returns>string 结果</returns>
		#region GetBigNumber
		public static string GetBigNumber(string strAmount)
		{	
			Double wlAmtf;
			string wlAmt, wlChg;
			wlChg = "";
			wlAmtf = Double.Parse(strAmount);
			// Right-aligning to 12 characters fixes each position: 0-8 are integer digits up to 亿,
			// 9 is the point (skipped below), 10-11 are 角 and 分; pad spaces match no case and add
			// nothing.
			wlAmt = wlAmtf.ToString("f").PadLeft(12);
			for(int i=0; i<=11; i++)
			{
				if(i != 9)
				{
					wlChg += yGetChg(wlAmt.Substring(i, 1), i, wlAmt);
				}
			}		
			return wlChg;
		}
		#endregion
		/// <summary>
		/// 将数字转换为大写的中文表达方式
		/// </summary>
		/// <param name="wlCd">金额索引</param>
		/// <param name="wlLoc">转换后单位</param>
		/// <param name="wlAmtt">原始小写</param>
		/// <returns></returns>
		#region yGetChg
		private static string yGetChg(string wlCd, int wlLoc, string wlAmtt)
		{
		
			//存放中文表达方式
			string wl1 = "亿仟佰拾万仟佰拾元 角分";
			string wlChg = "";				//存放转换结果
			string wlLmt;					//临时存放
			int wlLmti;						//接受临时存放
			//转换小写金额的万和仟
			wlLmt = wlAmtt.Substring(1, 1) + wlAmtt.Substring(2, 1) + wlAmtt.Substring(3, 1) + wlAmtt.Substring(4, 1) + "0";
			// Digits at positions 1-4 followed by a 0; a nonzero value means the 万 group holds
			// digits, so a zero at position 4 still prints 万.
			wlLmti = int.Parse(wlLmt);
			//根据传入的数字，返回其中的中文表达方式
			switch(wlCd)
			{
				case "1":
					wlChg = "壹"+wl1.Substring(wlLoc, 1);
					break;
				case "2":
					wlChg = "贰"+wl1.Substring(wlLoc, 1);
					break;
				case "3":
					wlChg = "叁"+wl1.Substring(wlLoc, 1);
					break;
				case "4":
					wlChg = "肆"+wl1.Substring(wlLoc, 1);
					break;
				case "5":
					wlChg = "伍"+wl1.Substring(wlLoc, 1);
					break;
				case "6":
					wlChg = "陆"+wl1.Substring(wlLoc, 1);
					break;
				case "7":
					wlChg = "柒"+wl1.Substring(wlLoc, 1);
					break;
				case "8":
					wlChg = "捌"+wl1.Substring(wlLoc, 1);
					break;
				case "9":
					wlChg = "玖"+wl1.Substring(wlLoc, 1);
					break;
				//"0"符号比较特殊。需要具体情况具体分析
				//如"0101"显示为：壹仟零壹圆。而不是0101仟
				case "0":
					if(wlLoc <11 )
					{
						// A zero at positions 2-7 before a nonzero digit gives 零, so 30123.05
						// yields 叁万零壹佰贰拾叁元伍分, while a zero 角 gives nothing.
						if("1234567".IndexOf(wlLoc.ToString()) > 0 & "0".IndexOf(wlAmtt.Substring(wlLoc+1, 1)) < 0)
						{
							wlChg = "零";
						}
						if(wlAmtt.Substring(wlLoc+1, 1) == ".")
						{
							wlChg = wl1.Substring(wlLoc, 1);
						}
						if(wlLoc == 4 & wlLmti >0)
						{
							wlChg = "万";
						}
					}
					break;
				default:
				break;
				
			}
			return wlChg.Trim();
		}
		#endregion
	}

}
