/*
 * Manages a tree of kinds in which PARENTKINDID points to the parent and "-1" marks a top-level
 * kind. Both insert paths write "-1" wherever no parent is given. QuerySubKinds lists a kind's
 * direct children, QueryTypes lists the types attached to a kind, and RetrieveByKindName loads a
 * kind by its name.
 */
using System;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// 商务处理中心类型管理BO
	/// </summary>
	public class KindBO : DefaultKindBO
	{
        public override bool Insert()
        {
            if (this.PARENTKINDID == null || this.PARENTKINDID.Length == 0)
            {
                // A missing parent is stored as "-1", so top-level kinds can be found by an exact
                // match rather than a null test.
                this.PARENTKINDID = "-1";               
            }
            return base.Insert();
        }

        public override bool InsertRows(DataView dv)
        {
            if (dv != null)
            {
                if (dv.Table.Columns.IndexOf("parentkindid") < 0)
                {
                    // The column is added when it is missing, so every row can get the default
                    // below.
                    dv.Table.Columns.Add("parentkindid");
                }
                for (int i = 0; i < dv.Count; i++)
                {
                    // DBNull turns into an empty string, so null and empty parents both get "-1".
                    if (dv[i]["parentkindid"].ToString().Length==0)
                    {
                        dv[i]["parentkindid"] = "-1";
                        // EndEdit commits the change to the row before the batch insert.
                        dv[i].EndEdit();
                    }
                }               
            }
            return base.InsertRows(dv);
        }


		/// <summary>
		/// 检索该类型直接子类型
		/// </summary>
		/// <returns>数据集</returns>
		public virtual DataView QuerySubKinds()
		{
			try
			{
				if(this.KINDID==null||this.KINDID.Length==0)
				{
					// Thrown only to reach the shared catch below, which reports the error and
					// returns null.
					throw new etier.business.bo.BusinessException("编号不能为空！");
				}
				// Only direct children match; deeper descendants need further calls, one for each
				// child.
				return this.QueryByCondition("parentkindid='"+SqlText.Escape(this.KINDID)+"'");
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
				return null;
			}
		}

		/// <summary>
		/// 检索该类型下的类别
		/// </summary>
		/// <returns>数据集</returns>
		public virtual DataView QueryTypes()
		{
			try
			{
				if(this.KINDID==null||this.KINDID.Length==0)
				{
					throw new etier.business.bo.BusinessException("编号不能为空！");
				}
				DefaultTypeBO bo=new DefaultTypeBO();
				// Types point to their kind through kindid in a separate table.
				return bo.QueryByCondition("kindid='"+SqlText.Escape(this.KINDID)+"'");
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
				return null;
			}
		}


		/// <summary>
		/// 根据类型名称检索类型信息
		/// </summary>
		/// <param name="strKindname">类型名称</param>
		/// <returns>成功返回true</returns>
		public virtual bool RetrieveByKindName(string strKindname)
		{
			bool ret=false;
			try
			{
				string sql="SELECT kindid,kindname,parentkindid,attr1,attr2,attr3,description FROM u_kind WHERE kindname='"+SqlText.Escape(strKindname)+"'";
				object[] ar=etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(ar!=null)
				{
					// The first matching row is used; when nothing matches, the fields are left
					// unchanged.
					this.KINDID=ar[0].ToString();
					this.KINDNAME=ar[1].ToString();
					this.PARENTKINDID=ar[2].ToString();
					this.ATTR1=ar[3].ToString();
					this.ATTR2=ar[4].ToString();
					this.ATTR3=ar[5].ToString();
					this.DESCRIPTION=ar[6].ToString();
					ret=true;
				}
			}
		
			catch(System.Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return ret;
		}
	}
}
