/*
 * Maps one row of the t_attendance table onto a business object and runs that table's query,
 * count, insert, update and delete statements. Single-record methods read and write the object's
 * own fields, while QueryByCondition, UpdateRows and InsertRows work on a whole DataView. Every
 * database call goes through etier.db.DBAccessFactory.GetDBAccess(null). Exceptions are caught
 * inside each method and passed to ProcessException, which raises FireBusinessError, so callers
 * see a false, null or -1 result instead of an exception. NewID and the ATTENDANCEID/IDValue key
 * are the state shared between Insert, Update, Delete and the batch methods.
 */
namespace salary.business.bo {
    
    
    /// <summary>
    ///数据项
    ///</summary>
    public class DefaultAttendanceBO : salary.business.bi.DefaultAttendanceBI, etier.business.BusinessInterface, etier.business.common.BaseBI {
        #region 主键
        // 月考勤编号
        private string attendanceid;
        // 月份
        private string workmonth;
        // 员工编号
        private string employeeid;
        // 工号
        private string employeeno;
        #endregion
        
        #region 属性
        // att00
        private string att00;
        // att01
        private string att01;
        // att02
        private string att02;
        // att03
        private string att03;
        // att04
        private string att04;
        // att05
        private string att05;
        // att06
        private string att06;
        // att07
        private string att07;
        // att08
        private string att08;
        // att09
        private string att09;
        // att10
        private string att10;
        // att11
        private string att11;
        // att12
        private string att12;
        // att13
        private string att13;
        // att14
        private string att14;
        // att15
        private string att15;
        // att16
        private string att16;
        // att17
        private string att17;
        // att18
        private string att18;
        // att19
        private string att19;
        // att20
        private string att20;
        // att21
        private string att21;
        // att22
        private string att22;
        // att23
        private string att23;
        // att24
        private string att24;
        // att25
        private string att25;
        // att26
        private string att26;
        // att27
        private string att27;
        // att28
        private string att28;
        // att29
        private string att29;
        // att30
        private string att30;
        // att31
        private string att31;
        // att32
        private string att32;
        // att33
        private string att33;
        // att34
        private string att34;
        // att35
        private string att35;
        // att36
        private string att36;
        // att37
        private string att37;
        // att38
        private string att38;
        // att39
        private string att39;
        // att40
        private string att40;
        // att41
        private string att41;
        // att42
        private string att42;
        // att43
        private string att43;
        // att44
        private string att44;
        // att45
        private string att45;
        // att46
        private string att46;
        // att47
        private string att47;
        // att48
        private string att48;
        // att49
        private string att49;
        // att50
        private string att50;
        // att51
        private string att51;
        // att52
        private string att52;
        // att53
        private string att53;
        // att54
        private string att54;
        // att55
        private string att55;
        // att56
        private string att56;
        // att57
        private string att57;
        // att58
        private string att58;
        // att59
        private string att59;
        // 备注
        private string description;
        #endregion
        
        #region 变量
        /// <summary>
        /// One-shot override for the NewID getter. While it is null, every NewID read asks the
        /// database layer for a fresh id. After a value is assigned, the next read returns it and
        /// clears the field, so an assigned id is consumed exactly once.
        /// </summary>
        private string newid;
        /// <summary>
        /// Backing delegate for FireBusinessError. The constructor subscribes OnFireBusinessError,
        /// so the delegate is not null on a freshly built object. ProcessException invokes it
        /// directly, which means the logging handler runs before or after any handlers added
        /// through the event, in subscription order.
        /// </summary>
        private etier.business.BusinessErrorEventHandler businessErrorHandler;
        /// <summary>
        /// Custom event accessors that combine into and remove from businessErrorHandler. Because
        /// of them, external subscribers share the same invocation list as the built-in logging
        /// handler. Removing every handler, including OnFireBusinessError, would leave the delegate
        /// null for ProcessException to invoke.
        /// </summary>
        public event etier.business.BusinessErrorEventHandler FireBusinessError {
            // MethodImplOptions.Synchronized on an instance accessor locks the object itself.
            // Concurrent add and remove calls on the same instance therefore cannot interleave
            // their read-modify-write of the delegate field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.businessErrorHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.businessErrorHandler -= value;
            }
        }
        /// <summary>
        /// Starts as true, so QueryByCondition assigns display captions to the result columns
        /// unless a caller turns IsShowChineseColumnName off first.
        /// </summary>
        private bool bChinese = true;
        #endregion
        
        /// <summary>
        /// Wires the default logging handler at construction. Every business error is therefore
        /// logged even when no caller subscribes to FireBusinessError.
        /// </summary>
        public DefaultAttendanceBO() {
            this.businessErrorHandler += new etier.business.BusinessErrorEventHandler (OnFireBusinessError);
        }
        
        /// <summary>
        /// Central error path for every data method in this class. It wraps the message and the
        /// operation text in BusinessErrorEventArgs and invokes the handler synchronously. It does
        /// not rethrow, so the calling method continues to its normal return with whatever default
        /// result it holds: false, null or -1.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg) {
            this.businessErrorHandler(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        
        /// <summary>
        /// Default subscriber for business errors. It writes only e.ErrMsg, the exception message,
        /// to etier.business.Log. The operation description carried in the event arguments is not
        /// logged here.
        /// </summary>
        protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e) {
            etier.business.Log.AddLog(e.ErrMsg);
        }
        
        #region 属性设置函数
        /// <summary>
        /// Primary key of the row. Retrieve and Delete select their row by it, and Update uses it
        /// both to choose between UPDATE and Insert and to build its WHERE clause. Insert
        /// overwrites it with NewID before building the statement. IDValue reads and writes the
        /// same field.
        /// </summary>
        public string ATTENDANCEID {
            get {
                return this.attendanceid;
            }
            set {
                this.attendanceid = value;
            }
        }
        /// <summary>
        /// Written by Insert and Update whenever it is not null, even as an empty string. This
        /// differs from the ATTxx fields, which are skipped when blank.
        /// </summary>
        public string WORKMONTH {
            get {
                return this.workmonth;
            }
            set {
                this.workmonth = value;
            }
        }
        /// <summary>
        /// Like WORKMONTH, this is sent as a quoted literal whenever it is non-null, so setting it
        /// to "" stores an empty string instead of leaving the column unchanged.
        /// </summary>
        public string EMPLOYEEID {
            get {
                return this.employeeid;
            }
            set {
                this.employeeid = value;
            }
        }
        /// <summary>
        /// Same null rule as the other key columns. Only a null value is omitted from the INSERT
        /// and UPDATE column lists.
        /// </summary>
        public string EMPLOYEENO {
            get {
                return this.employeeno;
            }
            set {
                this.employeeno = value;
            }
        }
        public string ATT00 {
            get {
                return this.att00;
            }
            set {
                this.att00 = value;
            }
        }
        public string ATT01 {
            get {
                return this.att01;
            }
            set {
                this.att01 = value;
            }
        }
        public string ATT02 {
            get {
                return this.att02;
            }
            set {
                this.att02 = value;
            }
        }
        public string ATT03 {
            get {
                return this.att03;
            }
            set {
                this.att03 = value;
            }
        }
        public string ATT04 {
            get {
                return this.att04;
            }
            set {
                this.att04 = value;
            }
        }
        public string ATT05 {
            get {
                return this.att05;
            }
            set {
                this.att05 = value;
            }
        }
        public string ATT06 {
            get {
                return this.att06;
            }
            set {
                this.att06 = value;
            }
        }
        public string ATT07 {
            get {
                return this.att07;
            }
            set {
                this.att07 = value;
            }
        }
        public string ATT08 {
            get {
                return this.att08;
            }
            set {
                this.att08 = value;
            }
        }
        public string ATT09 {
            get {
                return this.att09;
            }
            set {
                this.att09 = value;
            }
        }
        public string ATT10 {
            get {
                return this.att10;
            }
            set {
                this.att10 = value;
            }
        }
        public string ATT11 {
            get {
                return this.att11;
            }
            set {
                this.att11 = value;
            }
        }
        public string ATT12 {
            get {
                return this.att12;
            }
            set {
                this.att12 = value;
            }
        }
        public string ATT13 {
            get {
                return this.att13;
            }
            set {
                this.att13 = value;
            }
        }
        public string ATT14 {
            get {
                return this.att14;
            }
            set {
                this.att14 = value;
            }
        }
        public string ATT15 {
            get {
                return this.att15;
            }
            set {
                this.att15 = value;
            }
        }
        public string ATT16 {
            get {
                return this.att16;
            }
            set {
                this.att16 = value;
            }
        }
        public string ATT17 {
            get {
                return this.att17;
            }
            set {
                this.att17 = value;
            }
        }
        public string ATT18 {
            get {
                return this.att18;
            }
            set {
                this.att18 = value;
            }
        }
        public string ATT19 {
            get {
                return this.att19;
            }
            set {
                this.att19 = value;
            }
        }
        public string ATT20 {
            get {
                return this.att20;
            }
            set {
                this.att20 = value;
            }
        }
        public string ATT21 {
            get {
                return this.att21;
            }
            set {
                this.att21 = value;
            }
        }
        public string ATT22 {
            get {
                return this.att22;
            }
            set {
                this.att22 = value;
            }
        }
        public string ATT23 {
            get {
                return this.att23;
            }
            set {
                this.att23 = value;
            }
        }
        public string ATT24 {
            get {
                return this.att24;
            }
            set {
                this.att24 = value;
            }
        }
        public string ATT25 {
            get {
                return this.att25;
            }
            set {
                this.att25 = value;
            }
        }
        public string ATT26 {
            get {
                return this.att26;
            }
            set {
                this.att26 = value;
            }
        }
        public string ATT27 {
            get {
                return this.att27;
            }
            set {
                this.att27 = value;
            }
        }
        public string ATT28 {
            get {
                return this.att28;
            }
            set {
                this.att28 = value;
            }
        }
        public string ATT29 {
            get {
                return this.att29;
            }
            set {
                this.att29 = value;
            }
        }
        public string ATT30 {
            get {
                return this.att30;
            }
            set {
                this.att30 = value;
            }
        }
        public string ATT31 {
            get {
                return this.att31;
            }
            set {
                this.att31 = value;
            }
        }
        public string ATT32 {
            get {
                return this.att32;
            }
            set {
                this.att32 = value;
            }
        }
        public string ATT33 {
            get {
                return this.att33;
            }
            set {
                this.att33 = value;
            }
        }
        public string ATT34 {
            get {
                return this.att34;
            }
            set {
                this.att34 = value;
            }
        }
        public string ATT35 {
            get {
                return this.att35;
            }
            set {
                this.att35 = value;
            }
        }
        public string ATT36 {
            get {
                return this.att36;
            }
            set {
                this.att36 = value;
            }
        }
        public string ATT37 {
            get {
                return this.att37;
            }
            set {
                this.att37 = value;
            }
        }
        public string ATT38 {
            get {
                return this.att38;
            }
            set {
                this.att38 = value;
            }
        }
        public string ATT39 {
            get {
                return this.att39;
            }
            set {
                this.att39 = value;
            }
        }
        public string ATT40 {
            get {
                return this.att40;
            }
            set {
                this.att40 = value;
            }
        }
        public string ATT41 {
            get {
                return this.att41;
            }
            set {
                this.att41 = value;
            }
        }
        public string ATT42 {
            get {
                return this.att42;
            }
            set {
                this.att42 = value;
            }
        }
        public string ATT43 {
            get {
                return this.att43;
            }
            set {
                this.att43 = value;
            }
        }
        public string ATT44 {
            get {
                return this.att44;
            }
            set {
                this.att44 = value;
            }
        }
        public string ATT45 {
            get {
                return this.att45;
            }
            set {
                this.att45 = value;
            }
        }
        public string ATT46 {
            get {
                return this.att46;
            }
            set {
                this.att46 = value;
            }
        }
        public string ATT47 {
            get {
                return this.att47;
            }
            set {
                this.att47 = value;
            }
        }
        public string ATT48 {
            get {
                return this.att48;
            }
            set {
                this.att48 = value;
            }
        }
        public string ATT49 {
            get {
                return this.att49;
            }
            set {
                this.att49 = value;
            }
        }
        public string ATT50 {
            get {
                return this.att50;
            }
            set {
                this.att50 = value;
            }
        }
        public string ATT51 {
            get {
                return this.att51;
            }
            set {
                this.att51 = value;
            }
        }
        public string ATT52 {
            get {
                return this.att52;
            }
            set {
                this.att52 = value;
            }
        }
        public string ATT53 {
            get {
                return this.att53;
            }
            set {
                this.att53 = value;
            }
        }
        public string ATT54 {
            get {
                return this.att54;
            }
            set {
                this.att54 = value;
            }
        }
        public string ATT55 {
            get {
                return this.att55;
            }
            set {
                this.att55 = value;
            }
        }
        public string ATT56 {
            get {
                return this.att56;
            }
            set {
                this.att56 = value;
            }
        }
        public string ATT57 {
            get {
                return this.att57;
            }
            set {
                this.att57 = value;
            }
        }
        public string ATT58 {
            get {
                return this.att58;
            }
            set {
                this.att58 = value;
            }
        }
        public string ATT59 {
            get {
                return this.att59;
            }
            set {
                this.att59 = value;
            }
        }
        /// <summary>
        /// Unlike the ATT columns, the description is inlined as a quoted literal rather than
        /// passed as a parameter. It is written whenever it is non-null, so an empty string clears
        /// the stored text on Update.
        /// </summary>
        public string DESCRIPTION {
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }
        /// <summary>
        /// Toggles the caption block in QueryByCondition. Column names are never changed; only
        /// DataColumn.Caption is set. Turning it off leaves captions at whatever the data layer
        /// produced.
        /// </summary>
        public bool IsShowChineseColumnName {
            get {
                return this.bChinese;
            }
            set {
                this.bChinese = value;
            }
        }
        /// <summary>
        /// Alias for ATTENDANCEID that shares the attendanceid field. UpdateRows sets it for each
        /// deleted row before calling Delete, which then reads the same value back through
        /// ATTENDANCEID.
        /// </summary>
        public string IDValue {
            get {
                return this.attendanceid;
            }
            set {
                this.attendanceid = value;
            }
        }
        /// <summary>
        /// Returns the pre-set id once, or otherwise a new id from GetNewId("t_attendance").
        /// Example: after NewID = "A1", the first read returns "A1" and clears newid, and a second
        /// read asks the database for a new id. Insert, UpdateRows and InsertRows all read it, so a
        /// pre-set value is used by whichever of them reads first.
        /// </summary>
        public virtual string NewID {
            get {
                // Nothing is cached on this path. Each read with no override makes its own
                // GetNewId call, so two reads give two separate database requests.
                if (newid == null) {
                    return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_attendance");
                }
                // Copies the value before clearing the field, so the override is returned once and
                // later reads fall back to the database.
                string id = newid;
                newid = null;
                return id;
            }
            set {
                newid = value;
            }
        }
        #endregion
        
        #region 方法
        /// <summary>
        ///根据条件检索数据集
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>数据集</returns>
        public virtual System.Data.DataView QueryByCondition(string strWhere) {
            // Stays null if the query or the caption block throws. Callers must check for null,
            // because the exception is reported through ProcessException instead of being thrown.
            System.Data.DataView dv = null;
            try {
                // The column order here matches the record indices Retrieve uses and the captions
                // set below. Adding or reordering a column means updating all three places
                // together.
                string strSql = "SELECT attendanceid,workmonth,employeeid,employeeno,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,att50,att51,att52,att53,att54,att55,att56,att57,att58,att59,description FROM t_attendance";
                // strWhere is appended verbatim after " WHERE ". A null or empty condition returns
                // every row of t_attendance. Example: "workmonth='x'" becomes "... FROM
                // t_attendance WHERE workmonth='x'".
                if ((strWhere != null) 
                            && (strWhere.Length != 0)) {
                    strSql = (strSql + (" WHERE " + strWhere));
                }
                // The second argument names the resulting table "t_attendance". The caption lines
                // below index dv.Table.Columns by the selected column names.
                dv = etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_attendance");
                // Sets display captions on the underlying DataTable, so any other view over the
                // same table sees them too. The key and description columns get localized
                // captions, while the att columns keep captions equal to their names. A missing
                // column here would throw and be reported as a query failure, returning null.
                if (this.IsShowChineseColumnName) {
                    dv.Table.Columns["attendanceid"].Caption = "月考勤编号";
                    dv.Table.Columns["workmonth"].Caption = "月份";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "工号";
                    dv.Table.Columns["att00"].Caption = "att00";
                    dv.Table.Columns["att01"].Caption = "att01";
                    dv.Table.Columns["att02"].Caption = "att02";
                    dv.Table.Columns["att03"].Caption = "att03";
                    dv.Table.Columns["att04"].Caption = "att04";
                    dv.Table.Columns["att05"].Caption = "att05";
                    dv.Table.Columns["att06"].Caption = "att06";
                    dv.Table.Columns["att07"].Caption = "att07";
                    dv.Table.Columns["att08"].Caption = "att08";
                    dv.Table.Columns["att09"].Caption = "att09";
                    dv.Table.Columns["att10"].Caption = "att10";
                    dv.Table.Columns["att11"].Caption = "att11";
                    dv.Table.Columns["att12"].Caption = "att12";
                    dv.Table.Columns["att13"].Caption = "att13";
                    dv.Table.Columns["att14"].Caption = "att14";
                    dv.Table.Columns["att15"].Caption = "att15";
                    dv.Table.Columns["att16"].Caption = "att16";
                    dv.Table.Columns["att17"].Caption = "att17";
                    dv.Table.Columns["att18"].Caption = "att18";
                    dv.Table.Columns["att19"].Caption = "att19";
                    dv.Table.Columns["att20"].Caption = "att20";
                    dv.Table.Columns["att21"].Caption = "att21";
                    dv.Table.Columns["att22"].Caption = "att22";
                    dv.Table.Columns["att23"].Caption = "att23";
                    dv.Table.Columns["att24"].Caption = "att24";
                    dv.Table.Columns["att25"].Caption = "att25";
                    dv.Table.Columns["att26"].Caption = "att26";
                    dv.Table.Columns["att27"].Caption = "att27";
                    dv.Table.Columns["att28"].Caption = "att28";
                    dv.Table.Columns["att29"].Caption = "att29";
                    dv.Table.Columns["att30"].Caption = "att30";
                    dv.Table.Columns["att31"].Caption = "att31";
                    dv.Table.Columns["att32"].Caption = "att32";
                    dv.Table.Columns["att33"].Caption = "att33";
                    dv.Table.Columns["att34"].Caption = "att34";
                    dv.Table.Columns["att35"].Caption = "att35";
                    dv.Table.Columns["att36"].Caption = "att36";
                    dv.Table.Columns["att37"].Caption = "att37";
                    dv.Table.Columns["att38"].Caption = "att38";
                    dv.Table.Columns["att39"].Caption = "att39";
                    dv.Table.Columns["att40"].Caption = "att40";
                    dv.Table.Columns["att41"].Caption = "att41";
                    dv.Table.Columns["att42"].Caption = "att42";
                    dv.Table.Columns["att43"].Caption = "att43";
                    dv.Table.Columns["att44"].Caption = "att44";
                    dv.Table.Columns["att45"].Caption = "att45";
                    dv.Table.Columns["att46"].Caption = "att46";
                    dv.Table.Columns["att47"].Caption = "att47";
                    dv.Table.Columns["att48"].Caption = "att48";
                    dv.Table.Columns["att49"].Caption = "att49";
                    dv.Table.Columns["att50"].Caption = "att50";
                    dv.Table.Columns["att51"].Caption = "att51";
                    dv.Table.Columns["att52"].Caption = "att52";
                    dv.Table.Columns["att53"].Caption = "att53";
                    dv.Table.Columns["att54"].Caption = "att54";
                    dv.Table.Columns["att55"].Caption = "att55";
                    dv.Table.Columns["att56"].Caption = "att56";
                    dv.Table.Columns["att57"].Caption = "att57";
                    dv.Table.Columns["att58"].Caption = "att58";
                    dv.Table.Columns["att59"].Caption = "att59";
                    dv.Table.Columns["description"].Caption = "备注";
                }
            }
            catch (System.Exception ex) {
                // Reports the failure with the exception message. Execution then falls through and
                // returns dv, which is null whenever the database call itself failed.
                ProcessException("检索数据集失败", ex.Message);
            }
            return dv;
        }
        
        /// <summary>
        ///根据主键检索单条记录
        /// </summary>
        /// <returns>检索是否成功</returns>
        public virtual bool Retrieve() {
            // Result flag. It becomes true only when a record came back and every field was copied
            // from it.
            bool rs = false;
            try {
                // A null key is replaced by "" before going through StringConvert.ToSqlString and
                // single quotes. The query still runs, looking for attendanceid='', instead of
                // failing on a null.
                string condition = " WHERE attendanceid=\'" 
                            + (etier.util.StringConvert.ToSqlString(ATTENDANCEID ?? "") + "\'");
                string strSql = ("SELECT attendanceid,workmonth,employeeid,employeeno,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,att50,att51,att52,att53,att54,att55,att56,att57,att58,att59,description FROM t_attendance" 
                            + condition);
                // QueryOneRecord yields the selected columns as an object array in SELECT order.
                // When it returns null, rs stays false and none of the object's fields are
                // touched.
                object[] record = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                if (record != null) {
                    // Indices follow the SELECT list: 0 to 3 are the key columns, 4 to 63 map to
                    // ATT00 through ATT59 (ATTn at index n+4, so ATT10 is record[14]), and 64 is
                    // the description. Each value goes through ToString, so a database null
                    // arrives as an empty string rather than a null reference.
                    ATTENDANCEID = record[0].ToString();
                    WORKMONTH = record[1].ToString();
                    EMPLOYEEID = record[2].ToString();
                    EMPLOYEENO = record[3].ToString();
                    ATT00 = record[4].ToString();
                    ATT01 = record[5].ToString();
                    ATT02 = record[6].ToString();
                    ATT03 = record[7].ToString();
                    ATT04 = record[8].ToString();
                    ATT05 = record[9].ToString();
                    ATT06 = record[10].ToString();
                    ATT07 = record[11].ToString();
                    ATT08 = record[12].ToString();
                    ATT09 = record[13].ToString();
                    ATT10 = record[14].ToString();
                    ATT11 = record[15].ToString();
                    ATT12 = record[16].ToString();
                    ATT13 = record[17].ToString();
                    ATT14 = record[18].ToString();
                    ATT15 = record[19].ToString();
                    ATT16 = record[20].ToString();
                    ATT17 = record[21].ToString();
                    ATT18 = record[22].ToString();
                    ATT19 = record[23].ToString();
                    ATT20 = record[24].ToString();
                    ATT21 = record[25].ToString();
                    ATT22 = record[26].ToString();
                    ATT23 = record[27].ToString();
                    ATT24 = record[28].ToString();
                    ATT25 = record[29].ToString();
                    ATT26 = record[30].ToString();
                    ATT27 = record[31].ToString();
                    ATT28 = record[32].ToString();
                    ATT29 = record[33].ToString();
                    ATT30 = record[34].ToString();
                    ATT31 = record[35].ToString();
                    ATT32 = record[36].ToString();
                    ATT33 = record[37].ToString();
                    ATT34 = record[38].ToString();
                    ATT35 = record[39].ToString();
                    ATT36 = record[40].ToString();
                    ATT37 = record[41].ToString();
                    ATT38 = record[42].ToString();
                    ATT39 = record[43].ToString();
                    ATT40 = record[44].ToString();
                    ATT41 = record[45].ToString();
                    ATT42 = record[46].ToString();
                    ATT43 = record[47].ToString();
                    ATT44 = record[48].ToString();
                    ATT45 = record[49].ToString();
                    ATT46 = record[50].ToString();
                    ATT47 = record[51].ToString();
                    ATT48 = record[52].ToString();
                    ATT49 = record[53].ToString();
                    ATT50 = record[54].ToString();
                    ATT51 = record[55].ToString();
                    ATT52 = record[56].ToString();
                    ATT53 = record[57].ToString();
                    ATT54 = record[58].ToString();
                    ATT55 = record[59].ToString();
                    ATT56 = record[60].ToString();
                    ATT57 = record[61].ToString();
                    ATT58 = record[62].ToString();
                    ATT59 = record[63].ToString();
                    // Last of the 65 selected columns. A shorter record than expected would throw
                    // an index exception here, which the catch reports, and the method then
                    // returns false.
                    DESCRIPTION = record[64].ToString();
                    rs = true;
                }
            }
            catch (System.Exception ex) {
                ProcessException("检索单条记录失败", ex.Message);
            }
            return rs;
        }
        
        /// <summary>
        ///根据条件返回记录数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>记录数</returns>
        public virtual int GetCountByCondition(string strWhere) {
            // Counts rows matching strWhere. strWhere is appended the same way as in
            // QueryByCondition, so an empty condition counts the whole table.
            try {
                string strSql = "SELECT COUNT(*) FROM t_attendance";
                if ((strWhere != null) 
                            && (strWhere.Length != 0)) {
                    strSql = (strSql + (" WHERE " + strWhere));
                }
                // COUNT(*) comes back as the first element of a single record. It is converted
                // through its string form, so any numeric type the provider returns is handled by
                // Convert.ToInt32.
                object[] record = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                if (record != null) {
                    // Example: a record whose first element is 12 gives "12" and then 12. A record
                    // of null skips this return and falls through to -1.
                    return System.Convert.ToInt32(record[0].ToString());
                }
            }
            catch (System.Exception ex) {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            // -1 marks both "no record returned" and "query failed". A real count is never
            // negative, so callers can test for less than zero.
            return -1;
        }
        
        /// <summary>
        ///根据主键删除单条记录
        /// </summary>
        /// <returns>删除是否成功</returns>
        public virtual bool Delete() {
            // Stays false if the key is null or empty, because in that case no statement is
            // issued.
            bool rs = false;
            // Guards against issuing a DELETE with an empty key. A whitespace-only id is not
            // trimmed here, so it passes the check and is sent as-is. Update, by contrast, trims
            // before its check.
            if ((ATTENDANCEID != null) 
                        && (ATTENDANCEID.Length != 0)) {
                try {
                    string condition = (" WHERE attendanceid=\'" 
                                + (etier.util.StringConvert.ToSqlString(ATTENDANCEID) + "\'"));
                    string strSql = ("DELETE FROM t_attendance" 
                                + condition);
                    // The method does not look at how many rows were affected. A key that matches
                    // no row still returns true, and only an exception yields false. UpdateRows
                    // relies on that false to abort its batch.
                    etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    rs = true;
                }
                catch (System.Exception ex) {
                    ProcessException("删除记录失败", ex.Message);
                }
            }
            return rs;
        }
        
        /// <summary>
        ///根据条件删除多条记录
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>删除是否成功</returns>
        public virtual bool DeleteByCondition(string strWhere) {
            // False only when ExecNonQuery throws; any number of affected rows, including zero,
            // counts as success.
            bool rs = false;
            try {
                // With a null or empty strWhere no WHERE clause is added, so the statement removes
                // every row in t_attendance.
                string strSql = "DELETE FROM t_attendance";
                if ((strWhere != null) 
                            && (strWhere.Length != 0)) {
                    strSql = (strSql + (" WHERE " + strWhere));
                }
                etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                rs = true;
            }
            catch (System.Exception ex) {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            return rs;
        }
        
        /// <summary>
        ///把字段值作为参数加入参数表，返回参数名
        /// </summary>
        private string AddParameter(System.Collections.ArrayList parameters, string name, string value) {
            // Builds one named provider parameter. The prefixed name is both stored on the
            // parameter and returned, so callers can splice the same "@name" placeholder into
            // their SQL text. The list then goes to ExecNonQuery in the same order the
            // placeholders were added.
            System.Data.IDataParameter param = etier.db.DBAccessFactory.GetDBAccess(null).CreateParameter(0);
            param.ParameterName = ("@" + name);
            param.Value = value;
            // The ArrayList belongs to the calling Insert or Update invocation. Each call builds a
            // new list, so parameters never carry over between statements.
            parameters.Add(param);
            return param.ParameterName;
        }
        
        /// <summary>
        ///更新一条记录
        /// </summary>
        /// <returns>修改是否成功</returns>
        public virtual bool Update() {
            // Returns false unless the UPDATE executes without an exception, or, on the insert
            // branch, whatever Insert returns.
            bool rs = false;
            // A null or whitespace-only key sends the call to Insert instead. Example:
            // ATTENDANCEID = "  " fails the trimmed length check and creates a new row with a
            // generated id.
            if ((ATTENDANCEID != null) 
                        && (ATTENDANCEID.Trim().Length != 0)) {
                string fieldsSql = "UPDATE t_attendance SET ";
                System.Collections.ArrayList parameters = new System.Collections.ArrayList();
                // Always true inside this branch. attendanceid is therefore always the first SET
                // item with no leading comma, and every later item can unconditionally prepend
                // ",". It sets the key to its current value, leaving it unchanged.
                if (ATTENDANCEID != null) {
                    fieldsSql = (fieldsSql 
                                + ("attendanceid=\'" 
                                + (etier.util.StringConvert.ToSqlString(ATTENDANCEID) + "\'")));
                }
                // Key-like columns are skipped only when null. An empty string is still written as
                // '' and overwrites the stored value.
                if (WORKMONTH != null) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql 
                                + ("workmonth=\'" 
                                + (etier.util.StringConvert.ToSqlString(WORKMONTH) + "\'")));
                }
                if (EMPLOYEEID != null) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql 
                                + ("employeeid=\'" 
                                + (etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "\'")));
                }
                if (EMPLOYEENO != null) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql 
                                + ("employeeno=\'" 
                                + (etier.util.StringConvert.ToSqlString(EMPLOYEENO) + "\'")));
                }
                // ATT columns are skipped when null or whitespace-only, so a blank value leaves
                // the stored column unchanged. An update can set an att column but cannot clear it
                // to empty. Example: ATT00 = "8" adds ",att00=@att00" and one parameter, while
                // ATT00 = " " adds nothing.
                if (ATT00 != null && ATT00.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    // The value itself is sent untrimmed through the parameter. Only the blank
                    // test trims it.
                    fieldsSql = (fieldsSql + ("att00=" + AddParameter(parameters, "att00", ATT00)));
                }
                // Every ATTxx block below follows the same skip rule and naming. Each present
                // value adds exactly one "@attxx" placeholder and one matching parameter, in
                // ascending column order.
                if (ATT01 != null && ATT01.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att01=" + AddParameter(parameters, "att01", ATT01)));
                }
                if (ATT02 != null && ATT02.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att02=" + AddParameter(parameters, "att02", ATT02)));
                }
                if (ATT03 != null && ATT03.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att03=" + AddParameter(parameters, "att03", ATT03)));
                }
                if (ATT04 != null && ATT04.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att04=" + AddParameter(parameters, "att04", ATT04)));
                }
                if (ATT05 != null && ATT05.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att05=" + AddParameter(parameters, "att05", ATT05)));
                }
                if (ATT06 != null && ATT06.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att06=" + AddParameter(parameters, "att06", ATT06)));
                }
                if (ATT07 != null && ATT07.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att07=" + AddParameter(parameters, "att07", ATT07)));
                }
                if (ATT08 != null && ATT08.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att08=" + AddParameter(parameters, "att08", ATT08)));
                }
                if (ATT09 != null && ATT09.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att09=" + AddParameter(parameters, "att09", ATT09)));
                }
                if (ATT10 != null && ATT10.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att10=" + AddParameter(parameters, "att10", ATT10)));
                }
                if (ATT11 != null && ATT11.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att11=" + AddParameter(parameters, "att11", ATT11)));
                }
                if (ATT12 != null && ATT12.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att12=" + AddParameter(parameters, "att12", ATT12)));
                }
                if (ATT13 != null && ATT13.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att13=" + AddParameter(parameters, "att13", ATT13)));
                }
                if (ATT14 != null && ATT14.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att14=" + AddParameter(parameters, "att14", ATT14)));
                }
                if (ATT15 != null && ATT15.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att15=" + AddParameter(parameters, "att15", ATT15)));
                }
                if (ATT16 != null && ATT16.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att16=" + AddParameter(parameters, "att16", ATT16)));
                }
                if (ATT17 != null && ATT17.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att17=" + AddParameter(parameters, "att17", ATT17)));
                }
                if (ATT18 != null && ATT18.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att18=" + AddParameter(parameters, "att18", ATT18)));
                }
                if (ATT19 != null && ATT19.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att19=" + AddParameter(parameters, "att19", ATT19)));
                }
                if (ATT20 != null && ATT20.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att20=" + AddParameter(parameters, "att20", ATT20)));
                }
                if (ATT21 != null && ATT21.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att21=" + AddParameter(parameters, "att21", ATT21)));
                }
                if (ATT22 != null && ATT22.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att22=" + AddParameter(parameters, "att22", ATT22)));
                }
                if (ATT23 != null && ATT23.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att23=" + AddParameter(parameters, "att23", ATT23)));
                }
                if (ATT24 != null && ATT24.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att24=" + AddParameter(parameters, "att24", ATT24)));
                }
                if (ATT25 != null && ATT25.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att25=" + AddParameter(parameters, "att25", ATT25)));
                }
                if (ATT26 != null && ATT26.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att26=" + AddParameter(parameters, "att26", ATT26)));
                }
                if (ATT27 != null && ATT27.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att27=" + AddParameter(parameters, "att27", ATT27)));
                }
                if (ATT28 != null && ATT28.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att28=" + AddParameter(parameters, "att28", ATT28)));
                }
                if (ATT29 != null && ATT29.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att29=" + AddParameter(parameters, "att29", ATT29)));
                }
                if (ATT30 != null && ATT30.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att30=" + AddParameter(parameters, "att30", ATT30)));
                }
                if (ATT31 != null && ATT31.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att31=" + AddParameter(parameters, "att31", ATT31)));
                }
                if (ATT32 != null && ATT32.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att32=" + AddParameter(parameters, "att32", ATT32)));
                }
                if (ATT33 != null && ATT33.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att33=" + AddParameter(parameters, "att33", ATT33)));
                }
                if (ATT34 != null && ATT34.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att34=" + AddParameter(parameters, "att34", ATT34)));
                }
                if (ATT35 != null && ATT35.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att35=" + AddParameter(parameters, "att35", ATT35)));
                }
                if (ATT36 != null && ATT36.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att36=" + AddParameter(parameters, "att36", ATT36)));
                }
                if (ATT37 != null && ATT37.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att37=" + AddParameter(parameters, "att37", ATT37)));
                }
                if (ATT38 != null && ATT38.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att38=" + AddParameter(parameters, "att38", ATT38)));
                }
                if (ATT39 != null && ATT39.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att39=" + AddParameter(parameters, "att39", ATT39)));
                }
                if (ATT40 != null && ATT40.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att40=" + AddParameter(parameters, "att40", ATT40)));
                }
                if (ATT41 != null && ATT41.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att41=" + AddParameter(parameters, "att41", ATT41)));
                }
                if (ATT42 != null && ATT42.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att42=" + AddParameter(parameters, "att42", ATT42)));
                }
                if (ATT43 != null && ATT43.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att43=" + AddParameter(parameters, "att43", ATT43)));
                }
                if (ATT44 != null && ATT44.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att44=" + AddParameter(parameters, "att44", ATT44)));
                }
                if (ATT45 != null && ATT45.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att45=" + AddParameter(parameters, "att45", ATT45)));
                }
                if (ATT46 != null && ATT46.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att46=" + AddParameter(parameters, "att46", ATT46)));
                }
                if (ATT47 != null && ATT47.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att47=" + AddParameter(parameters, "att47", ATT47)));
                }
                if (ATT48 != null && ATT48.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att48=" + AddParameter(parameters, "att48", ATT48)));
                }
                if (ATT49 != null && ATT49.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att49=" + AddParameter(parameters, "att49", ATT49)));
                }
                if (ATT50 != null && ATT50.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att50=" + AddParameter(parameters, "att50", ATT50)));
                }
                if (ATT51 != null && ATT51.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att51=" + AddParameter(parameters, "att51", ATT51)));
                }
                if (ATT52 != null && ATT52.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att52=" + AddParameter(parameters, "att52", ATT52)));
                }
                if (ATT53 != null && ATT53.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att53=" + AddParameter(parameters, "att53", ATT53)));
                }
                if (ATT54 != null && ATT54.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att54=" + AddParameter(parameters, "att54", ATT54)));
                }
                if (ATT55 != null && ATT55.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att55=" + AddParameter(parameters, "att55", ATT55)));
                }
                if (ATT56 != null && ATT56.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att56=" + AddParameter(parameters, "att56", ATT56)));
                }
                if (ATT57 != null && ATT57.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att57=" + AddParameter(parameters, "att57", ATT57)));
                }
                if (ATT58 != null && ATT58.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att58=" + AddParameter(parameters, "att58", ATT58)));
                }
                if (ATT59 != null && ATT59.Trim().Length != 0) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql + ("att59=" + AddParameter(parameters, "att59", ATT59)));
                }
                // The description is inlined as a quoted literal rather than a parameter, and is
                // written whenever it is non-null, including an empty string.
                if (DESCRIPTION != null) {
                    fieldsSql = (fieldsSql + ",");
                    fieldsSql = (fieldsSql 
                                + ("description=\'" 
                                + (etier.util.StringConvert.ToSqlString(DESCRIPTION) + "\'")));
                }
                {
                    // Targets the row by the same key that the SET clause already wrote. A key
                    // with no matching row causes no error, and the method still returns true.
                    string condition = (" WHERE attendanceid=\'" 
                                + (etier.util.StringConvert.ToSqlString(ATTENDANCEID) + "\'"));
                    string strSql = (fieldsSql + condition);
                    try {
                        // The ArrayList becomes an IDataParameter[] of the same order. When no ATT
                        // value was set the array is empty, and the statement uses only inline
                        // literals.
                        etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql, (System.Data.IDataParameter[])parameters.ToArray(typeof(System.Data.IDataParameter)));
                        rs = true;
                    }
                    catch (System.Exception ex) {
                        ProcessException("更新记录失败", ex.Message);
                    }
                }
            }
            else {
                // Insert replaces ATTENDANCEID with NewID. After this branch the object carries
                // the generated key, and a later Update call takes the UPDATE path.
                rs = Insert();
            }
            return rs;
        }
        
        /// <summary>
        ///更新多条记录
        /// </summary>
        /// <param name="dv">修改后的数据集</param>
        /// <returns>修改是否成功</returns>
        public virtual bool UpdateRows(System.Data.DataView dv) {
            // Becomes true only after every modified, added and deleted row has been written
            // without an exception.
            bool rs = false;
            try {
                // Collects the column names from salary.business.bi.AttendanceEnColumn.Columns
                // that also exist in dv.Table. The statements below therefore only touch columns
                // that the view actually holds, in the order that array lists them.
                System.Collections.ArrayList columns = new System.Collections.ArrayList();
                for (int i = 0; i < salary.business.bi.AttendanceEnColumn.Columns.Length; i++) {
                    if (dv.Table.Columns[salary.business.bi.AttendanceEnColumn.Columns[i]] != null) {
                        columns.Add(salary.business.bi.AttendanceEnColumn.Columns[i]);
                    }
                }
                // All UPDATE, INSERT and DELETE statements for the batch run between
                // BeginTransaction and EndTransaction. EndTransaction(true) is reached only after
                // all three passes succeed, and the catch calls EndTransaction(false).
                etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
                {
                    // First pass: only rows whose current values differ from their originals. The
                    // filter order matters. Changing the filter re-evaluates which rows dv[i]
                    // refers to, so each pass must finish before the next filter is set.
                    dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
                    for (int i = 0; i < dv.Count; i++) {
                        // Modified rows with a blank key are skipped silently; they are neither
                        // updated nor reported.
                        if (dv[i]["attendanceid"].ToString().Trim().Length != 0) {
                            string strSql = "UPDATE t_attendance SET ";
                            for (int j = 0; j < columns.Count; j++) {
                                // Comma goes before every column except the first. Example: with
                                // columns attendanceid and att00, this yields "SET
                                // attendanceid='..',att00='..'".
                                if (j > 0) {
                                    strSql = (strSql + ",");
                                }
                                // A blank cell becomes SQL null. Otherwise the trimmed value is
                                // quoted after ToSqlString. Every listed column is written, so
                                // unlike Update this path can clear a column.
                                if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0) {
                                    strSql = (strSql + (columns[j] + "=null"));
                                }
                                else {
                                    strSql = (strSql 
                                                + (columns[j] + ("=\'" 
                                                + (etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "\'"))));
                                }
                            }
                            // The WHERE key is the row's current attendanceid and is not trimmed.
                            // It is the same value just written in the SET clause when
                            // attendanceid is among the columns.
                            strSql = (strSql 
                                        + (" WHERE attendanceid=\'" 
                                        + (etier.util.StringConvert.ToSqlString(dv[i]["attendanceid"].ToString()) + "\'")));
                            etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                        }
                    }
                    // Second pass: rows added to the table since the last AcceptChanges.
                    dv.RowStateFilter = System.Data.DataViewRowState.Added;
                    for (int i = 0; i < dv.Count; i++) {
                        // The column list is rebuilt for each row from the same columns list, so
                        // every INSERT names the same columns in the same order.
                        string strSql = "INSERT INTO t_attendance (";
                        for (int j = 0; j < columns.Count; j++) {
                            if (j > 0) {
                                strSql = (strSql + ",");
                            }
                            strSql = (strSql + columns[j]);
                        }
                        strSql = (strSql + ") VALUES (");
                        // Only a completely empty key triggers NewID. A whitespace-only key is
                        // kept as-is, and the trim test below then turns it into SQL null. The
                        // generated id reaches the statement only when attendanceid is among the
                        // columns.
                        if (dv[i]["attendanceid"].ToString().Length == 0) {
                            // Writing the generated id into the row makes it visible to the
                            // caller. The row stays in the Added state, so it remains in this
                            // filtered view and the loop index stays valid.
                            dv[i]["attendanceid"] = NewID;
                        }
                        for (int j = 0; j < columns.Count; j++) {
                            if (j > 0) {
                                strSql = (strSql + ",");
                            }
                            // Blank cells insert null. Non-blank values are quoted untrimmed,
                            // which differs from the modified-row pass above, where values are
                            // trimmed.
                            if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0) {
                                strSql = (strSql + "null");
                            }
                            else {
                                strSql = (strSql 
                                            + ("\'" 
                                            + (etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "\'")));
                            }
                        }
                        strSql = (strSql + ")");
                        etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    }
                    // Third pass: rows deleted from the DataTable. Under this filter the view
                    // exposes each row's original values, so the key can still be read.
                    dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
                    for (int i = 0; i < dv.Count; i++) {
                        // Routes each deleted key through IDValue into ATTENDANCEID, which leaves
                        // the object's key set to the last deleted id when the loop ends.
                        IDValue = dv[i]["attendanceid"].ToString();
                        // Delete catches its own exceptions and only returns false. Throwing here
                        // moves control to this method's catch, so a failed delete also reaches
                        // EndTransaction(false) and is reported with the batch message.
                        if (!Delete()) throw new System.Exception("删除记录失败");
                    }
                    // AcceptChanges follows EndTransaction(true). Only after a successful batch do
                    // added, modified and deleted rows reset to Unchanged, and deleted rows leave
                    // the table.
                    etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                    dv.Table.AcceptChanges();
                    rs = true;
                }
            }
            catch (System.Exception ex) {
                // Reached for any failure in the three passes, including the column scan before
                // BeginTransaction. The DataTable's row states are left as they were, so the
                // caller can retry.
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("更新多条记录失败", ex.Message);
            }
            // Restores the default filter on both the success and the failure paths, so the
            // caller's view shows current rows again.
            dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
            return rs;
        }
        
        /// <summary>
        ///插入一条记录
        /// </summary>
        /// <returns>插入是否成功</returns>
        public virtual bool Insert() {
            bool rs = false;
            // Always overwrites the key with NewID, so a key set by the caller before Insert is
            // discarded unless NewID was assigned. Example: NewID = "K9" followed by Insert stores
            // "K9"; otherwise the database supplies a new id.
            ATTENDANCEID = NewID;
            string fieldsSql = "INSERT INTO t_attendance(";
            string valuesSql = ") VALUES (";
            System.Collections.ArrayList parameters = new System.Collections.ArrayList();
            // attendanceid is the first column and has no leading comma. Every later block
            // prepends "," to both the field list and the value list, keeping the two lists
            // aligned one to one.
            if (ATTENDANCEID != null) {
                fieldsSql = (fieldsSql + "attendanceid");
                valuesSql = (valuesSql 
                            + ("\'" 
                            + (etier.util.StringConvert.ToSqlString(ATTENDANCEID) + "\'")));
            }
            // Key-like columns are inserted whenever they are non-null, an empty string included,
            // as quoted literals after ToSqlString.
            if (WORKMONTH != null) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "workmonth");
                valuesSql = (valuesSql 
                            + ("\'" 
                            + (etier.util.StringConvert.ToSqlString(WORKMONTH) + "\'")));
            }
            if (EMPLOYEEID != null) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "employeeid");
                valuesSql = (valuesSql 
                            + ("\'" 
                            + (etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "\'")));
            }
            if (EMPLOYEENO != null) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "employeeno");
                valuesSql = (valuesSql 
                            + ("\'" 
                            + (etier.util.StringConvert.ToSqlString(EMPLOYEENO) + "\'")));
            }
            // ATT columns are included only when non-blank, and then as parameters. A blank ATT
            // column is left out of the statement entirely, so the table's own default or null
            // applies.
            if (ATT00 != null && ATT00.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att00");
                valuesSql = (valuesSql + AddParameter(parameters, "att00", ATT00));
            }
            // Each following ATTxx block mirrors ATT00. It appends the column name to fieldsSql
            // and the matching "@attxx" placeholder to valuesSql in the same step, so the two
            // lists never drift apart.
            if (ATT01 != null && ATT01.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att01");
                valuesSql = (valuesSql + AddParameter(parameters, "att01", ATT01));
            }
            if (ATT02 != null && ATT02.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att02");
                valuesSql = (valuesSql + AddParameter(parameters, "att02", ATT02));
            }
            if (ATT03 != null && ATT03.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att03");
                valuesSql = (valuesSql + AddParameter(parameters, "att03", ATT03));
            }
            if (ATT04 != null && ATT04.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att04");
                valuesSql = (valuesSql + AddParameter(parameters, "att04", ATT04));
            }
            if (ATT05 != null && ATT05.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att05");
                valuesSql = (valuesSql + AddParameter(parameters, "att05", ATT05));
            }
            if (ATT06 != null && ATT06.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att06");
                valuesSql = (valuesSql + AddParameter(parameters, "att06", ATT06));
            }
            if (ATT07 != null && ATT07.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att07");
                valuesSql = (valuesSql + AddParameter(parameters, "att07", ATT07));
            }
            if (ATT08 != null && ATT08.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att08");
                valuesSql = (valuesSql + AddParameter(parameters, "att08", ATT08));
            }
            if (ATT09 != null && ATT09.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att09");
                valuesSql = (valuesSql + AddParameter(parameters, "att09", ATT09));
            }
            if (ATT10 != null && ATT10.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att10");
                valuesSql = (valuesSql + AddParameter(parameters, "att10", ATT10));
            }
            if (ATT11 != null && ATT11.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att11");
                valuesSql = (valuesSql + AddParameter(parameters, "att11", ATT11));
            }
            if (ATT12 != null && ATT12.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att12");
                valuesSql = (valuesSql + AddParameter(parameters, "att12", ATT12));
            }
            if (ATT13 != null && ATT13.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att13");
                valuesSql = (valuesSql + AddParameter(parameters, "att13", ATT13));
            }
            if (ATT14 != null && ATT14.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att14");
                valuesSql = (valuesSql + AddParameter(parameters, "att14", ATT14));
            }
            if (ATT15 != null && ATT15.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att15");
                valuesSql = (valuesSql + AddParameter(parameters, "att15", ATT15));
            }
            if (ATT16 != null && ATT16.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att16");
                valuesSql = (valuesSql + AddParameter(parameters, "att16", ATT16));
            }
            if (ATT17 != null && ATT17.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att17");
                valuesSql = (valuesSql + AddParameter(parameters, "att17", ATT17));
            }
            if (ATT18 != null && ATT18.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att18");
                valuesSql = (valuesSql + AddParameter(parameters, "att18", ATT18));
            }
            if (ATT19 != null && ATT19.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att19");
                valuesSql = (valuesSql + AddParameter(parameters, "att19", ATT19));
            }
            if (ATT20 != null && ATT20.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att20");
                valuesSql = (valuesSql + AddParameter(parameters, "att20", ATT20));
            }
            if (ATT21 != null && ATT21.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att21");
                valuesSql = (valuesSql + AddParameter(parameters, "att21", ATT21));
            }
            if (ATT22 != null && ATT22.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att22");
                valuesSql = (valuesSql + AddParameter(parameters, "att22", ATT22));
            }
            if (ATT23 != null && ATT23.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att23");
                valuesSql = (valuesSql + AddParameter(parameters, "att23", ATT23));
            }
            if (ATT24 != null && ATT24.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att24");
                valuesSql = (valuesSql + AddParameter(parameters, "att24", ATT24));
            }
            if (ATT25 != null && ATT25.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att25");
                valuesSql = (valuesSql + AddParameter(parameters, "att25", ATT25));
            }
            if (ATT26 != null && ATT26.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att26");
                valuesSql = (valuesSql + AddParameter(parameters, "att26", ATT26));
            }
            if (ATT27 != null && ATT27.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att27");
                valuesSql = (valuesSql + AddParameter(parameters, "att27", ATT27));
            }
            if (ATT28 != null && ATT28.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att28");
                valuesSql = (valuesSql + AddParameter(parameters, "att28", ATT28));
            }
            if (ATT29 != null && ATT29.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att29");
                valuesSql = (valuesSql + AddParameter(parameters, "att29", ATT29));
            }
            if (ATT30 != null && ATT30.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att30");
                valuesSql = (valuesSql + AddParameter(parameters, "att30", ATT30));
            }
            if (ATT31 != null && ATT31.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att31");
                valuesSql = (valuesSql + AddParameter(parameters, "att31", ATT31));
            }
            if (ATT32 != null && ATT32.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att32");
                valuesSql = (valuesSql + AddParameter(parameters, "att32", ATT32));
            }
            if (ATT33 != null && ATT33.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att33");
                valuesSql = (valuesSql + AddParameter(parameters, "att33", ATT33));
            }
            if (ATT34 != null && ATT34.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att34");
                valuesSql = (valuesSql + AddParameter(parameters, "att34", ATT34));
            }
            if (ATT35 != null && ATT35.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att35");
                valuesSql = (valuesSql + AddParameter(parameters, "att35", ATT35));
            }
            if (ATT36 != null && ATT36.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att36");
                valuesSql = (valuesSql + AddParameter(parameters, "att36", ATT36));
            }
            if (ATT37 != null && ATT37.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att37");
                valuesSql = (valuesSql + AddParameter(parameters, "att37", ATT37));
            }
            if (ATT38 != null && ATT38.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att38");
                valuesSql = (valuesSql + AddParameter(parameters, "att38", ATT38));
            }
            if (ATT39 != null && ATT39.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att39");
                valuesSql = (valuesSql + AddParameter(parameters, "att39", ATT39));
            }
            if (ATT40 != null && ATT40.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att40");
                valuesSql = (valuesSql + AddParameter(parameters, "att40", ATT40));
            }
            if (ATT41 != null && ATT41.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att41");
                valuesSql = (valuesSql + AddParameter(parameters, "att41", ATT41));
            }
            if (ATT42 != null && ATT42.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att42");
                valuesSql = (valuesSql + AddParameter(parameters, "att42", ATT42));
            }
            if (ATT43 != null && ATT43.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att43");
                valuesSql = (valuesSql + AddParameter(parameters, "att43", ATT43));
            }
            if (ATT44 != null && ATT44.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att44");
                valuesSql = (valuesSql + AddParameter(parameters, "att44", ATT44));
            }
            if (ATT45 != null && ATT45.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att45");
                valuesSql = (valuesSql + AddParameter(parameters, "att45", ATT45));
            }
            if (ATT46 != null && ATT46.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att46");
                valuesSql = (valuesSql + AddParameter(parameters, "att46", ATT46));
            }
            if (ATT47 != null && ATT47.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att47");
                valuesSql = (valuesSql + AddParameter(parameters, "att47", ATT47));
            }
            if (ATT48 != null && ATT48.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att48");
                valuesSql = (valuesSql + AddParameter(parameters, "att48", ATT48));
            }
            if (ATT49 != null && ATT49.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att49");
                valuesSql = (valuesSql + AddParameter(parameters, "att49", ATT49));
            }
            if (ATT50 != null && ATT50.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att50");
                valuesSql = (valuesSql + AddParameter(parameters, "att50", ATT50));
            }
            if (ATT51 != null && ATT51.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att51");
                valuesSql = (valuesSql + AddParameter(parameters, "att51", ATT51));
            }
            if (ATT52 != null && ATT52.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att52");
                valuesSql = (valuesSql + AddParameter(parameters, "att52", ATT52));
            }
            if (ATT53 != null && ATT53.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att53");
                valuesSql = (valuesSql + AddParameter(parameters, "att53", ATT53));
            }
            if (ATT54 != null && ATT54.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att54");
                valuesSql = (valuesSql + AddParameter(parameters, "att54", ATT54));
            }
            if (ATT55 != null && ATT55.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att55");
                valuesSql = (valuesSql + AddParameter(parameters, "att55", ATT55));
            }
            if (ATT56 != null && ATT56.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att56");
                valuesSql = (valuesSql + AddParameter(parameters, "att56", ATT56));
            }
            if (ATT57 != null && ATT57.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att57");
                valuesSql = (valuesSql + AddParameter(parameters, "att57", ATT57));
            }
            if (ATT58 != null && ATT58.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att58");
                valuesSql = (valuesSql + AddParameter(parameters, "att58", ATT58));
            }
            if (ATT59 != null && ATT59.Trim().Length != 0) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "att59");
                valuesSql = (valuesSql + AddParameter(parameters, "att59", ATT59));
            }
            // The description is inlined as a quoted literal and is included whenever it is
            // non-null.
            if (DESCRIPTION != null) {
                fieldsSql = (fieldsSql + ",");
                valuesSql = (valuesSql + ",");
                fieldsSql = (fieldsSql + "description");
                valuesSql = (valuesSql 
                            + ("\'" 
                            + (etier.util.StringConvert.ToSqlString(DESCRIPTION) + "\'")));
            }
            {
                // The two halves join into one statement. Example: with only WORKMONTH and ATT00
                // set besides the key, the result is "INSERT INTO
                // t_attendance(attendanceid,workmonth,att00) VALUES ('id','month',@att00)".
                string strSql = (fieldsSql + (valuesSql + ")"));
                try {
                    // The parameter array lines up with the @att placeholders in valuesSql. A
                    // failure is reported and the method returns false, but ATTENDANCEID keeps the
                    // id assigned above.
                    etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql, (System.Data.IDataParameter[])parameters.ToArray(typeof(System.Data.IDataParameter)));
                    rs = true;
                }
                catch (System.Exception ex) {
                    ProcessException("插入记录失败", ex.Message);
                }
            }
            return rs;
        }
        
        /// <summary>
        ///插入多条记录
        /// </summary>
        /// <param name="dv">待增加的多条记录集</param>
        /// <returns>插入是否成功</returns>
        public virtual bool InsertRows(System.Data.DataView dv) {
            // Becomes true only after every row visible in the view has been inserted without an
            // exception.
            bool rs = false;
            try {
                // Same column intersection as UpdateRows: only AttendanceEnColumn names present in
                // dv.Table take part, in that array's order.
                System.Collections.ArrayList columns = new System.Collections.ArrayList();
                for (int i = 0; i < salary.business.bi.AttendanceEnColumn.Columns.Length; i++) {
                    if (dv.Table.Columns[salary.business.bi.AttendanceEnColumn.Columns[i]] != null) {
                        columns.Add(salary.business.bi.AttendanceEnColumn.Columns[i]);
                    }
                }
                // All INSERTs run between BeginTransaction and EndTransaction. Any exception ends
                // the loop and reaches EndTransaction(false) in the catch.
                etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
                {
                    // Inserts every row the view currently shows, whatever its row state. The
                    // caller's RowStateFilter decides which rows are included.
                    for (int i = 0; i < dv.Count; i++) {
                        string strSql = "INSERT INTO t_attendance (";
                        for (int j = 0; j < columns.Count; j++) {
                            if (j > 0) {
                                strSql = (strSql + ",");
                            }
                            strSql = (strSql + columns[j]);
                        }
                        strSql = (strSql + ") VALUES (");
                        // A database null in the row reads as DBNull, whose ToString is empty, so
                        // the length test covers it. A whitespace-only key is kept as-is and then
                        // inserted as null by the blank test below.
                        if (dv[i]["attendanceid"] == null || dv[i]["attendanceid"].ToString().Length == 0) {
                            dv[i]["attendanceid"] = NewID;
                        }
                        for (int j = 0; j < columns.Count; j++) {
                            if (j > 0) {
                                strSql = (strSql + ",");
                            }
                            // A blank cell becomes SQL null; a non-blank value is quoted untrimmed
                            // after ToSqlString.
                            if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0) {
                                strSql = (strSql + "null");
                            }
                            else {
                                strSql = (strSql 
                                            + ("\'" 
                                            + (etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "\'")));
                            }
                        }
                        strSql = (strSql + ")");
                        etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    }
                    // AcceptChanges runs only after EndTransaction(true). On success every row,
                    // including keys generated above, is marked Unchanged, so a later UpdateRows
                    // will not insert these rows again.
                    etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                    dv.Table.AcceptChanges();
                    rs = true;
                }
            }
            catch (System.Exception ex) {
                // Ends the batch with EndTransaction(false) and reports it. Keys already written
                // into rows by NewID stay in the DataTable, and row states are not accepted.
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("新增多条记录失败", ex.Message);
            }
            return rs;
        }
        #endregion
    }
}
