/*
 * Evaluates arithmetic text with +, -, *, / and parentheses over unsigned decimal numbers, after
 * named placeholders have been filled in. A caller sets Expression, then calls SetParamValue for
 * each "[name]" placeholder, then reads Result. Result passes the filled-in text to the static
 * EvalExpression. EvalExpression turns the infix text into a space-separated postfix string using
 * a char-array operator stack, then evaluates that string with a double-array operand stack.
 * Failures are not thrown out of SetParamValue or Result; they are reported through
 * FireInvalidExpression, and Result then yields 0.
 */
using System;

namespace etier.util.tools
{
	/// <summary>
	/// 表达式求值工具类
	/// </summary>
	public class ExpressionEvaluator
	{
		#region 类成员区
		private string expression;//表达式
		/// <summary>
		/// Working copy that SetParamValue rewrites. Setting Expression resets it to the raw text,
		/// so parameters must be assigned after Expression is set.
		/// </summary>
		private string replacedexp;//被替换参数后的表达式
		#endregion

		#region 事件区
		public event InvalidExpressionEventHandler FireInvalidExpression;
		#endregion

		#region 构造函数
		public ExpressionEvaluator()
		{
			// Subscribing an empty handler keeps the event non-null, so raising it in
			// SetParamValue and Result does not throw when no caller has subscribed.
			FireInvalidExpression +=new InvalidExpressionEventHandler(ExpressionEvaluator_FireInvalidExpression);
		}
		#endregion

		#region 属性区
		/// <summary>
		/// 算法表达式
		/// </summary>
		public string Expression
		{
			set
			{
				this.expression = value;
				this.replacedexp=value;
			}
			get
			{
				return this.expression;
			}
		}
	
		#endregion

		#region 方法区

		/// <summary>
		/// 对计算表达式中的参数赋值,在表达式求值之前对全部参数赋值
		/// </summary>
		public void SetParamValue(string paramName,string strValue)
		{
            try
            {
                decimal d = Convert.ToDecimal(strValue);
                // The evaluator treats every '-' as a binary operator, so a negative value is
                // rewritten as a subtraction from zero: "-5" becomes "(0-5)".
                if (d < 0)
                {
                    strValue = "(0-" + strValue.Trim().TrimStart('-') + ")";
                }
            }
            catch (System.Exception e)
            {
                // A value that is not a number is reported, and its placeholder is left in the
                // text unreplaced.
                FireInvalidExpression(this, e.Message);
                return;
            }
			// Replaces every occurrence of "[paramName]", not just the first.
			replacedexp=replacedexp.Replace("["+paramName+"]",strValue);
		}

		/// <summary>
		/// 提供被求值的表达式
		/// </summary>
		public decimal Result
		{
			get
			{
                decimal result = 0;
				try
				{
					if (replacedexp!=null && replacedexp.Length > 0)
						result = EvalExpression(replacedexp);
					else
					{
						FireInvalidExpression(this,"表达式不能为空！");
						result = 0;
					}
				}
				catch(Exception e)
				{
					// This also catches failures raised inside EvalExpression, such as a division
					// by zero whose infinite result cannot be converted to decimal.
					FireInvalidExpression(this,e.Message);
					result = 0;
				}
				return result;
			}
		}
		

		#endregion
		#region 以下是静态方法
		/// <summary>
		/// 核心运算方法
		/// </summary>
		/// <param name="expression"></param>
		/// <returns></returns>
		public static decimal EvalExpression(string expression)
		{

			//将字符串赋于变量f
			string f = expression;
			//声明另一个字符串变量。
			string strMidPost = "";
			//根据要运算的表达式长度声明一个字符数组。
			char[] cArray = new char[f.Length];

			//此变量用于存储字符中数据数组的下标，以便进行出栈入栈操作。
			int nIndex = -1;

			//遍历整个字符串数组,实现中序表达式到后序表达式的转换。
			//在转换的过程中进行先入后出操作。
			for(int i = 0;i < f.Length;i++)
			{
				//得到要进行操作的字符元素。
				char cElement = f[i];

				//进行判断，如果遇到除＋，－，／，*，（以及），符号以外的字符
				//则直接加到后序表达式中。
				switch(cElement)
				{
					// Input spaces are dropped. Spaces in the postfix output come only from
					// operators and parentheses, and they act as number separators.
					case ' ' : continue;
					case '+' :
					// These have the lowest precedence. Every pending operator down to the nearest
					// '(' is popped to the output, and the '(' is pushed back. This keeps
					// left-to-right order for equal precedence.
					case '-' :
						//遇到以上情况进行出栈操作。
						while(nIndex >= 0)
						{
							//获取出栈（最上面）元素的值(栈中元素的下标值)
							char cTempChar = cArray[nIndex--];

							//一直出栈判断，如果遇到“（”则在出栈，因为“（”优先级最高,无论压入到
							//栈中都是都要出栈，除了前面一种情况。
							if(cTempChar == '(')
							{
								cArray[++nIndex] = cTempChar;
								break;
							}
							else
							{
								strMidPost += cTempChar;
							}
						}//end while 进行出栈＋入栈操作。
						//将该字符压入到字符串中模拟存取栈
						cArray[++nIndex] = cElement;

						//每个元素之间用“ ”隔开
						strMidPost += " ";
						break;
					case '*' :
					// Only pending * and / are popped; the loop stops at '(' or + and -. Example:
					// "2+3*4" becomes "2 3 4*+", which evaluates to 14.
					case '/' :
						//遇到以上情况出进行出栈操作。
						while(nIndex >= 0)
						{
							//获取出栈元素的值。
							char cTempChar = cArray[nIndex--];
							//遇到左括号,＋或者－出栈
							if(cTempChar == '(')
							{
								cArray[++nIndex] = cTempChar;
								break;
							}
							else if(cTempChar == '+' || cTempChar == '-')
							{
								cArray[++nIndex] = cTempChar;
								break;
							}
							//将上面的符号加到要返回的字符串中
							strMidPost += cTempChar;
						}//end while
						//将该操作符压人字符数组的栈中
						cArray[++nIndex] = cElement;
						strMidPost += " ";
						break;
					case '(':
						//加入到字符数组的栈中。
						cArray[++nIndex] = cElement;
						strMidPost += " ";
						break;
					// Pops operators to the output until the matching '(' is found; that '(' is
					// discarded.
					case ')':
						while(nIndex >= 0)
						{
							char cTempChar = cArray[nIndex--];
							if(cTempChar == '(')
							{
								break;
							}
							else
							{
								strMidPost += cTempChar;
							}
						}
						strMidPost += " ";
						break;

						//其余符号则直接加到要返回的字符串中。如数字
					default :
						// Digits and '.' build number tokens here. Any other character is also
						// copied, but the evaluation loop below ignores it.
						strMidPost += cElement;
						break;
				}
			}//end for遍历整个字符串数组。

			//上面的算法进行完以后就只剩下出栈了，因为按照中序到后序转化的原则，在遍历完整个字
			//符串数组以后，只剩下的栈中如果还有符号就只有可能是“＋、－、／、＊”、（或者没有
			//出栈的元素。因此在下面的循环进行出栈操作。
			while(nIndex >= 0)
			{
				// Operators still on the stack are emitted from top to bottom.
				strMidPost += cArray[nIndex--];
			}

			//求出后序表达式。
			//计算后序表达式。
			//线声明一个数组来盛放要进行转化数字类型的字符串后序表达式的数字部分
			double[] dArray = new double[strMidPost.Length];
			//重用变量，标记数组中下标
			nIndex = -1;
			//声明一个变量来存放当前读取的数值字符
			string temp = "";

			//计算出后序表达式。
			//遍历由中序表达式转化过来的后序表达式。
			for(int j = 0;j < strMidPost.Length;j++)
			{
				//将后序表达式中的每一位取出。
				char cNumber = ((char)(strMidPost[j]));

				//进行判断如果有非运算符的取出存入到临时变量中。
				if((cNumber >= '0' && cNumber <= '9') || cNumber == '.')
				{
					temp += cNumber;
				}
				//如果是空格或者已经是后序表达式的最后一位字符则进行如下判断。
				if(cNumber == ' ' || j == strMidPost.Length - 1)
				{
					//如果之前存放在临时变量的字符不为空（如果临时变量为空，则表示本次循环中
					//是第二个连续的空格，或者是后序表达式最后一个字符。）
					if(temp != "")
					{
						//原来是栈的变量操作，这里可以看到模拟栈的操作而已。
						//将存放在临时变量中的字符转化为数字类型的数据后成放到数组中。
						dArray[++nIndex] = System.Convert.ToDouble(temp);
						//转化完以后又将临时变量设置为空。
						temp = "";
					}
				}
				//若遍历到的操作符则进行计算，操作符包括“＋，－，＊，／”
				switch(cNumber)
				{
					case '+' :
					case '-' :
					case '*' :
					case '/' : 
						//如果要进行计算的数据在临时变量中则取得临时变量中的数据
						//将要进行计算的数据放到数组中。
						if(temp != "")
						{
							// An operator can directly follow a number with no space between them,
							// as in "1 2+", so the pending number is pushed before the operands
							// are popped.
							dArray[++nIndex] = System.Convert.ToDouble(temp);
							temp = "";
						}
						//进行出栈操作
						//右边的出栈数值
						double dTempRightNumber = dArray[nIndex--];
						//左边的出栈数值
						double dTempLeftNumber = dArray[nIndex--];

						//声明一个double类型的变量用来存放每次运算的中间值或最终值。
						double doubleResult = 0;

						//根据取得的操作符进行运算。运算规则中序到后序的转换原则。
						switch(cNumber)
						{
							//取出栈的值进行加运算。
							case '+' : 
								// The right operand is popped first, so for "5 3-" the result is
								// 5-3=2.
								doubleResult = dTempLeftNumber + dTempRightNumber;
								break;
							//取出栈的值进行减运算。
							case '-' :
								doubleResult = dTempLeftNumber - dTempRightNumber;
								break;
							//乘运算
							case '*' :
								doubleResult = dTempLeftNumber * dTempRightNumber;
								break;
							//除运算
							case '/' :
								doubleResult = dTempLeftNumber / dTempRightNumber;
								break;
							//默认在并且只有在本程序出现没有考虑到的运算符的时候才出现。
							default :
								doubleResult = 0;
								break;
						}//运算结束

						//将每次得到的值重放入到临时操作数数组dArray中
						dArray[++nIndex] = doubleResult;
						break;//跳出
					//如果遍历到的是其他字符则不进行任何操作，仍然会到下一轮遍历直到遍历结束。
					//因为运算符有两个左右操作数所以仅仅是进行加减乘除操作。
					default :
						break;
				}//计算结束。
			}

			//进行最后的出栈操作返回运算结果。
			double doubleResultF = dArray[nIndex--];
			// Convert.ToDecimal throws OverflowException for infinity, NaN or values outside the
			// decimal range; Result catches it.
			return System.Convert.ToDecimal(doubleResultF);

		}
		#endregion//以上是核心静态方法区
		

		/// <summary>
		/// An empty default handler registered by the constructor.
		/// </summary>
		private void ExpressionEvaluator_FireInvalidExpression(object sender, string error)
		{

		}
	}
}
