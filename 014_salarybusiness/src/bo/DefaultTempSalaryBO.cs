/*
 * Reads and writes rows of the t_tempsalary table through string fields that mirror its 68 columns
 * one for one: a key, an employee, an account, a date, sixty numbered value columns col00 to
 * col59, a total, a status, a description and a department. Retrieve, Update, Insert and Delete
 * work on the instance fields and use TEMPSALARYID as the row key. QueryByCondition,
 * GetCountByCondition and DeleteByCondition take a raw WHERE fragment instead, while UpdateRows
 * and InsertRows push a DataView's rows to the table inside one transaction. Every statement is
 * built as text, with each value passed through StringConvert.ToSqlString and wrapped in single
 * quotes, then run on the object returned by DBAccessFactory.GetDBAccess(null). A failing
 * statement is caught and its message goes to ProcessException, which raises FireBusinessError
 * (logged by default), and the method returns false, -1 or null instead of throwing.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.business;
using salary.business.bi;
using etier.util;

namespace salary.business.bo
{
	/// <summary>
	/// 实体TempSalaryBO类  
	/// 工程代码规则生成器自动生成
	/// </summary>
	public class DefaultTempSalaryBO : salary.business.bi.DefaultTempSalaryBI, BusinessInterface
	{
		/// <summary>
		/// Primary key of the row this object stands for. Retrieve, Delete and Update put it in
		/// their WHERE clause. A null or blank value makes Update fall through to Insert and makes
		/// Delete return false without touching the database. IDValue reads and writes this same
		/// field.
		/// </summary>
		private string tempsalaryid=null;
		/// <summary>
		/// Like the other fields, it starts null, and null means "not set" to Update and Insert. An
		/// empty string is treated differently depending on the column (see Update).
		/// </summary>
		private string employeeid=null;
		private string accountid=null;
		private string salarydate=null;
		/// <summary>
		/// The sixty numbered value columns are held as text. Retrieve fills them from result
		/// indexes 4 through 63. Update and Insert only write those that are neither null nor blank
		/// after trimming.
		/// </summary>
		private string col00=null;
		private string col01=null;
		private string col02=null;
		private string col03=null;
		private string col04=null;
		private string col05=null;
		private string col06=null;
		private string col07=null;
		private string col08=null;
		private string col09=null;
		private string col10=null;
		private string col11=null;
		private string col12=null;
		private string col13=null;
		private string col14=null;
		private string col15=null;
		private string col16=null;
		private string col17=null;
		private string col18=null;
		private string col19=null;
		private string col20=null;
		private string col21=null;
		private string col22=null;
		private string col23=null;
		private string col24=null;
		private string col25=null;
		private string col26=null;
		private string col27=null;
		private string col28=null;
		private string col29=null;
		private string col30=null;
		private string col31=null;
		private string col32=null;
		private string col33=null;
		private string col34=null;
		private string col35=null;
		private string col36=null;
		private string col37=null;
		private string col38=null;
		private string col39=null;
		private string col40=null;
		private string col41=null;
		private string col42=null;
		private string col43=null;
		private string col44=null;
		private string col45=null;
		private string col46=null;
		private string col47=null;
		private string col48=null;
		private string col49=null;
		private string col50=null;
		private string col51=null;
		private string col52=null;
		private string col53=null;
		private string col54=null;
		private string col55=null;
		private string col56=null;
		private string col57=null;
		private string col58=null;
		private string col59=null;
		/// <summary>
		/// total follows the numbered-column rule in Update and Insert, so a blank total is
		/// skipped. status, description and deptid below are written whenever they are not null, so
		/// an empty string there clears the stored value.
		/// </summary>
		private string total=null;
		private string status=null;
		private string description=null;
		private string deptid=null;

		// 定义业务层错误事件
		new public event BusinessErrorEventHandler FireBusinessError;			

		/// <summary>
		/// Backing flag for IsShowChineseColumnName, which QueryByCondition reads. It starts true,
		/// so captions are assigned on every query unless a caller switches it off.
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// Subscribes the logging handler from construction on. ProcessException invokes
		/// FireBusinessError directly, so it relies on at least this handler being attached.
		/// Because the event is declared with new, it hides any inherited member of the same name,
		/// and handlers attached through a base-typed reference are not called when this class
		/// raises its error.
		/// </summary>
		public DefaultTempSalaryBO() : base()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError); 
		}

		/// <summary>
		/// Single exit point for failures in this class. Every catch block hands over a short
		/// operation text and the exception message here, and this raises FireBusinessError with
		/// this object as sender instead of rethrowing. Handlers therefore learn of failures only
		/// through the event, while the calling method sees just its false, -1 or null return
		/// value.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Default handler attached in the constructor. It writes only the error message, not the
		/// operation text, through Log.AddLog. Any further handlers added to FireBusinessError run
		/// alongside it.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
            Log.AddLog(e.ErrMsg);
		}

        #region set/get方法
                
        /// <summary>
        /// The column properties are plain pass-throughs to their fields, with no trimming or
        /// validation. Whatever is stored here, including null versus empty string, is what Update
        /// and Insert test when deciding which columns to write.
        /// </summary>
        public string TEMPSALARYID
        {
            get { return tempsalaryid ; }
            set { tempsalaryid = value; }
        }
        public string EMPLOYEEID
        {
            get { return employeeid ; }
            set { employeeid = value; }
        }
        public string ACCOUNTID
        {
            get { return accountid ; }
            set { accountid = value; }
        }
        public string SALARYDATE
        {
            get { return salarydate ; }
            set { salarydate = value; }
        }
        public string COL00
        {
            get { return col00 ; }
            set { col00 = value; }
        }
        public string COL01
        {
            get { return col01 ; }
            set { col01 = value; }
        }
        public string COL02
        {
            get { return col02 ; }
            set { col02 = value; }
        }
        public string COL03
        {
            get { return col03 ; }
            set { col03 = value; }
        }
        public string COL04
        {
            get { return col04 ; }
            set { col04 = value; }
        }
        public string COL05
        {
            get { return col05 ; }
            set { col05 = value; }
        }
        public string COL06
        {
            get { return col06 ; }
            set { col06 = value; }
        }
        public string COL07
        {
            get { return col07 ; }
            set { col07 = value; }
        }
        public string COL08
        {
            get { return col08 ; }
            set { col08 = value; }
        }
        public string COL09
        {
            get { return col09 ; }
            set { col09 = value; }
        }
        public string COL10
        {
            get { return col10 ; }
            set { col10 = value; }
        }
        public string COL11
        {
            get { return col11 ; }
            set { col11 = value; }
        }
        public string COL12
        {
            get { return col12 ; }
            set { col12 = value; }
        }
        public string COL13
        {
            get { return col13 ; }
            set { col13 = value; }
        }
        public string COL14
        {
            get { return col14 ; }
            set { col14 = value; }
        }
        public string COL15
        {
            get { return col15 ; }
            set { col15 = value; }
        }
        public string COL16
        {
            get { return col16 ; }
            set { col16 = value; }
        }
        public string COL17
        {
            get { return col17 ; }
            set { col17 = value; }
        }
        public string COL18
        {
            get { return col18 ; }
            set { col18 = value; }
        }
        public string COL19
        {
            get { return col19 ; }
            set { col19 = value; }
        }
        public string COL20
        {
            get { return col20 ; }
            set { col20 = value; }
        }
        public string COL21
        {
            get { return col21 ; }
            set { col21 = value; }
        }
        public string COL22
        {
            get { return col22 ; }
            set { col22 = value; }
        }
        public string COL23
        {
            get { return col23 ; }
            set { col23 = value; }
        }
        public string COL24
        {
            get { return col24 ; }
            set { col24 = value; }
        }
        public string COL25
        {
            get { return col25 ; }
            set { col25 = value; }
        }
        public string COL26
        {
            get { return col26 ; }
            set { col26 = value; }
        }
        public string COL27
        {
            get { return col27 ; }
            set { col27 = value; }
        }
        public string COL28
        {
            get { return col28 ; }
            set { col28 = value; }
        }
        public string COL29
        {
            get { return col29 ; }
            set { col29 = value; }
        }
        public string COL30
        {
            get { return col30 ; }
            set { col30 = value; }
        }
        public string COL31
        {
            get { return col31 ; }
            set { col31 = value; }
        }
        public string COL32
        {
            get { return col32 ; }
            set { col32 = value; }
        }
        public string COL33
        {
            get { return col33 ; }
            set { col33 = value; }
        }
        public string COL34
        {
            get { return col34 ; }
            set { col34 = value; }
        }
        public string COL35
        {
            get { return col35 ; }
            set { col35 = value; }
        }
        public string COL36
        {
            get { return col36 ; }
            set { col36 = value; }
        }
        public string COL37
        {
            get { return col37 ; }
            set { col37 = value; }
        }
        public string COL38
        {
            get { return col38 ; }
            set { col38 = value; }
        }
        public string COL39
        {
            get { return col39 ; }
            set { col39 = value; }
        }
        public string COL40
        {
            get { return col40 ; }
            set { col40 = value; }
        }
        public string COL41
        {
            get { return col41 ; }
            set { col41 = value; }
        }
        public string COL42
        {
            get { return col42 ; }
            set { col42 = value; }
        }
        public string COL43
        {
            get { return col43 ; }
            set { col43 = value; }
        }
        public string COL44
        {
            get { return col44 ; }
            set { col44 = value; }
        }
        public string COL45
        {
            get { return col45 ; }
            set { col45 = value; }
        }
        public string COL46
        {
            get { return col46 ; }
            set { col46 = value; }
        }
        public string COL47
        {
            get { return col47 ; }
            set { col47 = value; }
        }
        public string COL48
        {
            get { return col48 ; }
            set { col48 = value; }
        }
        public string COL49
        {
            get { return col49 ; }
            set { col49 = value; }
        }
        public string COL50
        {
            get { return col50 ; }
            set { col50 = value; }
        }
        public string COL51
        {
            get { return col51 ; }
            set { col51 = value; }
        }
        public string COL52
        {
            get { return col52 ; }
            set { col52 = value; }
        }
        public string COL53
        {
            get { return col53 ; }
            set { col53 = value; }
        }
        public string COL54
        {
            get { return col54 ; }
            set { col54 = value; }
        }
        public string COL55
        {
            get { return col55 ; }
            set { col55 = value; }
        }
        public string COL56
        {
            get { return col56 ; }
            set { col56 = value; }
        }
        public string COL57
        {
            get { return col57 ; }
            set { col57 = value; }
        }
        public string COL58
        {
            get { return col58 ; }
            set { col58 = value; }
        }
        public string COL59
        {
            get { return col59 ; }
            set { col59 = value; }
        }
        public string TOTAL
        {
            get { return total ; }
            set { total = value; }
        }
        public string STATUS
        {
            get { return status ; }
            set { status = value; }
        }
        public string DESCRIPTION
        {
            get { return description ; }
            set { description = value; }
        }
        public string DEPTID
        {
            get { return deptid ; }
            set { deptid = value; }
        }

		/// <summary>
		/// 是否使用中文列名,默认使用中文
		/// </summary>
		public bool IsShowChineseColumnName
		{
			// Returns and sets the flag unchanged. Toggling it only affects queries run
			// afterwards, not views already returned.
			get{return bChinese;}
			set{bChinese=value;}
		}

		/// <summary>
		/// 获得ID属性
		/// </summary>
		public string IDValue
		{
			// Second name for TEMPSALARYID. UpdateRows sets it before each Delete call, so after a
			// batch with deleted rows this object's key is left at the last deleted row's id.
			get
			{
				return tempsalaryid; 
			}
			set
			{
				tempsalaryid = value;
			}
		}

		/// <summary>
		/// 获得新ID
		/// </summary>
		private string newid = null;
		/// <summary>
		/// One-shot key source. Example: after NewID = "A1", the first read returns "A1" and clears
		/// the stored value, and a second read asks the database layer for a fresh id. Insert,
		/// UpdateRows and InsertRows all read this property, so a preset value is consumed by
		/// whichever of them reads first.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// With nothing preset, each read calls GetNewId for t_tempsalary and caches
				// nothing, so two reads mean two separate calls and two different ids.
				if (newid == null)
					return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_tempsalary");
				string sid = newid;
				// Clearing before returning makes a preset value single-use. Without it every
				// later insert would reuse the same key.
				newid = null;
				return sid;
			}
			set
			{
				newid = value;
			}
		}

        #endregion

        #region QueryByCondition方法

        // 根据条件返回实体集
        public virtual DataView QueryByCondition(string strWhere)
        {
            // dst stays null only if QueryDataView itself fails. If a later caption step throws,
            // the already loaded view is still returned after the error has been reported.
            DataView dst=null;
			try{
				// This column order matches the SELECT in Retrieve and the index mapping there. A
				// column added to the table needs a field, a property, an entry in both SELECT
				// lists, an index in Retrieve and a clause in Update and Insert.
				string strSql = "SELECT tempsalaryid,employeeid,accountid,salarydate,col00,col01,col02,col03,col04,col05,col06,col07,col08,col09,col10,col11,col12,col13,col14,col15,col16,col17,col18,col19,col20,col21,col22,col23,col24,col25,col26,col27,col28,col29,col30,col31,col32,col33,col34,col35,col36,col37,col38,col39,col40,col41,col42,col43,col44,col45,col46,col47,col48,col49,col50,col51,col52,col53,col54,col55,col56,col57,col58,col59,total,status,description,deptid FROM t_tempsalary";
				// strWhere is appended verbatim after WHERE, so it must be a complete condition
				// with its own quoting. Null or an empty string returns every row. Example:
				// "deptid='D1'" yields "... FROM t_tempsalary WHERE deptid='D1'".
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}
				// The second argument names the table inside the result. The code below reaches
				// that table through dst.Table to set captions by column name.
				dst=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_tempsalary");
				// With the flag on, each column's caption is set to its own lowercase column name.
				// DataColumnCollection's string indexer yields null for a name missing from the
				// result, which would make that assignment throw and send control to the catch.
				if(IsShowChineseColumnName)
				{
					dst.Table.Columns["tempsalaryid"].Caption="tempsalaryid";					
					dst.Table.Columns["employeeid"].Caption="employeeid";					
					dst.Table.Columns["accountid"].Caption="accountid";					
					dst.Table.Columns["salarydate"].Caption="salarydate";					
					dst.Table.Columns["col00"].Caption="col00";					
					dst.Table.Columns["col01"].Caption="col01";					
					dst.Table.Columns["col02"].Caption="col02";					
					dst.Table.Columns["col03"].Caption="col03";					
					dst.Table.Columns["col04"].Caption="col04";					
					dst.Table.Columns["col05"].Caption="col05";					
					dst.Table.Columns["col06"].Caption="col06";					
					dst.Table.Columns["col07"].Caption="col07";					
					dst.Table.Columns["col08"].Caption="col08";					
					dst.Table.Columns["col09"].Caption="col09";					
					dst.Table.Columns["col10"].Caption="col10";					
					dst.Table.Columns["col11"].Caption="col11";					
					dst.Table.Columns["col12"].Caption="col12";					
					dst.Table.Columns["col13"].Caption="col13";					
					dst.Table.Columns["col14"].Caption="col14";					
					dst.Table.Columns["col15"].Caption="col15";					
					dst.Table.Columns["col16"].Caption="col16";					
					dst.Table.Columns["col17"].Caption="col17";					
					dst.Table.Columns["col18"].Caption="col18";					
					dst.Table.Columns["col19"].Caption="col19";					
					dst.Table.Columns["col20"].Caption="col20";					
					dst.Table.Columns["col21"].Caption="col21";					
					dst.Table.Columns["col22"].Caption="col22";					
					dst.Table.Columns["col23"].Caption="col23";					
					dst.Table.Columns["col24"].Caption="col24";					
					dst.Table.Columns["col25"].Caption="col25";					
					dst.Table.Columns["col26"].Caption="col26";					
					dst.Table.Columns["col27"].Caption="col27";					
					dst.Table.Columns["col28"].Caption="col28";					
					dst.Table.Columns["col29"].Caption="col29";					
					dst.Table.Columns["col30"].Caption="col30";					
					dst.Table.Columns["col31"].Caption="col31";					
					dst.Table.Columns["col32"].Caption="col32";					
					dst.Table.Columns["col33"].Caption="col33";					
					dst.Table.Columns["col34"].Caption="col34";					
					dst.Table.Columns["col35"].Caption="col35";					
					dst.Table.Columns["col36"].Caption="col36";					
					dst.Table.Columns["col37"].Caption="col37";					
					dst.Table.Columns["col38"].Caption="col38";					
					dst.Table.Columns["col39"].Caption="col39";					
					dst.Table.Columns["col40"].Caption="col40";					
					dst.Table.Columns["col41"].Caption="col41";					
					dst.Table.Columns["col42"].Caption="col42";					
					dst.Table.Columns["col43"].Caption="col43";					
					dst.Table.Columns["col44"].Caption="col44";					
					dst.Table.Columns["col45"].Caption="col45";					
					dst.Table.Columns["col46"].Caption="col46";					
					dst.Table.Columns["col47"].Caption="col47";					
					dst.Table.Columns["col48"].Caption="col48";					
					dst.Table.Columns["col49"].Caption="col49";					
					dst.Table.Columns["col50"].Caption="col50";					
					dst.Table.Columns["col51"].Caption="col51";					
					dst.Table.Columns["col52"].Caption="col52";					
					dst.Table.Columns["col53"].Caption="col53";					
					dst.Table.Columns["col54"].Caption="col54";					
					dst.Table.Columns["col55"].Caption="col55";					
					dst.Table.Columns["col56"].Caption="col56";					
					dst.Table.Columns["col57"].Caption="col57";					
					dst.Table.Columns["col58"].Caption="col58";					
					dst.Table.Columns["col59"].Caption="col59";					
					dst.Table.Columns["total"].Caption="total";					
					dst.Table.Columns["status"].Caption="status";					
					dst.Table.Columns["description"].Caption="description";					
					dst.Table.Columns["deptid"].Caption="deptid";					
				}
			}
			catch(Exception f)
			{
				// The view loaded before a failure, if any, is still returned below, so a non-null
				// result does not prove that every caption step ran.
				ProcessException("检索数据集失败",f.Message);
			}
			return dst;
        }

        #endregion

        #region Retrieve方法：
        
        /// <summary>
        /// 根据主键检索实体数据，主键值成员在调用该方法前手工设置
        /// </summary>
        public virtual bool Retrieve()
        {
            // Precondition: TEMPSALARYID must be set before the call. The method returns true only
            // when a row with that key was found and every field was copied.
            bool boReturn = false;
			try{
				// Same column list and order as QueryByCondition. The position of each name here
				// fixes the array index read below.
				string strSql = "SELECT tempsalaryid,employeeid,accountid,salarydate,col00,col01,col02,col03,col04,col05,col06,col07,col08,col09,col10,col11,col12,col13,col14,col15,col16,col17,col18,col19,col20,col21,col22,col23,col24,col25,col26,col27,col28,col29,col30,col31,col32,col33,col34,col35,col36,col37,col38,col39,col40,col41,col42,col43,col44,col45,col46,col47,col48,col49,col50,col51,col52,col53,col54,col55,col56,col57,col58,col59,total,status,description,deptid FROM t_tempsalary";
				strSql+=" WHERE tempsalaryid='" + StringConvert.ToSqlString(TEMPSALARYID) + "'";
				// A null result means no row matched. In that case every field keeps its previous
				// value and the method returns false.
				object[] objValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objValue!=null)
				{
				// Indexes follow the SELECT order: 0 key, 1 employee, 2 account, 3 date, 4 to 63
				// for col00 to col59 (index = column number + 4, so col17 is objValue[21]), then
				// 64 total, 65 status, 66 description, 67 deptid. A database null reads as DBNull,
				// whose ToString is empty, so after Retrieve no field is null. A following Update
				// then writes '' for employeeid, salarydate, status, description and deptid, which
				// are only tested for null.
				TEMPSALARYID = objValue[0].ToString();
				EMPLOYEEID = objValue[1].ToString();
				ACCOUNTID = objValue[2].ToString();
				SALARYDATE = objValue[3].ToString();
				COL00 = objValue[4].ToString();
				COL01 = objValue[5].ToString();
				COL02 = objValue[6].ToString();
				COL03 = objValue[7].ToString();
				COL04 = objValue[8].ToString();
				COL05 = objValue[9].ToString();
				COL06 = objValue[10].ToString();
				COL07 = objValue[11].ToString();
				COL08 = objValue[12].ToString();
				COL09 = objValue[13].ToString();
				COL10 = objValue[14].ToString();
				COL11 = objValue[15].ToString();
				COL12 = objValue[16].ToString();
				COL13 = objValue[17].ToString();
				COL14 = objValue[18].ToString();
				COL15 = objValue[19].ToString();
				COL16 = objValue[20].ToString();
				COL17 = objValue[21].ToString();
				COL18 = objValue[22].ToString();
				COL19 = objValue[23].ToString();
				COL20 = objValue[24].ToString();
				COL21 = objValue[25].ToString();
				COL22 = objValue[26].ToString();
				COL23 = objValue[27].ToString();
				COL24 = objValue[28].ToString();
				COL25 = objValue[29].ToString();
				COL26 = objValue[30].ToString();
				COL27 = objValue[31].ToString();
				COL28 = objValue[32].ToString();
				COL29 = objValue[33].ToString();
				COL30 = objValue[34].ToString();
				COL31 = objValue[35].ToString();
				COL32 = objValue[36].ToString();
				COL33 = objValue[37].ToString();
				COL34 = objValue[38].ToString();
				COL35 = objValue[39].ToString();
				COL36 = objValue[40].ToString();
				COL37 = objValue[41].ToString();
				COL38 = objValue[42].ToString();
				COL39 = objValue[43].ToString();
				COL40 = objValue[44].ToString();
				COL41 = objValue[45].ToString();
				COL42 = objValue[46].ToString();
				COL43 = objValue[47].ToString();
				COL44 = objValue[48].ToString();
				COL45 = objValue[49].ToString();
				COL46 = objValue[50].ToString();
				COL47 = objValue[51].ToString();
				COL48 = objValue[52].ToString();
				COL49 = objValue[53].ToString();
				COL50 = objValue[54].ToString();
				COL51 = objValue[55].ToString();
				COL52 = objValue[56].ToString();
				COL53 = objValue[57].ToString();
				COL54 = objValue[58].ToString();
				COL55 = objValue[59].ToString();
				COL56 = objValue[60].ToString();
				COL57 = objValue[61].ToString();
				COL58 = objValue[62].ToString();
				COL59 = objValue[63].ToString();
				TOTAL = objValue[64].ToString();
				STATUS = objValue[65].ToString();
				DESCRIPTION = objValue[66].ToString();
				DEPTID = objValue[67].ToString();
					// Set only after all 68 assignments succeed. An exception partway through
					// leaves the fields assigned so far already overwritten while the method
					// returns false.
					boReturn = true;	
				}	
			}
			catch(Exception f)
			{
				ProcessException("检索单条记录失败",f.Message);
			}
			return boReturn;
        }

        // 根据条件取实体数据记录数
        public virtual int GetCountByCondition(string strWhere)
        {
			// Builds SELECT COUNT(*) with the same verbatim WHERE handling as QueryByCondition, so
			// null or empty strWhere counts all rows.
			try{
                string strSql = "SELECT COUNT(*) FROM t_tempsalary";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}
				object[] objValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objValue!=null)
				{
					// The scalar is converted through its string form. For example, a count of 12
					// arrives as an object whose ToString is "12" and is returned as 12.
					return System.Convert.ToInt32(objValue[0].ToString());
				}
			}
			catch(Exception f)
			{
				ProcessException("根据条件删除记录失败",f.Message);
			}
			// Reached when the query throws or returns no record. Callers must tell this -1 apart
			// from a real count of 0.
			return -1;
        }

        #endregion

        #region Delete方法
        
        public virtual bool Delete()
        {
            bool boReturn=false;
			// With a null or empty key nothing is executed and false is returned. The test here
			// does not trim, unlike the one in Update.
			if(TEMPSALARYID !=null && TEMPSALARYID.Length!=0)
			{
				try{
					// Deletes by key only. The other fields of this object are neither read nor
					// cleared, so it can be re-inserted through Insert (which assigns a new key).
					string strSql="DELETE FROM t_tempsalary WHERE tempsalaryid='" + StringConvert.ToSqlString(TEMPSALARYID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// No affected-row count is read, so true means the statement ran, not that a
					// matching row existed.
					boReturn=true;
				}
				catch(Exception f)
				{
					// Reports the failure and leaves boReturn false. UpdateRows depends on this
					// false to abort its batch.
					ProcessException("删除记录失败",f.Message);
				}
			}
			return boReturn;
        }
        #endregion

	    #region DeleteByCondition方法
        
        /// <summary>
        /// With null or empty strWhere the statement has no WHERE clause and removes every row of
        /// t_tempsalary. Otherwise the fragment is appended verbatim, as in QueryByCondition.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
			bool boReturn=false;
			try{
				string strSql="DELETE FROM t_tempsalary";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				// True as soon as the statement executes, whatever number of rows it removed,
				// including none.
				boReturn=true;
			}
			catch(Exception f)
			{
				// On failure nothing about the rows is known to the caller except the false return
				// and the reported message.
				ProcessException("根据条件删除记录失败",f.Message);
			}
			return boReturn;
        }
        #endregion

        #region Update方法
 
        /// <summary>
        /// Acts as a save. A non-blank TEMPSALARYID produces an UPDATE keyed on it, and a null or
        /// blank key delegates to Insert, which generates a new key. Only fields that pass their
        /// individual tests are written, so every other column keeps its current database value.
        /// </summary>
        public virtual bool Update()
        {
            bool boReturn=false;
			if(TEMPSALARYID !=null && TEMPSALARYID.Trim().Length!=0)
			{
			    string strSql = "UPDATE t_tempsalary SET ";
			    
				// Always true inside the outer branch. The SET list therefore always starts with
				// tempsalaryid, and every later column can prefix its comma without checking
				// whether something came before. The key is simply set to its own value.
				if(TEMPSALARYID !=null && TEMPSALARYID.Trim().Length!=0)
				{
					strSql+="tempsalaryid='" + StringConvert.ToSqlString(TEMPSALARYID) + "'";
				}
				
				// employeeid, salarydate, status, description and deptid are only tested for null,
				// so an empty string is written and clears the column. accountid, col00 to col59
				// and total also require non-blank text, so a blank value leaves the stored one
				// unchanged and cannot be cleared through this method.
				if(EMPLOYEEID !=null)
				{
				  	strSql+=",";
					strSql+="employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				
				if(ACCOUNTID !=null && ACCOUNTID.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="accountid='" + StringConvert.ToSqlString(ACCOUNTID) + "'";
				}
				
				if(SALARYDATE !=null )
				{
				  	strSql+=",";
					strSql+="salarydate='" + StringConvert.ToSqlString(SALARYDATE) + "'";
				}
				
				// Example: with COL00 = " 1200", COL01 = "" and COL02 = null, only col00=' 1200'
				// is added. The trimmed length decides inclusion but the untrimmed text is what
				// gets written, and col01 and col02 keep what the row already holds.
				if(COL00 !=null && COL00.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col00='" + StringConvert.ToSqlString(COL00) + "'";
				}
				
				if(COL01 !=null && COL01.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col01='" + StringConvert.ToSqlString(COL01) + "'";
				}
				
				if(COL02 !=null && COL02.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col02='" + StringConvert.ToSqlString(COL02) + "'";
				}
				
				if(COL03 !=null && COL03.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col03='" + StringConvert.ToSqlString(COL03) + "'";
				}
				
				if(COL04 !=null && COL04.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col04='" + StringConvert.ToSqlString(COL04) + "'";
				}
				
				if(COL05 !=null && COL05.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col05='" + StringConvert.ToSqlString(COL05) + "'";
				}
				
				if(COL06 !=null && COL06.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col06='" + StringConvert.ToSqlString(COL06) + "'";
				}
				
				if(COL07 !=null && COL07.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col07='" + StringConvert.ToSqlString(COL07) + "'";
				}
				
				if(COL08 !=null && COL08.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col08='" + StringConvert.ToSqlString(COL08) + "'";
				}
				
				if(COL09 !=null && COL09.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col09='" + StringConvert.ToSqlString(COL09) + "'";
				}
				
				if(COL10 !=null && COL10.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col10='" + StringConvert.ToSqlString(COL10) + "'";
				}
				
				if(COL11 !=null && COL11.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col11='" + StringConvert.ToSqlString(COL11) + "'";
				}
				
				if(COL12 !=null && COL12.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col12='" + StringConvert.ToSqlString(COL12) + "'";
				}
				
				if(COL13 !=null && COL13.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col13='" + StringConvert.ToSqlString(COL13) + "'";
				}
				
				if(COL14 !=null && COL14.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col14='" + StringConvert.ToSqlString(COL14) + "'";
				}
				
				if(COL15 !=null && COL15.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col15='" + StringConvert.ToSqlString(COL15) + "'";
				}
				
				if(COL16 !=null && COL16.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col16='" + StringConvert.ToSqlString(COL16) + "'";
				}
				
				if(COL17 !=null && COL17.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col17='" + StringConvert.ToSqlString(COL17) + "'";
				}
				
				if(COL18 !=null && COL18.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col18='" + StringConvert.ToSqlString(COL18) + "'";
				}
				
				if(COL19 !=null && COL19.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col19='" + StringConvert.ToSqlString(COL19) + "'";
				}
				
				if(COL20 !=null && COL20.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col20='" + StringConvert.ToSqlString(COL20) + "'";
				}
				
				if(COL21 !=null && COL21.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col21='" + StringConvert.ToSqlString(COL21) + "'";
				}
				
				if(COL22 !=null && COL22.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col22='" + StringConvert.ToSqlString(COL22) + "'";
				}
				
				if(COL23 !=null && COL23.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col23='" + StringConvert.ToSqlString(COL23) + "'";
				}
				
				if(COL24 !=null && COL24.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col24='" + StringConvert.ToSqlString(COL24) + "'";
				}
				
				if(COL25 !=null && COL25.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col25='" + StringConvert.ToSqlString(COL25) + "'";
				}
				
				if(COL26 !=null && COL26.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col26='" + StringConvert.ToSqlString(COL26) + "'";
				}
				
				if(COL27 !=null && COL27.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col27='" + StringConvert.ToSqlString(COL27) + "'";
				}
				
				if(COL28 !=null && COL28.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col28='" + StringConvert.ToSqlString(COL28) + "'";
				}
				
				if(COL29 !=null && COL29.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col29='" + StringConvert.ToSqlString(COL29) + "'";
				}
				
				if(COL30 !=null && COL30.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col30='" + StringConvert.ToSqlString(COL30) + "'";
				}
				
				if(COL31 !=null && COL31.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col31='" + StringConvert.ToSqlString(COL31) + "'";
				}
				
				if(COL32 !=null && COL32.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col32='" + StringConvert.ToSqlString(COL32) + "'";
				}
				
				if(COL33 !=null && COL33.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col33='" + StringConvert.ToSqlString(COL33) + "'";
				}
				
				if(COL34 !=null && COL34.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col34='" + StringConvert.ToSqlString(COL34) + "'";
				}
				
				if(COL35 !=null && COL35.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col35='" + StringConvert.ToSqlString(COL35) + "'";
				}
				
				if(COL36 !=null && COL36.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col36='" + StringConvert.ToSqlString(COL36) + "'";
				}
				
				if(COL37 !=null && COL37.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col37='" + StringConvert.ToSqlString(COL37) + "'";
				}
				
				if(COL38 !=null && COL38.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col38='" + StringConvert.ToSqlString(COL38) + "'";
				}
				
				if(COL39 !=null && COL39.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col39='" + StringConvert.ToSqlString(COL39) + "'";
				}
				
				if(COL40 !=null && COL40.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col40='" + StringConvert.ToSqlString(COL40) + "'";
				}
				
				if(COL41 !=null && COL41.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col41='" + StringConvert.ToSqlString(COL41) + "'";
				}
				
				if(COL42 !=null && COL42.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col42='" + StringConvert.ToSqlString(COL42) + "'";
				}
				
				if(COL43 !=null && COL43.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col43='" + StringConvert.ToSqlString(COL43) + "'";
				}
				
				if(COL44 !=null && COL44.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col44='" + StringConvert.ToSqlString(COL44) + "'";
				}
				
				if(COL45 !=null && COL45.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col45='" + StringConvert.ToSqlString(COL45) + "'";
				}
				
				if(COL46 !=null && COL46.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col46='" + StringConvert.ToSqlString(COL46) + "'";
				}
				
				if(COL47 !=null && COL47.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col47='" + StringConvert.ToSqlString(COL47) + "'";
				}
				
				if(COL48 !=null && COL48.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col48='" + StringConvert.ToSqlString(COL48) + "'";
				}
				
				if(COL49 !=null && COL49.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col49='" + StringConvert.ToSqlString(COL49) + "'";
				}
				
				if(COL50 !=null && COL50.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col50='" + StringConvert.ToSqlString(COL50) + "'";
				}
				
				if(COL51 !=null && COL51.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col51='" + StringConvert.ToSqlString(COL51) + "'";
				}
				
				if(COL52 !=null && COL52.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col52='" + StringConvert.ToSqlString(COL52) + "'";
				}
				
				if(COL53 !=null && COL53.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col53='" + StringConvert.ToSqlString(COL53) + "'";
				}
				
				if(COL54 !=null && COL54.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col54='" + StringConvert.ToSqlString(COL54) + "'";
				}
				
				if(COL55 !=null && COL55.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col55='" + StringConvert.ToSqlString(COL55) + "'";
				}
				
				if(COL56 !=null && COL56.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col56='" + StringConvert.ToSqlString(COL56) + "'";
				}
				
				if(COL57 !=null && COL57.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col57='" + StringConvert.ToSqlString(COL57) + "'";
				}
				
				if(COL58 !=null && COL58.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col58='" + StringConvert.ToSqlString(COL58) + "'";
				}
				
				if(COL59 !=null && COL59.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="col59='" + StringConvert.ToSqlString(COL59) + "'";
				}
				
				// total uses the same non-blank test as the numbered columns.
				if(TOTAL !=null && TOTAL.Trim().Length!=0)
				{
				  	strSql+=",";
					strSql+="total='" + StringConvert.ToSqlString(TOTAL) + "'";
				}
				
				// From here to the WHERE clause null is the only test, so empty strings are
				// written as ''.
				if(STATUS !=null )
				{
				  	strSql+=",";
					strSql+="status='" + StringConvert.ToSqlString(STATUS) + "'";
				}
				
				if(DESCRIPTION !=null )
				{
				  	strSql+=",";
					strSql+="description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				
				if(DEPTID !=null )
				{
				  	strSql+=",";
					strSql+="deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
				}
				// The key is used in both SET and WHERE, so the row's identity never changes
				// through this method.
				strSql+=" WHERE tempsalaryid='" + StringConvert.ToSqlString(TEMPSALARYID) + "'";
				// Only execution is inside the try. The string building above runs unguarded.
				try{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// No row count is checked. An id that matches no row still returns true, and
					// nothing is inserted in that case.
					boReturn=true;
				}
				catch(Exception f)
				{
					// Reports the failure. Field values stay as they were, so the same object can
					// retry the call.
					ProcessException("更新记录失败",f.Message);
				}
			}
			else
			{
			   // Insert overwrites TEMPSALARYID with NewID, so after this branch the object holds
			   // the newly generated key.
			   boReturn = Insert();
			}
			return boReturn;
        }
		
		/// <summary>
		/// Applies a DataView's pending changes in three passes inside one transaction: modified
		/// rows become UPDATEs, added rows become INSERTs, and deleted rows go through Delete. The
		/// table's changes are then accepted. Any exception ends the transaction with false and
		/// reports the error. On both paths the view's RowStateFilter is set to CurrentRows before
		/// returning.
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool blret = false;
            try{
                //取得所有字段列表
                ArrayList arFields = new ArrayList();
                // Keeps only names from TempSalaryEnColumn.Columns that exist in the view's table.
                // The string indexer yields null for an absent name, which drops it. Extra table
                // columns are ignored, and the list order fixes the column order in every
                // statement below.
                for(int i=0;i<TempSalaryEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[TempSalaryEnColumn.Columns[i]]!=null)
						arFields.Add(TempSalaryEnColumn.Columns[i]);
				}
				// The transaction spans the statements below only insofar as each separate
				// GetDBAccess(null) call returns the same access object, since every statement
				// fetches it anew.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// ModifiedCurrent shows only changed rows, with their current values, so unchanged
				// rows produce no SQL at all.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                //UPDATE操作
                string strsql;
				// Modified rows whose key is blank are skipped, with no statement and no error.
				for(int i=0;i<dv.Count;i++)
				{
					//修改记录
					if(dv[i]["tempsalaryid"].ToString().Trim().Length!=0)
					{
						strsql="UPDATE t_tempsalary SET ";
						for(int j=0;j<arFields.Count;j++)
						{
							if(j>0)
								strsql+=",";
							// Every listed column is written: blank text becomes SQL null, and
							// other values are trimmed and quoted. Example: with fields
							// tempsalaryid, col00 and total and a row holding "T9", " 50 ", "",
							// the statement is UPDATE t_tempsalary SET
							// tempsalaryid='T9',col00='50',total=null WHERE tempsalaryid='T9'.
							// Unlike Update, this path can clear a column.
							if(dv[i][arFields[j].ToString()].ToString().Trim().Length==0)
								strsql+=arFields[j] + "=null";
							else
								strsql+=arFields[j] + "='" + StringConvert.ToSqlString(dv[i][arFields[j].ToString()].ToString().Trim()) + "'";
						}
						// The key in the WHERE clause is taken from the current value, untrimmed,
						// while the SET part writes the trimmed key.
						strsql+=" WHERE tempsalaryid='" + StringConvert.ToSqlString(dv[i]["tempsalaryid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strsql);
					}
				}                
                //插入操作
                dv.RowStateFilter =DataViewRowState.Added;
				// Switching the filter to Added repopulates the view with new rows only, so
				// dv.Count and dv[i] now range over inserted rows.
				for(int i=0;i<dv.Count;i++)
				{
					strsql="INSERT INTO t_tempsalary (";
					for(int j=0;j<arFields.Count;j++)
					{
						if(j>0)
							strsql+=",";
						strsql+=arFields[j];
					}
					strsql+=") VALUES (";
					// The key is filled before the VALUES loop, so the generated id is both stored
					// in the row and included in the statement. A DBNull key also reads as an
					// empty string here and is replaced.
					if(dv[i]["tempsalaryid"].ToString().Length == 0)
						dv[i]["tempsalaryid"] = NewID;
					for(int j=0;j<arFields.Count;j++)
					{
						if(j>0)
							strsql+=",";
						// Blank values become null. Unlike the UPDATE pass, non-blank values are
						// written untrimmed.
						if(dv[i][arFields[j].ToString()].ToString().Trim().Length==0)
							strsql+="null";
						else
							strsql+="'" + StringConvert.ToSqlString(dv[i][arFields[j].ToString()].ToString()) + "'";
					}
					strsql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strsql);
				}
                //删除操作
				dv.RowStateFilter =DataViewRowState.Deleted;
				// Under the Deleted filter, reading a column through the view returns the row's
				// original value. That is how the key of a row already marked deleted is still
				// available.
				for(int i=0;i<dv.Count;i++)
				{
					// Goes through Delete, which catches its own exceptions and returns false. The
					// false is turned into an exception here so control reaches the rollback
					// below. The error is then reported twice, once by Delete and once by that
					// catch. This also overwrites this object's key.
					IDValue = dv[i]["tempsalaryid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				// Commit comes first, then AcceptChanges, so row states reset to Unchanged and
				// deleted rows leave the table only after a successful commit. On failure the row
				// states are kept.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				blret = true;
            }
            catch(Exception ex)
            {
				// Asks for rollback. Keys generated through NewID during the insert pass stay
				// written into the added rows of the view.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("更新多条记录失败",ex.Message);
            }
			// Runs on both success and failure. Whatever filter the caller had set before is
			// replaced by CurrentRows rather than restored.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
            return blret;
        }

        #endregion
        
        #region Insert方法
 
 		/// <summary>
 		/// Always replaces TEMPSALARYID with NewID first, so a key set through TEMPSALARYID or
 		/// IDValue is discarded. Only a value given through the NewID setter survives. Example:
 		/// after bo.NewID = "K1", bo.Insert() writes tempsalaryid 'K1' and leaves TEMPSALARYID
 		/// equal to "K1".
 		/// </summary>
 		public virtual bool Insert()
        {
            bool boReturn=false;
			// NewID is read outside any try. A failing id lookup therefore propagates to the
			// caller instead of going through ProcessException.
			TEMPSALARYID = NewID;
            // The column list and the VALUES list grow in parallel and are joined at the end. Each
            // column after the key adds its comma to both lists, which relies on the key part
            // having been written first.
            string strSql="INSERT INTO t_tempsalary(";
			string strValue=") VALUES ("; 
			if(TEMPSALARYID !=null && TEMPSALARYID.Trim().Length!=0)
			{
			    strSql+="tempsalaryid";
				strValue+="'" + StringConvert.ToSqlString(TEMPSALARYID) + "'";
			}

			// Same inclusion rules as Update: employeeid, salarydate, status, description and
			// deptid only need to be non-null, while accountid, col00 to col59 and total must be
			// non-blank. Any column left out receives whatever the table itself supplies for an
			// omitted column.
			if(EMPLOYEEID !=null)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="employeeid";
				strValue+="'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}

			if(ACCOUNTID !=null && ACCOUNTID.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="accountid";
				strValue+="'" + StringConvert.ToSqlString(ACCOUNTID) + "'";
			}

			if(SALARYDATE !=null )
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="salarydate";
				strValue+="'" + StringConvert.ToSqlString(SALARYDATE) + "'";
			}

			// Example: with key "K1", COL00 = "1200" and every other field null or blank, the
			// finished statement is INSERT INTO t_tempsalary(tempsalaryid,col00) VALUES
			// ('K1','1200').
			if(COL00 !=null && COL00.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col00";
				strValue+="'" + StringConvert.ToSqlString(COL00) + "'";
			}

			if(COL01 !=null && COL01.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col01";
				strValue+="'" + StringConvert.ToSqlString(COL01) + "'";
			}

			if(COL02 !=null && COL02.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col02";
				strValue+="'" + StringConvert.ToSqlString(COL02) + "'";
			}

			if(COL03 !=null && COL03.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col03";
				strValue+="'" + StringConvert.ToSqlString(COL03) + "'";
			}

			if(COL04 !=null && COL04.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col04";
				strValue+="'" + StringConvert.ToSqlString(COL04) + "'";
			}

			if(COL05 !=null && COL05.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col05";
				strValue+="'" + StringConvert.ToSqlString(COL05) + "'";
			}

			if(COL06 !=null && COL06.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col06";
				strValue+="'" + StringConvert.ToSqlString(COL06) + "'";
			}

			if(COL07 !=null && COL07.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col07";
				strValue+="'" + StringConvert.ToSqlString(COL07) + "'";
			}

			if(COL08 !=null && COL08.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col08";
				strValue+="'" + StringConvert.ToSqlString(COL08) + "'";
			}

			if(COL09 !=null && COL09.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col09";
				strValue+="'" + StringConvert.ToSqlString(COL09) + "'";
			}

			if(COL10 !=null && COL10.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col10";
				strValue+="'" + StringConvert.ToSqlString(COL10) + "'";
			}

			if(COL11 !=null && COL11.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col11";
				strValue+="'" + StringConvert.ToSqlString(COL11) + "'";
			}

			if(COL12 !=null && COL12.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col12";
				strValue+="'" + StringConvert.ToSqlString(COL12) + "'";
			}

			if(COL13 !=null && COL13.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col13";
				strValue+="'" + StringConvert.ToSqlString(COL13) + "'";
			}

			if(COL14 !=null && COL14.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col14";
				strValue+="'" + StringConvert.ToSqlString(COL14) + "'";
			}

			if(COL15 !=null && COL15.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col15";
				strValue+="'" + StringConvert.ToSqlString(COL15) + "'";
			}

			if(COL16 !=null && COL16.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col16";
				strValue+="'" + StringConvert.ToSqlString(COL16) + "'";
			}

			if(COL17 !=null && COL17.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col17";
				strValue+="'" + StringConvert.ToSqlString(COL17) + "'";
			}

			if(COL18 !=null && COL18.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col18";
				strValue+="'" + StringConvert.ToSqlString(COL18) + "'";
			}

			if(COL19 !=null && COL19.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col19";
				strValue+="'" + StringConvert.ToSqlString(COL19) + "'";
			}

			if(COL20 !=null && COL20.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col20";
				strValue+="'" + StringConvert.ToSqlString(COL20) + "'";
			}

			if(COL21 !=null && COL21.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col21";
				strValue+="'" + StringConvert.ToSqlString(COL21) + "'";
			}

			if(COL22 !=null && COL22.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col22";
				strValue+="'" + StringConvert.ToSqlString(COL22) + "'";
			}

			if(COL23 !=null && COL23.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col23";
				strValue+="'" + StringConvert.ToSqlString(COL23) + "'";
			}

			if(COL24 !=null && COL24.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col24";
				strValue+="'" + StringConvert.ToSqlString(COL24) + "'";
			}

			if(COL25 !=null && COL25.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col25";
				strValue+="'" + StringConvert.ToSqlString(COL25) + "'";
			}

			if(COL26 !=null && COL26.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col26";
				strValue+="'" + StringConvert.ToSqlString(COL26) + "'";
			}

			if(COL27 !=null && COL27.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col27";
				strValue+="'" + StringConvert.ToSqlString(COL27) + "'";
			}

			if(COL28 !=null && COL28.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col28";
				strValue+="'" + StringConvert.ToSqlString(COL28) + "'";
			}

			if(COL29 !=null && COL29.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col29";
				strValue+="'" + StringConvert.ToSqlString(COL29) + "'";
			}

			if(COL30 !=null && COL30.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col30";
				strValue+="'" + StringConvert.ToSqlString(COL30) + "'";
			}

			if(COL31 !=null && COL31.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col31";
				strValue+="'" + StringConvert.ToSqlString(COL31) + "'";
			}

			if(COL32 !=null && COL32.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col32";
				strValue+="'" + StringConvert.ToSqlString(COL32) + "'";
			}

			if(COL33 !=null && COL33.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col33";
				strValue+="'" + StringConvert.ToSqlString(COL33) + "'";
			}

			if(COL34 !=null && COL34.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col34";
				strValue+="'" + StringConvert.ToSqlString(COL34) + "'";
			}

			if(COL35 !=null && COL35.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col35";
				strValue+="'" + StringConvert.ToSqlString(COL35) + "'";
			}

			if(COL36 !=null && COL36.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col36";
				strValue+="'" + StringConvert.ToSqlString(COL36) + "'";
			}

			if(COL37 !=null && COL37.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col37";
				strValue+="'" + StringConvert.ToSqlString(COL37) + "'";
			}

			if(COL38 !=null && COL38.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col38";
				strValue+="'" + StringConvert.ToSqlString(COL38) + "'";
			}

			if(COL39 !=null && COL39.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col39";
				strValue+="'" + StringConvert.ToSqlString(COL39) + "'";
			}

			if(COL40 !=null && COL40.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col40";
				strValue+="'" + StringConvert.ToSqlString(COL40) + "'";
			}

			if(COL41 !=null && COL41.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col41";
				strValue+="'" + StringConvert.ToSqlString(COL41) + "'";
			}

			if(COL42 !=null && COL42.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col42";
				strValue+="'" + StringConvert.ToSqlString(COL42) + "'";
			}

			if(COL43 !=null && COL43.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col43";
				strValue+="'" + StringConvert.ToSqlString(COL43) + "'";
			}

			if(COL44 !=null && COL44.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col44";
				strValue+="'" + StringConvert.ToSqlString(COL44) + "'";
			}

			if(COL45 !=null && COL45.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col45";
				strValue+="'" + StringConvert.ToSqlString(COL45) + "'";
			}

			if(COL46 !=null && COL46.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col46";
				strValue+="'" + StringConvert.ToSqlString(COL46) + "'";
			}

			if(COL47 !=null && COL47.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col47";
				strValue+="'" + StringConvert.ToSqlString(COL47) + "'";
			}

			if(COL48 !=null && COL48.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col48";
				strValue+="'" + StringConvert.ToSqlString(COL48) + "'";
			}

			if(COL49 !=null && COL49.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col49";
				strValue+="'" + StringConvert.ToSqlString(COL49) + "'";
			}

			if(COL50 !=null && COL50.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col50";
				strValue+="'" + StringConvert.ToSqlString(COL50) + "'";
			}

			if(COL51 !=null && COL51.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col51";
				strValue+="'" + StringConvert.ToSqlString(COL51) + "'";
			}

			if(COL52 !=null && COL52.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col52";
				strValue+="'" + StringConvert.ToSqlString(COL52) + "'";
			}

			if(COL53 !=null && COL53.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col53";
				strValue+="'" + StringConvert.ToSqlString(COL53) + "'";
			}

			if(COL54 !=null && COL54.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col54";
				strValue+="'" + StringConvert.ToSqlString(COL54) + "'";
			}

			if(COL55 !=null && COL55.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col55";
				strValue+="'" + StringConvert.ToSqlString(COL55) + "'";
			}

			if(COL56 !=null && COL56.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col56";
				strValue+="'" + StringConvert.ToSqlString(COL56) + "'";
			}

			if(COL57 !=null && COL57.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col57";
				strValue+="'" + StringConvert.ToSqlString(COL57) + "'";
			}

			if(COL58 !=null && COL58.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col58";
				strValue+="'" + StringConvert.ToSqlString(COL58) + "'";
			}

			if(COL59 !=null && COL59.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="col59";
				strValue+="'" + StringConvert.ToSqlString(COL59) + "'";
			}

			// total uses the same non-blank test as the numbered columns.
			if(TOTAL !=null && TOTAL.Trim().Length!=0)
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="total";
				strValue+="'" + StringConvert.ToSqlString(TOTAL) + "'";
			}

			// From here on null is the only test, so empty strings are inserted as ''.
			if(STATUS !=null )
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="status";
				strValue+="'" + StringConvert.ToSqlString(STATUS) + "'";
			}

			if(DESCRIPTION !=null )
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="description";
				strValue+="'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}

			if(DEPTID !=null )
			{
			  	strSql+=",";
				strValue+=",";
				strSql+="deptid";
				strValue+="'" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			// Joins the column part and the value part. strValue already starts with ") VALUES (",
			// so only the final parenthesis is added.
			strSql+=strValue+")";
			try{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				// True means the statement ran. The generated key remains in TEMPSALARYID for the
				// caller to read.
				boReturn=true;
			}
			catch(Exception f)
			{
				// On failure TEMPSALARYID still holds the key that was generated but not stored.
				ProcessException("插入记录失败",f.Message);
			}
			return boReturn;
        }
		
		/// <summary>
		/// Inserts every row currently visible through the view, whatever its RowStateFilter, as a
		/// new record in one transaction. Unlike UpdateRows it does not look at row states, so
		/// unchanged rows that are visible are inserted as well.
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool blret = false;
            try{
                //取得所有字段列表
                ArrayList arFields = new ArrayList();
                // Same column list rule as UpdateRows: names from TempSalaryEnColumn.Columns that
                // also exist in the view's table, in that order.
                for(int i=0;i<TempSalaryEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[TempSalaryEnColumn.Columns[i]]!=null)
						arFields.Add(TempSalaryEnColumn.Columns[i]);
				}
				// Covers the inserts below under the same condition as in UpdateRows: each
				// GetDBAccess(null) call must return the same access object.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				string strsql;
				for(int i=0;i<dv.Count;i++)
				{
					strsql="INSERT INTO t_tempsalary (";
					for(int j=0;j<arFields.Count;j++)
					{
						if(j>0)
							strsql+=",";
						strsql+=arFields[j];
					}
					strsql+=") VALUES (";
					// A database null reads as DBNull, whose ToString is empty, so the length test
					// replaces such keys with NewID as well. The new key is written into the row
					// before its values are read.
					if(dv[i]["tempsalaryid"] == null || dv[i]["tempsalaryid"].ToString().Length == 0)
						dv[i]["tempsalaryid"] = NewID;
					for(int j=0;j<arFields.Count;j++)
					{
						if(j>0)
							strsql+=",";
						// Blank values become null, and non-blank values are quoted without
						// trimming, as in the insert pass of UpdateRows.
						if(dv[i][arFields[j].ToString()].ToString().Trim().Length==0)
							strsql+="null";
						else
							strsql+="'" + StringConvert.ToSqlString(dv[i][arFields[j].ToString()].ToString()) + "'";
					}
					strsql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strsql);
				}
				// Commit, then AcceptChanges, so every row in the table is marked Unchanged. This
				// includes rows that were not visible in the view.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				blret = true;
            }
            catch(Exception ex)
            {
				// Asks for rollback and reports the error. Keys already generated remain in the
				// view's rows, and the RowStateFilter is left as the caller set it.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("新增多条记录失败",ex.Message);
            }
            return blret;
        }
        #endregion
	}
}
