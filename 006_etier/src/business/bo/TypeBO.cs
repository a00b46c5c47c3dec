/*
 * Business object for sub-types, each of which belongs to a kind and may belong to a parent
 * sub-type. A missing parent is stored as "-1", both for single inserts and for bulk inserts
 * through a DataView. Queries select sub-types by kind id, kind name, parent type, or the parent
 * kind of the current type. Errors become ProcessException calls and a null result.
 */
using System;
using System.Data;
using etier.db;
using etier.business;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// TypeBO 的摘要说明。
	/// </summary>
	public class TypeBO : DefaultTypeBO
	{
		/// <summary>
		/// 根据条件查询小类信息。
		/// </summary>
		/// <param name="strWhere">查询条件。</param>
		/// <returns>小类信息视图。</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			// Only delegates to the base query.
			DataView dv=base.QueryByCondition(strWhere);
			return dv;
		}

		/// <summary>
		/// 插入一条新的小类记录。
		/// </summary>
		/// <returns></returns>
		public override bool Insert()
		{
			// A null or empty parent is stored as "-1" rather than left empty.
			if(this.PARENTTYPEID==null || this.PARENTTYPEID.Length==0)
			{
				this.PARENTTYPEID="-1";
			}
			return base.Insert();
		}
		/// <summary>
		/// 添加多条信息。
		/// </summary>
		/// <param name="dv">增加条目。</param>
		/// <returns></returns>
		public override bool InsertRows(DataView dv)
		{
			if(dv!=null)
			{
				// The column is added when absent so every row can take the "-1" default before
				// the base insert; this changes the caller's own table.
				if(dv.Table.Columns.IndexOf("parenttypeid")<0)
				{
					dv.Table.Columns.Add("parenttypeid");
				}

				for (int i=0;i<dv.Count;i++)
				{
					// DBNull and empty strings both print as empty, so either one gets "-1".
					if(dv[i]["parenttypeid"].ToString().Length==0)
					{
						dv[i]["parenttypeid"]="-1";
						dv[i].EndEdit();
					}
				}
			}
			return base.InsertRows(dv);
		}

		/// <summary>
		/// 根据大类ID获取小类数据视图。
		/// </summary>
		public virtual DataView TypeDataView
		{
			get
			{
				try
				{
					// Thrown only to reach the catch, which reports it through ProcessException
					// and returns null.
					if(this.KINDID==null || this.KINDID.Length==0)
					{
						throw new BusinessException("大类编号不能为空！");
					}
					string strWhere = "kindid='"+this.KINDID.Replace("'","''")+"'";

					return this.QueryByCondition(strWhere);
				}
				catch(Exception ex)
				{
					this.ProcessException("检索数据集失败:"  ,  ex.Message);
					return null;
				}
			}
		}

		/// <summary>
		/// 根据大类名称获取小类数据视图。
		/// </summary>
		/// <param name="strKindName">大类名称</param>
		/// <returns>小类数据视图。</returns>
		public virtual DataView QueryByKindName(string strKindName)
		{
			try
			{
				if(strKindName==null || strKindName.Length==0)
				{
					throw new BusinessException("大类名称不能为空！");
				}
				// Joins to u_kind to filter by kind name. Columns prefixed with u_type come back
				// under their bare names, which is what the captions below use.
				string strSql = "SELECT typeid,typename,u_type.kindid,parenttypeid,u_type.attr1,u_type.attr2,u_type.attr3,u_type.description"
					+" FROM u_type,u_kind WHERE u_type.kindid=u_kind.kindid AND u_kind.kindname='"+strKindName.Replace("'","''")+"'";
				DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_type");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["typeid"].Caption = "小类编号";
					dv.Table.Columns["typename"].Caption = "小类名称";
					dv.Table.Columns["kindid"].Caption = "大类编号";
					dv.Table.Columns["parenttypeid"].Caption = "上级小类编号";
					dv.Table.Columns["attr1"].Caption = "自定义属性一";
					dv.Table.Columns["attr2"].Caption = "自定义属性二";
					dv.Table.Columns["attr3"].Caption = "自定义属性三";
					dv.Table.Columns["description"].Caption = "描述";
				}
				return dv;
			}
			catch(Exception ex)
			{
				this.ProcessException("根据大类名称检索小类失败"  ,  ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 根据大类编号获取小类数据视图。
		/// </summary>
		/// <param name="strKindID">大类编号。</param>
		/// <returns>小类数据视图。</returns>
		public DataView QueryByKindID(string strKindID)
		{
			try
			{
				if(strKindID==null || strKindID.Length==0)
				{
					throw new BusinessException("大类编号不能为空！");
				}
				string strWhere = "kindid='"+strKindID.Replace("'","''")+"'";

				return this.QueryByCondition(strWhere);
			}
			catch(Exception ex)
			{
				this.ProcessException("检索数据集失败:"  ,  ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 查询当前小类的直属小类。
		/// </summary>
		/// <returns>DataView直属小类的数据集，发生错误返回null。</returns>
		public virtual DataView QuerySubTypes()
		{
			try
			{
				if(this.TYPEID==null || this.TYPEID.Length==0)
				{
					throw new BusinessException("编号不能为空！");
				}
				// Direct children only: the rows whose parenttypeid equals this TYPEID.
				string strWhere="parenttypeid='"+this.TYPEID.Replace("'","''")+"'";
				return this.QueryByCondition(strWhere);
			}
			catch(Exception ex)
			{
				this.ProcessException("检索数据集失败",ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 查询当前小类所有可能的上级小类,根据当前小类的大类,检索父大类的小类,即为当前小类可能的父小类
		/// </summary>
		/// <returns>DataView 上级小类数据集</returns>
		public virtual DataView QueryParentTypes()
		{
			try
			{
				if(this.TYPEID==null || this.TYPEID.Length==0)
				{
					throw new BusinessException("小类编号不能为空！");
				}
				// Loads the current type so KINDID is filled from TYPEID, then loads its kind to
				// get that kind's PARENTKINDID.
				this.Retrieve();
				KindBO KindBO1=new KindBO();
				KindBO1.KINDID=this.KINDID;
				KindBO1.Retrieve();
				// For example, a type in kind 5 whose kind has parent kind 2 gets the types of
				// kind 2 as candidate parents; the id goes in unquoted.
				string strWhere="kindid="+KindBO1.PARENTKINDID;
				return QueryByCondition(strWhere);
			}
			catch(Exception ex)
			{
				this.ProcessException("查询所有可能的上级小类失败",ex.Message);
				return null;
			}
		}
	}
}
