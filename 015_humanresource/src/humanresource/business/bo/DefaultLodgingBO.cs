/*
 * Reads bed and dormitory records, each with employee and department fields, from v_lodging into a
 * DataView or into this object's twelve string properties; it has no write methods.
 * QueryByCondition returns a DataView for a condition written by the caller, and LodgingDataView
 * is that query with no condition. Retrieve loads one record by the key in BEDID. Errors are
 * caught, raised through FireBusinessError to the log by ProcessException, and turned into a null
 * DataView or a false result.
 */
using System;
using System.Data;

using etier.db;
using etier.util;

using humanresource.business.bi;

using etier.business;

namespace humanresource.business.bo
{
    /// <summary>
    /// 默认实体数据操作类DefaultLodgingBO
    /// </summary>
    public class DefaultLodgingBO : DefaultLodgingBI
    {
		/// <summary>
		/// 异常处理事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// 显示字段中文名称标识
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// 构造
		/// </summary>
		public DefaultLodgingBO()
		{
			// Subscribing in the constructor gives FireBusinessError a handler before
			// ProcessException can raise it.
			FireBusinessError +=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		/// <summary>
		/// 异常处理函数
		/// </summary>
		/// <param name="strOperateInfo">操作操作</param>
		/// <param name="ex">错误信息</param>
		protected void ProcessException(string strOperateInfo,Exception ex)
		{
			//日志记录
			FireBusinessError(this,new BusinessErrorEventArgs(ex.Message,strOperateInfo));
		}

		/// <summary>
		/// 异常处理的事件调用函数
		/// </summary>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the exception message reaches the log; the operation text is not written.
			Log.AddLog(e.ErrMsg);
		}

	
		private  string bedid;
		private  string dormitoryname;
		private  string dormitoryaddress;
		private  string telephone;
		private  string roomno;
		private  string bedno;
		private  string bedstatus;
		private  string startdate;
		private  string employeeno;
		private  string employeename;
		private  string employeeid;
		private  string deptid;
		public  string BEDID
		{
			 get {return bedid;}
			 set {bedid=value;}
		}
		public  string DORMITORYNAME
		{
			 get {return dormitoryname;}
			 set {dormitoryname=value;}
		}
		public  string DORMITORYADDRESS
		{
			 get {return dormitoryaddress;}
			 set {dormitoryaddress=value;}
		}
		public  string TELEPHONE
		{
			 get {return telephone;}
			 set {telephone=value;}
		}
		public  string ROOMNO
		{
			 get {return roomno;}
			 set {roomno=value;}
		}
		public  string BEDNO
		{
			 get {return bedno;}
			 set {bedno=value;}
		}
		public  string BEDSTATUS
		{
			 get {return bedstatus;}
			 set {bedstatus=value;}
		}
		public  string STARTDATE
		{
			 get {return startdate;}
			 set {startdate=value;}
		}
		public  string EMPLOYEENO
		{
			 get {return employeeno;}
			 set {employeeno=value;}
		}
		public  string EMPLOYEENAME
		{
			 get {return employeename;}
			 set {employeename=value;}
		}
		public  string EMPLOYEEID
		{
			 get {return employeeid;}
			 set {employeeid=value;}
		}
		public  string DEPTID
		{
			 get {return deptid;}
			 set {deptid=value;}
		}
		/// <summary>
		/// 显示字段中文名称标识
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return this.bChinese;}
			set{this.bChinese=value;}
		}
		/// <summary>
		/// One-shot override: NewID hands a set value out once, then clears it and falls back to
		/// GetNewId("v_lodging").
		/// </summary>
		private string newid;

		/// <summary>
		/// 得到新实体实例唯一标识，将作为新实体的标识
		/// </summary>
		public string NewID
		{
			get
			{
				if(this.newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("v_lodging");
				}
				else
				{
					string id=newid;
					this.newid=null;
					return id;
				}
			}
			set{this.newid=value;}
		}

		/// <summary>
		/// 检索所有数据
		/// </summary>
		public virtual DataView LodgingDataView
		{
			// Runs a full query on every read, so each access returns a fresh DataView, or null on
			// failure.
			get{return QueryByCondition(null);}
		}
 
		/// <summary>
		/// 根据条件检索符合条件数据
		/// </summary>
		/// <param name="strWhere">strWhere检索条件调价，格式如果不为空，应该为"0=1 AND 1=1"的形式，前面不应加"=WHERE"如果为空则检索全部</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView resultDataView=null;
			try
			{
				// The SELECT returns fourteen columns, including deptname and description, which
				// Retrieve does not load. A null or empty condition returns every row.
				string sqlCmd="SELECT bedid,v_lodging.deptid,v_lodging.deptname,v_lodging.dormitoryname,v_lodging.dormitoryaddress,v_lodging.telephone,v_lodging.roomno,v_lodging.bedno,v_lodging.bedstatus,v_lodging.startdate,v_lodging.employeeid,v_lodging.employeeno,v_lodging.employeename,v_lodging.description FROM v_lodging";
				if(strWhere!=null && strWhere.Length!=0)
				{
					sqlCmd+=" WHERE "+strWhere;
				}
				resultDataView=DBAccessFactory.GetDBAccess(null).QueryDataView(sqlCmd,"v_lodging");
				if(this.IsShowChineseColumnName)
				{
					// Each caption looks its column up by name; a missing column makes the
					// assignment throw, and the method then returns null.
					resultDataView.Table.Columns["bedid"].Caption="床位编号";
					resultDataView.Table.Columns["dormitoryname"].Caption="宿舍名称";
					resultDataView.Table.Columns["dormitoryaddress"].Caption="宿舍地址";
					resultDataView.Table.Columns["telephone"].Caption="宿舍电话";
					resultDataView.Table.Columns["roomno"].Caption="房号";
					resultDataView.Table.Columns["bedno"].Caption="床号";
					resultDataView.Table.Columns["bedstatus"].Caption="床位状态";
					resultDataView.Table.Columns["startdate"].Caption="入住时间";
					resultDataView.Table.Columns["employeeno"].Caption="工号";
					resultDataView.Table.Columns["employeename"].Caption="员工姓名";
					resultDataView.Table.Columns["employeeid"].Caption="员工编号";
					resultDataView.Table.Columns["deptid"].Caption="部门编号";
					resultDataView.Table.Columns["deptname"].Caption="部门名称";

					resultDataView.Table.Columns["description"].Caption="备注";

				}
			}
			catch(Exception exp)
			{
                ProcessException("检索数据集失败", exp);
			}
			return resultDataView;
		}


		/// <summary>
		/// 根据宿舍床位的主键检索
		/// </summary>
		public virtual bool Retrieve()
		{
			bool b=false;
			try
			{
				// This column order differs from QueryByCondition's and is the one the indexes
				// below follow; a null BEDID is searched as an empty string.
				string sqlCmd="SELECT bedid,dormitoryname,dormitoryaddress,telephone,roomno,bedno,bedstatus,startdate,employeeno,employeename,employeeid,deptid FROM v_lodging WHERE bedid='" +StringConvert.ToSqlString(this.BEDID==null?"":this.BEDID) + "'";
				object[] oa=DBAccessFactory.GetDBAccess(null).QueryOneRecord(sqlCmd);
				// No record leaves the properties unchanged and returns false.
				if(oa!=null)
				{
					this.BEDID=oa[0].ToString();
					this.DORMITORYNAME=oa[1].ToString();
					this.DORMITORYADDRESS=oa[2].ToString();
					this.TELEPHONE=oa[3].ToString();
					this.ROOMNO=oa[4].ToString();
					this.BEDNO=oa[5].ToString();
					this.BEDSTATUS=oa[6].ToString();
					this.STARTDATE=oa[7].ToString();
					this.EMPLOYEENO=oa[8].ToString();
					this.EMPLOYEENAME=oa[9].ToString();
					this.EMPLOYEEID=oa[10].ToString();
					this.DEPTID=oa[11].ToString();

					b=true;
				}
			}
			catch(Exception exp)
			{
                ProcessException("检索单条记录失败", exp);
			}
			return b;
		}		


    }
}
