/*
 * Manages category rows in u_kind, which form a tree through parentkindid. Insert and InsertRows
 * replace an empty parent with "-1" before writing, and Insert refuses a name already used under
 * the same parent. QuerySubKinds and QueryTypes list the children and the linked types of the
 * current KINDID, and RetrieveByKindName loads a record by name.
 */
using System;
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for KindBO.
	/// </summary>
	public class KindBO:DefaultKindBO,KindBI,BusinessInterface
	{
		public override bool Insert()
		{
			// The default is set before the duplicate check, so the check and the stored row use
			// the same parent value.
			if(this.PARENTKINDID==null || this.PARENTKINDID.Length == 0)
				this.PARENTKINDID = "-1";

			// Names only clash within one parent; the same name under a different parent is
			// accepted.
			string strCondition = "kindname='" + SqlText.Escape(this.KINDNAME) + "' and parentkindid='" + SqlText.Escape(this.PARENTKINDID) + "'";			
			DataView dv = this.QueryByCondition(strCondition);
			// A null view from a failed query passes this check, and the insert goes ahead.
			if(dv !=null && dv.Count > 0) 
			{
				this.ProcessException("插入大类失败","同名的大类已经存在！");
				return false;
			}
			else
				return base.Insert();
		}


		/// <summary>
		/// 批量插入
		/// </summary>
		/// <returns></returns>
		public override bool InsertRows(DataView dv)
		{
			if(dv != null)
			{
				// The column is added if it is absent, so every row then has a parentkindid to
				// fill.
				if(dv.Table.Columns.IndexOf("parentkindid")<0) 
					dv.Table.Columns.Add("parentkindid");
				for(int i=0;i<dv.Count;i++)
				{
					// An empty value covers both a blank string and DBNull, whose ToString is
					// empty; either way, the row gets "-1".
					if(dv[i]["parentkindid"].ToString().Length == 0)
					{
						dv[i]["parentkindid"] = "-1";
						 // EndEdit commits the change on the row view before base.InsertRows reads
						 // it.
						 dv[i].EndEdit();
					}
				}
			}
			return base.InsertRows(dv);
		}
		public virtual DataView QuerySubKinds()
		{
			try
			{
				if(KINDID==null || KINDID.Length == 0)
				{
					// The exception is caught just below, so an empty id is reported and null is
					// returned.
					throw new BusinessException("编号不能为空！");
				}
				
				return QueryByCondition("parentkindid="+KINDID);
			}
			catch(System.Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
				return null;
			}
		}


		/// <summary>
		/// 检索类别包含的小类
		/// </summary>
		/// <returns></returns>
		public virtual DataView QueryTypes()
		{
			try
			{
				if(KINDID==null || KINDID.Length == 0)
				{
					throw new BusinessException("编号不能为空！");
				}
				
				DefaultTypeBO bo = new DefaultTypeBO();
				// Types are queried through a separate DefaultTypeBO, matched by kindid.
				return bo.QueryByCondition("kindid="+KINDID);
			}
			catch(System.Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
				return null;
			}
		}


		/// <summary>
		/// 按名称检索类
		/// </summary>
		/// <param name="strKindname"></param>
		/// <returns></returns>
		public virtual bool RetrieveByKindName(string strKindname)
		{
			bool strRet = false;
			try
			{
				// On no match, the fields stay unchanged and false is returned.
				string strSQL = "SELECT kindid,kindname,parentkindid,attr1,attr2,attr3,description FROM u_kind WHERE kindname='" + SqlText.Escape(strKindname) + "'";
				object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (values!=null)
				{
					this.KINDID = values[0].ToString();
					this.KINDNAME = values[1].ToString();
					this.PARENTKINDID = values[2].ToString();
					this.ATTR1 = values[3].ToString();
					this.ATTR2 = values[4].ToString();
					this.ATTR3 = values[5].ToString();
					this.DESCRIPTION = values[6].ToString();
					strRet = true;
				}
			}
			catch(System.Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return strRet;
		}
	}
}
