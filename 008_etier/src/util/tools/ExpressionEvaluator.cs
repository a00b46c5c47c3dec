/*
 * Evaluates arithmetic with + - * / and parentheses, where parameters written as [name] are
 * substituted with numbers beforehand. Setting Expression resets the working copy, then each
 * SetParamValue call replaces one placeholder in it, and reading Result evaluates what is left.
 * EvalExpression first converts infix to space-separated postfix with an operator stack, then
 * evaluates the postfix with a value stack. Errors are not thrown out of Result. They are passed
 * to FireInvalidExpression, and Result returns 0.
 */
using System;

namespace etier.util.tools
{
	/// <summary>
	/// ExpressionEvaluator
	/// 说明：计算四则运算表达式的值，表达式中的参数以[参数名]的形式出现。
	/// </summary>
	public class ExpressionEvaluator
	{
		private string	expression;
		/// <summary>
		/// The working copy that parameter substitution edits. expression keeps the text as it was
		/// set.
		/// </summary>
		private string	replacedexp;

		public event InvalidExpressionEventHandler FireInvalidExpression;

		public ExpressionEvaluator()
		{
			// The empty handler subscribed here means the event always has a subscriber, so
			// invoking it directly does not hit a null delegate.
			this.FireInvalidExpression+=new InvalidExpressionEventHandler(ExpressionEvaluator_FireInvalidExpression);
		}
		public string Expression
		{
			get
			{
				return expression;
			}
			set
			{
				expression	= value;
				// Any earlier substitutions are discarded, so Expression must be set before the
				// parameters.
				replacedexp	= value;
			}
		}
		/// <summary>
		/// 设置参数的值
		/// </summary>
		/// <param name="paramName">要设置表达式的参数名</param>
		/// <param name="strValue">要设置的参数值</param>
		public void SetParamValue(string paramName,string strValue)
		{
			try
			{
				decimal a = Convert.ToDecimal(strValue);
				if(a < 0)
				{
					// A negative value becomes "(0-5)" for -5, because the evaluator treats '-'
					// only as a binary operator. "[a]*2" with a = -5 becomes "(0-5)*2", which
					// evaluates to -10.
					strValue = "(0-"+(-a).ToString()+")";
				}
			}
			catch(Exception e)
			{
				// A value that will not parse leaves its placeholder in place. Later evaluation
				// drops the name's characters that are not digits.
				FireInvalidExpression(this,e.Message);
				return;
			}
			// Every occurrence of the placeholder is replaced. This needs Expression to have been
			// set, or replacedexp is null here.
			replacedexp = replacedexp.Replace("[" + paramName + "]" ,strValue);
		}
		/// <summary>
		/// 运行表达式，获得计算结果
		/// </summary>
		public decimal Result
		{
			get
			{
				// A result of 0 is also what every reported error returns, so a true zero and a
				// failure look the same unless the event is handled.
				decimal result = 0;
				try
				{
					if(replacedexp != null && replacedexp.Length > 0)
					{
						result = EvalExpression(replacedexp);
					}
					else
					{
						FireInvalidExpression(this,"表达式不能为空！");
						result = 0;
					}
				}
				catch(Exception e)
				{
					FireInvalidExpression(this,e.Message);
					result = 0;
				}
				return result; 
			}
		}

		//计算表达式值的方法
		public static decimal EvalExpression(string expression)
		{
			string exp = expression;           //表达式
			string strRPN = "";                //保存转换后的后序表达式（逆波兰式）
			// Each character pushes at most one operator, so the expression length is enough stack
			// space.
			char[] optr = new char [exp.Length];   //定义运算符堆栈，可能的最大运算符数就是表达式的长度
			int p1 = -1;                   //堆栈optr的栈顶指针

			//分析表达式中的各字符，并将表达式转换为逆波兰式，存放在strRPN中，格式是：2 3 +（等价于中缀表达式：2 + 3）
			for(int i=0; i<exp.Length; i++)
			{
				char ch = exp[i];          //表达式中的字符
				switch(ch)
				{	
					case ' ':      //表达式中包含有空格，跳过
					{
						break;
					}
					
					case '+':      //加减运算处理
					case '-':
					{
						// Plus and minus pop every pending operator down to the nearest '(' before
						// being pushed, which makes them left-associative at the lowest
						// precedence. Example: "2+3*4" becomes "2 3 4*+".
						while(p1 >= 0)       //加减运算的优先级最低
						{
							char optr1 = optr[p1--];
							if( optr1 == '(')
							{
								optr[++p1] = optr1;
								break;
							}
							strRPN += optr1;
						}
						optr[++p1] = ch;             //运算符进栈
						strRPN += " ";               //注意每个运算之间添加空格
						break;
					}

					case '*':      //乘除运算处理
					case '/':
					{
						while(p1 >= 0)
						{
							char optr1 = optr[p1--];
							if( optr1 == '(')
							{
								optr[++p1] = optr1;
								break;
							}
							// Multiply and divide pop only pending * and /, stopping at + or - so
							// that those stay below them on the stack.
							if(optr1 == '+' || optr1 == '-')
							{
								optr[++p1] = optr1;
								break;
							}
							strRPN += optr1;
						}
						optr[++p1] = ch;
						strRPN += " ";
						break;
					}

					case '(':       //左括号处理
					{
						optr[++p1] = ch;
						strRPN += " ";
						break;
					}

					case ')':       //右括号处理
					{
						while(p1 >= 0)
						{
							char optr1 = optr[p1--];
							if( optr1 == '(')   //遇到左括号时结束处理
							{
								break;
							}
							strRPN += optr1;
						}
						strRPN += " ";
						break;
					}
            
					default:     //其他字符处理，通常是数字
					{
						// Letters and other characters are copied into the postfix string as well,
						// but the evaluation loop ignores anything that is not a digit or '.'.
						strRPN += ch;      //数字直接连接到已分析出来的字符串后
						break;
					}
				}
			}

			while(p1 >= 0)
			{
				strRPN += optr[p1--];   //将运算符堆栈中剩余的运算符加到表达式strRPN的尾部
			}
			//至此表达式已转换为逆波兰式
		
			//根据逆波兰式计算表达式的值
			double[] value = new double[strRPN.Length]; //定义值堆栈用于存放数值
			int p2 = -1;                //堆栈指针
			string number = "";         //定义一个字符串用于拼接由多个符号位组成的数值
			for(int i=0; i<strRPN.Length; i++)
			{
				char ch = strRPN[i];        //取出每一位字符
				if((ch>='0' && ch<='9') || ch=='.')    //如果是数字，则拼接
				{
					number += ch;
				}
				// The end-of-string check flushes a number that is the last thing in the postfix
				// string, as in "42", which has no operator.
				if(ch==' ' || i==strRPN.Length-1)      //碰到空格或字符串末尾时说明number中的数字拼接完整了，将其压栈
				{
					if(number != "")
					{
						value[++p2] = Convert.ToDouble(number);
						number = "";
					}
				}

				switch(ch)
				{
					case '+':      case '-':      case '*':      case '/':
					{
						// Operators follow their last operand with no space between them in the
						// postfix string, as in "4*", so the pending number is pushed before the
						// operands are popped.
						if(number != "")    //运算符前的数字尚未压栈的情况
						{
							value[++p2] = Convert.ToDouble(number);
							number = "";
						}
                
						// The right operand is on top, so v1 - v2 and v1 / v2 keep the written
						// order. For "2 3 4*+", 3*4 gives 12, then 2+12 gives 14.
						double v2 = value[p2--];
						double v1 = value[p2--];

						double sum;
						switch(ch)
						{
							case '+':
								sum = v1 + v2;
								break;
							case '-':
								sum = v1 - v2;
								break;
							case '*':
								sum = v1 * v2;
								break;
							case '/':
								sum = v1 / v2;
								break;
							default:
								sum = 0;
								break;
						}
						value[++p2] = sum;
						break;
					}
					default:
						break;
				}
			}

			// An expression with no digits leaves the stack empty, and this read throws. The
			// arithmetic is done in double, so dividing by zero gives infinity, and converting
			// that to decimal throws OverflowException. Result catches both and reports them
			// through the event.
			double result = value[p2--];

			return Convert.ToDecimal(result);
		}

		private void ExpressionEvaluator_FireInvalidExpression(object sender, string error)
		{
            
		}
	}
}
