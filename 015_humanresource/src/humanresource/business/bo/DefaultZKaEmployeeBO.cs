/*
 * Maps one row of the Employee table onto a business object whose properties hold every column as
 * a string, and turns those strings into SQL text sent through
 * ABusinessParams.BusinessParams.BeldeViaDBAccess. Single-row work goes through the properties:
 * Retrieve fills them by EMPNO, Update writes the non-null ones back or hands a keyless object to
 * Insert, Insert takes its key from NewID, and Delete removes the row by EMPNO. Set-based work
 * goes through a DataView: QueryByCondition reads rows, UpdateRows replays modified, added and
 * deleted rows inside one transaction, and InsertRows inserts every row the view shows. Errors
 * thrown inside each method's try block are caught and passed to ProcessException, which raises
 * FireBusinessError; by default that only logs the message. Callers therefore see a failure only
 * as false, -1 or null.
 */
namespace humanresource.business.bo{
    using System;
    using System.Data;
    using System.Collections;
    using etier.business;
    using etier.business.common;
    using System.Data.OleDb;
    using System.Globalization;

    using humanresource.business.bi;

    /// <summary>
    ///Employee依赖的业务对象BO&lt;br&gt;
	///object: 依赖Employee的业务对象（Employee）  table: Employee 
    /// </summary>
	public class DefaultZKaEmployeeBO : DefaultZKaEmployeeBI ,BusinessInterface ,BaseBI {
        #region 列名变量
        /// <summary>
        /// Backing fields for the column properties, one per Employee column. Each holds the column
        /// value as text, and null means "not set": Update and Insert both read null as "leave this
        /// column out of the statement", which differs from an empty string.
        /// </summary>
        private String empno;
        private String empno2;
        private String pxno;
        private String cardxlh;
        private String cardkh;
        private String cardby;
        private String issendcard;
        private String cardvalidtime;
        private String iscardzx;
        private String iscardzxtime;
        private String iccardtype;
        private String xm;
        private String xb;
        private String deptno;
        private String x1;
        private String x2;
        private String x3;
        private String x4;
        private String x5;
        private String x6;
        private String x7;
        private String x8;
        private String x9;
        private String mz;
        private String partgroup;
        private String education;
        private String zwname;
        private String sfz;
        private String mobilnum;
        private String lxdh;
        private String jtzz;
        private String zzdz;
        private String rzsj;
        private String lzsj;
        private String kqkssj;
        private String yglb;
        private String yggz;
        private String zzsf;
        private String zslb;
        private String kqlb;
        private String mjallow;
        private String mjpw;
        private String usrname;
        private String usrpw;
        private String usradname;
        private String usradpw;
        private String rolname;
        private String qxfw;
        private String zhyxzt;
        private String bz;
        private String photo;
        private String lastedittime;
        private String edittag;
        /// <summary>
        /// One-shot key that a caller can preset through the NewID setter. The NewID getter returns
        /// it once and resets it to null, so the read after that goes back to the database key
        /// source.
        /// </summary>
        private String newid=null;
        #endregion
        /// <summary>
        /// Raised by ProcessException with the exception message and a short operation text. The
        /// constructor subscribes OnFireBusinessError, so by default the event has a handler when
        /// an error is reported.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Starts as true, so QueryByCondition assigns column captions unless a caller turns
		/// IsShowChineseColumnName off first.
		/// </summary>
		private bool bChinese=true;
        /// <summary>
        /// 构造缺省业务对象
        /// </summary>
	    public DefaultZKaEmployeeBO() {
            //业务出错事件及其处理
            FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);	    
	    }
        /// <summary>
        /// 出错处理
        /// </summary>
        protected void ProcessException(string strOperateInfo,string strErrMsg) {
            // Every catch block in this class ends up here. The catch blocks do not rethrow, so
            // apart from whatever the event handlers do, a failed operation reaches its caller
            // only through the method's return value.
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }
        /// <summary>
        /// 数值字段转为SQL数值文本
        /// </summary>
        private static string ToSqlNumber(string value) {
            // Normalises a numeric column value before it is placed unquoted into SQL. Surrounding
            // blanks, a sign, a decimal point and group separators are accepted in invariant
            // format, and the value is printed back without separators: " 1,250.50 " becomes
            // "1250.50" and "-3" stays "-3". Text such as "abc" or "1.5.2" throws FormatException,
            // and a value beyond decimal's range throws OverflowException; the calling Update or
            // Insert catches either one and abandons the whole statement. Callers check for null
            // and blank first, because Trim on null would throw.
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// 业务出错处理函数
        /// </summary>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) {
            // Default handler: writes only the exception message through
            // etier.business.Log.AddLog. The operation text carried in the same event args is not
            // written to the log here.
            etier.business.Log.AddLog(e.ErrMsg);
			//本地系统调职。子类自由重写
        }            
	    #region "字段属性设置、取值构件..."
        /// <summary>
        /// EMPNO(String):工号&lt;br&gt;
	    /// 关联字段:Employee.EMPNO
        /// </summary>
	    public String EMPNO{
		    // EMPNO is the primary key. Retrieve, Update and Delete find the row by it, IDValue is
		    // an alias for it, and Insert replaces whatever it holds with the value read from
		    // NewID.
		    set{empno=value;}
		    get{return empno;}
        }
        /// <summary>
        /// EMPNO2(String):卡号空:没开卡
	    /// 关联字段:Employee.EMPNO2
        /// </summary>
	    public String EMPNO2{
		    set{empno2=value;}
		    get{return empno2;}
        }
        /// <summary>
        /// PXNO(String):培训号
	    /// 关联字段:Employee.PXNO
        /// </summary>
	    public String PXNO{
		    set{pxno=value;}
		    get{return pxno;}
        }
        /// <summary>
        /// CARDXLH(String):ic卡序列号
	    /// 关联字段:Employee.CARDXLH
        /// </summary>
	    public String CARDXLH{
		    set{cardxlh=value;}
		    get{return cardxlh;}
        }
        /// <summary>
        /// CARDKH(String)
	    /// 关联字段:Employee.CARDKH
        /// </summary>
	    public String CARDKH{
		    set{cardkh=value;}
		    get{return cardkh;}
        }
        /// <summary>
        /// CARDBY(String)
	    /// 关联字段:Employee.CARDBY
        /// </summary>
	    public String CARDBY{
		    set{cardby=value;}
		    get{return cardby;}
        }
        /// <summary>
        /// ISSENDCARD(String)
	    /// 关联字段:Employee.ISSENDCARD
        /// </summary>
	    public String ISSENDCARD{
		    set{issendcard=value;}
		    get{return issendcard;}
        }
        /// <summary>
        /// CARDVALIDTIME(String):卡有效期10年
	    /// 关联字段:Employee.CARDVALIDTIME
        /// </summary>
	    public String CARDVALIDTIME{
		    set{cardvalidtime=value;}
		    get{return cardvalidtime;}
        }
        /// <summary>
        /// ISCARDZX(String):卡是否注消.1为注消无效
	    /// 关联字段:Employee.ISCARDZX
        /// </summary>
	    public String ISCARDZX{
		    set{iscardzx=value;}
		    get{return iscardzx;}
        }
        /// <summary>
        /// ISCARDZXTIME(String)
	    /// 关联字段:Employee.ISCARDZXTIME
        /// </summary>
	    public String ISCARDZXTIME{
		    set{iscardzxtime=value;}
		    get{return iscardzxtime;}
        }
        /// <summary>
        /// ICCARDTYPE(Int32?):0是员工卡
	    /// 关联字段:Employee.ICCARDTYPE
        /// </summary>
	    public String ICCARDTYPE{
		    // Stored as text like every other column, but ICCARDTYPE is one of the numeric
		    // columns. Update and Insert write it unquoted through ToSqlNumber and leave it out
		    // entirely when it is null or blank.
		    set{iccardtype=value;}
		    get{return iccardtype;}
        }
        /// <summary>
        /// XM(String)
	    /// 关联字段:Employee.XM
        /// </summary>
	    public String XM{
		    set{xm=value;}
		    get{return xm;}
        }
        /// <summary>
        /// XB(String)
	    /// 关联字段:Employee.XB
        /// </summary>
	    public String XB{
		    set{xb=value;}
		    get{return xb;}
        }
        /// <summary>
        /// DEPTNO(Int32?)
	    /// 关联字段:Employee.DEPTNO
        /// </summary>
	    public String DEPTNO{
		    // Also numeric. A non-blank DEPTNO must parse as a decimal, otherwise Update or Insert
		    // fails with the parse error and nothing is written.
		    set{deptno=value;}
		    get{return deptno;}
        }
        /// <summary>
        /// X1(String)
	    /// 关联字段:Employee.X1
        /// </summary>
	    public String X1{
		    set{x1=value;}
		    get{return x1;}
        }
        /// <summary>
        /// X2(String)
	    /// 关联字段:Employee.X2
        /// </summary>
	    public String X2{
		    set{x2=value;}
		    get{return x2;}
        }
        /// <summary>
        /// X3(String)
	    /// 关联字段:Employee.X3
        /// </summary>
	    public String X3{
		    set{x3=value;}
		    get{return x3;}
        }
        /// <summary>
        /// X4(String)
	    /// 关联字段:Employee.X4
        /// </summary>
	    public String X4{
		    set{x4=value;}
		    get{return x4;}
        }
        /// <summary>
        /// X5(String)
	    /// 关联字段:Employee.X5
        /// </summary>
	    public String X5{
		    set{x5=value;}
		    get{return x5;}
        }
        /// <summary>
        /// X6(String)
	    /// 关联字段:Employee.X6
        /// </summary>
	    public String X6{
		    set{x6=value;}
		    get{return x6;}
        }
        /// <summary>
        /// X7(String)
	    /// 关联字段:Employee.X7
        /// </summary>
	    public String X7{
		    set{x7=value;}
		    get{return x7;}
        }
        /// <summary>
        /// X8(String)
	    /// 关联字段:Employee.X8
        /// </summary>
	    public String X8{
		    set{x8=value;}
		    get{return x8;}
        }
        /// <summary>
        /// X9(String)
	    /// 关联字段:Employee.X9
        /// </summary>
	    public String X9{
		    set{x9=value;}
		    get{return x9;}
        }
        /// <summary>
        /// MZ(String):0001:汉1
	    /// 关联字段:Employee.MZ
        /// </summary>
	    public String MZ{
		    set{mz=value;}
		    get{return mz;}
        }
        /// <summary>
        /// PARTGROUP(String):组件1 　0002:组件2
	    /// 关联字段:Employee.PARTGROUP
        /// </summary>
	    public String PARTGROUP{
		    set{partgroup=value;}
		    get{return partgroup;}
        }
        /// <summary>
        /// EDUCATION(String):0001:初中及以下
	    /// 关联字段:Employee.EDUCATION
        /// </summary>
	    public String EDUCATION{
		    set{education=value;}
		    get{return education;}
        }
        /// <summary>
        /// ZWNAME(String)
	    /// 关联字段:Employee.ZWNAME
        /// </summary>
	    public String ZWNAME{
		    set{zwname=value;}
		    get{return zwname;}
        }
        /// <summary>
        /// SFZ(String):0001:身份证
	    /// 关联字段:Employee.SFZ
        /// </summary>
	    public String SFZ{
		    set{sfz=value;}
		    get{return sfz;}
        }
        /// <summary>
        /// MOBILNUM(String)
	    /// 关联字段:Employee.MOBILNUM
        /// </summary>
	    public String MOBILNUM{
		    set{mobilnum=value;}
		    get{return mobilnum;}
        }
        /// <summary>
        /// LXDH(String)
	    /// 关联字段:Employee.LXDH
        /// </summary>
	    public String LXDH{
		    set{lxdh=value;}
		    get{return lxdh;}
        }
        /// <summary>
        /// JTZZ(String):0001:xxx家庭
	    /// 关联字段:Employee.JTZZ
        /// </summary>
	    public String JTZZ{
		    set{jtzz=value;}
		    get{return jtzz;}
        }
        /// <summary>
        /// ZZDZ(String)
	    /// 关联字段:Employee.ZZDZ
        /// </summary>
	    public String ZZDZ{
		    set{zzdz=value;}
		    get{return zzdz;}
        }
        /// <summary>
        /// RZSJ(String)入职时间
	    /// 关联字段:Employee.RZSJ
        /// </summary>
	    public String RZSJ{
		    set{rzsj=value;}
		    get{return rzsj;}
        }
        /// <summary>
        /// LZSJ(String)
	    /// 关联字段:Employee.LZSJ
        /// </summary>
	    public String LZSJ{
		    set{lzsj=value;}
		    get{return lzsj;}
        }
        /// <summary>
        /// KQKSSJ(String):旷工开始时间(工作满一年开始旷工计算)
	    /// 关联字段:Employee.KQKSSJ
        /// </summary>
	    public String KQKSSJ{
		    set{kqkssj=value;}
		    get{return kqkssj;}
        }
        /// <summary>
        /// YGLB(String):00:月薪 　14:临时
	    /// 关联字段:Employee.YGLB
        /// </summary>
	    public String YGLB{
		    set{yglb=value;}
		    get{return yglb;}
        }
        /// <summary>
        /// YGGZ(String)
	    /// 关联字段:Employee.YGGZ
        /// </summary>
	    public String YGGZ{
		    set{yggz=value;}
		    get{return yggz;}
        }
        /// <summary>
        /// ZZSF(Int32?)组织身份.0工程师 　1班组长 　2操作员 　3质检员 　9其他
	    /// 关联字段:Employee.ZZSF
        /// </summary>
	    public String ZZSF{
		    // Numeric in Update and Insert: written unquoted through ToSqlNumber, and omitted when
		    // null or blank.
		    set{zzsf=value;}
		    get{return zzsf;}
        }
        /// <summary>
        /// ZSLB(Int32?)   '1是正常上班.0是轮班
	    /// 关联字段:Employee.ZSLB
        /// </summary>
	    public String ZSLB{
		    // Numeric in Update and Insert: written unquoted through ToSqlNumber, and omitted when
		    // null or blank.
		    set{zslb=value;}
		    get{return zslb;}
        }
        /// <summary>
        /// KQLB(String)
	    /// 关联字段:Employee.KQLB
        /// </summary>
	    public String KQLB{
		    set{kqlb=value;}
		    get{return kqlb;}
        }
        /// <summary>
        /// MJALLOW(String)
	    /// 关联字段:Employee.MJALLOW
        /// </summary>
	    public String MJALLOW{
		    set{mjallow=value;}
		    get{return mjallow;}
        }
        /// <summary>
        /// MJPW(String)
	    /// 关联字段:Employee.MJPW
        /// </summary>
	    public String MJPW{
		    set{mjpw=value;}
		    get{return mjpw;}
        }
        /// <summary>
        /// USRNAME(String):WOA密要登陆usrname
	    /// 关联字段:Employee.USRNAME
        /// </summary>
	    public String USRNAME{
		    set{usrname=value;}
		    get{return usrname;}
        }
        /// <summary>
        /// USRPW(String):WOA用户口令
	    /// 关联字段:Employee.USRPW
        /// </summary>
	    public String USRPW{
		    set{usrpw=value;}
		    get{return usrpw;}
        }
        /// <summary>
        /// USRADNAME(String):AD用户名
	    /// 关联字段:Employee.USRADNAME
        /// </summary>
	    public String USRADNAME{
		    set{usradname=value;}
		    get{return usradname;}
        }
        /// <summary>
        /// USRADPW(String):AD口令
	    /// 关联字段:Employee.USRADPW
        /// </summary>
	    public String USRADPW{
		    set{usradpw=value;}
		    get{return usradpw;}
        }
        /// <summary>
        /// ROLNAME(String):WOA用户角色
	    /// 关联字段:Employee.ROLNAME
        /// </summary>
	    public String ROLNAME{
		    set{rolname=value;}
		    get{return rolname;}
        }
        /// <summary>
        /// QXFW(String)
	    /// 关联字段:Employee.QXFW
        /// </summary>
	    public String QXFW{
		    set{qxfw=value;}
		    get{return qxfw;}
        }
        /// <summary>
        /// ZHYXZT(String)
	    /// 关联字段:Employee.ZHYXZT
        /// </summary>
	    public String ZHYXZT{
		    set{zhyxzt=value;}
		    get{return zhyxzt;}
        }
        /// <summary>
        /// BZ(Int32?):1无效
	    /// 关联字段:Employee.BZ
        /// </summary>
	    public String BZ{
		    // Numeric in Update and Insert, so a blank value here leaves the stored value as it is
		    // instead of clearing it.
		    set{bz=value;}
		    get{return bz;}
        }
        /// <summary>
        /// PHOTO(Int32?):照片
	    /// 关联字段:Employee.PHOTO
        /// </summary>
	    public String PHOTO{
		    // Numeric in Update and Insert as well. The value must parse as a decimal, because it
		    // is written without quotes.
		    set{photo=value;}
		    get{return photo;}
        }
        /// <summary>
        /// LASTEDITTIME(String):时间戳
	    /// 关联字段:Employee.LASTEDITTIME
        /// </summary>
	    public String LASTEDITTIME{
		    set{lastedittime=value;}
		    get{return lastedittime;}
        }
        /// <summary>
        /// EDITTAG(String):I.插入 M.修改  D.删除
	    /// 关联字段:Employee.EDITTAG
        /// </summary>
	    public String EDITTAG{
		    set{edittag=value;}
		    get{return edittag;}
        }
		/// <summary>
		/// Affects only the caption loop in QueryByCondition. Retrieve and all of the write methods
		/// ignore this flag.
		/// </summary>
		public bool IsShowChineseColumnName {set{bChinese=value;} get{return bChinese;}}

        /// <summary>
        /// 主键值属性
        /// </summary>
        public string IDValue
        {
            // Alias for EMPNO. UpdateRows sets it before each call to Delete, and Insert clears
            // EMPNO through it when the insert fails.
            set { EMPNO = value; }
            get { return EMPNO; }
        }

        /// <summary>
        /// 获取新记录Id
        /// </summary>
        public virtual string NewID
        {
            // Presetting a key here makes the next Insert use that key instead of one generated
            // through GetNewId.
            set {newid=value;}
            get {
                // A preset key is handed out only once. For example, after NewID = "E100" the
                // first read returns "E100" and clears the field, and the second read asks
                // GetNewId for a fresh key.
                if (newid==null){
                    // With nothing preset, each read makes its own GetNewId call for the Employee
                    // table. A caller that needs the same key twice should read NewID once and
                    // keep the value.
                    return ABusinessParams.BusinessParams.BeldeViaDBAccess.GetNewId("Employee");                                 
                }else{
                    string idvalue=newid;
                    // Clearing the field before returning keeps a preset key from being reused by
                    // a second Insert on the same object.
                    newid=null;
                    return idvalue;
                }
            }
        }
	    #endregion

        /// <summary>
        /// 根据条件检索记录到DataView
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere) {            
            // Stays null if the query itself throws, and null is what the caller then receives.
            DataView dvResult = null;
            try{
                // This column list fixes the layout of the returned view. Retrieve repeats the
                // same list and reads the result by position, so the two lists must change
                // together.
                String sql="SELECT EMPNO,EMPNO2,PXNO,CARDXLH,CARDKH,CARDBY,ISSENDCARD,CARDVALIDTIME,ISCARDZX,ISCARDZXTIME,ICCARDTYPE,XM,XB,DEPTNO,X1,X2,X3,X4,X5,X6,X7,X8,X9,MZ,PARTGROUP,EDUCATION,ZWNAME,SFZ,MOBILNUM,LXDH,JTZZ,ZZDZ,RZSJ,LZSJ,KQKSSJ,YGLB,YGGZ,ZZSF,ZSLB,KQLB,MJALLOW,MJPW,USRNAME,USRPW,USRADNAME,USRADPW,ROLNAME,QXFW,ZHYXZT,BZ,PHOTO,LASTEDITTIME,EDITTAG FROM Employee";
                // strWhere is appended verbatim after WHERE, so it must already be complete SQL
                // with its literals escaped. Null or empty returns every row of the table.
                if (strWhere != null && strWhere.Length > 0) {
                    sql += " WHERE " + strWhere;
                }
                dvResult = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryDataView(sql, "Employee");
                // Each caption is set to the column's own name. DataColumnCollection returns null
                // for a name it does not have, and the Caption access would then throw, so any
                // column renamed in the SELECT must be renamed here too. Because dvResult is
                // already assigned at that point, such a failure is reported but the view is still
                // returned.
                if (this.IsShowChineseColumnName) {
                    dvResult.Table.Columns["EMPNO"].Caption = "EMPNO";
                    dvResult.Table.Columns["EMPNO2"].Caption = "EMPNO2";
                    dvResult.Table.Columns["PXNO"].Caption = "PXNO";
                    dvResult.Table.Columns["CARDXLH"].Caption = "CARDXLH";
                    dvResult.Table.Columns["CARDKH"].Caption = "CARDKH";
                    dvResult.Table.Columns["CARDBY"].Caption = "CARDBY";
                    dvResult.Table.Columns["ISSENDCARD"].Caption = "ISSENDCARD";
                    dvResult.Table.Columns["CARDVALIDTIME"].Caption = "CARDVALIDTIME";
                    dvResult.Table.Columns["ISCARDZX"].Caption = "ISCARDZX";
                    dvResult.Table.Columns["ISCARDZXTIME"].Caption = "ISCARDZXTIME";
                    dvResult.Table.Columns["ICCARDTYPE"].Caption = "ICCARDTYPE";
                    dvResult.Table.Columns["XM"].Caption = "XM";
                    dvResult.Table.Columns["XB"].Caption = "XB";
                    dvResult.Table.Columns["DEPTNO"].Caption = "DEPTNO";
                    dvResult.Table.Columns["X1"].Caption = "X1";
                    dvResult.Table.Columns["X2"].Caption = "X2";
                    dvResult.Table.Columns["X3"].Caption = "X3";
                    dvResult.Table.Columns["X4"].Caption = "X4";
                    dvResult.Table.Columns["X5"].Caption = "X5";
                    dvResult.Table.Columns["X6"].Caption = "X6";
                    dvResult.Table.Columns["X7"].Caption = "X7";
                    dvResult.Table.Columns["X8"].Caption = "X8";
                    dvResult.Table.Columns["X9"].Caption = "X9";
                    dvResult.Table.Columns["MZ"].Caption = "MZ";
                    dvResult.Table.Columns["PARTGROUP"].Caption = "PARTGROUP";
                    dvResult.Table.Columns["EDUCATION"].Caption = "EDUCATION";
                    dvResult.Table.Columns["ZWNAME"].Caption = "ZWNAME";
                    dvResult.Table.Columns["SFZ"].Caption = "SFZ";
                    dvResult.Table.Columns["MOBILNUM"].Caption = "MOBILNUM";
                    dvResult.Table.Columns["LXDH"].Caption = "LXDH";
                    dvResult.Table.Columns["JTZZ"].Caption = "JTZZ";
                    dvResult.Table.Columns["ZZDZ"].Caption = "ZZDZ";
                    dvResult.Table.Columns["RZSJ"].Caption = "RZSJ";
                    dvResult.Table.Columns["LZSJ"].Caption = "LZSJ";
                    dvResult.Table.Columns["KQKSSJ"].Caption = "KQKSSJ";
                    dvResult.Table.Columns["YGLB"].Caption = "YGLB";
                    dvResult.Table.Columns["YGGZ"].Caption = "YGGZ";
                    dvResult.Table.Columns["ZZSF"].Caption = "ZZSF";
                    dvResult.Table.Columns["ZSLB"].Caption = "ZSLB";
                    dvResult.Table.Columns["KQLB"].Caption = "KQLB";
                    dvResult.Table.Columns["MJALLOW"].Caption = "MJALLOW";
                    dvResult.Table.Columns["MJPW"].Caption = "MJPW";
                    dvResult.Table.Columns["USRNAME"].Caption = "USRNAME";
                    dvResult.Table.Columns["USRPW"].Caption = "USRPW";
                    dvResult.Table.Columns["USRADNAME"].Caption = "USRADNAME";
                    dvResult.Table.Columns["USRADPW"].Caption = "USRADPW";
                    dvResult.Table.Columns["ROLNAME"].Caption = "ROLNAME";
                    dvResult.Table.Columns["QXFW"].Caption = "QXFW";
                    dvResult.Table.Columns["ZHYXZT"].Caption = "ZHYXZT";
                    dvResult.Table.Columns["BZ"].Caption = "BZ";
                    dvResult.Table.Columns["PHOTO"].Caption = "PHOTO";
                    dvResult.Table.Columns["LASTEDITTIME"].Caption = "LASTEDITTIME";
                    dvResult.Table.Columns["EDITTAG"].Caption = "EDITTAG";
                }
            }catch(Exception e){
                ProcessException("检索数据集失败",e.Message);
            }
            // Null after a failed query. Otherwise this is the view, with captions set when the
            // flag is on.
            return dvResult;
        }

        /// <summary>
        /// 根据主键检索记录
        /// </summary>
        public virtual bool Retrieve() {
            // Stays false when no row matches EMPNO or when the query throws. When no row matches,
            // the properties keep their previous values.
            bool bResult = false;
            try{
                // Reads the row whose key equals the current EMPNO, so set EMPNO or IDValue before
                // calling. The key passes through StringConvert.ToSqlString before it is placed
                // between the quotes.
                String sql="SELECT EMPNO,EMPNO2,PXNO,CARDXLH,CARDKH,CARDBY,ISSENDCARD,CARDVALIDTIME,ISCARDZX,ISCARDZXTIME,ICCARDTYPE,XM,XB,DEPTNO,X1,X2,X3,X4,X5,X6,X7,X8,X9,MZ,PARTGROUP,EDUCATION,ZWNAME,SFZ,MOBILNUM,LXDH,JTZZ,ZZDZ,RZSJ,LZSJ,KQKSSJ,YGLB,YGGZ,ZZSF,ZSLB,KQLB,MJALLOW,MJPW,USRNAME,USRPW,USRADNAME,USRADPW,ROLNAME,QXFW,ZHYXZT,BZ,PHOTO,LASTEDITTIME,EDITTAG FROM Employee WHERE EMPNO='"+etier.util.StringConvert.ToSqlString(EMPNO)+"'";
                object[] objs=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(sql);
                // A null array is treated as "no such employee" and leaves bResult false.
                if (objs!=null){
                    // Values are copied by position, from index 0 for EMPNO to index 52 for
                    // EDITTAG, matching the SELECT list. A database NULL that arrives as DBNull
                    // becomes an empty string. After a Retrieve the text properties are therefore
                    // non-null, and a following Update writes every one of them back, blanks
                    // included, as ''.
                    EMPNO = objs[0].ToString();
                    EMPNO2 = objs[1].ToString();
                    PXNO = objs[2].ToString();
                    CARDXLH = objs[3].ToString();
                    CARDKH = objs[4].ToString();
                    CARDBY = objs[5].ToString();
                    ISSENDCARD = objs[6].ToString();
                    CARDVALIDTIME = objs[7].ToString();
                    ISCARDZX = objs[8].ToString();
                    ISCARDZXTIME = objs[9].ToString();
                    ICCARDTYPE = objs[10].ToString();
                    XM = objs[11].ToString();
                    XB = objs[12].ToString();
                    DEPTNO = objs[13].ToString();
                    X1 = objs[14].ToString();
                    X2 = objs[15].ToString();
                    X3 = objs[16].ToString();
                    X4 = objs[17].ToString();
                    X5 = objs[18].ToString();
                    X6 = objs[19].ToString();
                    X7 = objs[20].ToString();
                    X8 = objs[21].ToString();
                    X9 = objs[22].ToString();
                    MZ = objs[23].ToString();
                    PARTGROUP = objs[24].ToString();
                    EDUCATION = objs[25].ToString();
                    ZWNAME = objs[26].ToString();
                    SFZ = objs[27].ToString();
                    MOBILNUM = objs[28].ToString();
                    LXDH = objs[29].ToString();
                    JTZZ = objs[30].ToString();
                    ZZDZ = objs[31].ToString();
                    RZSJ = objs[32].ToString();
                    LZSJ = objs[33].ToString();
                    KQKSSJ = objs[34].ToString();
                    YGLB = objs[35].ToString();
                    YGGZ = objs[36].ToString();
                    ZZSF = objs[37].ToString();
                    ZSLB = objs[38].ToString();
                    KQLB = objs[39].ToString();
                    MJALLOW = objs[40].ToString();
                    MJPW = objs[41].ToString();
                    USRNAME = objs[42].ToString();
                    USRPW = objs[43].ToString();
                    USRADNAME = objs[44].ToString();
                    USRADPW = objs[45].ToString();
                    ROLNAME = objs[46].ToString();
                    QXFW = objs[47].ToString();
                    ZHYXZT = objs[48].ToString();
                    BZ = objs[49].ToString();
                    PHOTO = objs[50].ToString();
                    LASTEDITTIME = objs[51].ToString();
                    EDITTAG = objs[52].ToString();
                    // Set only after all 53 values have been copied, so true means the object now
                    // mirrors the stored row.
                    bResult=true;
                }
            }catch(Exception e){
                ProcessException("检索单条记录失败",e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// 根据条件查询符合条件的记录数
        /// </summary>
        public virtual int GetCountByCondition(string strWhere) {
            // -1 marks a failed query or a missing result row, which keeps it distinct from a real
            // count of 0.
            int count = -1;
            try{
                // Follows the same verbatim WHERE rule as QueryByCondition. Null or empty counts
                // the whole table.
                string sql = "SELECT COUNT(*) FROM Employee";
                if (strWhere != null && strWhere.Length > 0) {
                    sql += " WHERE " + strWhere;
                }
                object[] objs=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(sql);
                if (objs!=null){
                    // The first value is converted through its string form: a count of 42 becomes
                    // "42" and then 42.
                    count =Convert.ToInt32(objs[0].ToString());
                }
            }catch(Exception e){
                ProcessException("根据条件查询记录数失败",e.Message);
            }
            return count;
        }

        /// <summary>
        /// 删除单条记录
        /// </summary>
        public virtual bool Delete() {
            // Without a key the method returns false at once, without touching the database or
            // raising FireBusinessError.
            bool bResult = false;
            // Only null and zero length are rejected. Unlike Update, this check does not trim, so
            // a key made only of spaces is still sent as the delete key.
            if (EMPNO!=null &&EMPNO.Length>0){
                try{
                    String sql="DELETE FROM Employee WHERE EMPNO='"+etier.util.StringConvert.ToSqlString(EMPNO)+"'";
                    // The affected-row count is not checked, so a key that matches no row still
                    // makes Delete return true.
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                    bResult=true;
                }catch(Exception e){
                    ProcessException("删除记录失败",e.Message);
                }
            }
            return bResult;
        }

        /// <summary>
        /// 根据条件删除记录，谨慎使用
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere){	
            bool bResult = false;
            try{
                string sql = "DELETE FROM Employee";
                if (strWhere != null && strWhere.Length > 0) {
                    sql += " WHERE " + strWhere;
                }
                // With a null or empty strWhere the statement has no WHERE clause and removes
                // every Employee row.
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                bResult = true;
            }catch(Exception e){
                ProcessException("根据条件删除记录失败",e.Message);
            }
            // True whenever the statement ran without an exception, whether or not any row
            // matched.
            return bResult;
        }

        /// <summary>
        /// 修改单条记录
        /// </summary>
        public virtual bool Update() {
            // Becomes true only when the UPDATE ran without error, or, for a blank key, when
            // Insert succeeded.
            bool bResult = false;
            // A null, empty or all-space key means a new record. Control then passes to Insert in
            // the else branch, which assigns the key itself.
            if (EMPNO!=null &&EMPNO.Trim().Length>0){
                try{
                string sql = "UPDATE Employee SET ";
                // EMPNO is always non-null inside this branch, so it is always the first SET item
                // and every later column can start with a comma. The key is simply set to its own
                // value.
                if (this.EMPNO != null) {
                                   sql += "EMPNO='" + etier.util.StringConvert.ToSqlString(EMPNO)+"'";                }

                // Text columns are included only when non-null. A null value leaves the stored
                // value alone, while an empty string overwrites it with ''.
                if (this.EMPNO2 != null) {
                    sql += ",";                   sql += "EMPNO2='" + etier.util.StringConvert.ToSqlString(EMPNO2)+"'";                }

                if (this.PXNO != null) {
                    sql += ",";                   sql += "PXNO='" + etier.util.StringConvert.ToSqlString(PXNO)+"'";                }

                if (this.CARDXLH != null) {
                    sql += ",";                   sql += "CARDXLH='" + etier.util.StringConvert.ToSqlString(CARDXLH)+"'";                }

                if (this.CARDKH != null) {
                    sql += ",";                   sql += "CARDKH='" + etier.util.StringConvert.ToSqlString(CARDKH)+"'";                }

                if (this.CARDBY != null) {
                    sql += ",";                   sql += "CARDBY='" + etier.util.StringConvert.ToSqlString(CARDBY)+"'";                }

                if (this.ISSENDCARD != null) {
                    sql += ",";                   sql += "ISSENDCARD='" + etier.util.StringConvert.ToSqlString(ISSENDCARD)+"'";                }

                if (this.CARDVALIDTIME != null) {
                    sql += ",";                   sql += "CARDVALIDTIME='" + etier.util.StringConvert.ToSqlString(CARDVALIDTIME)+"'";                }

                if (this.ISCARDZX != null) {
                    sql += ",";                   sql += "ISCARDZX='" + etier.util.StringConvert.ToSqlString(ISCARDZX)+"'";                }

                if (this.ISCARDZXTIME != null) {
                    sql += ",";                   sql += "ISCARDZXTIME='" + etier.util.StringConvert.ToSqlString(ISCARDZXTIME)+"'";                }

                // Numeric column: skipped when null or blank, which means Update cannot clear it.
                // Otherwise it is written unquoted after ToSqlNumber, e.g. " 2 " becomes 2.
                if (this.ICCARDTYPE != null && ICCARDTYPE.Trim().Length>0) {
                    sql += ",";                   sql += "ICCARDTYPE=" + ToSqlNumber(ICCARDTYPE);
                }

                if (this.XM != null) {
                    sql += ",";                   sql += "XM='" + etier.util.StringConvert.ToSqlString(XM)+"'";                }

                if (this.XB != null) {
                    sql += ",";                   sql += "XB='" + etier.util.StringConvert.ToSqlString(XB)+"'";                }

                if (this.DEPTNO != null && DEPTNO.Trim().Length>0) {
                    sql += ",";                   sql += "DEPTNO=" + ToSqlNumber(DEPTNO);
                }

                if (this.X1 != null) {
                    sql += ",";                   sql += "X1='" + etier.util.StringConvert.ToSqlString(X1)+"'";                }

                if (this.X2 != null) {
                    sql += ",";                   sql += "X2='" + etier.util.StringConvert.ToSqlString(X2)+"'";                }

                if (this.X3 != null) {
                    sql += ",";                   sql += "X3='" + etier.util.StringConvert.ToSqlString(X3)+"'";                }

                if (this.X4 != null) {
                    sql += ",";                   sql += "X4='" + etier.util.StringConvert.ToSqlString(X4)+"'";                }

                if (this.X5 != null) {
                    sql += ",";                   sql += "X5='" + etier.util.StringConvert.ToSqlString(X5)+"'";                }

                if (this.X6 != null) {
                    sql += ",";                   sql += "X6='" + etier.util.StringConvert.ToSqlString(X6)+"'";                }

                if (this.X7 != null) {
                    sql += ",";                   sql += "X7='" + etier.util.StringConvert.ToSqlString(X7)+"'";                }

                if (this.X8 != null) {
                    sql += ",";                   sql += "X8='" + etier.util.StringConvert.ToSqlString(X8)+"'";                }

                if (this.X9 != null) {
                    sql += ",";                   sql += "X9='" + etier.util.StringConvert.ToSqlString(X9)+"'";                }

                if (this.MZ != null) {
                    sql += ",";                   sql += "MZ='" + etier.util.StringConvert.ToSqlString(MZ)+"'";                }

                if (this.PARTGROUP != null) {
                    sql += ",";                   sql += "PARTGROUP='" + etier.util.StringConvert.ToSqlString(PARTGROUP)+"'";                }

                if (this.EDUCATION != null) {
                    sql += ",";                   sql += "EDUCATION='" + etier.util.StringConvert.ToSqlString(EDUCATION)+"'";                }

                if (this.ZWNAME != null) {
                    sql += ",";                   sql += "ZWNAME='" + etier.util.StringConvert.ToSqlString(ZWNAME)+"'";                }

                if (this.SFZ != null) {
                    sql += ",";                   sql += "SFZ='" + etier.util.StringConvert.ToSqlString(SFZ)+"'";                }

                if (this.MOBILNUM != null) {
                    sql += ",";                   sql += "MOBILNUM='" + etier.util.StringConvert.ToSqlString(MOBILNUM)+"'";                }

                if (this.LXDH != null) {
                    sql += ",";                   sql += "LXDH='" + etier.util.StringConvert.ToSqlString(LXDH)+"'";                }

                if (this.JTZZ != null) {
                    sql += ",";                   sql += "JTZZ='" + etier.util.StringConvert.ToSqlString(JTZZ)+"'";                }

                if (this.ZZDZ != null) {
                    sql += ",";                   sql += "ZZDZ='" + etier.util.StringConvert.ToSqlString(ZZDZ)+"'";                }

                if (this.RZSJ != null) {
                    sql += ",";                   sql += "RZSJ='" + etier.util.StringConvert.ToSqlString(RZSJ)+"'";                }

                if (this.LZSJ != null) {
                    sql += ",";                   sql += "LZSJ='" + etier.util.StringConvert.ToSqlString(LZSJ)+"'";                }

                if (this.KQKSSJ != null) {
                    sql += ",";                   sql += "KQKSSJ='" + etier.util.StringConvert.ToSqlString(KQKSSJ)+"'";                }

                if (this.YGLB != null) {
                    sql += ",";                   sql += "YGLB='" + etier.util.StringConvert.ToSqlString(YGLB)+"'";                }

                if (this.YGGZ != null) {
                    sql += ",";                   sql += "YGGZ='" + etier.util.StringConvert.ToSqlString(YGGZ)+"'";                }

                if (this.ZZSF != null && ZZSF.Trim().Length>0) {
                    sql += ",";                   sql += "ZZSF=" + ToSqlNumber(ZZSF);
                }

                if (this.ZSLB != null && ZSLB.Trim().Length>0) {
                    sql += ",";                   sql += "ZSLB=" + ToSqlNumber(ZSLB);
                }

                if (this.KQLB != null) {
                    sql += ",";                   sql += "KQLB='" + etier.util.StringConvert.ToSqlString(KQLB)+"'";                }

                if (this.MJALLOW != null) {
                    sql += ",";                   sql += "MJALLOW='" + etier.util.StringConvert.ToSqlString(MJALLOW)+"'";                }

                if (this.MJPW != null) {
                    sql += ",";                   sql += "MJPW='" + etier.util.StringConvert.ToSqlString(MJPW)+"'";                }

                if (this.USRNAME != null) {
                    sql += ",";                   sql += "USRNAME='" + etier.util.StringConvert.ToSqlString(USRNAME)+"'";                }

                if (this.USRPW != null) {
                    sql += ",";                   sql += "USRPW='" + etier.util.StringConvert.ToSqlString(USRPW)+"'";                }

                if (this.USRADNAME != null) {
                    sql += ",";                   sql += "USRADNAME='" + etier.util.StringConvert.ToSqlString(USRADNAME)+"'";                }

                if (this.USRADPW != null) {
                    sql += ",";                   sql += "USRADPW='" + etier.util.StringConvert.ToSqlString(USRADPW)+"'";                }

                if (this.ROLNAME != null) {
                    sql += ",";                   sql += "ROLNAME='" + etier.util.StringConvert.ToSqlString(ROLNAME)+"'";                }

                if (this.QXFW != null) {
                    sql += ",";                   sql += "QXFW='" + etier.util.StringConvert.ToSqlString(QXFW)+"'";                }

                if (this.ZHYXZT != null) {
                    sql += ",";                   sql += "ZHYXZT='" + etier.util.StringConvert.ToSqlString(ZHYXZT)+"'";                }

                if (this.BZ != null && BZ.Trim().Length>0) {
                    sql += ",";                   sql += "BZ=" + ToSqlNumber(BZ);
                }

                if (this.PHOTO != null && PHOTO.Trim().Length>0) {
                    sql += ",";                   sql += "PHOTO=" + ToSqlNumber(PHOTO);
                }

                if (this.LASTEDITTIME != null) {
                    sql += ",";                   sql += "LASTEDITTIME='" + etier.util.StringConvert.ToSqlString(LASTEDITTIME)+"'";                }

                if (this.EDITTAG != null) {
                    sql += ",";                   sql += "EDITTAG='" + etier.util.StringConvert.ToSqlString(EDITTAG)+"'";                }

                // Example: with EMPNO "E1", XB "F", DEPTNO " 3 " and every other property null,
                // the final text is UPDATE Employee SET EMPNO='E1',XB='F',DEPTNO=3 WHERE
                // EMPNO='E1'.
                sql += " WHERE EMPNO='"+etier.util.StringConvert.ToSqlString(EMPNO)+"'";
                    // The statement runs once and its row count is ignored, so updating a key that
                    // is not in the table still returns true.
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                    bResult=true;
                }catch(Exception e){
                    ProcessException("更新记录失败",e.Message);
                }
            }else{
                // Insert replaces EMPNO with NewID, so after this call EMPNO holds the new key, or
                // null if the insert failed.
                bResult=Insert();
            }
            return bResult;
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        public virtual bool UpdateRows(DataView dv) {
            bool bResult = false;
            try {
                // Column list shared by the UPDATE and INSERT statements below. It takes the names
                // from ZKaEmployeeEnColumn.Columns, in that order, that also exist in the view's
                // table, and leaves out EMPNO, which acts as the key and is written separately.
                ArrayList columns = new ArrayList();
                for (int i = 0; i < ZKaEmployeeEnColumn.Columns.Length; i++) {
                    if (ZKaEmployeeEnColumn.Columns[i] != "EMPNO" && dv.Table.Columns[ZKaEmployeeEnColumn.Columns[i]] != null) {
                        columns.Add(ZKaEmployeeEnColumn.Columns[i]);
                    }
                }
                //启动事务，改进性能
                ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
                //修改数据
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                // Pass 1, modified rows: the view now shows only rows whose values changed. Each
                // one is written back with every listed column, not just the columns that changed.
                for (int i = 0; i < dv.Count; i++) {
                    // A row with a blank key has nothing to match in the WHERE clause, so it is
                    // skipped without an error.
                    if (dv[i]["EMPNO"].ToString().Trim().Length == 0) {
                        continue;
                    }
                    string sql = "UPDATE Employee SET ";
                    for (int j = 0; j < columns.Count; j++) {
                        if (j > 0) {
                            sql += ",";
                        }
                        // Blank or space-only cells become SQL NULL. All other values are trimmed
                        // and sent quoted, numeric columns included.
                        if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0) {
                            sql += columns[j] + "=null";
                        } else {
                            sql += columns[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
                        }
                    }
                    // The WHERE clause uses the row's current EMPNO, so a row whose key was itself
                    // edited is matched by the new key, not by the one it was loaded with.
                    sql += " WHERE EMPNO='" + etier.util.StringConvert.ToSqlString(dv[i]["EMPNO"].ToString()) + "'";
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                }
                //新增数据
                dv.RowStateFilter = DataViewRowState.Added;
                // Pass 2, added rows: keys are fetched in one batch sized to the number of added
                // rows, with keyvalues[i] paired with the i-th added row.
                if (dv.Count > 0) {
                    // 获取当前表新增数据的序列号值
                    String[] keyvalues = ABusinessParams.BusinessParams.BeldeViaDBAccess.GetNewIds("Employee", dv.Count);
                    //生成新增数据的insert语句并执行
                    for (int i=0;i<dv.Count;i++){
                        // EMPNO always heads the INSERT column list because it was left out of
                        // columns and is written first here.
                        string sql = "INSERT INTO Employee (EMPNO";
                        for (int j = 0; j < columns.Count; j++) {
                            sql+=",";
                            sql += columns[j];
                        }
                        // Only an empty key is filled in. A row that already has a key keeps it,
                        // and the value reserved for it in keyvalues goes unused. Assigning the
                        // key keeps the row in the Added filter, so index i still points at the
                        // same row, and the caller can read the generated key from the row
                        // afterwards.
                        if (dv[i]["EMPNO"].ToString().Length == 0) {
                            dv[i]["EMPNO"] = keyvalues[i];
                        }
                        
                        sql+=") VALUES ('"+etier.util.StringConvert.ToSqlString(dv[i]["EMPNO"].ToString())+"'";
                        for (int j = 0; j < columns.Count; j++) {
                            sql+=",";
                            // Follows the same blank-to-NULL rule as the update pass, but
                            // non-blank values are sent untrimmed here.
                            if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0) {
                                sql += "null";
                            }else{
                                sql+="'"+ etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) +"'";
                            }
                        }
                        
                        sql+=")";
                                                
                        ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                    }
                }                            
                //删除被删除的数据
                dv.RowStateFilter = DataViewRowState.Deleted;
                // Pass 3, deleted rows: under this filter the view returns each row's original
                // values, so EMPNO is the key the row had when it was loaded.
                for (int i=0; i<dv.Count ; i++){
                    // Going through IDValue and Delete reuses the single-row path, but it leaves
                    // this object's EMPNO set to the last key deleted.
                    IDValue = dv[i]["EMPNO"].ToString();
                    // Delete reports its own error and returns false. Throwing here turns that
                    // result into a rollback of every statement sent by all three passes.
                    if (!Delete()) throw new Exception("删除记录失败");                
                }
                
                //结束事务
                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                // Row states are reset only after the commit, so the next UpdateRows call does not
                // replay the same changes. On failure they stay pending and a retry sends them
                // again.
                dv.Table.AcceptChanges();
                bResult = true;
            } catch (Exception e) {
                // Ends the transaction without committing, and leaves the view's row states
                // unaccepted.
                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                ProcessException("更新多条记录失败",e.Message);
            }
            // Runs on both the success and the failure path, so the caller's view shows its
            // current rows again instead of the last filter used here.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return bResult;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        public virtual bool Insert() {
	        bool bResult=false;
            // The key always comes from NewID, which discards any EMPNO set beforehand. To insert
            // under a chosen key, assign it to NewID before calling.
            EMPNO = NewID;
            try{
	        // The column list and the VALUES list are built in parallel and joined at the end, so
	        // each included column adds exactly one item to each list.
	        string sql="INSERT INTO Employee(";
	        string values=") VALUES (";
                // EMPNO is the first item and has no leading comma. Every later item starts with
                // one.
                if (this.EMPNO != null) {
                    sql += "EMPNO";                    values+= "'" + etier.util.StringConvert.ToSqlString(EMPNO)+"'";                }

                // A null text column is left out of the statement, so the table's default or NULL
                // applies. An empty string is stored as ''.
                if (this.EMPNO2 != null) {
                    sql += ",";                     values += ",";                    sql += "EMPNO2";                    values+= "'" + etier.util.StringConvert.ToSqlString(EMPNO2)+"'";                }

                if (this.PXNO != null) {
                    sql += ",";                     values += ",";                    sql += "PXNO";                    values+= "'" + etier.util.StringConvert.ToSqlString(PXNO)+"'";                }

                if (this.CARDXLH != null) {
                    sql += ",";                     values += ",";                    sql += "CARDXLH";                    values+= "'" + etier.util.StringConvert.ToSqlString(CARDXLH)+"'";                }

                if (this.CARDKH != null) {
                    sql += ",";                     values += ",";                    sql += "CARDKH";                    values+= "'" + etier.util.StringConvert.ToSqlString(CARDKH)+"'";                }

                if (this.CARDBY != null) {
                    sql += ",";                     values += ",";                    sql += "CARDBY";                    values+= "'" + etier.util.StringConvert.ToSqlString(CARDBY)+"'";                }

                if (this.ISSENDCARD != null) {
                    sql += ",";                     values += ",";                    sql += "ISSENDCARD";                    values+= "'" + etier.util.StringConvert.ToSqlString(ISSENDCARD)+"'";                }

                if (this.CARDVALIDTIME != null) {
                    sql += ",";                     values += ",";                    sql += "CARDVALIDTIME";                    values+= "'" + etier.util.StringConvert.ToSqlString(CARDVALIDTIME)+"'";                }

                if (this.ISCARDZX != null) {
                    sql += ",";                     values += ",";                    sql += "ISCARDZX";                    values+= "'" + etier.util.StringConvert.ToSqlString(ISCARDZX)+"'";                }

                if (this.ISCARDZXTIME != null) {
                    sql += ",";                     values += ",";                    sql += "ISCARDZXTIME";                    values+= "'" + etier.util.StringConvert.ToSqlString(ISCARDZXTIME)+"'";                }

                // Numeric columns are left out when null or blank, and otherwise written unquoted
                // after ToSqlNumber, e.g. " 7 " becomes 7.
                if (this.ICCARDTYPE != null && ICCARDTYPE.Trim().Length>0) {
                    sql += ",";                     values += ",";                    sql += "ICCARDTYPE";                    values+=ToSqlNumber(ICCARDTYPE);
                }

                if (this.XM != null) {
                    sql += ",";                     values += ",";                    sql += "XM";                    values+= "'" + etier.util.StringConvert.ToSqlString(XM)+"'";                }

                if (this.XB != null) {
                    sql += ",";                     values += ",";                    sql += "XB";                    values+= "'" + etier.util.StringConvert.ToSqlString(XB)+"'";                }

                if (this.DEPTNO != null && DEPTNO.Trim().Length>0) {
                    sql += ",";                     values += ",";                    sql += "DEPTNO";                    values+=ToSqlNumber(DEPTNO);
                }

                if (this.X1 != null) {
                    sql += ",";                     values += ",";                    sql += "X1";                    values+= "'" + etier.util.StringConvert.ToSqlString(X1)+"'";                }

                if (this.X2 != null) {
                    sql += ",";                     values += ",";                    sql += "X2";                    values+= "'" + etier.util.StringConvert.ToSqlString(X2)+"'";                }

                if (this.X3 != null) {
                    sql += ",";                     values += ",";                    sql += "X3";                    values+= "'" + etier.util.StringConvert.ToSqlString(X3)+"'";                }

                if (this.X4 != null) {
                    sql += ",";                     values += ",";                    sql += "X4";                    values+= "'" + etier.util.StringConvert.ToSqlString(X4)+"'";                }

                if (this.X5 != null) {
                    sql += ",";                     values += ",";                    sql += "X5";                    values+= "'" + etier.util.StringConvert.ToSqlString(X5)+"'";                }

                if (this.X6 != null) {
                    sql += ",";                     values += ",";                    sql += "X6";                    values+= "'" + etier.util.StringConvert.ToSqlString(X6)+"'";                }

                if (this.X7 != null) {
                    sql += ",";                     values += ",";                    sql += "X7";                    values+= "'" + etier.util.StringConvert.ToSqlString(X7)+"'";                }

                if (this.X8 != null) {
                    sql += ",";                     values += ",";                    sql += "X8";                    values+= "'" + etier.util.StringConvert.ToSqlString(X8)+"'";                }

                if (this.X9 != null) {
                    sql += ",";                     values += ",";                    sql += "X9";                    values+= "'" + etier.util.StringConvert.ToSqlString(X9)+"'";                }

                if (this.MZ != null) {
                    sql += ",";                     values += ",";                    sql += "MZ";                    values+= "'" + etier.util.StringConvert.ToSqlString(MZ)+"'";                }

                if (this.PARTGROUP != null) {
                    sql += ",";                     values += ",";                    sql += "PARTGROUP";                    values+= "'" + etier.util.StringConvert.ToSqlString(PARTGROUP)+"'";                }

                if (this.EDUCATION != null) {
                    sql += ",";                     values += ",";                    sql += "EDUCATION";                    values+= "'" + etier.util.StringConvert.ToSqlString(EDUCATION)+"'";                }

                if (this.ZWNAME != null) {
                    sql += ",";                     values += ",";                    sql += "ZWNAME";                    values+= "'" + etier.util.StringConvert.ToSqlString(ZWNAME)+"'";                }

                if (this.SFZ != null) {
                    sql += ",";                     values += ",";                    sql += "SFZ";                    values+= "'" + etier.util.StringConvert.ToSqlString(SFZ)+"'";                }

                if (this.MOBILNUM != null) {
                    sql += ",";                     values += ",";                    sql += "MOBILNUM";                    values+= "'" + etier.util.StringConvert.ToSqlString(MOBILNUM)+"'";                }

                if (this.LXDH != null) {
                    sql += ",";                     values += ",";                    sql += "LXDH";                    values+= "'" + etier.util.StringConvert.ToSqlString(LXDH)+"'";                }

                if (this.JTZZ != null) {
                    sql += ",";                     values += ",";                    sql += "JTZZ";                    values+= "'" + etier.util.StringConvert.ToSqlString(JTZZ)+"'";                }

                if (this.ZZDZ != null) {
                    sql += ",";                     values += ",";                    sql += "ZZDZ";                    values+= "'" + etier.util.StringConvert.ToSqlString(ZZDZ)+"'";                }

                if (this.RZSJ != null) {
                    sql += ",";                     values += ",";                    sql += "RZSJ";                    values+= "'" + etier.util.StringConvert.ToSqlString(RZSJ)+"'";                }

                if (this.LZSJ != null) {
                    sql += ",";                     values += ",";                    sql += "LZSJ";                    values+= "'" + etier.util.StringConvert.ToSqlString(LZSJ)+"'";                }

                if (this.KQKSSJ != null) {
                    sql += ",";                     values += ",";                    sql += "KQKSSJ";                    values+= "'" + etier.util.StringConvert.ToSqlString(KQKSSJ)+"'";                }

                if (this.YGLB != null) {
                    sql += ",";                     values += ",";                    sql += "YGLB";                    values+= "'" + etier.util.StringConvert.ToSqlString(YGLB)+"'";                }

                if (this.YGGZ != null) {
                    sql += ",";                     values += ",";                    sql += "YGGZ";                    values+= "'" + etier.util.StringConvert.ToSqlString(YGGZ)+"'";                }

                if (this.ZZSF != null && ZZSF.Trim().Length>0) {
                    sql += ",";                     values += ",";                    sql += "ZZSF";                    values+=ToSqlNumber(ZZSF);
                }

                if (this.ZSLB != null && ZSLB.Trim().Length>0) {
                    sql += ",";                     values += ",";                    sql += "ZSLB";                    values+=ToSqlNumber(ZSLB);
                }

                if (this.KQLB != null) {
                    sql += ",";                     values += ",";                    sql += "KQLB";                    values+= "'" + etier.util.StringConvert.ToSqlString(KQLB)+"'";                }

                if (this.MJALLOW != null) {
                    sql += ",";                     values += ",";                    sql += "MJALLOW";                    values+= "'" + etier.util.StringConvert.ToSqlString(MJALLOW)+"'";                }

                if (this.MJPW != null) {
                    sql += ",";                     values += ",";                    sql += "MJPW";                    values+= "'" + etier.util.StringConvert.ToSqlString(MJPW)+"'";                }

                if (this.USRNAME != null) {
                    sql += ",";                     values += ",";                    sql += "USRNAME";                    values+= "'" + etier.util.StringConvert.ToSqlString(USRNAME)+"'";                }

                if (this.USRPW != null) {
                    sql += ",";                     values += ",";                    sql += "USRPW";                    values+= "'" + etier.util.StringConvert.ToSqlString(USRPW)+"'";                }

                if (this.USRADNAME != null) {
                    sql += ",";                     values += ",";                    sql += "USRADNAME";                    values+= "'" + etier.util.StringConvert.ToSqlString(USRADNAME)+"'";                }

                if (this.USRADPW != null) {
                    sql += ",";                     values += ",";                    sql += "USRADPW";                    values+= "'" + etier.util.StringConvert.ToSqlString(USRADPW)+"'";                }

                if (this.ROLNAME != null) {
                    sql += ",";                     values += ",";                    sql += "ROLNAME";                    values+= "'" + etier.util.StringConvert.ToSqlString(ROLNAME)+"'";                }

                if (this.QXFW != null) {
                    sql += ",";                     values += ",";                    sql += "QXFW";                    values+= "'" + etier.util.StringConvert.ToSqlString(QXFW)+"'";                }

                if (this.ZHYXZT != null) {
                    sql += ",";                     values += ",";                    sql += "ZHYXZT";                    values+= "'" + etier.util.StringConvert.ToSqlString(ZHYXZT)+"'";                }

                if (this.BZ != null && BZ.Trim().Length>0) {
                    sql += ",";                     values += ",";                    sql += "BZ";                    values+=ToSqlNumber(BZ);
                }

                if (this.PHOTO != null && PHOTO.Trim().Length>0) {
                    sql += ",";                     values += ",";                    sql += "PHOTO";                    values+=ToSqlNumber(PHOTO);
                }

                if (this.LASTEDITTIME != null) {
                    sql += ",";                     values += ",";                    sql += "LASTEDITTIME";                    values+= "'" + etier.util.StringConvert.ToSqlString(LASTEDITTIME)+"'";                }

                if (this.EDITTAG != null) {
                    sql += ",";                     values += ",";                    sql += "EDITTAG";                    values+= "'" + etier.util.StringConvert.ToSqlString(EDITTAG)+"'";                }

            // Example: with NewID giving "E2", XM "abc", DEPTNO "5" and all else null, the result
            // is INSERT INTO Employee(EMPNO,XM,DEPTNO) VALUES ('E2','abc',5).
            sql += values + ")";
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                bResult=true;
            }catch(Exception e){
                ProcessException("插入记录失败",e.Message);
            }
            // A failed insert clears EMPNO so the object does not look like a stored record.
            // Calling Update on it afterwards goes back through Insert.
            if (!bResult) {
                IDValue = null;
            }
	        return bResult;
        }

        /// <summary>
        /// 插入数据集
        /// </summary>
        public virtual bool InsertRows(DataView dv) {
            bool bResult = false;
            // A null or empty view returns false without touching the database or raising
            // FireBusinessError.
            if (dv == null || dv.Count == 0) {
                return false;
            }
            try {
                // Unlike UpdateRows, EMPNO stays in this list when the view has it, and no keys
                // are generated. Each row must therefore carry its own key, otherwise NULL is sent
                // for it.
                ArrayList columns = new ArrayList();
                for (int i = 0; i < ZKaEmployeeEnColumn.Columns.Length; i++) {
                    if (dv.Table.Columns[ZKaEmployeeEnColumn.Columns[i]] != null) {
                        columns.Add(ZKaEmployeeEnColumn.Columns[i]);
                    }
                }
                //启动事务，改进性能
                ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
                //新增数据
                for (int i = 0; i < dv.Count; i++) {
                    // Each row visible under the view's current RowStateFilter is inserted,
                    // whatever its row state.
                    string sql = "INSERT INTO Employee (";
                    for (int j = 0; j < columns.Count; j++) {
                        if (j > 0) {
                            sql += ",";
                        }
                        sql+=columns[j];
                    }
                    sql+=") VALUES (";
                    for (int j = 0; j < columns.Count; j++) {
                        if (j > 0) {
                            sql += ",";
                        }
                        // Blank cells become NULL. Other values are quoted and sent untrimmed,
                        // numeric columns included.
                        if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0) {
                            sql += "null";
                        }else{
                            sql+="'"+ etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) +"'";
                        }
                    }                    
                    sql+=")";
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                }                            
                //结束事务
                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                // AcceptChanges runs on the whole table after the commit, so every row in it is
                // marked unchanged, including rows outside this view.
                dv.Table.AcceptChanges();
                bResult = true;
            } catch (Exception e) {
                // Ends the transaction without committing and reports the error. The view's row
                // states are left as they were.
                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                ProcessException("新增多条记录失败",e.Message);
            }

            return bResult;
        }
    }
}
