/*
 * Manages recruitment (candidate) records in t_emprecruit. It lists them joined with their
 * custom-column rows, builds keyword search clauses, and reads or writes a candidate's photo. It
 * can also load one candidate by network resume number and turn a candidate into an employee.
 * GetImage, SetImage and the final Update in InEmployee all act on the current RECRUITID, so that
 * field must be set before they run; InEmployee sets it itself. The conversion runs through
 * EmployeeBO, DocumentBO and the employee custom-column business object in a fixed order, and then
 * marks the candidate's own record.
 */
using System;
using System.Data;

using etier.business;
using etier.business.common;
using etier.db;
using etier.util;


namespace humanresource.business.bo
{
	/// <summary>
	/// EmprecruitBO 
	/// </summary> 
	public class EmprecruitBO : DefaultEmprecruitBO, etier.business.common.BaseBI, humanresource.business.bi.EmprecruitBI
	{  
        /// <summary>
        /// Taken from the business factory when the object is built; InEmployee uses it to turn a
        /// department-position id into a department id and a position name.
        /// </summary>
        private humanresource.business.bi.DeptPositionBI _deptpositionbi = ABusinessFactory.BusinessFactory.DeptPositionBI;

		#region 成员函数
        /// <summary>
        /// 根据条件检索数据集
        /// </summary>
        public override DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                // The LEFT OUTER JOIN keeps candidates that have no custom-column row, whose b.*
                // columns then come back as nulls; b.* also brings in every custom column, so the
                // view's shape depends on that table.
                string strSql="SELECT recruitid,deptid,employeeid,employeename,idcardno,sex,people,birthday,birthplace,tempidcardno,politics,degree,positionname,sourcename,telephone,mobile,email,othercontact,address,contactaddress,resume,indate,currentstate,marriage,lastschool,major,remark,netresumeno,recruitlistid,b.* FROM t_emprecruit LEFT OUTER JOIN t_customercolumn_emprecruit b ON  t_emprecruit.recruitid = b.customercolumn_emprecruitid";
                // strWhere is appended as raw SQL, so callers must escape any values themselves
                // (InEmployee does this with StringConvert.ToSqlString); null or empty means no
                // filter.
                if (strWhere!=null && strWhere.Length>0)
                {
                    strSql+=" WHERE " + strWhere;
                }
                // Newest application dates come first, so row 0 of an unfiltered view is the
                // latest candidate.
                strSql+=" order by indate desc";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_emprecruit");

                // Only Caption changes, not ColumnName, so code that indexes columns by name, such
                // as InEmployee, works with either setting.
                if(IsShowChineseColumnName)
                {
                    dv.Table.Columns["recruitid"].Caption="简历编号";
                    dv.Table.Columns["deptid"].Caption="部门编号";
                    dv.Table.Columns["employeeid"].Caption="员工编号";
                    dv.Table.Columns["employeename"].Caption="姓名";
                    dv.Table.Columns["idcardno"].Caption="身份证号码";
                    dv.Table.Columns["sex"].Caption="性别";
                    dv.Table.Columns["people"].Caption="民族";
                    dv.Table.Columns["birthday"].Caption="生日";
                    dv.Table.Columns["birthplace"].Caption="籍贯";
                    dv.Table.Columns["tempidcardno"].Caption="暂住证号";
                    dv.Table.Columns["politics"].Caption="政治面貌";
                    dv.Table.Columns["degree"].Caption="学历";
                    dv.Table.Columns["positionname"].Caption="应聘职务";
                    dv.Table.Columns["sourcename"].Caption="渠道来源";
                    dv.Table.Columns["telephone"].Caption="电话号码";
                    dv.Table.Columns["mobile"].Caption="手机";
                    dv.Table.Columns["email"].Caption="email";
                    dv.Table.Columns["othercontact"].Caption="其他联系";
                    dv.Table.Columns["address"].Caption="家庭地址";
                    dv.Table.Columns["contactaddress"].Caption="联机地址";
                    dv.Table.Columns["resume"].Caption="简历";
                    dv.Table.Columns["indate"].Caption="应聘日期";
                    dv.Table.Columns["currentstate"].Caption="当前状态";
                    dv.Table.Columns["marriage"].Caption="婚姻状况";
                    dv.Table.Columns["lastschool"].Caption="毕业院校";
                    dv.Table.Columns["major"].Caption="专业";
                    dv.Table.Columns["remark"].Caption="备注";
                    dv.Table.Columns["netresumeno"].Caption="网络编号";
                    dv.Table.Columns["recruitlistid"].Caption="招聘编号";
                }
                // Drops the join key from the custom table because it only repeats recruitid; the
                // view passed on to EmployeeBO.InsertRows in InEmployee therefore never carries
                // it.
                dv.Table.Columns.Remove("customercolumn_emprecruitid");
            }
            catch(Exception e)
            {
                // If the query itself throws, dv stays null and null is returned; a failure after
                // the query, for example a missing caption column, returns the view in whatever
                // state it reached.
                ProcessException("检索数据集失败",e.Message);
            }

            return dv;
        }

        public string GetQueryKeyString(string txtstring,bool isEnglish)
        {
            System.Text.StringBuilder sbsql;
            string strReturn;
            try
            {
                // Doubling single quotes keeps the user text inside the quoted LIKE literal built
                // below.
                txtstring=txtstring.Replace("'","''");
                txtstring=txtstring.Replace("[","''");
                sbsql = null;
                // The {0} and {1} markers are later swapped by plain text replacement rather than
                // string.Format. For example, "li" becomes "employeename like '%li%' or degree
                // like '%li%' …" through to "telephone like '%li%'", which is fourteen OR'ed
                // substring matches.
                sbsql=new System.Text.StringBuilder(
                    "employeename{0}" + txtstring +
                    "{1} or degree{0}" + txtstring +
                    "{1} or sex{0}" + txtstring +
                    "{1} or birthplace{0}" + txtstring +
                    "{1} or "+" address{0}" + txtstring +
                    "{1} or "+" contactaddress{0}" + txtstring +
                    "{1} or "+" currentstate{0}" + txtstring +
                    "{1} or "+" idcardno{0}" + txtstring +
                    "{1} or "+" people{0}" + txtstring +
                    "{1} or "+" politics{0}" + txtstring +
                    "{1} or "+" positionname{0}" + txtstring +
                    "{1} or "+" sourcename{0}" + txtstring +
                    "{1} or "+" tempidcardno{0}" + txtstring +
                    "{1} or "+" telephone{0}" + txtstring +
                    "{1}"
                    );

                // StringBuilder.Replace swaps every occurrence, so each of the fourteen column
                // terms gets its own LIKE opening and closing.
                sbsql.Replace("{0}"," like '%");
                sbsql.Replace("{1}","%'");
                strReturn = sbsql.ToString();
            }
            catch
            {
                // A null txtstring throws at the first Replace and lands here; the empty result,
                // if passed to QueryByCondition, means no WHERE clause at all.
                strReturn = string.Empty;
            }
            return strReturn;
        }

        /// <summary>
        /// 获取照片
        /// </summary>
        /// <returns></returns>
        public byte[] GetImage()
        {
            try
            {
                // The lookup is keyed on the current RECRUITID, not on a parameter, so RECRUITID
                // must already point to the intended candidate.
                string strSql = "select photo from t_emprecruit where recruitid='"+ StringConvert.ToSqlString(RECRUITID) + "'";
                object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                // No record, a null cell, or a DBNull cell (whose ToString is empty) all give
                // null, so callers only need one null or length check.
                if( objs!= null && objs.Length>0)
                {
                    if (objs[0] != null && objs[0].ToString().Length>0)
                    {
                        // A stored value that is not a byte array throws InvalidCastException
                        // here, which the catch turns into a reported error and a null return.
                        byte[] b = (byte[])objs[0];
                        return b;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch(Exception e)
            {
                ProcessException("获取照片失败",e.Message);
                return null;
            }
        }

        /// <summary>
        /// 设置照片
        /// </summary>
        /// <param name="imgarray"></param>
        /// <returns></returns>
        public bool SetImage(byte[] imgarray)
        {
            bool bl = false;
            try
            {
                ABusinessParams et = ABusinessParams.BusinessParams;
                string strsql = et.ConnectionString;
                // The image goes in as a parameter, while the recruit id is written into the SQL
                // after escaping.
                string strUpdateSql = "update t_emprecruit set photo=@photo where recruitid='"+ StringConvert.ToSqlString(RECRUITID) + "'";

                System.Data.IDataParameter dbp=DBAccessFactory.GetDBAccess().CreateParameter(0);
                dbp.ParameterName = "@photo";
                // Passing null clears the photo by writing DBNull instead of leaving the old
                // image.
                if (imgarray !=null)
                {
                    dbp.Value = imgarray;
                }
                else 
                {
                    dbp.Value= DBNull.Value;
                }

                DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdateSql,
                    new IDataParameter[]{dbp});
                // True means only that ExecNonQuery did not throw; an update that matched no row
                // for RECRUITID still returns true.
                bl = true;
            }
            catch(System.Exception e)
            {
                ProcessException("设置照片失败",e.Message);
            }
            return bl;
        }
        /// <summary>
        /// 从文件中更新照片
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public bool UpdateImageFromFile(string strPath)
        {
            bool bl = false;
            // The id is checked before the file is opened, so an empty IDValue reports through
            // ProcessException and returns false without touching the disk.
            if (this.IDValue == null || this.IDValue.Length == 0)
            {
                this.ProcessException("更新照片失败","简历编号不能为空！"); 
                bl = false;
            }
            else
            {
                try
                {
                    // The whole file is read into one buffer sized from fs.Length, so the photo's
                    // size is limited by the int cast and by available memory.
                    System.IO.FileStream fs = new System.IO.FileStream(strPath,System.IO.FileMode.Open,System.IO.FileAccess.Read);
                    byte[] imgarray = new byte[fs.Length];
                    fs.Read(imgarray,0,(int)fs.Length);
                    fs.Close();
                    
                    // The result is SetImage's result; errors during the database write are
                    // reported inside SetImage, and only file errors reach the catch below.
                    return this.SetImage(imgarray);
                
                }
                catch(Exception e)
                {
                    ProcessException("更新照片失败",e.Message);
                    bl = false;
                }
            }
            return bl;
        }
       
        /// <summary>
        /// 编入员工
        /// </summary>
        /// <param name="recruitID"></param>
        /// <param name="startdate"></param>
        /// <param name="deptid"></param>
        /// <returns></returns>
        public string InEmployee(string recruitID,string deptpositionid, string startdate,string deptid)
        {
            string strEmployeeID;
            strEmployeeID = null;
            try
            {
                // The candidate row loaded here becomes the row handed to EmployeeBO.InsertRows,
                // so its column names double as employee field names.
                DataView dvrecruit = this.QueryByCondition("recruitid='" + StringConvert.ToSqlString(recruitID) + "'");
                // Setting RECRUITID here lets GetImage and the closing Update act on this same
                // candidate.
                RECRUITID = recruitID;
                if (dvrecruit != null && dvrecruit.Count >0)
                {
                    EmployeeBO ebo = new EmployeeBO();
                    // The department is chosen in order: first from deptpositionid (which also
                    // overwrites positionname), otherwise from deptid, otherwise the candidate's
                    // stored deptid; if that is empty, the method reports an error and returns
                    // null before any insert.
                    if (deptpositionid != null)
                    {
                        dvrecruit[0]["deptid"] = this._deptpositionbi.GetDeptIDByID(deptpositionid);
                        dvrecruit[0]["positionname"] = this._deptpositionbi.GetPositionNameByID(deptpositionid);
                    }
                    else
                    {
                        if (deptid != null)
                        {
                            dvrecruit[0]["deptid"] = deptid;
                        }
                        else
                        {
                            if (dvrecruit[0]["deptid"].ToString().Length == 0)
                            {
                                ProcessException("编入员工失败","部门不能为空！");
                                return null;
                            }
                        }
                    }
                    // Columns are added only when missing, because the joined custom columns may
                    // already supply a column with the same name.
                    if (dvrecruit.Table.Columns.IndexOf("status") <0)
                    {
                        dvrecruit.Table.Columns.Add("status");
                    }
                    dvrecruit[0]["status"] = "试用";

                    if (dvrecruit.Table.Columns.IndexOf("startdate") <0)
                    {
                        dvrecruit.Table.Columns.Add("startdate");
                    }
                    dvrecruit[0]["startdate"] = startdate;
                    
                    // Each department's prefix and digit count decide the format of a new employee
                    // number.
                    DataView dvdikefix = ebo.GetDeptPrefix(dvrecruit[0]["deptid"].ToString());
                    if (dvdikefix != null && dvdikefix.Count > 0)
			
                    {
                        string prifix = dvdikefix[0]["prefix"].ToString();
                        string digit = dvdikefix[0]["digit"].ToString();
                        // digit comes from ToString, so it is never null; an empty value skips
                        // numbering, and a non-numeric one makes int.Parse throw into the outer
                        // catch.
                        if (digit != null && digit.Length >0)
                        {
                            int intdigit = int.Parse(digit);
                            // Example: prefix "HR", digit "4" and GetNewEmployeeNo returning 12
                            // give the format "0000" and an employee number of "HR0012".
                            string strformat = new string('0',intdigit);	

                            if (dvrecruit.Table.Columns.IndexOf("employeeno") < 0)
                            {
                                dvrecruit.Table.Columns.Add("employeeno");
                            }
                            dvrecruit[0]["employeeno"] = prifix + ebo.GetNewEmployeeNo(prifix).ToString(strformat);
                        }	
                    }
                    // Everything below runs only after InsertRows reports success, and the new
                    // employee id is read back from the row's employeeid column.
                    if (ebo.InsertRows(dvrecruit))
                    {
                        strEmployeeID = dvrecruit[0]["employeeid"].ToString();
                        //更新员工表照片
                        byte []  imaby = this.GetImage();
                        // A candidate with no photo or an empty photo skips the document step
                        // entirely.
                        if (imaby != null && imaby.Length>0)
                        {
                            DocumentBO dobo = new DocumentBO();
                            dobo.DOCUMENTNAME = dvrecruit[0]["employeename"] +"工作照";
                            dobo.DOCUMENTTYPE = "照片";
                            dobo.CHANGEDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
                            dobo.CREATEDATE = dobo.CHANGEDATE;
                            dobo.EMPLOYEEID = strEmployeeID;
                            dobo.FILENAME = strEmployeeID + ".jpg";

                            // && short-circuits, so SetEmployeeImage is skipped when Insert fails,
                            // and pictureid is written only when both calls succeed.
                            if (dobo.Insert() && dobo.SetEmployeeImage(imaby))
                            {
                                //更新员工的照片ID
                                if (dvrecruit.Table.Columns.IndexOf("pictureid") < 0)
                                {
                                    dvrecruit.Table.Columns.Add("pictureid");
                                }
                                dvrecruit[0]["pictureid"] = dobo.DOCUMENTID;
                                ebo.UpdateRows(dvrecruit);
                            }	
                        }
                        //顺便更新文档的员工ID
                        string strSql="update t_document set employeeid='" + StringConvert.ToSqlString(strEmployeeID) + "' where associatedid='" + StringConvert.ToSqlString(recruitID) + "' and documenttype='简历文档'";
                        // Resume documents tied to this recruit id are handed over to the new
                        // employee id.
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                        //继续更新人员表和自定义属性表
                        humanresource.business.bi.CustomerColumnBI cbi = ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();
                        // The rename changes the shared table, so from here on the id is read as
                        // "empid", as the lines after this do.
                        dvrecruit.Table.Columns["employeeid"].ColumnName="empid";
                        // The custom-column business object receives the same row, renamed, so the
                        // employee's custom attributes come from the candidate's joined columns.
                        cbi.InsertRows(dvrecruit);
                        //更新状态字段
                        EMPLOYEEID = dvrecruit[0]["empid"].ToString();
                        DEPTID = dvrecruit[0]["deptid"].ToString();
                        CURRENTSTATE = "已录用";
                        this.Update();
                    }
                }
            }
            catch(Exception e)
            {
                // None of the earlier steps is undone here; if the failure comes after InsertRows
                // succeeded, the new employee id is still returned.
                ProcessException("编入员工失败",e.Message);
            }
            return strEmployeeID;
        }


        /// <summary>
        /// 取得单条记录
        /// </summary>
        /// <param name="netno"></param>
        /// <returns></returns>
        public bool RetrieveByNetNo(string netno)
        {
            bool bl = false;
            try
            {
                // The 28 columns are read back by position below, so adding or reordering a column
                // here means changing the index mapping as well.
                string strsql = "SELECT recruitid,deptid,employeeid,employeename,idcardno,sex,people,birthday,birthplace,tempidcardno,politics,degree,positionname,sourcename,telephone,mobile,email,othercontact,address,contactaddress,resume,indate,currentstate,marriage,lastschool,major,remark,netresumeno FROM t_emprecruit WHERE netresumeno='" + StringConvert.ToSqlString(netno) + "'";
                object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strsql);
                // Only null is checked; when found, every field is filled in the select list's
                // order, and a DBNull value becomes an empty string through ToString.
                if( objs!= null )
                {
                    RECRUITID = objs[0].ToString();
                    DEPTID = objs[1].ToString();
                    EMPLOYEEID = objs[2].ToString();
                    EMPLOYEENAME = objs[3].ToString();
                    IDCARDNO = objs[4].ToString();
                    SEX = objs[5].ToString();
                    PEOPLE = objs[6].ToString();
                    BIRTHDAY = objs[7].ToString();
                    BIRTHPLACE = objs[8].ToString();
                    TEMPIDCARDNO = objs[9].ToString();
                    POLITICS = objs[10].ToString();
                    DEGREE = objs[11].ToString();
                    POSITIONNAME = objs[12].ToString();
                    SOURCENAME = objs[13].ToString();
                    TELEPHONE = objs[14].ToString();
                    MOBILE = objs[15].ToString();
                    EMAIL = objs[16].ToString();
                    OTHERCONTACT = objs[17].ToString();
                    ADDRESS = objs[18].ToString();
                    CONTACTADDRESS = objs[19].ToString();
                    RESUME = objs[20].ToString();
                    INDATE = objs[21].ToString();
                    CURRENTSTATE = objs[22].ToString();
                    MARRIAGE = objs[23].ToString();
                    LASTSCHOOL = objs[24].ToString();
                    MAJOR = objs[25].ToString();
                    REMARK = objs[26].ToString();
                    NETRESUMENO = objs[27].ToString();
                    // True only when a record with this network number was found and mapped; a
                    // missing record or a failure leaves it false.
                    bl = true;

                }
            }
            catch(Exception e)
            {
                ProcessException("检索单条记录失败",e.Message);
            }
            return bl;
        }
		#endregion
	}
}
