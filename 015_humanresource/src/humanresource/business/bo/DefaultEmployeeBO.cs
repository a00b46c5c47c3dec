/*
 * Maps one row of the t_employee table onto forty string properties and moves them to and from the
 * database through SQL text built by concatenation. The single-record methods read or write the
 * row picked by EMPLOYEEID, and Update falls back to Insert when that key is blank. The DataView
 * methods replay a view's added, modified and deleted rows inside one transaction, taking their
 * column list from EmployeeEnColumn.Columns. Every database call goes through
 * DBAccessFactory.GetDBAccess(null), and NewID supplies new primary keys. Each method catches its
 * own exceptions, passes them to ProcessException, which raises FireBusinessError and so writes
 * the log, and then reports failure by returning false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;

using etier.util;               	//for StringConvert
using etier.db;                 	//for db access
using etier.business;     	      //for Log
using humanresource.business.bi;		//for EmployeeEnColumn

namespace humanresource.business.bo 
{
/// <summary>
/// DefaultEmployeeBO 的业务逻辑类。
/// 表对象功能：员工信息
/// </summary>
	public class DefaultEmployeeBO : humanresource.business.bi.DefaultEmployeeBI
	{
		//业务错误事件
		public event BusinessErrorEventHandler FireBusinessError;

		//缺省构造函数
		public DefaultEmployeeBO()
		{
			// Subscribing the logging handler here gives the event a handler from construction on,
			// so the direct invocation in ProcessException does not hit a null delegate unless
			// this handler is removed; callers can add their own handlers, which run alongside the
			// log.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		//业务错误信息挂靠
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The event args take the error message first and the operation description second,
			// the reverse of this method's parameter order.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the raw exception message is written to the log; the operation text carried in
			// the args is not logged here.
			Log.AddLog(e.ErrMsg);
		}
		


		#region 表对象字段：员工编号。属于该表的主键
		/// <summary>
		/// Primary key of the row. Retrieve, Delete and Update use it in their WHERE clause, and a
		/// null or whitespace value makes Update call Insert instead.
		/// </summary>
		private string employeeid;
		public string EMPLOYEEID		{get {return employeeid;}		set{employeeid = value;}}		
		#endregion
		#region 表对象字段：员工工号
		private string employeeno;
		public string EMPLOYEENO		{get {return employeeno;}		set{employeeno = value;}}		
		#endregion
		#region 表对象字段：员工姓名
		private string employeename;
		public string EMPLOYEENAME		{get {return employeename;}		set{employeename = value;}}		
		#endregion
		#region 表对象字段：员工卡号
		private string iccardno;
		public string ICCARDNO		{get {return iccardno;}		set{iccardno = value;}}		
		#endregion
		#region 表对象字段：性别
		private string sex;
		public string SEX		{get {return sex;}		set{sex = value;}}		
		#endregion
		#region 表对象字段：身份证号码
		private string idcardno;
		public string IDCARDNO		{get {return idcardno;}		set{idcardno = value;}}		
		#endregion
		#region 表对象字段：是否住宿
		private string hassalary;
		public string HASSALARY		{get {return hassalary;}		set{hassalary = value;}}		
		#endregion
		#region 表对象字段：暂证号
		private string tempidcardno;
		public string TEMPIDCARDNO		{get {return tempidcardno;}		set{tempidcardno = value;}}		
		#endregion
		#region 表对象字段：出生年月
		private string birthday;
		public string BIRTHDAY		{get {return birthday;}		set{birthday = value;}}		
		#endregion
		#region 表对象字段：民族
		private string people;
		public string PEOPLE		{get {return people;}		set{people = value;}}		
		#endregion
		#region 表对象字段：婚姻状况
		private string marriage;
		public string MARRIAGE		{get {return marriage;}		set{marriage = value;}}		
		#endregion
		#region 表对象字段：政治面貌
		private string politics;
		public string POLITICS		{get {return politics;}		set{politics = value;}}		
		#endregion
		#region 表对象字段：籍贯
		private string birthplace;
		public string BIRTHPLACE		{get {return birthplace;}		set{birthplace = value;}}		
		#endregion
		#region 表对象字段：毕业院校
		private string lastschool;
		public string LASTSCHOOL		{get {return lastschool;}		set{lastschool = value;}}		
		#endregion
		#region 表对象字段：专业
		private string major;
		public string MAJOR		{get {return major;}		set{major = value;}}		
		#endregion
		#region 表对象字段：最高学历
		private string degree;
		public string DEGREE		{get {return degree;}		set{degree = value;}}		
		#endregion
		#region 表对象字段：照片编号
		private string pictureid;
		public string PICTUREID		{get {return pictureid;}		set{pictureid = value;}}		
		#endregion
		#region 表对象字段：部门编号
		private string deptid;
		public string DEPTID		{get {return deptid;}		set{deptid = value;}}		
		#endregion
		#region 表对象字段：职务
		private string positionname;
		public string POSITIONNAME		{get {return positionname;}		set{positionname = value;}}		
		#endregion
		#region 表对象字段：职务工资
		/// <summary>
		/// Kept as text like every other field, but Update and Insert leave out this field,
		/// POSITIONPAYFACTOR, SERVICELENGTH, BASESALARY and BASESALARYFACTOR when they are null,
		/// empty or whitespace, so these five are never sent as an empty string.
		/// </summary>
		private string positionpay;
		public string POSITIONPAY		{get {return positionpay;}		set{positionpay = value;}}		
		#endregion
		#region 表对象字段：职务工资系数
		private string positionpayfactor;
		public string POSITIONPAYFACTOR		{get {return positionpayfactor;}		set{positionpayfactor = value;}}		
		#endregion
		#region 表对象字段：职称
		private string title;
		public string TITLE		{get {return title;}		set{title = value;}}		
		#endregion
		#region 表对象字段：工种
		private string positiontype;
		public string POSITIONTYPE		{get {return positiontype;}		set{positiontype = value;}}		
		#endregion
		#region 表对象字段：员工类型
		private string employeetype;
		public string EMPLOYEETYPE		{get {return employeetype;}		set{employeetype = value;}}		
		#endregion
		#region 表对象字段：入司日期
		private string startdate;
		public string STARTDATE		{get {return startdate;}		set{startdate = value;}}		
		#endregion
		#region 表对象字段：工龄
		private string servicelength;
		public string SERVICELENGTH		{get {return servicelength;}		set{servicelength = value;}}		
		#endregion
		#region 表对象字段：基本工资
		private string basesalary;
		public string BASESALARY		{get {return basesalary;}		set{basesalary = value;}}		
		#endregion
		#region 表对象字段：效益系数
		private string basesalaryfactor;
		public string BASESALARYFACTOR		{get {return basesalaryfactor;}		set{basesalaryfactor = value;}}		
		#endregion
		#region 表对象字段：手机
		private string mobile;
		public string MOBILE		{get {return mobile;}		set{mobile = value;}}		
		#endregion
		#region 表对象字段：电话
		private string telephone;
		public string TELEPHONE		{get {return telephone;}		set{telephone = value;}}		
		#endregion
		#region 表对象字段：电子邮箱
		private string email;
		public string EMAIL		{get {return email;}		set{email = value;}}		
		#endregion
		#region 表对象字段：联系住址
		private string contactaddress;
		public string CONTACTADDRESS		{get {return contactaddress;}		set{contactaddress = value;}}		
		#endregion
		#region 表对象字段：家庭住址
		private string address;
		public string ADDRESS		{get {return address;}		set{address = value;}}		
		#endregion
		#region 表对象字段：其他联系
		private string othercontact;
		public string OTHERCONTACT		{get {return othercontact;}		set{othercontact = value;}}		
		#endregion
		#region 表对象字段：暂住证有效期
		private string templength;
		public string TEMPLENGTH		{get {return templength;}		set{templength = value;}}		
		#endregion
		#region 表对象字段：备注
		private string description;
		public string DESCRIPTION		{get {return description;}		set{description = value;}}		
		#endregion
		#region 表对象字段：离职日期
		private string outdate;
		public string OUTDATE		{get {return outdate;}		set{outdate = value;}}		
		#endregion
		#region 表对象字段：离职类型
		private string leavetype;
		public string LEAVETYPE		{get {return leavetype;}		set{leavetype = value;}}		
		#endregion
		#region 表对象字段：员工状态
		private string status;
		public string STATUS		{get {return status;}		set{status = value;}}		
		#endregion
		#region 表对象字段：离职备注
		private string leavecause;
		public string LEAVECAUSE		{get {return leavecause;}		set{leavecause = value;}}		
		#endregion
		/// <summary>
		///
		/// 查询条件：列名显示中文，供用户查看
		/// </summary>
		private bool bChinese=true;
        /// <summary>
        /// Read only by QueryByCondition. When true the returned table's column captions are set to
        /// display labels; when false they keep the DataColumn default, which is the column name.
        /// </summary>
        public bool IsShowChineseColumnName
        {
            get
            {
                return bChinese;
            }
            set
            {
                this.bChinese = value;
            }
        }

		/// <summary>
		///
		/// Bi属性：对象标识属性，唯一标识一个对象实例
		/// </summary>
		public string IDValue
		{
			get
			{
				// Shares storage with EMPLOYEEID. UpdateRows sets it before each Delete call, so
				// after that method has run it holds the key of the last deleted row.
				return this.EMPLOYEEID;
			}
			set
			{
				this.EMPLOYEEID = value;
			}
		}

		/// <summary>
		/// Pending key for the next NewID read; null means no key has been preset.
		/// </summary>
		private string newid=null;
		/// <summary>
		///
		/// 返回新的PK记录值
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// One-shot override. Example: after NewID = "E100", the first read returns E100
				// and clears the field, and the second read goes back to asking the database for a
				// new t_employee key.
				if (this.newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_employee");
				}
				else 
				{
					string temp = this.newid;
					this.newid = null;
					return temp;
				}
			}
			set
			{
				this.newid = value;
			}
		}
		
		/// <summary>
		///
		/// 查询满足条件的数据集
		/// 根据格式：select 各字段 from t_employee WHERE strWhere
		/// 如果strWhere为null或""则查询所有数据
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT employeeid,employeeno,employeename,iccardno,sex,idcardno,hassalary,tempidcardno,birthday,people,marriage,politics,birthplace,lastschool,major,degree,pictureid,deptid,positionname,positionpay,positionpayfactor,title,positiontype,employeetype,startdate,servicelength,basesalary,basesalaryfactor,mobile,telephone,email,contactaddress,address,othercontact,templength,description,outdate,leavetype,status,leavecause FROM t_employee";
				// A null or empty condition selects every row; any other text is appended as it is
				// after WHERE, so it must be a complete SQL condition.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql +=" WHERE " + strWhere;
				}
				// The columns come back in the order of the SELECT list above, under their
				// lowercase names, which the caption lines below index by.
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_employee");

				// Captions change only the label shown to users; the column names stay lowercase,
				// so code that reads the view by column name is unaffected.
				if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeid"].Caption="员工编号";
		            dv.Table.Columns["employeeno"].Caption="员工工号";
		            dv.Table.Columns["employeename"].Caption="员工姓名";
		            dv.Table.Columns["iccardno"].Caption="员工卡号";
		            dv.Table.Columns["sex"].Caption="性别";
		            dv.Table.Columns["idcardno"].Caption="身份证号码";
		            dv.Table.Columns["hassalary"].Caption="是否住宿";
		            dv.Table.Columns["tempidcardno"].Caption="暂证号";
		            dv.Table.Columns["birthday"].Caption="出生年月";
		            dv.Table.Columns["people"].Caption="民族";
		            dv.Table.Columns["marriage"].Caption="婚姻状况";
		            dv.Table.Columns["politics"].Caption="政治面貌";
		            dv.Table.Columns["birthplace"].Caption="籍贯";
		            dv.Table.Columns["lastschool"].Caption="毕业院校";
		            dv.Table.Columns["major"].Caption="专业";
		            dv.Table.Columns["degree"].Caption="最高学历";
		            dv.Table.Columns["pictureid"].Caption="照片编号";
		            dv.Table.Columns["deptid"].Caption="部门编号";
		            dv.Table.Columns["positionname"].Caption="职务";
		            dv.Table.Columns["positionpay"].Caption="职务工资";
		            dv.Table.Columns["positionpayfactor"].Caption="职务工资系数";
		            dv.Table.Columns["title"].Caption="职称";
		            dv.Table.Columns["positiontype"].Caption="工种";
		            dv.Table.Columns["employeetype"].Caption="员工类型";
		            dv.Table.Columns["startdate"].Caption="入司日期";
		            dv.Table.Columns["servicelength"].Caption="工龄";
		            dv.Table.Columns["basesalary"].Caption="基本工资";
		            dv.Table.Columns["basesalaryfactor"].Caption="效益系数";
		            dv.Table.Columns["mobile"].Caption="手机";
		            dv.Table.Columns["telephone"].Caption="电话";
		            dv.Table.Columns["email"].Caption="电子邮箱";
		            dv.Table.Columns["contactaddress"].Caption="联系住址";
		            dv.Table.Columns["address"].Caption="家庭住址";
		            dv.Table.Columns["othercontact"].Caption="其他联系";
		            dv.Table.Columns["templength"].Caption="暂住证有效期";
		            dv.Table.Columns["description"].Caption="备注";
		            dv.Table.Columns["outdate"].Caption="离职日期";
		            dv.Table.Columns["leavetype"].Caption="离职类型";
		            dv.Table.Columns["status"].Caption="员工状态";
		            dv.Table.Columns["leavecause"].Caption="离职备注";
                }
			}
			catch(Exception ex)
			{
				// If the query fails dv stays null and null is returned; if a caption line throws,
				// the view already loaded is still returned with only some captions set.
				ProcessException("检索数据集失败",ex.Message);
			}

			return dv;
		}

		/// <summary>
		///
		/// 查询满足条件的单条记录
		/// 查询t_employee表中EMPLOYEEID=EMPLOYEEID的记录，并把其相应的字段值赋给t_employee的成员变量
		/// 如果未检索到数据则返回false
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bReturn = false;
			try
			{
				// The key passes through StringConvert.ToSqlString before it is quoted, as does
				// every field value placed in a statement in this class.
				string strSql = "SELECT employeeid,employeeno,employeename,iccardno,sex,idcardno,hassalary,tempidcardno,birthday,people,marriage,politics,birthplace,lastschool,major,degree,pictureid,deptid,positionname,positionpay,positionpayfactor,title,positiontype,employeetype,startdate,servicelength,basesalary,basesalaryfactor,mobile,telephone,email,contactaddress,address,othercontact,templength,description,outdate,leavetype,status,leavecause FROM t_employee WHERE employeeid='" + StringConvert.ToSqlString(this.EMPLOYEEID) + "'";
				object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// A null result means no row matched; the properties then keep their current
				// values and false is returned.
				if(objs!=null)
				{
					// The indexes follow the column order of the SELECT above, so adding or
					// reordering a column means changing both places. DBNull values turn into
					// empty strings through ToString, so a later Update writes them back as ''
					// except for the five fields that skip blanks.
					EMPLOYEEID = objs[0].ToString();
					EMPLOYEENO = objs[1].ToString();
					EMPLOYEENAME = objs[2].ToString();
					ICCARDNO = objs[3].ToString();
					SEX = objs[4].ToString();
					IDCARDNO = objs[5].ToString();
					HASSALARY = objs[6].ToString();
					TEMPIDCARDNO = objs[7].ToString();
					BIRTHDAY = objs[8].ToString();
					PEOPLE = objs[9].ToString();
					MARRIAGE = objs[10].ToString();
					POLITICS = objs[11].ToString();
					BIRTHPLACE = objs[12].ToString();
					LASTSCHOOL = objs[13].ToString();
					MAJOR = objs[14].ToString();
					DEGREE = objs[15].ToString();
					PICTUREID = objs[16].ToString();
					DEPTID = objs[17].ToString();
					POSITIONNAME = objs[18].ToString();
					POSITIONPAY = objs[19].ToString();
					POSITIONPAYFACTOR = objs[20].ToString();
					TITLE = objs[21].ToString();
					POSITIONTYPE = objs[22].ToString();
					EMPLOYEETYPE = objs[23].ToString();
					STARTDATE = objs[24].ToString();
					SERVICELENGTH = objs[25].ToString();
					BASESALARY = objs[26].ToString();
					BASESALARYFACTOR = objs[27].ToString();
					MOBILE = objs[28].ToString();
					TELEPHONE = objs[29].ToString();
					EMAIL = objs[30].ToString();
					CONTACTADDRESS = objs[31].ToString();
					ADDRESS = objs[32].ToString();
					OTHERCONTACT = objs[33].ToString();
					TEMPLENGTH = objs[34].ToString();
					DESCRIPTION = objs[35].ToString();
					OUTDATE = objs[36].ToString();
					LEAVETYPE = objs[37].ToString();
					STATUS = objs[38].ToString();
					LEAVECAUSE = objs[39].ToString();
					bReturn = true;
				}
			}
			catch(Exception ex)
			{
				// Any failure, including fewer than forty returned values, leaves the properties
				// assigned up to that point and returns false.
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bReturn;
		}

		/// <summary>
		///
		/// 返回满足条件的记录数
		/// 如果strWhere为null或""则查询所有记录数
		/// </summary>
		/// <param name="strWhere">条件语句</param>
		public virtual int GetCountByCondition(string strWhere)
		{
			// Returns the row count, or -1 when the query throws or returns no record, so a caller
			// can tell zero matches from an error.
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_employee";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
				object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objs!=null)
				{
					// The count is converted from its string form, so any numeric type the driver
					// returns for COUNT(*) is accepted.
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;
		}
		/// <summary>
		///
		/// 删除表对象仅含有主键的内容
		/// 删除t_employee表中EMPLOYEEID=EMPLOYEEID的记录
		/// </summary>
		public virtual bool Delete()
		{
			bool bReturn = false;
			// Only a non-null, non-empty key is deleted; otherwise no statement is sent and false
			// is returned. A key of only spaces passes this check, while Update trims before it
			// tests.
			if(this.EMPLOYEEID!=null && this.EMPLOYEEID.Length>0)
			{
				try
				{ 
					string strSql = "DELETE FROM t_employee WHERE employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// True means the statement ran without an exception, not that a row with this
					// key existed.
					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bReturn;
		}

		/// <summary>
		///
		/// 根据条件删除
		/// 如果strWhere为null或""则删除所有记录
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn = false;
			try
			{
				// With a null or empty condition this removes every row in t_employee.
				string strSql = "DELETE FROM t_employee";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bReturn = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bReturn;
		}

		/// <summary>
		///
		/// 更新表对象中值不为null的成员项所对应t_employee表的字段
		/// 如会更新符合条件t_employee表EMPLOYEEID=EMPLOYEEID的记录
		/// </summary>
		public virtual bool Update()
		{
			bool bReturn = false;
			// A null or whitespace key marks the object as new, so the else branch inserts it
			// instead, and Insert then replaces the key with a NewID value.
			if(this.EMPLOYEEID!=null && this.EMPLOYEEID.Trim().Length>0)
			{
				string strSql = "UPDATE t_employee SET ";
				// This check always passes inside this branch, so employeeid is the first SET item
				// and every later item starts with a comma.
				if(this.EMPLOYEEID!=null)
				{
					strSql += "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				// Null properties are left out of SET, so their columns keep their stored values;
				// an empty string is not null and is written as '', clearing the column.
				if(this.EMPLOYEENO!=null)
				{
					strSql += ",";
					strSql += "employeeno='" + StringConvert.ToSqlString(EMPLOYEENO) + "'";
				}
				if(this.EMPLOYEENAME!=null)
				{
					strSql += ",";
					strSql += "employeename='" + StringConvert.ToSqlString(EMPLOYEENAME) + "'";
				}
				if(this.ICCARDNO!=null)
				{
					strSql += ",";
					strSql += "iccardno='" + StringConvert.ToSqlString(ICCARDNO) + "'";
				}
				if(this.SEX!=null)
				{
					strSql += ",";
					strSql += "sex='" + StringConvert.ToSqlString(SEX) + "'";
				}
				if(this.IDCARDNO!=null)
				{
					strSql += ",";
					strSql += "idcardno='" + StringConvert.ToSqlString(IDCARDNO) + "'";
				}
				if(this.HASSALARY!=null)
				{
					strSql += ",";
					strSql += "hassalary='" + StringConvert.ToSqlString(HASSALARY) + "'";
				}
				if(this.TEMPIDCARDNO!=null)
				{
					strSql += ",";
					strSql += "tempidcardno='" + StringConvert.ToSqlString(TEMPIDCARDNO) + "'";
				}
				if(this.BIRTHDAY!=null)
				{
					strSql += ",";
					strSql += "birthday='" + StringConvert.ToSqlString(BIRTHDAY) + "'";
				}
				if(this.PEOPLE!=null)
				{
					strSql += ",";
					strSql += "people='" + StringConvert.ToSqlString(PEOPLE) + "'";
				}
				if(this.MARRIAGE!=null)
				{
					strSql += ",";
					strSql += "marriage='" + StringConvert.ToSqlString(MARRIAGE) + "'";
				}
				if(this.POLITICS!=null)
				{
					strSql += ",";
					strSql += "politics='" + StringConvert.ToSqlString(POLITICS) + "'";
				}
				if(this.BIRTHPLACE!=null)
				{
					strSql += ",";
					strSql += "birthplace='" + StringConvert.ToSqlString(BIRTHPLACE) + "'";
				}
				if(this.LASTSCHOOL!=null)
				{
					strSql += ",";
					strSql += "lastschool='" + StringConvert.ToSqlString(LASTSCHOOL) + "'";
				}
				if(this.MAJOR!=null)
				{
					strSql += ",";
					strSql += "major='" + StringConvert.ToSqlString(MAJOR) + "'";
				}
				if(this.DEGREE!=null)
				{
					strSql += ",";
					strSql += "degree='" + StringConvert.ToSqlString(DEGREE) + "'";
				}
				if(this.PICTUREID!=null)
				{
					strSql += ",";
					strSql += "pictureid='" + StringConvert.ToSqlString(PICTUREID) + "'";
				}
				if(this.DEPTID!=null)
				{
					strSql += ",";
					strSql += "deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
				}
				if(this.POSITIONNAME!=null)
				{
					strSql += ",";
					strSql += "positionname='" + StringConvert.ToSqlString(POSITIONNAME) + "'";
				}
				// Unlike the text fields, this and the other pay, factor and service-length fields
				// are also skipped when blank, so a blank value leaves the stored column
				// unchanged.
				if(this.POSITIONPAY!=null && this.POSITIONPAY.Trim().Length>0)
				{
					strSql += ",";
					strSql += "positionpay='" + StringConvert.ToSqlString(POSITIONPAY) + "'";
				}
				if(this.POSITIONPAYFACTOR!=null && this.POSITIONPAYFACTOR.Trim().Length>0)
				{
					strSql += ",";
					strSql += "positionpayfactor='" + StringConvert.ToSqlString(POSITIONPAYFACTOR) + "'";
				}
				if(this.TITLE!=null)
				{
					strSql += ",";
					strSql += "title='" + StringConvert.ToSqlString(TITLE) + "'";
				}
				if(this.POSITIONTYPE!=null)
				{
					strSql += ",";
					strSql += "positiontype='" + StringConvert.ToSqlString(POSITIONTYPE) + "'";
				}
				if(this.EMPLOYEETYPE!=null)
				{
					strSql += ",";
					strSql += "employeetype='" + StringConvert.ToSqlString(EMPLOYEETYPE) + "'";
				}
				if(this.STARTDATE!=null)
				{
					strSql += ",";
					strSql += "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if(this.SERVICELENGTH!=null && this.SERVICELENGTH.Trim().Length>0)
				{
					strSql += ",";
					strSql += "servicelength='" + StringConvert.ToSqlString(SERVICELENGTH) + "'";
				}
				if(this.BASESALARY!=null && this.BASESALARY.Trim().Length>0)
				{
					strSql += ",";
					strSql += "basesalary='" + StringConvert.ToSqlString(BASESALARY) + "'";
				}
				if(this.BASESALARYFACTOR!=null && this.BASESALARYFACTOR.Trim().Length>0)
				{
					strSql += ",";
					strSql += "basesalaryfactor='" + StringConvert.ToSqlString(BASESALARYFACTOR) + "'";
				}
				if(this.MOBILE!=null)
				{
					strSql += ",";
					strSql += "mobile='" + StringConvert.ToSqlString(MOBILE) + "'";
				}
				if(this.TELEPHONE!=null)
				{
					strSql += ",";
					strSql += "telephone='" + StringConvert.ToSqlString(TELEPHONE) + "'";
				}
				if(this.EMAIL!=null)
				{
					strSql += ",";
					strSql += "email='" + StringConvert.ToSqlString(EMAIL) + "'";
				}
				if(this.CONTACTADDRESS!=null)
				{
					strSql += ",";
					strSql += "contactaddress='" + StringConvert.ToSqlString(CONTACTADDRESS) + "'";
				}
				if(this.ADDRESS!=null)
				{
					strSql += ",";
					strSql += "address='" + StringConvert.ToSqlString(ADDRESS) + "'";
				}
				if(this.OTHERCONTACT!=null)
				{
					strSql += ",";
					strSql += "othercontact='" + StringConvert.ToSqlString(OTHERCONTACT) + "'";
				}
				if(this.TEMPLENGTH!=null)
				{
					strSql += ",";
					strSql += "templength='" + StringConvert.ToSqlString(TEMPLENGTH) + "'";
				}
				if(this.DESCRIPTION!=null)
				{
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if(this.OUTDATE!=null)
				{
					strSql += ",";
					strSql += "outdate='" + StringConvert.ToSqlString(OUTDATE) + "'";
				}
				if(this.LEAVETYPE!=null)
				{
					strSql += ",";
					strSql += "leavetype='" + StringConvert.ToSqlString(LEAVETYPE) + "'";
				}
				if(this.STATUS!=null)
				{
					strSql += ",";
					strSql += "status='" + StringConvert.ToSqlString(STATUS) + "'";
				}
				if(this.LEAVECAUSE!=null)
				{
					strSql += ",";
					strSql += "leavecause='" + StringConvert.ToSqlString(LEAVECAUSE) + "'";
				}
				// The key appears both in SET and in WHERE with the same value, so the row's key
				// does not change.
				strSql += " WHERE employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				// Insert takes a fresh key from NewID and stores it in EMPLOYEEID, so after this
				// call the object points at the new row.
				bReturn = Insert();
			}
			return bReturn;
		}
		
		/// <summary>
		///
		/// 根据DataView进行更新
		/// 更新其RowState=Deleted,Modified,Added的数据
		/// 注意DataView的内容必须是当前表的内容
		/// 在更新过程中将不再检验表字段是否存在
		/// </summary>
		/// <param name="dv">数据集</param>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;
			try
			{
				//除了主键以外的字段列		
				ArrayList alCol=new ArrayList();
				// Builds the columns to write: each name in EmployeeEnColumn.Columns that also
				// exists in the view's table, except the key, which is placed in WHERE or written
				// separately. Columns missing from the view are left out of every statement.
				for(int i=0;i<EmployeeEnColumn.Columns.Length;i++)
				{
					if(EmployeeEnColumn.Columns[i] !="employeeid" && dv.Table.Columns[EmployeeEnColumn.Columns[i]]!=null)
					{
						alCol.Add(EmployeeEnColumn.Columns[i]);
					}
				}            

				// The update, insert and delete passes below all run between BeginTransaction and
				// EndTransaction, so an exception in any pass ends the transaction with false.
				string strSql;

				//更新数据库
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//更新修改过的	
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// The RowStateFilter set just above limits this loop to edited rows, read with
				// their current values.
				for(int i=0;i<dv.Count;i++)
				{					
					// Edited rows whose key is blank are skipped without an error.
					if(dv[i]["employeeid"].ToString().Trim().Length>0)
					{
						strSql="UPDATE t_employee SET ";
						for(int j=0;j<alCol.Count;j++)
						{
							if(j>0)
							{
								strSql +=",";
							}
							// A blank or whitespace cell is written as SQL null; any other cell is
							// trimmed and quoted. Every listed column is written, whether or not
							// it was edited.
							if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
							{
								strSql +=alCol[j] + "=null";
							}
							else
							{
								strSql +=alCol[j] + "='" + StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString().Trim()) + "'";
							}		
						}
						strSql +=" WHERE employeeid='" + StringConvert.ToSqlString(dv[i]["employeeid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				//插入新加的
				dv.RowStateFilter = DataViewRowState.Added;
				// Switching the filter to Added makes dv.Count and dv[i] cover only the new rows.
				for(int i=0;i<dv.Count;i++)
				{					
					strSql="INSERT INTO t_employee (employeeid";
					for(int j=0;j<alCol.Count;j++)
					{
						strSql +=",";
						strSql +=alCol[j];
					}
					// An empty key is filled from NewID and written back into the row, so the
					// caller's table holds the generated key. Non-blank values in this pass are
					// quoted without trimming, unlike the update pass.
					if(dv[i]["employeeid"].ToString().Length==0)
					{
						dv[i]["employeeid"]=this.NewID;
					}
					strSql +=") VALUES ('" + StringConvert.ToSqlString(dv[i]["employeeid"].ToString()) + "'";
					for(int j=0;j<alCol.Count;j++)
					{
						strSql +=",";
						if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
						{
							strSql +="null";
						}
						else
						{
							strSql +="'" + StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString()) + "'";
						}						
					}
					strSql +=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				//删除已经无用的
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Under the Deleted filter the view exposes each removed row's original values,
				// which is how its key can still be read.
				for(int i=0;i<dv.Count;i++)
				{
					this.IDValue=dv[i]["employeeid"].ToString();
					// Delete returns false after raising the error event rather than throwing; the
					// throw here sends control to the catch so the whole transaction ends with
					// false.
					if(!Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// AcceptChanges clears the Added, Modified and Deleted states only after the
				// transaction has ended with true, so a repeat call does not send the same rows
				// again; after a failure the states remain and the rows can be sent again.
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception ex)
			{
				// Ending with false is meant to drop the statements already sent in this call; the
				// error is then raised and false returned.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// The filter is restored on both the success and the failure path, leaving the view
			// showing current rows as callers expect.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bReturn;
		}
		/// <summary>
		///
		/// 插入对象表字段值不等于Null的
		/// </summary>
		public virtual bool Insert()
		{
			bool bReturn = false;
			// The key always comes from NewID, so any value already in EMPLOYEEID is replaced. To
			// insert with a chosen key, set NewID first: NewID = "E7" then Insert() writes E7 and
			// leaves EMPLOYEEID as E7.
			this.EMPLOYEEID = NewID;
			// Column names go into strSql and matching quoted values into bufSql; each non-null
			// field adds one of each at the same position, and the two halves are joined at the
			// end.
			string strSql = "INSERT INTO t_employee(";
			string bufSql = ") VALUES (";
			// employeeid is added first without a comma; every later field puts a comma before
			// both its name and its value.
			if(this.EMPLOYEEID!=null)
			{
				strSql += "employeeid";
				bufSql += "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(this.EMPLOYEENO!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "employeeno";
				bufSql += "'" + StringConvert.ToSqlString(EMPLOYEENO) + "'";
			}
			if(this.EMPLOYEENAME!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "employeename";
				bufSql += "'" + StringConvert.ToSqlString(EMPLOYEENAME) + "'";
			}
			if(this.ICCARDNO!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "iccardno";
				bufSql += "'" + StringConvert.ToSqlString(ICCARDNO) + "'";
			}
			if(this.SEX!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "sex";
				bufSql += "'" + StringConvert.ToSqlString(SEX) + "'";
			}
			if(this.IDCARDNO!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "idcardno";
				bufSql += "'" + StringConvert.ToSqlString(IDCARDNO) + "'";
			}
			if(this.HASSALARY!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "hassalary";
				bufSql += "'" + StringConvert.ToSqlString(HASSALARY) + "'";
			}
			if(this.TEMPIDCARDNO!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "tempidcardno";
				bufSql += "'" + StringConvert.ToSqlString(TEMPIDCARDNO) + "'";
			}
			if(this.BIRTHDAY!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "birthday";
				bufSql += "'" + StringConvert.ToSqlString(BIRTHDAY) + "'";
			}
			if(this.PEOPLE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "people";
				bufSql += "'" + StringConvert.ToSqlString(PEOPLE) + "'";
			}
			if(this.MARRIAGE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "marriage";
				bufSql += "'" + StringConvert.ToSqlString(MARRIAGE) + "'";
			}
			if(this.POLITICS!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "politics";
				bufSql += "'" + StringConvert.ToSqlString(POLITICS) + "'";
			}
			if(this.BIRTHPLACE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "birthplace";
				bufSql += "'" + StringConvert.ToSqlString(BIRTHPLACE) + "'";
			}
			if(this.LASTSCHOOL!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "lastschool";
				bufSql += "'" + StringConvert.ToSqlString(LASTSCHOOL) + "'";
			}
			if(this.MAJOR!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "major";
				bufSql += "'" + StringConvert.ToSqlString(MAJOR) + "'";
			}
			if(this.DEGREE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "degree";
				bufSql += "'" + StringConvert.ToSqlString(DEGREE) + "'";
			}
			if(this.PICTUREID!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "pictureid";
				bufSql += "'" + StringConvert.ToSqlString(PICTUREID) + "'";
			}
			if(this.DEPTID!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "deptid";
				bufSql += "'" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			if(this.POSITIONNAME!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "positionname";
				bufSql += "'" + StringConvert.ToSqlString(POSITIONNAME) + "'";
			}
			// As in Update, this and the other pay, factor and service-length fields are left out
			// when blank, so the database decides their value for the new row.
			if(this.POSITIONPAY!=null && this.POSITIONPAY.Trim().Length>0)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "positionpay";
				bufSql += "'" + StringConvert.ToSqlString(POSITIONPAY) + "'";
			}
			if(this.POSITIONPAYFACTOR!=null && this.POSITIONPAYFACTOR.Trim().Length>0)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "positionpayfactor";
				bufSql += "'" + StringConvert.ToSqlString(POSITIONPAYFACTOR) + "'";
			}
			if(this.TITLE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "title";
				bufSql += "'" + StringConvert.ToSqlString(TITLE) + "'";
			}
			if(this.POSITIONTYPE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "positiontype";
				bufSql += "'" + StringConvert.ToSqlString(POSITIONTYPE) + "'";
			}
			if(this.EMPLOYEETYPE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "employeetype";
				bufSql += "'" + StringConvert.ToSqlString(EMPLOYEETYPE) + "'";
			}
			if(this.STARTDATE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "startdate";
				bufSql += "'" + StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if(this.SERVICELENGTH!=null && this.SERVICELENGTH.Trim().Length>0)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "servicelength";
				bufSql += "'" + StringConvert.ToSqlString(SERVICELENGTH) + "'";
			}
			if(this.BASESALARY!=null && this.BASESALARY.Trim().Length>0)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "basesalary";
				bufSql += "'" + StringConvert.ToSqlString(BASESALARY) + "'";
			}
			if(this.BASESALARYFACTOR!=null && this.BASESALARYFACTOR.Trim().Length>0)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "basesalaryfactor";
				bufSql += "'" + StringConvert.ToSqlString(BASESALARYFACTOR) + "'";
			}
			if(this.MOBILE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "mobile";
				bufSql += "'" + StringConvert.ToSqlString(MOBILE) + "'";
			}
			if(this.TELEPHONE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "telephone";
				bufSql += "'" + StringConvert.ToSqlString(TELEPHONE) + "'";
			}
			if(this.EMAIL!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "email";
				bufSql += "'" + StringConvert.ToSqlString(EMAIL) + "'";
			}
			if(this.CONTACTADDRESS!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "contactaddress";
				bufSql += "'" + StringConvert.ToSqlString(CONTACTADDRESS) + "'";
			}
			if(this.ADDRESS!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "address";
				bufSql += "'" + StringConvert.ToSqlString(ADDRESS) + "'";
			}
			if(this.OTHERCONTACT!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "othercontact";
				bufSql += "'" + StringConvert.ToSqlString(OTHERCONTACT) + "'";
			}
			if(this.TEMPLENGTH!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "templength";
				bufSql += "'" + StringConvert.ToSqlString(TEMPLENGTH) + "'";
			}
			if(this.DESCRIPTION!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "description";
				bufSql += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(this.OUTDATE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "outdate";
				bufSql += "'" + StringConvert.ToSqlString(OUTDATE) + "'";
			}
			if(this.LEAVETYPE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "leavetype";
				bufSql += "'" + StringConvert.ToSqlString(LEAVETYPE) + "'";
			}
			if(this.STATUS!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "status";
				bufSql += "'" + StringConvert.ToSqlString(STATUS) + "'";
			}
			if(this.LEAVECAUSE!=null)
			{
				strSql += ",";
				bufSql += ",";
				strSql += "leavecause";
				bufSql += "'" + StringConvert.ToSqlString(LEAVECAUSE) + "'";
			}
			// Example: with only the key E7 and the name x set, the statement becomes INSERT INTO
			// t_employee(employeeid,employeename) VALUES ('E7','x').
			strSql += bufSql + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bReturn = true;
			}
			catch(Exception ex)
			{
				// On failure EMPLOYEEID still holds the key taken from NewID, even though no row
				// was written.
				ProcessException("插入记录失败",ex.Message);
			}
			return bReturn;
		}

		/// <summary>
		///
		/// 插入DataView中的记录行
		/// 注意DataView中的内容必须是当前表的内容
		/// 在更新过程中将不再检验表字段是否存在
		/// </summary>
		/// <param name="dv">数据集</param>
		public virtual bool InsertRows(DataView dv)
		{
			{
				// Returns true only when every row was inserted and the transaction ended with
				// true.
				bool bReturn = false;
				try
				{
					//当前表中存在的字段列		
					ArrayList alCol=new ArrayList();
					// Unlike UpdateRows, the key column stays in this list, so it is written in
					// its column-list position like any other field.
					for(int i=0;i<EmployeeEnColumn.Columns.Length;i++)
					{
						if(dv.Table.Columns[EmployeeEnColumn.Columns[i]]!=null )
						{
							alCol.Add(EmployeeEnColumn.Columns[i]);
						}
					}   
					string strSql;
					DBAccessFactory.GetDBAccess(null).BeginTransaction();
					// Rows are read through the view's current RowStateFilter, so every visible
					// row is inserted, whatever its row state.
					for(int i=0;i<dv.Count;i++)
					{
						strSql="INSERT INTO t_employee (";
						for(int j=0;j<alCol.Count;j++)
						{
							if(j>0)
							{
								strSql +=",";
							}
							strSql +=alCol[j];
						}
						strSql +=") VALUES (";
						// The key is filled before the values are built, so the generated key goes
						// both into the statement and back into the row.
						if(dv[i]["employeeid"] == null || dv[i]["employeeid"].ToString().Length==0)
						{
							dv[i]["employeeid"]=this.NewID;
						}
						for(int j=0;j<alCol.Count;j++)
						{
							if(j>0)
							{
								strSql +=",";
							}
							// A blank or whitespace cell becomes SQL null; other values are quoted
							// as they are, without trimming.
							if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
							{
								strSql +="null";
							}
							else
							{
								strSql +="'" + StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString()) + "'";
							}						
						}
                        strSql += ")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
					// The transaction ends with true only after every row's statement has run
					// without an exception.
					DBAccessFactory.GetDBAccess(null).EndTransaction(true);
					// Accepting changes marks the inserted rows as unchanged, so a later
					// UpdateRows on the same table does not insert them again.
					dv.Table.AcceptChanges();
					bReturn=true;
				}
				catch(Exception ex)
				{
					// The transaction ends with false before the error is raised, and the row
					// states are left as they were.
					DBAccessFactory.GetDBAccess(null).EndTransaction(false);
					ProcessException("新增多条记录失败",ex.Message);
				}
				return bReturn;
			}
		}
	}

}
