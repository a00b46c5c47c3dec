/*
 * Reads and writes system parameters by name. Retrieve looks up a record by PARAMNAME first, and
 * by PARAMID only when the name is empty, filling all four fields on success. QueryValueByName and
 * UpdateValue clear PARAMID first so the name decides. UpdateValue then updates the record it
 * found or inserts a new one.
 */
using System;
using etier.business;
using etier.db;


namespace etier.business.bo
{
	/// <summary>
	/// SystemParamBO 的摘要说明。
	/// </summary>
	public class SystemParamBO : DefaultSystemParamBO ,etier.business.bi.SystemParamBI
	{
		/// <summary>
		/// 查询SystemParam的ParamValue值 根据ParamName
		/// </summary>
		/// <param name="strParamName">参数名称</param>
		/// <returns>参数值</returns>
		public string QueryValueByName(string strParamName)
		{
			//先检索数据是否存在
			this.PARAMID = null;
			this.PARAMNAME = strParamName;
			if(Retrieve())
			{
				return this.PARAMVALUE;
			}
			else
			{
				return null;
			}
		
		}
		/// <summary>
		/// 检索单条记录。
		/// </summary>
		/// <returns>成功则返回true，否则返回false。</returns>
		public override bool Retrieve()
		{	
			bool ret=false;
			try
			{
				// 检查参数中ID的信息。
				string strKey = "";
				// The name wins over the id when both are set.
				if(this.PARAMNAME!=null&&this.PARAMNAME.Length>0)
				{
					strKey = "paramname='" + this.PARAMNAME.Replace("'","''") + "'";
				}
				else if(this.PARAMID!=null&&this.PARAMID.Length>0)
				{
					strKey = "paramid='" + this.PARAMID.Replace("'","''") + "'";
				}
				else
				{
					// Caught below like any query error: it is passed to ProcessException and the
					// method returns false.
					throw new Exception("参数编号和参数名称都为空！");
				}
				
				// 组合SQL语句
				string strSQL = "SELECT paramid,paramname,paramvalue,description FROM u_systemparam WHERE " + strKey;
				// 取得数据
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs!=null)
				{
					this.PARAMID = objs[0].ToString();
					this.PARAMNAME = objs[1].ToString();
					this.PARAMVALUE = objs[2].ToString();
					this.DESCRIPTION = objs[3].ToString();			
					ret = true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败", e.Message);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// 根据系统参数名称更新或添加系统参数的值
		/// </summary>
		/// <param name="strParamName">参数名称</param>
		/// <param name="strValue">参数值</param>
		/// <returns></returns>
		public bool UpdateValue(string strParamName,string strValue)
		{
			//先检索数据是否存在
			this.PARAMID = null;
			this.PARAMNAME = strParamName;
			if(Retrieve())
			{
				this.PARAMVALUE = strValue;
				return Update();
			}
			else
			{
				// When nothing was found, PARAMNAME from above and the new value form the inserted
				// record, with PARAMID left null.
				this.PARAMVALUE = strValue;
				return Insert();
			}
		}
	}
}
