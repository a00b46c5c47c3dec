using etier.business;
using etier.business.common;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfLodgingBI 的摘要说明。
	/// </summary>
	public interface DefaultLodgingBI
	{
		/// <summary>
		/// 床位ID
		/// </summary>
		string BEDID
		{
			get;set;
		}
		/// <summary>
		/// 宿舍床位名
		/// </summary>
		string DORMITORYNAME
		{
			get;set;
		}	
		/// <summary>
		/// 宿舍床位地址
		/// </summary>
		string DORMITORYADDRESS
		{
			get;set;
		}	

		/// <summary>
		/// 宿舍床位电话
		/// </summary>
		string TELEPHONE
		{
			get;set;
		}	
		/// <summary>
		/// 房间id
		/// </summary>
		string ROOMNO
		{
			get;set;
		}	
		/// <summary>
		/// 床位id
		/// </summary>
		string BEDNO
		{
			get;set;
		}	
		/// <summary>
		/// 床位状态
		/// </summary>
		string BEDSTATUS
		{
			get;set;
		}	
		/// <summary>
		/// 开始日期
		/// </summary>
		string STARTDATE
		{
			get;set;
		}	
		/// <summary>
		/// 员工工号
		/// </summary>
		string EMPLOYEENO
		{
			get;set;
		}	
		/// <summary>
		/// 员工姓名
		/// </summary>
		string EMPLOYEENAME
		{
			get;set;
		}	
		/// <summary>
		/// 员工ID
		/// </summary>
		string EMPLOYEEID
		{
			get;set;
		}	
		/// <summary>
		/// 部门
		/// </summary>
		string DEPTID
		{
			get;set;
		}	
		/// <summary>
		/// Switches the view's column headers between database names and Chinese names.
		/// </summary>
		bool IsShowChineseColumnName{get;set;}
		
		string NewID{get;set;}
		/// <summary>
		/// Read-only view filled by Retrieve or QueryByCondition.
		/// </summary>
		DataView LodgingDataView{get;}

		/// <summary>
		/// Errors are raised through this event, not thrown.
		/// </summary>
		event BusinessErrorEventHandler FireBusinessError;	
		
		/// <summary>
		/// Takes a raw filter string, so the caller owns any quoting.
		/// </summary>
		DataView QueryByCondition(string strWhere);
		
		/// <summary>
		/// Returns false when loading fails.
		/// </summary>
		bool Retrieve();
	}
}
