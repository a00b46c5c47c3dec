/*
 * Maps one row of the t_emp table to a set of string fields and reads and writes it through SQL
 * text built by string concatenation, run mostly through BusinessParams.BeldeViaDBAccess.
 * Single-record methods (Retrieve, Delete, Update, Insert) act on the object's own fields and key
 * on FITEMID, so that must be set first. Set-based methods take a raw WHERE fragment or a DataView
 * whose row states decide which statements are sent. Errors raised while the statements run are
 * caught and passed to ProcessException, which raises FireBusinessError; the method then returns
 * false, null or -1 instead of throwing. NewID supplies keys for new rows, either a value set once
 * beforehand or a fresh one from GetNewId("t_emp").
 */
using System;
using System.Data;
using System.Collections;
using etier.business.common;
using etier.business;
using etier.db;
using etier.util;
using humanresource.business.bi;


namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
	/*
	 * 数据表t_emp的操作对象 
	 */

	public class  DefaultEmpBO: DefaultEmpBI
	{
		#region 数据成员
		/// <summary>
		/// Each field holds one t_emp column as text. Update and Insert treat null and empty
		/// differently: a null field is left out of the statement, while an empty one is left out
		/// for unquoted columns but written as '' for quoted ones.
		/// </summary>
		private string fitemid;
		private string fgender;
		private string fbirthday;
		private string femail;
		private string faddress;
		private string fphone;
		private string fid;
		private string fduty;
		private string fdegree;
		private string fhiredate;
		private string fleavedate;
		private string fempgroupid;
		private string fitemdepid;
		private string fbankid;
		private string fbankaccount;
		private string fnote;
		private string fbrno;
		private string fname;
		private string fparentid;
		private string fdeleted;
		private string fdepartmentid;
		private string fempgroup;
		private string fnumber;
		private string fshortnumber;
		private string fiscreditmgr;
		private string fcreditperiod;
		private string fcreditlevel;
		private string fprofessionalgroup;
		private string foperationgroup;
		private string fmodifytime;
		private string fjobtypeid;
		private string fallotpercent;
		private string fcreditdays;
		private string fcreditamount;
		private string fotheraracctid;
		private string fotherapacctid;
		private string fprearacctid;
		private string fpreapacctid;
		private string fmobilephone;
		/// <summary>
		/// One-shot override for NewID. Null means the next read asks the database for a fresh key.
		/// </summary>
		private string newid = null;
		/// <summary>
		/// Raised by ProcessException on every reported failure. The constructor subscribes the
		/// logging handler, so raising it on a freshly built object always has at least one target.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets column captions unless a caller turns this
        /// off.
        /// </summary>
        private bool bChinese = true;

		public DefaultEmpBO()
		{
			// Subscribing here, before any query can run, ensures ProcessException never raises an
			// event that has no handlers.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Pairs an operation label with the exception message and hands both to every
		/// FireBusinessError subscriber. Callers continue and return their failure value
		/// afterwards.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Only the error message reaches the log. The operation label carried in e is not written
		/// by this handler.
		/// </summary>
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e) 
		{  
			Log.AddLog(e.ErrMsg);
		}
		#endregion

        #region Property

        /// <summary>
        /// The properties are plain pass-throughs with no validation. Whatever text is stored here
        /// reaches the SQL exactly as Update, Insert or Retrieve concatenate it.
        /// </summary>
        public string FITEMID
		{
			get { return fitemid; }
			set { fitemid = value; }
		}

		public string FGENDER
		{
			get { return fgender; }
			set { fgender = value; }
		}

		public string FBIRTHDAY
		{
			get { return fbirthday; }
			set { fbirthday = value; }
		}

		public string FEMAIL
		{
			get { return femail; }
			set { femail = value; }
		}

		public string FADDRESS
		{
			get { return faddress; }
			set { faddress = value; }
		}

		public string FPHONE
		{
			get { return fphone; }
			set { fphone = value; }
		}

		public string FID
		{
			get { return fid; }
			set { fid = value; }
		}

		public string FDUTY
		{
			get { return fduty; }
			set { fduty = value; }
		}

		public string FDEGREE
		{
			get { return fdegree; }
			set { fdegree = value; }
		}

		public string FHIREDATE
		{
			get { return fhiredate; }
			set { fhiredate = value; }
		}

		public string FLEAVEDATE
		{
			get { return fleavedate; }
			set { fleavedate = value; }
		}

		public string FEMPGROUPID
		{
			get { return fempgroupid; }
			set { fempgroupid = value; }
		}

		public string FITEMDEPID
		{
			get { return fitemdepid; }
			set { fitemdepid = value; }
		}

		public string FBANKID
		{
			get { return fbankid; }
			set { fbankid = value; }
		}

		public string FBANKACCOUNT
		{
			get { return fbankaccount; }
			set { fbankaccount = value; }
		}

		public string FNOTE
		{
			get { return fnote; }
			set { fnote = value; }
		}

		public string FBRNO
		{
			get { return fbrno; }
			set { fbrno = value; }
		}

		public string FNAME
		{
			get { return fname; }
			set { fname = value; }
		}

		public string FPARENTID
		{
			get { return fparentid; }
			set { fparentid = value; }
		}

		public string FDELETED
		{
			get { return fdeleted; }
			set { fdeleted = value; }
		}

		public string FDEPARTMENTID
		{
			get { return fdepartmentid; }
			set { fdepartmentid = value; }
		}

		public string FEMPGROUP
		{
			get { return fempgroup; }
			set { fempgroup = value; }
		}

		public string FNUMBER
		{
			get { return fnumber; }
			set { fnumber = value; }
		}

		public string FSHORTNUMBER
		{
			get { return fshortnumber; }
			set { fshortnumber = value; }
		}

		public string FISCREDITMGR
		{
			get { return fiscreditmgr; }
			set { fiscreditmgr = value; }
		}

		public string FCREDITPERIOD
		{
			get { return fcreditperiod; }
			set { fcreditperiod = value; }
		}

		public string FCREDITLEVEL
		{
			get { return fcreditlevel; }
			set { fcreditlevel = value; }
		}

		public string FPROFESSIONALGROUP
		{
			get { return fprofessionalgroup; }
			set { fprofessionalgroup = value; }
		}

		public string FOPERATIONGROUP
		{
			get { return foperationgroup; }
			set { foperationgroup = value; }
		}

		public string FMODIFYTIME
		{
			get { return fmodifytime; }
			set { fmodifytime = value; }
		}

		public string FJOBTYPEID
		{
			get { return fjobtypeid; }
			set { fjobtypeid = value; }
		}

		public string FALLOTPERCENT
		{
			get { return fallotpercent; }
			set { fallotpercent = value; }
		}

		public string FCREDITDAYS
		{
			get { return fcreditdays; }
			set { fcreditdays = value; }
		}

		public string FCREDITAMOUNT
		{
			get { return fcreditamount; }
			set { fcreditamount = value; }
		}

		public string FOTHERARACCTID
		{
			get { return fotheraracctid; }
			set { fotheraracctid = value; }
		}

		public string FOTHERAPACCTID
		{
			get { return fotherapacctid; }
			set { fotherapacctid = value; }
		}

		public string FPREARACCTID
		{
			get { return fprearacctid; }
			set { fprearacctid = value; }
		}

		public string FPREAPACCTID
		{
			get { return fpreapacctid; }
			set { fpreapacctid = value; }
		}

		public string FMOBILEPHONE
		{
			get { return fmobilephone; }
			set { fmobilephone = value; }
		}

		/// <summary>
		/// Read by QueryByCondition to decide whether to assign captions to the returned columns.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get { return bChinese; }
			set { bChinese = value; }
		}

	


        #endregion

        #region Interface

        /// <summary>
        /// Alias for FITEMID under the name the interface uses. UpdateRows sets it before calling
        /// Delete for each removed row.
        /// </summary>
        public string IDValue
		{
			get { return fitemid;}
			set { fitemid=value;}
		}

		/// <summary>
		/// Returns a key for a new row. A value stored through the setter is handed out once and
		/// then cleared. Otherwise each read asks BeldeViaDBAccess for a new id, so two reads give
		/// two different ids.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Example: after NewID = "100", the first read returns "100" and resets newid to
				// null, and a second read falls through to GetNewId("t_emp").
				if(newid==null)
				{
				    return BusinessParams.BeldeViaDBAccess.GetNewId("t_emp");
                }
				else
				{
					string back = newid;
					// Clearing before returning makes the override apply to exactly one insert.
					// Without it, every later insert would reuse the same key.
					newid = null;
					return back;
				}
			}
			set 
			{
				newid = value;
			}
		}


		/// <summary>
		/// 根据条件查询数据表t_emp，返回一个类型为DataView的数据集
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>返回的数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null when the query throws, which is what callers receive on failure.
			DataView dv =null;

			try
			{
				// The column order in this SELECT is the same list Retrieve reads by position.
				// Keep the two statements in step.
				string strSQL="SELECT FItemID,FGender,FBirthday,FEmail,FAddress,FPhone,FID,FDuty,FDegree,FHireDate,FLeaveDate,FEmpGroupID,FItemDepID,FBankID,FBankAccount,FNote,FBrNO,FName,FParentID,FDeleted,FDepartmentID,FEmpGroup,FNumber,FShortNumber,FIsCreditMgr,FCreditPeriod,FCreditLevel,FProfessionalGroup,FOperationGroup,FModifyTime,FJobTypeID,FAllotPercent,FCreditDays,FCreditAmount,FOtherARAcctID,FOtherAPAcctID,FPreARAcctID,FPreAPAcctID,FMobilePhone FROM t_emp";
				
				// strWhere is appended as-is after " WHERE ". A null or empty string returns every
				// row of t_emp.
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
				dv = BusinessParams.BeldeViaDBAccess.QueryDataView(strSQL,"t_emp");

				// Each caption is set to the column's own name. The indexers throw if the query
				// result lacks any of these columns, and that exception is caught below.
				if (this.IsShowChineseColumnName )
				{
					dv.Table.Columns["FItemID"].Caption="FItemID";
					dv.Table.Columns["FGender"].Caption="FGender";
					dv.Table.Columns["FBirthday"].Caption="FBirthday";
					dv.Table.Columns["FEmail"].Caption="FEmail";
					dv.Table.Columns["FAddress"].Caption="FAddress";
					dv.Table.Columns["FPhone"].Caption="FPhone";
					dv.Table.Columns["FID"].Caption="FID";
					dv.Table.Columns["FDuty"].Caption="FDuty";
					dv.Table.Columns["FDegree"].Caption="FDegree";
					dv.Table.Columns["FHireDate"].Caption="FHireDate";
					dv.Table.Columns["FLeaveDate"].Caption="FLeaveDate";
					dv.Table.Columns["FEmpGroupID"].Caption="FEmpGroupID";
					dv.Table.Columns["FItemDepID"].Caption="FItemDepID";
					dv.Table.Columns["FBankID"].Caption="FBankID";
					dv.Table.Columns["FBankAccount"].Caption="FBankAccount";
					dv.Table.Columns["FNote"].Caption="FNote";
					dv.Table.Columns["FBrNO"].Caption="FBrNO";
					dv.Table.Columns["FName"].Caption="FName";
					dv.Table.Columns["FParentID"].Caption="FParentID";
					dv.Table.Columns["FDeleted"].Caption="FDeleted";
					dv.Table.Columns["FDepartmentID"].Caption="FDepartmentID";
					dv.Table.Columns["FEmpGroup"].Caption="FEmpGroup";
					dv.Table.Columns["FNumber"].Caption="FNumber";
					dv.Table.Columns["FShortNumber"].Caption="FShortNumber";
					dv.Table.Columns["FIsCreditMgr"].Caption="FIsCreditMgr";
					dv.Table.Columns["FCreditPeriod"].Caption="FCreditPeriod";
					dv.Table.Columns["FCreditLevel"].Caption="FCreditLevel";
					dv.Table.Columns["FProfessionalGroup"].Caption="FProfessionalGroup";
					dv.Table.Columns["FOperationGroup"].Caption="FOperationGroup";
					dv.Table.Columns["FModifyTime"].Caption="FModifyTime";
					dv.Table.Columns["FJobTypeID"].Caption="FJobTypeID";
					dv.Table.Columns["FAllotPercent"].Caption="FAllotPercent";
					dv.Table.Columns["FCreditDays"].Caption="FCreditDays";
					dv.Table.Columns["FCreditAmount"].Caption="FCreditAmount";
					dv.Table.Columns["FOtherARAcctID"].Caption="FOtherARAcctID";
					dv.Table.Columns["FOtherAPAcctID"].Caption="FOtherAPAcctID";
					dv.Table.Columns["FPreARAcctID"].Caption="FPreARAcctID";
					dv.Table.Columns["FPreAPAcctID"].Caption="FPreAPAcctID";
					dv.Table.Columns["FMobilePhone"].Caption="FMobilePhone";

				}
			}
			catch(Exception ex)
			{
				// After this call the method returns null, so callers must check the DataView
				// before using it.
				ProcessException("检索数据集失败",ex.Message);
			}
			
			return dv;
		}

		public virtual bool Retrieve() 
		{
			// Stays false both when no row matches and when the query fails. Only the failure
			// raises FireBusinessError.
			bool bRetrieve=false;

			try
			{
				// FITEMID is concatenated without quotes, so it must already hold the numeric key
				// text. If it is null, the statement ends at "FItemID=", the query fails and the
				// failure is reported.
				string strSQL="SELECT FItemID,FGender,FBirthday,FEmail,FAddress,FPhone,FID,FDuty,FDegree,FHireDate,FLeaveDate,FEmpGroupID,FItemDepID,FBankID,FBankAccount,FNote,FBrNO,FName,FParentID,FDeleted,FDepartmentID,FEmpGroup,FNumber,FShortNumber,FIsCreditMgr,FCreditPeriod,FCreditLevel,FProfessionalGroup,FOperationGroup,FModifyTime,FJobTypeID,FAllotPercent,FCreditDays,FCreditAmount,FOtherARAcctID,FOtherAPAcctID,FPreARAcctID,FPreAPAcctID,FMobilePhone FROM t_emp WHERE FItemID="+FITEMID;
				
				object[] row = BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSQL);
				// A null row means no record has that key. The fields keep their previous values
				// and the method returns false without raising an error.
				if(row!=null)
				{
					// Indexes 0 to 38 follow the SELECT list above one-to-one. Reordering a column
					// there requires moving its assignment here too.
					FITEMID= row[0].ToString();
					FGENDER= row[1].ToString();
					FBIRTHDAY= row[2].ToString();
					FEMAIL= row[3].ToString();
					FADDRESS= row[4].ToString();
					FPHONE= row[5].ToString();
					FID= row[6].ToString();
					FDUTY= row[7].ToString();
					FDEGREE= row[8].ToString();
					FHIREDATE= row[9].ToString();
					FLEAVEDATE= row[10].ToString();
					FEMPGROUPID= row[11].ToString();
					FITEMDEPID= row[12].ToString();
					FBANKID= row[13].ToString();
					FBANKACCOUNT= row[14].ToString();
					FNOTE= row[15].ToString();
					FBRNO= row[16].ToString();
					FNAME= row[17].ToString();
					FPARENTID= row[18].ToString();
					FDELETED= row[19].ToString();
					FDEPARTMENTID= row[20].ToString();
					FEMPGROUP= row[21].ToString();
					FNUMBER= row[22].ToString();
					FSHORTNUMBER= row[23].ToString();
					FISCREDITMGR= row[24].ToString();
					FCREDITPERIOD= row[25].ToString();
					FCREDITLEVEL= row[26].ToString();
					FPROFESSIONALGROUP= row[27].ToString();
					FOPERATIONGROUP= row[28].ToString();
					FMODIFYTIME= row[29].ToString();
					FJOBTYPEID= row[30].ToString();
					FALLOTPERCENT= row[31].ToString();
					FCREDITDAYS= row[32].ToString();
					FCREDITAMOUNT= row[33].ToString();
					FOTHERARACCTID= row[34].ToString();
					FOTHERAPACCTID= row[35].ToString();
					FPREARACCTID= row[36].ToString();
					FPREAPACCTID= row[37].ToString();
					FMOBILEPHONE= row[38].ToString();
					bRetrieve=true;
				}
				
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bRetrieve;
		}

		public virtual int GetCountByCondition(string strWhere)
		{
			// COUNT(*) always yields one row. The optional strWhere is appended raw, as in
			// QueryByCondition.
			string strSQL = "SELECT COUNT(*) FROM t_emp";
				
			if(strWhere != null && strWhere.Length != 0)
			{
				strSQL = strSQL + " WHERE " + strWhere;
			}
				
			try
			{
				// This method gets its own IDBAccess from DBAccessFactory with a null argument
				// instead of using BusinessParams.BeldeViaDBAccess like the other methods.
				IDBAccess dba = DBAccessFactory.GetDBAccess(null);
				object[] obj = dba.QueryOneRecord(strSQL);
				if(obj != null)
				{
					// The scalar goes through text before conversion; for example, a returned 42
					// becomes "42" and then 42.
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			
			// -1 is returned both when no row comes back and after a reported error. Zero is a
			// genuine count of no matching rows.
			return -1;
		}

		public virtual bool Delete() 
		{
			bool bDelete=false;
			// With a null or empty FITEMID nothing is sent and the method returns false without
			// raising FireBusinessError. UpdateRows relies on that false to abort its batch.
			if(FITEMID!=null && FITEMID.Length!=0)
			{
				try
				{
					// The key is unquoted, as in Retrieve and Update. Success means the statement
					// ran, not that a row existed.
					string strSQL="DELETE FROM t_emp WHERE FItemID="+FITEMID;
                    
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
					bDelete=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bDelete;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bDelete=false;

			try
			{
				// With a null or empty strWhere the statement has no WHERE clause and removes
				// every row in t_emp.
				string strSQL="DELETE FROM t_emp";
					
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
				BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
				bDelete=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bDelete;
		}

		/// <summary>
		/// 根据主键更新记录，已经存在的记录更新,不存在的记录插入
		/// </summary>
		/// <returns></returns>
		public virtual bool Update()
		{
			// A blank FITEMID sends the call to Insert, which assigns a key through NewID. A
			// non-blank FITEMID produces an UPDATE keyed on it.
			bool bUpdate=false;
			if(FITEMID!=null && FITEMID.Trim().Length!=0)
			{
				string strSQL="UPDATE t_emp SET ";
				// Always true inside this branch. It places FItemID=… first, so every later column
				// can safely start with a comma.
				if(FITEMID!=null && FITEMID.Trim().Length!=0)
				{
					
					strSQL=strSQL+"FItemID="+FITEMID;
				}
				// Columns written unquoted are skipped when null or whitespace. Columns passed
				// through StringConvert.ToSqlString and quoted are skipped only when null. For
				// example, FEMAIL = "" writes FEmail='', while FEMAIL = null leaves the column
				// unchanged.
				if(FGENDER!=null && FGENDER.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FGender="+FGENDER;
				}
				if(FBIRTHDAY!=null && FBIRTHDAY.Trim().Length!=0)
				{
					
					strSQL+=",";
					// Birthday, hire date and leave date are quoted and skipped when blank. An
					// existing date can be replaced but not cleared through Update.
					strSQL=strSQL+"FBirthday='"+StringConvert.ToSqlString(FBIRTHDAY)+"'";
				}
				if(FEMAIL!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FEmail='"+StringConvert.ToSqlString(FEMAIL)+"'";
				}
				if(FADDRESS!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FAddress='"+StringConvert.ToSqlString(FADDRESS)+"'";
				}
				if(FPHONE!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FPhone='"+StringConvert.ToSqlString(FPHONE)+"'";
				}
				if(FID!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FID='"+StringConvert.ToSqlString(FID)+"'";
				}
				if(FDUTY!=null && FDUTY.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FDuty="+FDUTY;
				}
				if(FDEGREE!=null && FDEGREE.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FDegree="+FDEGREE;
				}
				if(FHIREDATE!=null && FHIREDATE.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FHireDate='"+StringConvert.ToSqlString(FHIREDATE)+"'";
				}
				if(FLEAVEDATE!=null && FLEAVEDATE.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FLeaveDate='"+StringConvert.ToSqlString(FLEAVEDATE)+"'";
				}
				if(FEMPGROUPID!=null && FEMPGROUPID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FEmpGroupID="+FEMPGROUPID;
				}
				if(FITEMDEPID!=null && FITEMDEPID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FItemDepID="+FITEMDEPID;
				}
				if(FBANKID!=null && FBANKID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FBankID="+FBANKID;
				}
				if(FBANKACCOUNT!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FBankAccount='"+StringConvert.ToSqlString(FBANKACCOUNT)+"'";
				}
				if(FNOTE!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FNote='"+StringConvert.ToSqlString(FNOTE)+"'";
				}
				if(FBRNO!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FBrNO='"+StringConvert.ToSqlString(FBRNO)+"'";
				}
				if(FNAME!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FName='"+StringConvert.ToSqlString(FNAME)+"'";
				}
				if(FPARENTID!=null && FPARENTID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FParentID="+FPARENTID;
				}
				if(FDELETED!=null && FDELETED.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FDeleted="+FDELETED;
				}
				if(FDEPARTMENTID!=null && FDEPARTMENTID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FDepartmentID="+FDEPARTMENTID;
				}
				if(FEMPGROUP!=null && FEMPGROUP.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FEmpGroup="+FEMPGROUP;
				}
				if(FNUMBER!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FNumber='"+StringConvert.ToSqlString(FNUMBER)+"'";
				}
				if(FSHORTNUMBER!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FShortNumber='"+StringConvert.ToSqlString(FSHORTNUMBER)+"'";
				}
				if(FISCREDITMGR!=null && FISCREDITMGR.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FIsCreditMgr="+FISCREDITMGR;
				}
				if(FCREDITPERIOD!=null && FCREDITPERIOD.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FCreditPeriod="+FCREDITPERIOD;
				}
				if(FCREDITLEVEL!=null && FCREDITLEVEL.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FCreditLevel="+FCREDITLEVEL;
				}
				if(FPROFESSIONALGROUP!=null && FPROFESSIONALGROUP.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FProfessionalGroup="+FPROFESSIONALGROUP;
				}
				if(FOPERATIONGROUP!=null && FOPERATIONGROUP.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FOperationGroup="+FOPERATIONGROUP;
				}
				if(FMODIFYTIME!=null && FMODIFYTIME.Trim().Length!=0)
				{
					
					strSQL+=",";
					// FModifyTime is concatenated without quotes, unlike the other date-like
					// fields, so its text must already be valid as a bare SQL value.
					strSQL=strSQL+"FModifyTime="+FMODIFYTIME;
				}
				if(FJOBTYPEID!=null && FJOBTYPEID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FJobTypeID="+FJOBTYPEID;
				}
				if(FALLOTPERCENT!=null && FALLOTPERCENT.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FAllotPercent="+FALLOTPERCENT;
				}
				if(FCREDITDAYS!=null && FCREDITDAYS.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FCreditDays="+FCREDITDAYS;
				}
				if(FCREDITAMOUNT!=null && FCREDITAMOUNT.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FCreditAmount="+FCREDITAMOUNT;
				}
				if(FOTHERARACCTID!=null && FOTHERARACCTID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FOtherARAcctID="+FOTHERARACCTID;
				}
				if(FOTHERAPACCTID!=null && FOTHERAPACCTID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FOtherAPAcctID="+FOTHERAPACCTID;
				}
				if(FPREARACCTID!=null && FPREARACCTID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FPreARAcctID="+FPREARACCTID;
				}
				if(FPREAPACCTID!=null && FPREAPACCTID.Trim().Length!=0)
				{
					
					strSQL+=",";
					strSQL=strSQL+"FPreAPAcctID="+FPREAPACCTID;
				}
				if(FMOBILEPHONE!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"FMobilePhone='"+StringConvert.ToSqlString(FMOBILEPHONE)+"'";
				}

				// Example: FITEMID = "5", FNOTE = "x" and every other field null produce "UPDATE
				// t_emp SET FItemID=5,FNote='x' WHERE FItemID=5".
				strSQL+=" WHERE FItemID="+FITEMID;
				
				// Only execution failures are caught. A statement that matches no row still counts
				// as success.
				try
				{
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
					bUpdate=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				// Insert overwrites FITEMID with NewID, so after a successful call this object
				// holds the new key.
				bUpdate=Insert();
			}

			return bUpdate;
		}

		/// <summary>
		/// 更新数据集中有变化的记录
		/// </summary>
		/// <param name="dv">要更新的数据集</param>
		/// <returns>成功更新，返回true</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			// Writes a DataView's pending changes back to t_emp. It selects modified rows, then
			// added rows, then deleted rows by switching dv.RowStateFilter, and sends all of them
			// in one transaction.
			bool bUpdate=false;
			try
			{
				ArrayList updateList=new ArrayList();

				// updateList holds every name in EmpEnColumn.Columns except FItemID that also
				// exists in the view's table. The Columns indexer returns null for a missing name,
				// so columns absent from the view are neither written nor cleared.
				for(int i=0;i<EmpEnColumn.Columns.Length;i++)
				{
					if(EmpEnColumn.Columns[i] != "FItemID" && dv.Table.Columns[EmpEnColumn.Columns[i]]!=null)
					{
						updateList.Add(EmpEnColumn.Columns[i]);
					}
				}

				// From here on, any exception, including the one thrown for a failed Delete, jumps
				// to the catch block, which rolls back every statement in the batch.
				BusinessParams.BeldeViaDBAccess.BeginTransaction();
			
				//修改记录
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
			
				for(int i=0;i<dv.Count;i++)
				{
					// Edited rows with a blank key are skipped, because the UPDATE could not
					// target them.
					if(dv[i]["FItemID"].ToString().Trim().Length!=0)
					{
						string strSQL="UPDATE t_emp SET ";

						for(int j=0;j<updateList.Count;j++)
						{
							if(j>0)
							{
								strSQL+=",";
							} 
							// Trimmed-empty cells, including DBNull, whose text is empty, are
							// written as SQL null. Other cells are trimmed, passed through
							// StringConvert.ToSqlString and quoted. For example, "  " becomes null
							// and " A " becomes 'A'.
							if(dv[i][updateList[j].ToString()].ToString().Trim().Length==0)
							{
								strSQL+=updateList[j]+"=null";
							}
							else
							{
								strSQL=strSQL+updateList[j]+"='"+StringConvert.ToSqlString(dv[i][updateList[j].ToString()].ToString().Trim())+"'";
							}
						}
						// Here the key is quoted, unlike the unquoted key in the single-record
						// Update and Delete.
						strSQL = strSQL+" WHERE FItemID='"+dv[i]["FItemID"]+"'";
					
						BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
					}
				}
				//插入记录
				dv.RowStateFilter=DataViewRowState.Added;

				for(int i=0;i<dv.Count;i++)
				{
					// The column list is FItemID followed by updateList, and the VALUES list below
					// follows the same order. The two loops must stay aligned.
					string strSQL="INSERT INTO t_emp (FItemID";

					for(int j=0;j<updateList.Count;j++)
					{
						strSQL+=",";
						strSQL+=updateList[j];
					}
					// An added row without a key gets one from NewID. Assigning it keeps the row
					// in the Added state, so it stays in this filtered view, and the caller's
					// table shows the generated key.
					if(dv[i]["FItemID"].ToString().Length==0)
					{
						dv[i]["FItemID"] = NewID;
					}

					strSQL=strSQL+") VALUES ('"+dv[i]["FItemID"]+"'";
					
					for(int j=0;j<updateList.Count;j++)
					{
						strSQL+=",";
						if(dv[i][updateList[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							// Insert values are checked for blankness after trimming but written
							// untrimmed, unlike the trimmed values in the UPDATE branch above.
							strSQL=strSQL+"'"+StringConvert.ToSqlString(dv[i][updateList[j].ToString()].ToString())+"'";
						}
					}

					strSQL+=")";

					BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);

				}
				//删除记录
				dv.RowStateFilter=DataViewRowState.Deleted;
			
				for(int i=0;i<dv.Count;i++)
				{
					// Reuses the single-record Delete through IDValue. As a side effect, this
					// object's FITEMID ends up holding the last deleted key.
					IDValue = dv[i]["FItemID"].ToString();
					// Delete reports its own failure and returns false. Throwing here turns that
					// into a rollback of the whole batch and a second report from the catch below.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				BusinessParams.BeldeViaDBAccess.EndTransaction(true);
    
				// Runs only after the commit, so row states reset only when the database has
				// really accepted every change. On failure the pending states remain and the same
				// view can be submitted again.
				dv.Table.AcceptChanges();

				bUpdate=true;
			}
			catch(Exception ex)
			{
				// Rolls back the whole batch. AcceptChanges is skipped on this path, so the
				// DataView still carries its edits, additions and deletions.
				BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}

			// Reached on success and on failure alike. It leaves the view showing live rows and
			// hiding deleted ones, whatever filter the caller had set before.
			dv.RowStateFilter=DataViewRowState.ModifiedCurrent | DataViewRowState.Added | DataViewRowState.Unchanged;

			return bUpdate;
		}

		/// <summary>
		/// 按照主键插入一条记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Insert()
		{
			// Stays false when the statement fails to execute. An exception thrown while NewID
			// fetches a key happens before the try block, so it reaches the caller instead.
			bool bInsert=false;

			// Any key already in FITEMID is replaced. To insert under a chosen key, assign it to
			// NewID before calling, not to FITEMID.
			FITEMID = NewID;			
			
			string strSQL="INSERT INTO t_emp(";
			string strSQLValues=") VALUES (";

			// FItemID is the only column added without a leading comma. Every later column
			// prefixes a comma in both the name list and the value list, so the two lists stay
			// paired.
			if(FITEMID!=null && FITEMID.Trim().Length!=0)
			{				
				strSQL+="FItemID";
				strSQLValues += FITEMID;
			}
			// The quoting and skip rules match Update: unquoted columns are skipped when blank,
			// and quoted columns only when null.
			if(FGENDER!=null && FGENDER.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FGender";
				strSQLValues+=FGENDER;
			}
			if(FBIRTHDAY!=null && FBIRTHDAY.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FBirthday";
				strSQLValues+="'"+StringConvert.ToSqlString(FBIRTHDAY)+"'";
			}
			if(FEMAIL!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FEmail";
				strSQLValues+="'"+StringConvert.ToSqlString(FEMAIL)+"'";
			}
			if(FADDRESS!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FAddress";
				strSQLValues+="'"+StringConvert.ToSqlString(FADDRESS)+"'";
			}
			if(FPHONE!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FPhone";
				strSQLValues+="'"+StringConvert.ToSqlString(FPHONE)+"'";
			}
			if(FID!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FID";
				strSQLValues+="'"+StringConvert.ToSqlString(FID)+"'";
			}
			if(FDUTY!=null && FDUTY.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FDuty";
				strSQLValues+=FDUTY;
			}
			if(FDEGREE!=null && FDEGREE.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FDegree";
				strSQLValues+=FDEGREE;
			}
			if(FHIREDATE!=null && FHIREDATE.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FHireDate";
				strSQLValues+="'"+StringConvert.ToSqlString(FHIREDATE)+"'";
			}
			if(FLEAVEDATE!=null && FLEAVEDATE.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FLeaveDate";
				strSQLValues+="'"+StringConvert.ToSqlString(FLEAVEDATE)+"'";
			}
			if(FEMPGROUPID!=null && FEMPGROUPID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FEmpGroupID";
				strSQLValues+=FEMPGROUPID;
			}
			if(FITEMDEPID!=null && FITEMDEPID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FItemDepID";
				strSQLValues+=FITEMDEPID;
			}
			if(FBANKID!=null && FBANKID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FBankID";
				strSQLValues+=FBANKID;
			}
			if(FBANKACCOUNT!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FBankAccount";
				strSQLValues+="'"+StringConvert.ToSqlString(FBANKACCOUNT)+"'";
			}
			if(FNOTE!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FNote";
				strSQLValues+="'"+StringConvert.ToSqlString(FNOTE)+"'";
			}
			if(FBRNO!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FBrNO";
				strSQLValues+="'"+StringConvert.ToSqlString(FBRNO)+"'";
			}
			if(FNAME!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FName";
				strSQLValues+="'"+StringConvert.ToSqlString(FNAME)+"'";
			}
			if(FPARENTID!=null && FPARENTID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FParentID";
				strSQLValues+=FPARENTID;
			}
			if(FDELETED!=null && FDELETED.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FDeleted";
				strSQLValues+=FDELETED;
			}
			if(FDEPARTMENTID!=null && FDEPARTMENTID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FDepartmentID";
				strSQLValues+=FDEPARTMENTID;
			}
			if(FEMPGROUP!=null && FEMPGROUP.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FEmpGroup";
				strSQLValues+=FEMPGROUP;
			}
			if(FNUMBER!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FNumber";
				strSQLValues+="'"+StringConvert.ToSqlString(FNUMBER)+"'";
			}
			if(FSHORTNUMBER!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FShortNumber";
				strSQLValues+="'"+StringConvert.ToSqlString(FSHORTNUMBER)+"'";
			}
			if(FISCREDITMGR!=null && FISCREDITMGR.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FIsCreditMgr";
				strSQLValues+=FISCREDITMGR;
			}
			if(FCREDITPERIOD!=null && FCREDITPERIOD.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FCreditPeriod";
				strSQLValues+=FCREDITPERIOD;
			}
			if(FCREDITLEVEL!=null && FCREDITLEVEL.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FCreditLevel";
				strSQLValues+=FCREDITLEVEL;
			}
			if(FPROFESSIONALGROUP!=null && FPROFESSIONALGROUP.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FProfessionalGroup";
				strSQLValues+=FPROFESSIONALGROUP;
			}
			if(FOPERATIONGROUP!=null && FOPERATIONGROUP.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FOperationGroup";
				strSQLValues+=FOPERATIONGROUP;
			}
			if(FMODIFYTIME!=null && FMODIFYTIME.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FModifyTime";
				strSQLValues+=FMODIFYTIME;
			}
			if(FJOBTYPEID!=null && FJOBTYPEID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FJobTypeID";
				strSQLValues+=FJOBTYPEID;
			}
			if(FALLOTPERCENT!=null && FALLOTPERCENT.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FAllotPercent";
				strSQLValues+=FALLOTPERCENT;
			}
			if(FCREDITDAYS!=null && FCREDITDAYS.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FCreditDays";
				strSQLValues+=FCREDITDAYS;
			}
			if(FCREDITAMOUNT!=null && FCREDITAMOUNT.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FCreditAmount";
				strSQLValues+=FCREDITAMOUNT;
			}
			if(FOTHERARACCTID!=null && FOTHERARACCTID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FOtherARAcctID";
				strSQLValues+=FOTHERARACCTID;
			}
			if(FOTHERAPACCTID!=null && FOTHERAPACCTID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FOtherAPAcctID";
				strSQLValues+=FOTHERAPACCTID;
			}
			if(FPREARACCTID!=null && FPREARACCTID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FPreARAcctID";
				strSQLValues+=FPREARACCTID;
			}
			if(FPREAPACCTID!=null && FPREAPACCTID.Trim().Length!=0)
			{				
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FPreAPAcctID";
				strSQLValues+=FPREAPACCTID;
			}
			if(FMOBILEPHONE!=null)
			{
				strSQL+=",";
				strSQLValues+=",";

				strSQL+="FMobilePhone";
				strSQLValues+="'"+StringConvert.ToSqlString(FMOBILEPHONE)+"'";
			}

			// Example: NewID yields "7" and only FNAME = "A" is set, which gives "INSERT INTO
			// t_emp(FItemID,FName) VALUES (7,'A')".
			strSQL=strSQL+ strSQLValues+")";
				
			try
			{
				BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
				bInsert=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}

			return bInsert;
		}

		/// <summary>
		/// 插入数据集中有变化的记录
		/// </summary>
		/// <param name="dv">要插入的数据集</param>
		/// <returns>成功插入，返回true</returns>
		public virtual bool InsertRows(DataView dv)
		{
			// Inserts every row the view currently shows, whatever its row state. The caller's
			// RowStateFilter therefore decides which rows are sent.
			bool bInsert=false;
			try
			{
				ArrayList insertList=new ArrayList();

				// Unlike UpdateRows, FItemID stays in the list when the table has it, so the key
				// is inserted along with the other columns.
				for(int i=0;i<EmpEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[EmpEnColumn.Columns[i]]!=null)
					{
						insertList.Add(EmpEnColumn.Columns[i]);
					}
				}
			
				// All inserts share one transaction, so a failure on any row rolls back the rows
				// already sent.
				BusinessParams.BeldeViaDBAccess.BeginTransaction();

				for(int i=0;i<dv.Count;i++)
				{
					string strSQL="INSERT INTO t_emp (";
				
					for(int j=0;j<insertList.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						strSQL+=insertList[j];
					}
					strSQL+=") VALUES (";

					// A DataRowView returns DBNull rather than null for an empty cell, and
					// DBNull's text is empty, so the length test is what catches a missing key.
					if(dv[i]["FItemID"]==null || dv[i]["FItemID"].ToString().Length==0)
					{
						dv[i]["FItemID"] = NewID;
					}

					for(int j=0;j<insertList.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						// Trimmed-empty cells become SQL null. All other cells, numeric ones
						// included, are quoted after StringConvert.ToSqlString, without trimming.
						if(dv[i][insertList[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL=strSQL+"'"+StringConvert.ToSqlString(dv[i][insertList[j].ToString()].ToString())+"'";
						}
					}

					strSQL+=")";

					BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
				}
				
				BusinessParams.BeldeViaDBAccess.EndTransaction(true);
    
				// Marks all rows unchanged only after the commit, so keys generated above stay in
				// the table without any pending state.
				dv.Table.AcceptChanges();

				bInsert=true;
			}
			catch(Exception ex)
			{
				// On rollback the DataView keeps the keys assigned above, and those NewID values
				// are not returned to the database.
				BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}

			return bInsert;
		}
        #endregion
     }
}
