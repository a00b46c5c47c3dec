/*
 * Reads fingerprint records from the v_attfingerprint view by building a fixed column list,
 * appending the caller's condition as a WHERE clause and running the query through the shared
 * database access object. When the inherited IsShowChineseColumnName flag is set, each column gets
 * a Chinese caption for display. Any exception is passed to ProcessException and the method
 * returns null.
 */
using System;
using System.Data;

namespace att.business.bo
{
	/// <summary>
	/// 考勤指纹操作的业务实现类
	/// </summary>
	public class AttFingerPrintBO : att.business.bo.DefaultAttFingerPrintBO, att.business.bi.AttFingerPrintBI
	{
		public AttFingerPrintBO()
		{
		}
		/// <summary>
		/// 根据查询条件检索数据
		/// </summary>
		/// <param name="strWhere"> 查询条件</param>
		/// <returns>根据查询条件返回的数据集,如果操作失败或者没有数据返回null.</returns>
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			// dv stays null if the query throws, so callers get null on failure, as the doc
			// comment says.
			System.Data.DataView dv=null;
			try
			{
				string strSql="SELECT attfingerprintid,employeeid,employeeno,employeename,"+
					"status,enrollno,privilege,fingerindex,textprint,imageprint,downloadtime,"+
					"description FROM v_attfingerprint";
				// A null or empty condition leaves the query unfiltered and returns every row of
				// the view.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+ " WHERE "+strWhere ;
				}

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_attfingerprint");
				
				// Captions change only the display text; code still looks up columns by their
				// lowercase database names.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attfingerprintid"].Caption="指纹信息编号";
dv.Table.Columns["employeeid"].Caption="员工编号";
dv.Table.Columns["fingerindex"].Caption="指纹索引";
dv.Table.Columns["textprint"].Caption="文本指纹";
dv.Table.Columns["imageprint"].Caption="图片指纹";
dv.Table.Columns["description"].Caption="备注";
dv.Table.Columns["downloadtime"].Caption="下载时间";
dv.Table.Columns["enrollno"].Caption="考勤登记号码";
dv.Table.Columns["privilege"].Caption="权限";
dv.Table.Columns["employeeno"].Caption="员工工号";
dv.Table.Columns["employeename"].Caption="员工姓名";
dv.Table.Columns["status"].Caption="员工状态";
   
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
	}
}
