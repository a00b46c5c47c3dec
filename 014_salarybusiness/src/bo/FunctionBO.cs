/*
 * Expands a function call into its stored formula. It loads the function record by id and
 * substitutes the call's arguments for the declared parameter names.
 */
using System;

namespace salary.business.bo 
{
	public class FunctionBO  : DefaultFunctionBO, salary.business.bi.FunctionBI 
	{
        public string GetFormularByFunction(string functionid, string functionname)
		{
			this.IDValue=functionid;
			string returnValue=null;
			if (Retrieve())
			{
				returnValue=FUNCTIONFORMULA;
				// Arguments are the text between the first '(' and the last character. E.g. the
				// call f(x,y) against the declaration f(a,b) with formula a*b gives x*y. Differing
				// counts leave the formula unsubstituted, and a failed Retrieve returns null.
				string param=functionname.Substring(functionname.IndexOf("(")+1);
				string sysparam=FUNCTIONNAME.Substring(FUNCTIONNAME.IndexOf("(")+1);
				param=param.Substring(0,param.Length-1);
				sysparam=sysparam.Substring(0,sysparam.Length-1);
				string[] paras=param.Split(',');
				string[] syspara=sysparam.Split(',');
				if (paras.Length==syspara.Length)
				{
					for (int i=0;i<paras.Length;i++)
					{
						// Replace is plain substring replacement done in order, so a parameter
						// name inside a longer word, or inside an already substituted argument, is
						// also replaced.
						returnValue=returnValue.Replace(syspara[i],paras[i]);
					}
				}
			}
			return returnValue;
		}
	}
}
