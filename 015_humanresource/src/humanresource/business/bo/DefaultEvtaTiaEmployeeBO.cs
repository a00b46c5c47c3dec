/*
 * Maps one row of the ygxxb table onto a set of string fields and builds each SQL statement as
 * concatenated text. Single-record work keys on 工号: Retrieve loads the fields for the current 工号,
 * Update writes the set fields back or hands over to Insert when 工号 is blank, and Delete removes
 * the rows with that 工号. Reads and transaction control go through DBAccessFactory.GetDBAccess(),
 * while write statements run through ABusinessParams.BusinessParams.BeldeViaDBAccess. The two
 * batch methods take a DataView and wrap their statements in BeginTransaction and EndTransaction.
 * Failures are caught and passed to ProcessException, which raises FireBusinessError, and callers
 * see false, -1 or null instead of an exception.
 */
using System;
using System.Data;
using System.Collections;
using etier;
using etier.db;
using etier.util;
using etier.business.common;
using humanresource.business.bi;
namespace humanresource.business.bo
{
	/// <summary>
	/// Instances carry state between calls. The single-record methods read whatever the properties
	/// last set, and UpdateRows overwrites ID and 工号 while it deletes rows. After a batch save, the
	/// object therefore holds the keys of the last deleted row, not the values a caller set before.
	/// </summary>
	public class DefaultEvtaTiaEmployeeBO : DefaultEvtaTiaEmployeeBI, etier.business.BusinessInterface, BaseBI
	{
		#region 列定义
		

		/// <summary>
		/// Each property below maps to one private field with no conversion or checking. A null
		/// value means "not set". Update and Insert rely on that to leave a column out of the
		/// statement, so assigning an empty string is different from never assigning at all.
		/// </summary>
		public string _工号
		{
			get{return 工号;}
			set{工号=value;}
		}

		public string _姓名
		{
			get{return 姓名;}
			set{姓名=value;}
		}

		public string _简码
		{
			get{return 简码;}
			set{简码=value;}
		}

		public string _性别
		{
			get{return 性别;}
			set{性别=value;}
		}

		public string _部门
		{
			get{return 部门;}
			set{部门=value;}
		}

		public string _组别
		{
			get{return 组别;}
			set{组别=value;}
		}

		public string _住址
		{
			get{return 住址;}
			set{住址=value;}
		}

		public string _存折号
		{
			get{return 存折号;}
			set{存折号=value;}
		}

		public string _入厂日期
		{
			get{return 入厂日期;}
			set{入厂日期=value;}
		}

		public string _身份证号
		{
			get{return 身份证号;}
			set{身份证号=value;}
		}

		public string ID
		{
			get{return id;}
			set{id=value;}
		}

		public string _出生年月
		{
			get{return 出生年月;}
			set{出生年月=value;}
		}

		public string _籍贯
		{
			get{return 籍贯;}
			set{籍贯=value;}
		}

		public string _联系方式
		{
			get{return 联系方式;}
			set{联系方式=value;}
		}

		public string _受教育程度
		{
			get{return 受教育程度;}
			set{受教育程度=value;}
		}

		public string _是否在职
		{
			get{return 是否在职;}
			set{是否在职=value;}
		}

		public string _离厂时间
		{
			get{return 离厂时间;}
			set{离厂时间=value;}
		}

		public string _离职原因
		{
			get{return 离职原因;}
			set{离职原因=value;}
		}

		public string _照片
		{
			get{return 照片;}
			set{照片=value;}
		}

		public string _民族
		{
			get{return 民族;}
			set{民族=value;}
		}

		public string _政治面貌
		{
			get{return 政治面貌;}
			set{政治面貌=value;}
		}

		public string _手机号码
		{
			get{return 手机号码;}
			set{手机号码=value;}
		}

		public string _职称
		{
			get{return 职称;}
			set{职称=value;}
		}

		public string _宿舍
		{
			get{return 宿舍;}
			set{宿舍=value;}
		}

		public string _工种
		{
			get{return 工种;}
			set{工种=value;}
		}

		public string _工资类型
		{
			get{return 工资类型;}
			set{工资类型=value;}
		}

		public string _基本工资
		{
			get{return 基本工资;}
			set{基本工资=value;}
		}

		public string _入厂审核人
		{
			get{return 入厂审核人;}
			set{入厂审核人=value;}
		}

		public string _离厂审核人
		{
			get{return 离厂审核人;}
			set{离厂审核人=value;}
		}

		public string _打印厂牌次数
		{
			get{return 打印厂牌次数;}
			set{打印厂牌次数=value;}
		}

		public string _序号
		{
			get{return 序号;}
			set{序号=value;}
		}

		public string _计件项目号
		{
			get{return 计件项目号;}
			set{计件项目号=value;}
		}

		public string _计件项目名称
		{
			get{return 计件项目名称;}
			set{计件项目名称=value;}
		}

		public string _电话
		{
			get{return 电话;}
			set{电话=value;}
		}

		public string _月天数
		{
			get{return 月天数;}
			set{月天数=value;}
		}

		public string _完成人数
		{
			get{return 完成人数;}
			set{完成人数=value;}
		}

		public string _备注
		{
			get{return 备注;}
			set{备注=value;}
		}

		public string _选择
		{
			get{return 选择;}
			set{选择=value;}
		}

		public string _行政人员否
		{
			get{return 行政人员否;}
			set{行政人员否=value;}
		}

		public string _代码
		{
			get{return 代码;}
			set{代码=value;}
		}

		public string _卡号
		{
			get{return 卡号;}
			set{卡号=value;}
		}

		public string F_DELFLAG
		{
			get{return f_delflag;}
			set{f_delflag=value;}
		}

		public string TEMP1
		{
			get{return temp1;}
			set{temp1=value;}
		}

		public string TEMP2
		{
			get{return temp2;}
			set{temp2=value;}
		}

		public string TEMP3
		{
			get{return temp3;}
			set{temp3=value;}
		}

		public string TEMP4
		{
			get{return temp4;}
			set{temp4=value;}
		}

		public string TEMP5
		{
			get{return temp5;}
			set{temp5=value;}
		}

		public string _工资发放
		{
			get{return 工资发放;}
			set{工资发放=value;}
		}

		public string _合同时间1
		{
			get{return 合同时间1;}
			set{合同时间1=value;}
		}

		public string _合同时间2
		{
			get{return 合同时间2;}
			set{合同时间2=value;}
		}

		public string _试用工资
		{
			get{return 试用工资;}
			set{试用工资=value;}
		}

		public string _试用工资到期日期
		{
			get{return 试用工资到期日期;}
			set{试用工资到期日期=value;}
		}

		public string _房间号
		{
			get{return 房间号;}
			set{房间号=value;}
		}

		public string _床号
		{
			get{return 床号;}
			set{床号=value;}
		}

		public string _铺号
		{
			get{return 铺号;}
			set{铺号=value;}
		}

		public string _暂住证期限
		{
			get{return 暂住证期限;}
			set{暂住证期限=value;}
		}

		public string _暂住址
		{
			get{return 暂住址;}
			set{暂住址=value;}
		}

		public string _是否已办卡
		{
			get{return 是否已办卡;}
			set{是否已办卡=value;}
		}

		public string _离厂时段
		{
			get{return 离厂时段;}
			set{离厂时段=value;}
		}

		public string _离职记录日期
		{
			get{return 离职记录日期;}
			set{离职记录日期=value;}
		}

		public string _是否入银行卡
		{
			get{return 是否入银行卡;}
			set{是否入银行卡=value;}
		}

		public string _入银行卡备注
		{
			get{return 入银行卡备注;}
			set{入银行卡备注=value;}
		}

		public string _合同号
		{
			get{return 合同号;}
			set{合同号=value;}
		}

		public string _暂住证
		{
			get{return 暂住证;}
			set{暂住证=value;}
		}

		public string _工伤保险
		{
			get{return 工伤保险;}
			set{工伤保险=value;}
		}

		public string _餐卡号
		{
			get{return 餐卡号;}
			set{餐卡号=value;}
		}

		public string _养老保险
		{
			get{return 养老保险;}
			set{养老保险=value;}
		}

		public string _档案号
		{
			get{return 档案号;}
			set{档案号=value;}
		}

		public string _家庭电话
		{
			get{return 家庭电话;}
			set{家庭电话=value;}
		}

		public string _紧急联络人
		{
			get{return 紧急联络人;}
			set{紧急联络人=value;}
		}

		public string _紧急电话
		{
			get{return 紧急电话;}
			set{紧急电话=value;}
		}

		public string _爱好
		{
			get{return 爱好;}
			set{爱好=value;}
		}

		public string _毕业院校
		{
			get{return 毕业院校;}
			set{毕业院校=value;}
		}

		public string _亲友姓名
		{
			get{return 亲友姓名;}
			set{亲友姓名=value;}
		}

		public string _亲友电话
		{
			get{return 亲友电话;}
			set{亲友电话=value;}
		}

		public string _身体状况
		{
			get{return 身体状况;}
			set{身体状况=value;}
		}

		public string _年龄
		{
			get{return 年龄;}
			set{年龄=value;}
		}

		public string _领取物品
		{
			get{return 领取物品;}
			set{领取物品=value;}
		}
		public string _入住日期
		{
			get{return 入住日期;}
			set{入住日期=value;}
		}

		public string _搬出日期
		{
			get{return 搬出日期;}
			set{搬出日期=value;}
		}

		public string _身份证复印件
		{
			get{return 身份证复印件;}
			set{身份证复印件=value;}
		}

		public string _有入职表格
		{
			get{return 有入职表格;}
			set{有入职表格=value;}
		}

		public string _有照片
		{
			get{return 有照片;}
			set{有照片=value;}
		}

		public string _有身份证复印件
		{
			get{return 有身份证复印件;}
			set{有身份证复印件=value;}
		}

		public string _工资等级
		{
			get{return 工资等级;}
			set{工资等级=value;}
		}

		public string _段别
		{
			get{return 段别;}
			set{段别=value;}
		}

		public string TEMP6
		{
			get{return temp6;}
			set{temp6=value;}
		}

		public string TEMP7
		{
			get{return temp7;}
			set{temp7=value;}
		}

		public string TEMP8
		{
			get{return temp8;}
			set{temp8=value;}
		}


		/// <summary>
		/// Every column is held as a string, including dates, counts and flags. Fields start as
		/// null on a new object. After Retrieve they hold the text form of the database values,
		/// with NULL columns as empty strings.
		/// </summary>
		private string 工号;		//工号
		private string 姓名;		//姓名
		private string 简码;		//简码
		private string 性别;		//性别
		private string 部门;		//部门
		private string 组别;		//组别
		private string 住址;		//住址
		private string 存折号;		//存折号
		private string 入厂日期;		//入厂日期
		private string 身份证号;		//身份证号
		/// <summary>
		/// ID is not the key for Retrieve, Update or Delete, which all match on 工号. Only UpdateRows
		/// addresses rows by ID, and Insert only assigns it on the object.
		/// </summary>
		private string id;		//ID
		private string 出生年月;		//出生年月
		private string 籍贯;		//籍贯
		private string 联系方式;		//联系方式
		private string 受教育程度;		//受教育程度
		private string 是否在职;		//是否在职
		private string 离厂时间;		//离厂时间
		private string 离职原因;		//离职原因
		private string 照片;		//照片
		private string 民族;		//民族
		private string 政治面貌;		//政治面貌
		private string 手机号码;		//手机号码
		private string 职称;		//职称
		private string 宿舍;		//宿舍
		private string 工种;		//工种
		private string 工资类型;		//工资类型
		private string 基本工资;		//基本工资
		private string 入厂审核人;		//入厂审核人
		private string 离厂审核人;		//离厂审核人
		private string 打印厂牌次数;		//打印厂牌次数
		private string 序号;		//序号
		private string 计件项目号;		//计件项目号
		private string 计件项目名称;		//计件项目名称
		private string 电话;		//电话
		private string 月天数;		//月天数
		private string 完成人数;		//完成人数
		private string 备注;		//备注
		private string 选择;		//选择
		private string 行政人员否;		//行政人员否
		private string 代码;		//代码
		private string 卡号;		//卡号
		/// <summary>
		/// F_DelFlag is one of the columns that Update and Insert write without quotes. A value
		/// such as 1 is copied into the SQL text as is, and a blank value leaves the column out.
		/// </summary>
		private string f_delflag;		//F_DelFlag
		private string temp1;		//temp1
		private string temp2;		//temp2
		private string temp3;		//temp3
		private string temp4;		//temp4
		private string temp5;		//temp5
		private string 工资发放;		//工资发放
		private string 合同时间1;		//合同时间1
		private string 合同时间2;		//合同时间2
		private string 试用工资;		//试用工资
		private string 试用工资到期日期;		//试用工资到期日期
		private string 房间号;		//房间号
		private string 床号;		//床号
		private string 铺号;		//铺号
		private string 暂住证期限;		//暂住证期限
		private string 暂住址;		//暂住址
		private string 是否已办卡;		//是否已办卡
		private string 离厂时段;		//离厂时段
		private string 离职记录日期;		//离职记录日期
		private string 是否入银行卡;		//是否入银行卡
		private string 入银行卡备注;		//入银行卡备注
		private string 合同号;		//合同号
		private string 暂住证;		//暂住证
		private string 工伤保险;		//工伤保险
		private string 餐卡号;		//餐卡号
		private string 养老保险;		//养老保险
		private string 档案号;		//档案号
		private string 家庭电话;		//家庭电话
		private string 紧急联络人;		//紧急联络人
		private string 紧急电话;		//紧急电话
		private string 爱好;		//爱好
		private string 毕业院校;		//毕业院校
		private string 亲友姓名;		//亲友姓名
		private string 亲友电话;		//亲友电话
		private string 身体状况;		//身体状况
		private string 年龄;		//年龄
		private string 领取物品;		//领取物品
		private string 入住日期;		//入住日期
		private string 搬出日期;		//搬出日期
		private string 身份证复印件;		//身份证复印件
		private string 有入职表格;		//有入职表格
		private string 有照片;		//有照片
		private string 有身份证复印件;		//有身份证复印件
		private string 工资等级;		//工资等级
		private string 段别;		//段别
		private string temp6;		//temp6
		private string temp7;		//temp7
		private string temp8;		//temp8

		#endregion
		
		#region 扩展定义
	    /// <summary>
	    /// Raised only by ProcessException. The constructor always attaches OnFireBusinessError, so
	    /// the event has at least one handler. Without it, ProcessException would call a null
	    /// delegate from inside a catch block.
	    /// </summary>
	    public event etier.business.BusinessErrorEventHandler FireBusinessError;
		
        private bool bChinese = true;

		/// <summary>
		/// Subscribes the logging handler first, so that errors from any later call on this object
		/// reach the log.
		/// </summary>
		public DefaultEvtaTiaEmployeeBO()
		{
			FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Called from each catch block with a fixed description of the failed operation and the
		/// exception message. The message is passed to BusinessErrorEventArgs first and the
		/// operation text second, which is the reverse of this method's own parameter order.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		
		/// <summary>
		/// Writes only ErrMsg to the log, so the operation description in the event args does not
		/// appear in the log entry from this handler.
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// Defaults to true through bChinese. In the shown code it is read only by
		/// QueryByCondition, to decide whether to set column captions.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese = value;
			}
		}

		/// <summary>
		/// Alias for ID. UpdateRows and Insert write the key through this name.
		/// </summary>
		public string IDValue
		{
			get{return ID;}
			set{ID = value;}
		}

		/// <summary>
		/// Works as a one-shot override. A value assigned here is returned by the next get and then
		/// cleared. Otherwise a fresh id is requested for "t_employee" on each read. Example: after
		/// NewID = "A1", the first get returns "A1" and the second calls GetNewId again.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Each get on this branch asks the database for a new id, so reading NewID twice
				// uses up two ids.
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_employee");
				}
				else
				{
					string temp = newid;
					newid = null;
					return temp;
				}
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		/// Holds the preset id until NewID is next read. Null means no preset.
		/// </summary>
		private string newid;
		#endregion

		/// <summary>
		/// strWhere is appended verbatim after WHERE. It must be a complete condition using the
		/// database column names, for example 部门='A'. A null or empty condition returns every row
		/// of ygxxb. Returns null when the query itself fails.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;

            try
            {
                string strQuery = "SELECT 工号,姓名,简码,性别,部门,组别,住址,存折号,入厂日期,身份证号,ID,出生年月,籍贯,联系方式,受教育程度,是否在职,离厂时间,离职原因,照片,民族,政治面貌,手机号码,职称,宿舍,工种,工资类型,基本工资,入厂审核人,离厂审核人,打印厂牌次数,序号,计件项目号,计件项目名称,电话,月天数,完成人数,备注,选择,行政人员否,代码,卡号,F_DelFlag,temp1,temp2,temp3,temp4,temp5,工资发放,合同时间1,合同时间2,试用工资,试用工资到期日期,房间号,床号,铺号,暂住证期限,暂住址,是否已办卡,离厂时段,离职记录日期,是否入银行卡,入银行卡备注,合同号,暂住证,工伤保险,餐卡号,养老保险,档案号,家庭电话,紧急联络人,紧急电话,爱好,毕业院校,亲友姓名,亲友电话,身体状况,年龄,领取物品,入住日期,搬出日期,身份证复印件,有入职表格,有照片,有身份证复印件,工资等级,段别,temp6,temp7,temp8 FROM ygxxb";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strQuery += " WHERE " + strWhere;
                }

                // dv is assigned before the captions are set. If a caption step throws, the caller
                // still gets the loaded view, with the error logged and only some captions
                // applied.
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strQuery, "ygxxb");

				// Each lookup by name returns null when the result lacks that column, and the
				// following .Caption then throws. The SELECT list and the caption list must
				// therefore change together.
				if (IsShowChineseColumnName == true)
				{
					dv.Table.Columns["工号"].Caption = "工号";
					dv.Table.Columns["姓名"].Caption = "姓名";
					dv.Table.Columns["简码"].Caption = "简码";
					dv.Table.Columns["性别"].Caption = "性别";
					dv.Table.Columns["部门"].Caption = "部门";
					dv.Table.Columns["组别"].Caption = "组别";
					dv.Table.Columns["住址"].Caption = "住址";
					dv.Table.Columns["存折号"].Caption = "存折号";
					dv.Table.Columns["入厂日期"].Caption = "入厂日期";
					dv.Table.Columns["身份证号"].Caption = "身份证号";
					dv.Table.Columns["ID"].Caption = "ID";
					dv.Table.Columns["出生年月"].Caption = "出生年月";
					dv.Table.Columns["籍贯"].Caption = "籍贯";
					dv.Table.Columns["联系方式"].Caption = "联系方式";
					dv.Table.Columns["受教育程度"].Caption = "受教育程度";
					dv.Table.Columns["是否在职"].Caption = "是否在职";
					dv.Table.Columns["离厂时间"].Caption = "离厂时间";
					dv.Table.Columns["离职原因"].Caption = "离职原因";
					dv.Table.Columns["照片"].Caption = "照片";
					dv.Table.Columns["民族"].Caption = "民族";
					dv.Table.Columns["政治面貌"].Caption = "政治面貌";
					dv.Table.Columns["手机号码"].Caption = "手机号码";
					dv.Table.Columns["职称"].Caption = "职称";
					dv.Table.Columns["宿舍"].Caption = "宿舍";
					dv.Table.Columns["工种"].Caption = "工种";
					dv.Table.Columns["工资类型"].Caption = "工资类型";
					dv.Table.Columns["基本工资"].Caption = "基本工资";
					dv.Table.Columns["入厂审核人"].Caption = "入厂审核人";
					dv.Table.Columns["离厂审核人"].Caption = "离厂审核人";
					dv.Table.Columns["打印厂牌次数"].Caption = "打印厂牌次数";
					dv.Table.Columns["序号"].Caption = "序号";
					dv.Table.Columns["计件项目号"].Caption = "计件项目号";
					dv.Table.Columns["计件项目名称"].Caption = "计件项目名称";
					dv.Table.Columns["电话"].Caption = "电话";
					dv.Table.Columns["月天数"].Caption = "月天数";
					dv.Table.Columns["完成人数"].Caption = "完成人数";
					dv.Table.Columns["备注"].Caption = "备注";
					dv.Table.Columns["选择"].Caption = "选择";
					dv.Table.Columns["行政人员否"].Caption = "行政人员否";
					dv.Table.Columns["代码"].Caption = "代码";
					dv.Table.Columns["卡号"].Caption = "卡号";
					dv.Table.Columns["F_DelFlag"].Caption = "F_DelFlag";
					dv.Table.Columns["temp1"].Caption = "temp1";
					dv.Table.Columns["temp2"].Caption = "temp2";
					dv.Table.Columns["temp3"].Caption = "temp3";
					dv.Table.Columns["temp4"].Caption = "temp4";
					dv.Table.Columns["temp5"].Caption = "temp5";
					dv.Table.Columns["工资发放"].Caption = "工资发放";
					dv.Table.Columns["合同时间1"].Caption = "合同时间1";
					dv.Table.Columns["合同时间2"].Caption = "合同时间2";
					dv.Table.Columns["试用工资"].Caption = "试用工资";
					dv.Table.Columns["试用工资到期日期"].Caption = "试用工资到期日期";
					dv.Table.Columns["房间号"].Caption = "房间号";
					dv.Table.Columns["床号"].Caption = "床号";
					dv.Table.Columns["铺号"].Caption = "铺号";
					dv.Table.Columns["暂住证期限"].Caption = "暂住证期限";
					dv.Table.Columns["暂住址"].Caption = "暂住址";
					dv.Table.Columns["是否已办卡"].Caption = "是否已办卡";
					dv.Table.Columns["离厂时段"].Caption = "离厂时段";
					dv.Table.Columns["离职记录日期"].Caption = "离职记录日期";
					dv.Table.Columns["是否入银行卡"].Caption = "是否入银行卡";
					dv.Table.Columns["入银行卡备注"].Caption = "入银行卡备注";
					dv.Table.Columns["合同号"].Caption = "合同号";
					dv.Table.Columns["暂住证"].Caption = "暂住证";
					dv.Table.Columns["工伤保险"].Caption = "工伤保险";
					dv.Table.Columns["餐卡号"].Caption = "餐卡号";
					dv.Table.Columns["养老保险"].Caption = "养老保险";
					dv.Table.Columns["档案号"].Caption = "档案号";
					dv.Table.Columns["家庭电话"].Caption = "家庭电话";
					dv.Table.Columns["紧急联络人"].Caption = "紧急联络人";
					dv.Table.Columns["紧急电话"].Caption = "紧急电话";
					dv.Table.Columns["爱好"].Caption = "爱好";
					dv.Table.Columns["毕业院校"].Caption = "毕业院校";
					dv.Table.Columns["亲友姓名"].Caption = "亲友姓名";
					dv.Table.Columns["亲友电话"].Caption = "亲友电话";
					dv.Table.Columns["身体状况"].Caption = "身体状况";
					dv.Table.Columns["年龄"].Caption = "年龄";
					dv.Table.Columns["领取物品"].Caption = "领取物品";
					dv.Table.Columns["入住日期"].Caption = "入住日期";
					dv.Table.Columns["搬出日期"].Caption = "搬出日期";
					dv.Table.Columns["身份证复印件"].Caption = "身份证复印件";
					dv.Table.Columns["有入职表格"].Caption = "有入职表格";
					dv.Table.Columns["有照片"].Caption = "有照片";
					dv.Table.Columns["有身份证复印件"].Caption = "有身份证复印件";
					dv.Table.Columns["工资等级"].Caption = "工资等级";
					dv.Table.Columns["段别"].Caption = "段别";
					dv.Table.Columns["temp6"].Caption = "temp6";
					dv.Table.Columns["temp7"].Caption = "temp7";
					dv.Table.Columns["temp8"].Caption = "temp8";
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the method here with only a log entry. The return value is
				// null if the query failed, or the partly captioned view if captioning failed.
				ProcessException("检索数据集失败", ex.Message);
			}

			return dv;
		}

		/// <summary>
		/// Requires 工号 to be set beforehand, because the query matches it exactly after
		/// StringConvert.ToSqlString. Returns false both when no row matches and when the query
		/// throws. In the no-match case, all fields keep their previous values.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bReturn = false;

            try
            {
                string strQuery = "SELECT 工号,姓名,简码,性别,部门,组别,住址,存折号,入厂日期,身份证号,ID,出生年月,籍贯,联系方式,受教育程度,是否在职,离厂时间,离职原因,照片,民族,政治面貌,手机号码,职称,宿舍,工种,工资类型,基本工资,入厂审核人,离厂审核人,打印厂牌次数,序号,计件项目号,计件项目名称,电话,月天数,完成人数,备注,选择,行政人员否,代码,卡号,F_DelFlag,temp1,temp2,temp3,temp4,temp5,工资发放,合同时间1,合同时间2,试用工资,试用工资到期日期,房间号,床号,铺号,暂住证期限,暂住址,是否已办卡,离厂时段,离职记录日期,是否入银行卡,入银行卡备注,合同号,暂住证,工伤保险,餐卡号,养老保险,档案号,家庭电话,紧急联络人,紧急电话,爱好,毕业院校,亲友姓名,亲友电话,身体状况,年龄,领取物品,入住日期,搬出日期,身份证复印件,有入职表格,有照片,有身份证复印件,工资等级,段别,temp6,temp7,temp8 FROM ygxxb WHERE 工号='" + StringConvert.ToSqlString(工号) + "'";

                // QueryOneRecord is expected to return the first row as an object array in SELECT
                // order, or null when nothing matches. Null skips every assignment and leaves
                // bReturn false.
                object[] reValue = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);

				if(reValue != null)
				{
						// Indexes follow the SELECT column order, from 0 for 工号 to 88 for temp8,
						// so adding or moving a column in the query means renumbering here. A
						// database NULL arrives as DBNull, whose ToString() is an empty string.
						// After a load, then, no field is null, and a later Update writes every
						// quoted column, so a NULL 备注 goes back as 备注=''.
						工号 = reValue[0].ToString(); 
						姓名 = reValue[1].ToString(); 
						简码 = reValue[2].ToString(); 
						性别 = reValue[3].ToString(); 
						部门 = reValue[4].ToString(); 
						组别 = reValue[5].ToString(); 
						住址 = reValue[6].ToString(); 
						存折号 = reValue[7].ToString(); 
						入厂日期 = reValue[8].ToString(); 
						身份证号 = reValue[9].ToString(); 
						ID = reValue[10].ToString(); 
						出生年月 = reValue[11].ToString(); 
						籍贯 = reValue[12].ToString(); 
						联系方式 = reValue[13].ToString(); 
						受教育程度 = reValue[14].ToString(); 
						是否在职 = reValue[15].ToString(); 
						离厂时间 = reValue[16].ToString(); 
						离职原因 = reValue[17].ToString(); 
						照片 = reValue[18].ToString(); 
						民族 = reValue[19].ToString(); 
						政治面貌 = reValue[20].ToString(); 
						手机号码 = reValue[21].ToString(); 
						职称 = reValue[22].ToString(); 
						宿舍 = reValue[23].ToString(); 
						工种 = reValue[24].ToString(); 
						工资类型 = reValue[25].ToString(); 
						基本工资 = reValue[26].ToString(); 
						入厂审核人 = reValue[27].ToString(); 
						离厂审核人 = reValue[28].ToString(); 
						打印厂牌次数 = reValue[29].ToString(); 
						序号 = reValue[30].ToString(); 
						计件项目号 = reValue[31].ToString(); 
						计件项目名称 = reValue[32].ToString(); 
						电话 = reValue[33].ToString(); 
						月天数 = reValue[34].ToString(); 
						完成人数 = reValue[35].ToString(); 
						备注 = reValue[36].ToString(); 
						选择 = reValue[37].ToString(); 
						行政人员否 = reValue[38].ToString(); 
						代码 = reValue[39].ToString(); 
						卡号 = reValue[40].ToString(); 
						F_DELFLAG = reValue[41].ToString(); 
						TEMP1 = reValue[42].ToString(); 
						TEMP2 = reValue[43].ToString(); 
						TEMP3 = reValue[44].ToString(); 
						TEMP4 = reValue[45].ToString(); 
						TEMP5 = reValue[46].ToString(); 
						工资发放 = reValue[47].ToString(); 
						合同时间1 = reValue[48].ToString(); 
						合同时间2 = reValue[49].ToString(); 
						试用工资 = reValue[50].ToString(); 
						试用工资到期日期 = reValue[51].ToString(); 
						房间号 = reValue[52].ToString(); 
						床号 = reValue[53].ToString(); 
						铺号 = reValue[54].ToString(); 
						暂住证期限 = reValue[55].ToString(); 
						暂住址 = reValue[56].ToString(); 
						是否已办卡 = reValue[57].ToString(); 
						离厂时段 = reValue[58].ToString(); 
						离职记录日期 = reValue[59].ToString(); 
						是否入银行卡 = reValue[60].ToString(); 
						入银行卡备注 = reValue[61].ToString(); 
						合同号 = reValue[62].ToString(); 
						暂住证 = reValue[63].ToString(); 
						工伤保险 = reValue[64].ToString(); 
						餐卡号 = reValue[65].ToString(); 
						养老保险 = reValue[66].ToString(); 
						档案号 = reValue[67].ToString(); 
						家庭电话 = reValue[68].ToString(); 
						紧急联络人 = reValue[69].ToString(); 
						紧急电话 = reValue[70].ToString(); 
						爱好 = reValue[71].ToString(); 
						毕业院校 = reValue[72].ToString(); 
						亲友姓名 = reValue[73].ToString(); 
						亲友电话 = reValue[74].ToString(); 
						身体状况 = reValue[75].ToString(); 
						年龄 = reValue[76].ToString(); 
						领取物品 = reValue[77].ToString(); 
						入住日期 = reValue[78].ToString(); 
						搬出日期 = reValue[79].ToString(); 
						身份证复印件 = reValue[80].ToString(); 
						有入职表格 = reValue[81].ToString(); 
						有照片 = reValue[82].ToString(); 
						有身份证复印件 = reValue[83].ToString(); 
						工资等级 = reValue[84].ToString(); 
						段别 = reValue[85].ToString(); 
						TEMP6 = reValue[86].ToString(); 
						TEMP7 = reValue[87].ToString(); 
						TEMP8 = reValue[88].ToString();

					bReturn = true;
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}

			return bReturn;
		}

		/// <summary>
		/// Takes the same raw condition as QueryByCondition. Returns -1 when the query fails or
		/// yields no record. A caller can therefore tell an error (-1) from a condition that
		/// matches nothing (0).
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strQuery = "SELECT COUNT(*) FROM ygxxb";
				if (strWhere != null && strWhere.Length != 0) 
				{
					strQuery += " WHERE " + strWhere;
				}

				object[] reValue = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);
				if (reValue != null)
				{
					// The count goes through its string form before Convert.ToInt32, so the
					// provider's numeric type does not matter as long as its text is an integer.
					return Convert.ToInt32(reValue[0].ToString()); 
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败", ex.Message);
			}

			return -1;
		}
								
		/// <summary>
		/// Removes every row whose 工号 equals _工号, not just one. A null or empty 工号 returns false
		/// without touching the database. Only Length is checked here, unlike Update's Trim, so a
		/// 工号 made of spaces is still sent.
		/// </summary>
		public virtual bool Delete()
		{
			bool bReturn = false;
			
			if (_工号 != null && _工号.Length != 0 ){
				try
				{
					string strQuery = "DELETE FROM ygxxb WHERE 工号='"+ StringConvert.ToSqlString(_工号) +"'";
                    // True is returned once the statement runs without an exception, even if no
                    // row had that 工号.
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strQuery);

					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			
			return bReturn;
		}

		/// <summary>
		/// A null or empty strWhere produces DELETE FROM ygxxb with no WHERE clause, which removes
		/// every row of the table. Success means only that the statement executed.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn = false;
			
			try
			{
				string strQuery = "DELETE FROM ygxxb";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strQuery += " WHERE " + strWhere;
                }
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strQuery);

				bReturn = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			
			return bReturn;
		}
		
		/// <summary>
		/// Chooses between UPDATE and INSERT on 工号: a null or whitespace-only 工号 calls Insert and
		/// returns its result. Otherwise only non-null fields are written, so a field left null
		/// keeps its stored value. 工号 itself never appears in SET, so this method cannot change a
		/// row's 工号.
		/// </summary>
		public virtual bool Update()
		{
			bool bReturn = false;

			if (_工号 != null && _工号.Trim().Length != 0){
				string strQuery = "UPDATE ygxxb SET ";

				// 姓名 opens the SET list without a comma, and every later column adds one before
				// itself. The statement is therefore well formed only when 姓名 is non-null. When 姓名
				// is null, the list starts with a comma.
				if (姓名 != null){
						strQuery += "姓名='"+ StringConvert.ToSqlString(姓名) + "'";
				}
				if (简码 != null){
						strQuery += ",";
						strQuery += "简码='"+ StringConvert.ToSqlString(简码) + "'";
				}
				if (性别 != null){
						strQuery += ",";
						strQuery += "性别='"+ StringConvert.ToSqlString(性别) + "'";
				}
				if (部门 != null){
						strQuery += ",";
						strQuery += "部门='"+ StringConvert.ToSqlString(部门) + "'";
				}
				if (组别 != null){
						strQuery += ",";
						strQuery += "组别='"+ StringConvert.ToSqlString(组别) + "'";
				}
				if (住址 != null){
						strQuery += ",";
						strQuery += "住址='"+ StringConvert.ToSqlString(住址) + "'";
				}
				if (存折号 != null){
						strQuery += ",";
						strQuery += "存折号='"+ StringConvert.ToSqlString(存折号) + "'";
				}
				// Two value styles are used. Text columns are written whenever non-null, even when
				// empty, and are quoted after StringConvert.ToSqlString. Columns such as 入厂日期 are
				// appended unquoted and only when non-blank, so the string must already be a
				// literal the database accepts. Example: 打印厂牌次数 "3" adds ,打印厂牌次数=3, while "  "
				// leaves the column unchanged.
				if (入厂日期 != null && 入厂日期.Trim().Length != 0){
						strQuery += ",";
						strQuery += "入厂日期="+ 入厂日期;
				}
				if (身份证号 != null){
						strQuery += ",";
						strQuery += "身份证号='"+ StringConvert.ToSqlString(身份证号) + "'";
				}
				if (出生年月 != null && 出生年月.Trim().Length != 0){
						strQuery += ",";
						strQuery += "出生年月="+ 出生年月;
				}
				if (籍贯 != null){
						strQuery += ",";
						strQuery += "籍贯='"+ StringConvert.ToSqlString(籍贯) + "'";
				}
				if (联系方式 != null){
						strQuery += ",";
						strQuery += "联系方式='"+ StringConvert.ToSqlString(联系方式) + "'";
				}
				if (受教育程度 != null){
						strQuery += ",";
						strQuery += "受教育程度='"+ StringConvert.ToSqlString(受教育程度) + "'";
				}
				if (是否在职 != null && 是否在职.Trim().Length != 0){
						strQuery += ",";
						strQuery += "是否在职="+ 是否在职;
				}
				if (离厂时间 != null && 离厂时间.Trim().Length != 0){
						strQuery += ",";
						strQuery += "离厂时间="+ 离厂时间;
				}
				if (离职原因 != null){
						strQuery += ",";
						strQuery += "离职原因='"+ StringConvert.ToSqlString(离职原因) + "'";
				}
				if (照片 != null){
						strQuery += ",";
						strQuery += "照片='"+ StringConvert.ToSqlString(照片) + "'";
				}
				if (民族 != null){
						strQuery += ",";
						strQuery += "民族='"+ StringConvert.ToSqlString(民族) + "'";
				}
				if (政治面貌 != null){
						strQuery += ",";
						strQuery += "政治面貌='"+ StringConvert.ToSqlString(政治面貌) + "'";
				}
				if (手机号码 != null){
						strQuery += ",";
						strQuery += "手机号码='"+ StringConvert.ToSqlString(手机号码) + "'";
				}
				if (职称 != null){
						strQuery += ",";
						strQuery += "职称='"+ StringConvert.ToSqlString(职称) + "'";
				}
				if (宿舍 != null){
						strQuery += ",";
						strQuery += "宿舍='"+ StringConvert.ToSqlString(宿舍) + "'";
				}
				if (工种 != null){
						strQuery += ",";
						strQuery += "工种='"+ StringConvert.ToSqlString(工种) + "'";
				}
				if (工资类型 != null){
						strQuery += ",";
						strQuery += "工资类型='"+ StringConvert.ToSqlString(工资类型) + "'";
				}
				if (基本工资 != null){
						strQuery += ",";
						strQuery += "基本工资='"+ StringConvert.ToSqlString(基本工资) + "'";
				}
				if (入厂审核人 != null){
						strQuery += ",";
						strQuery += "入厂审核人='"+ StringConvert.ToSqlString(入厂审核人) + "'";
				}
				if (离厂审核人 != null){
						strQuery += ",";
						strQuery += "离厂审核人='"+ StringConvert.ToSqlString(离厂审核人) + "'";
				}
				if (打印厂牌次数 != null && 打印厂牌次数.Trim().Length != 0){
						strQuery += ",";
						strQuery += "打印厂牌次数="+ 打印厂牌次数;
				}
				if (序号 != null){
						strQuery += ",";
						strQuery += "序号='"+ StringConvert.ToSqlString(序号) + "'";
				}
				if (计件项目号 != null){
						strQuery += ",";
						strQuery += "计件项目号='"+ StringConvert.ToSqlString(计件项目号) + "'";
				}
				if (计件项目名称 != null){
						strQuery += ",";
						strQuery += "计件项目名称='"+ StringConvert.ToSqlString(计件项目名称) + "'";
				}
				if (电话 != null){
						strQuery += ",";
						strQuery += "电话='"+ StringConvert.ToSqlString(电话) + "'";
				}
				if (月天数 != null && 月天数.Trim().Length != 0){
						strQuery += ",";
						strQuery += "月天数="+ 月天数;
				}
				if (完成人数 != null && 完成人数.Trim().Length != 0){
						strQuery += ",";
						strQuery += "完成人数="+ 完成人数;
				}
				if (备注 != null){
						strQuery += ",";
						strQuery += "备注='"+ StringConvert.ToSqlString(备注) + "'";
				}
				if (选择 != null && 选择.Trim().Length != 0){
						strQuery += ",";
						strQuery += "选择="+ 选择;
				}
				if (行政人员否 != null && 行政人员否.Trim().Length != 0){
						strQuery += ",";
						strQuery += "行政人员否="+ 行政人员否;
				}
				if (代码 != null){
						strQuery += ",";
						strQuery += "代码='"+ StringConvert.ToSqlString(代码) + "'";
				}
				if (卡号 != null){
						strQuery += ",";
						strQuery += "卡号='"+ StringConvert.ToSqlString(卡号) + "'";
				}
				if (F_DELFLAG != null && F_DELFLAG.Trim().Length != 0){
						strQuery += ",";
						strQuery += "F_DelFlag="+ F_DELFLAG;
				}
				if (TEMP1 != null){
						strQuery += ",";
						strQuery += "temp1='"+ StringConvert.ToSqlString(TEMP1) + "'";
				}
				if (TEMP2 != null){
						strQuery += ",";
						strQuery += "temp2='"+ StringConvert.ToSqlString(TEMP2) + "'";
				}
				if (TEMP3 != null){
						strQuery += ",";
						strQuery += "temp3='"+ StringConvert.ToSqlString(TEMP3) + "'";
				}
				if (TEMP4 != null){
						strQuery += ",";
						strQuery += "temp4='"+ StringConvert.ToSqlString(TEMP4) + "'";
				}
				// temp5 follows the unquoted rule, unlike temp1 to temp4 and temp6 to temp8, so
				// its text goes into the statement as a bare literal.
				if (TEMP5 != null && TEMP5.Trim().Length != 0){
						strQuery += ",";
						strQuery += "temp5="+ TEMP5;
				}
				if (工资发放 != null){
						strQuery += ",";
						strQuery += "工资发放='"+ StringConvert.ToSqlString(工资发放) + "'";
				}
				if (合同时间1 != null && 合同时间1.Trim().Length != 0){
						strQuery += ",";
						strQuery += "合同时间1="+ 合同时间1;
				}
				if (合同时间2 != null && 合同时间2.Trim().Length != 0){
						strQuery += ",";
						strQuery += "合同时间2="+ 合同时间2;
				}
				if (试用工资 != null){
						strQuery += ",";
						strQuery += "试用工资='"+ StringConvert.ToSqlString(试用工资) + "'";
				}
				if (试用工资到期日期 != null && 试用工资到期日期.Trim().Length != 0){
						strQuery += ",";
						strQuery += "试用工资到期日期="+ 试用工资到期日期;
				}
				if (房间号 != null){
						strQuery += ",";
						strQuery += "房间号='"+ StringConvert.ToSqlString(房间号) + "'";
				}
				if (床号 != null){
						strQuery += ",";
						strQuery += "床号='"+ StringConvert.ToSqlString(床号) + "'";
				}
				if (铺号 != null){
						strQuery += ",";
						strQuery += "铺号='"+ StringConvert.ToSqlString(铺号) + "'";
				}
				if (暂住证期限 != null && 暂住证期限.Trim().Length != 0){
						strQuery += ",";
						strQuery += "暂住证期限="+ 暂住证期限;
				}
				if (暂住址 != null){
						strQuery += ",";
						strQuery += "暂住址='"+ StringConvert.ToSqlString(暂住址) + "'";
				}
				if (是否已办卡 != null && 是否已办卡.Trim().Length != 0){
						strQuery += ",";
						strQuery += "是否已办卡="+ 是否已办卡;
				}
				if (离厂时段 != null){
						strQuery += ",";
						strQuery += "离厂时段='"+ StringConvert.ToSqlString(离厂时段) + "'";
				}
				if (离职记录日期 != null && 离职记录日期.Trim().Length != 0){
						strQuery += ",";
						strQuery += "离职记录日期="+ 离职记录日期;
				}
				if (是否入银行卡 != null && 是否入银行卡.Trim().Length != 0){
						strQuery += ",";
						strQuery += "是否入银行卡="+ 是否入银行卡;
				}
				if (入银行卡备注 != null){
						strQuery += ",";
						strQuery += "入银行卡备注='"+ StringConvert.ToSqlString(入银行卡备注) + "'";
				}
				if (合同号 != null){
						strQuery += ",";
						strQuery += "合同号='"+ StringConvert.ToSqlString(合同号) + "'";
				}
				if (暂住证 != null && 暂住证.Trim().Length != 0){
						strQuery += ",";
						strQuery += "暂住证="+ 暂住证;
				}
				if (工伤保险 != null){
						strQuery += ",";
						strQuery += "工伤保险='"+ StringConvert.ToSqlString(工伤保险) + "'";
				}
				if (餐卡号 != null){
						strQuery += ",";
						strQuery += "餐卡号='"+ StringConvert.ToSqlString(餐卡号) + "'";
				}
				if (养老保险 != null){
						strQuery += ",";
						strQuery += "养老保险='"+ StringConvert.ToSqlString(养老保险) + "'";
				}
				if (档案号 != null){
						strQuery += ",";
						strQuery += "档案号='"+ StringConvert.ToSqlString(档案号) + "'";
				}
				if (家庭电话 != null){
						strQuery += ",";
						strQuery += "家庭电话='"+ StringConvert.ToSqlString(家庭电话) + "'";
				}
				if (紧急联络人 != null){
						strQuery += ",";
						strQuery += "紧急联络人='"+ StringConvert.ToSqlString(紧急联络人) + "'";
				}
				if (紧急电话 != null){
						strQuery += ",";
						strQuery += "紧急电话='"+ StringConvert.ToSqlString(紧急电话) + "'";
				}
				if (爱好 != null){
						strQuery += ",";
						strQuery += "爱好='"+ StringConvert.ToSqlString(爱好) + "'";
				}
				if (毕业院校 != null){
						strQuery += ",";
						strQuery += "毕业院校='"+ StringConvert.ToSqlString(毕业院校) + "'";
				}
				if (亲友姓名 != null){
						strQuery += ",";
						strQuery += "亲友姓名='"+ StringConvert.ToSqlString(亲友姓名) + "'";
				}
				if (亲友电话 != null){
						strQuery += ",";
						strQuery += "亲友电话='"+ StringConvert.ToSqlString(亲友电话) + "'";
				}
				if (身体状况 != null){
						strQuery += ",";
						strQuery += "身体状况='"+ StringConvert.ToSqlString(身体状况) + "'";
				}
				if (年龄 != null){
						strQuery += ",";
						strQuery += "年龄='"+ StringConvert.ToSqlString(年龄) + "'";
				}
				if (领取物品 != null){
						strQuery += ",";
						strQuery += "领取物品='"+ StringConvert.ToSqlString(领取物品) + "'";
				}
				if (入住日期 != null && 入住日期.Trim().Length != 0){
						strQuery += ",";
						strQuery += "入住日期="+ 入住日期;
				}
				if (搬出日期 != null && 搬出日期.Trim().Length != 0){
						strQuery += ",";
						strQuery += "搬出日期="+ 搬出日期;
				}
				if (身份证复印件 != null){
						strQuery += ",";
						strQuery += "身份证复印件='"+ StringConvert.ToSqlString(身份证复印件) + "'";
				}
				if (有入职表格 != null && 有入职表格.Trim().Length != 0){
						strQuery += ",";
						strQuery += "有入职表格="+ 有入职表格;
				}
				if (有照片 != null && 有照片.Trim().Length != 0){
						strQuery += ",";
						strQuery += "有照片="+ 有照片;
				}
				if (有身份证复印件 != null && 有身份证复印件.Trim().Length != 0){
						strQuery += ",";
						strQuery += "有身份证复印件="+ 有身份证复印件;
				}
				if (工资等级 != null){
						strQuery += ",";
						strQuery += "工资等级='"+ StringConvert.ToSqlString(工资等级) + "'";
				}
				if (段别 != null){
						strQuery += ",";
						strQuery += "段别='"+ StringConvert.ToSqlString(段别) + "'";
				}
				if (TEMP6 != null){
						strQuery += ",";
						strQuery += "temp6='"+ StringConvert.ToSqlString(TEMP6) + "'";
				}
				if (TEMP7 != null){
						strQuery += ",";
						strQuery += "temp7='"+ StringConvert.ToSqlString(TEMP7) + "'";
				}
				if (TEMP8 != null){
						strQuery += ",";
						strQuery += "temp8='"+ StringConvert.ToSqlString(TEMP8) + "'";
				}

				// Matches on 工号, so every row sharing this 工号 receives the same values.
				strQuery += " WHERE 工号='"+ StringConvert.ToSqlString(_工号) + "'";

				try
				{
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strQuery);
					bReturn = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				// The blank 工号 that led here is passed on as is. Insert leaves out 工号 only when it
				// is null, so a whitespace-only 工号 is inserted.
				bReturn = Insert();
			}

			return bReturn;
		}

		/// <summary>
		/// Saves the pending changes of dv's table in three passes inside one transaction. Modified
		/// rows become UPDATE statements by ID, added rows become INSERTs, and deleted rows go
		/// through Delete(). Example: 2 modified, 1 added and 1 deleted row give two UPDATEs, one
		/// GetNewIds call for 1 id, one INSERT and one Delete() call.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;

			try
			{
                // Keeps only the names from EvtaTiaEmployeeEnColumn.Columns that exist in
                // dv.Table, so extra view columns are ignored. ID is left out because it is
                // written separately, as the UPDATE key and as the first INSERT value.
                ArrayList alColumn = new ArrayList();

                for (int i = 0; i < EvtaTiaEmployeeEnColumn.Columns.Length; i++)
                {
                    if (EvtaTiaEmployeeEnColumn.Columns[i] != "ID")
                    {
                        if (dv.Table.Columns[EvtaTiaEmployeeEnColumn.Columns[i]] != null)
                        {
                            alColumn.Add(EvtaTiaEmployeeEnColumn.Columns[i]);
                        }
                    }
                }

                DBAccessFactory.GetDBAccess().BeginTransaction();

                // Changing RowStateFilter changes what dv.Count and dv[iRow] refer to. Each pass
                // below therefore sets its filter first and loops over that subset only.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;

                string strSql;
                int iRow = 0;

                for (; iRow < dv.Count; iRow++)
                {
                    // Modified rows with a blank ID are skipped and nothing is sent for them.
                    if (dv[iRow]["ID"].ToString().Trim().Length != 0)
                    {
                        strSql = @"UPDATE ygxxb SET ";

                        for (int i = 0; i < alColumn.Count; i++)
                        {
                            if (i > 0)
                            {
                                strSql += ",";
                            }

                            // Blank cells, after trimming, become SQL null, and the others are
                            // trimmed before quoting. Every listed column is overwritten, unlike
                            // Update, which leaves null fields out.
                            if (dv[iRow][alColumn[i].ToString()].ToString().Trim().Length == 0)
                            {
                                strSql += alColumn[i] + "=null";
                            }
                            else
                            {
                                strSql += alColumn[i] + "='" +
                                    StringConvert.ToSqlString(dv[iRow][alColumn[i].ToString()].ToString().Trim())
                                    + "'";
                            }
                        }

                        strSql += " WHERE ID='" + StringConvert.ToSqlString(dv[iRow]["ID"].ToString()) + "'";
                        ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                    }
                }

                // Added rows are inserted as new records. Their values come from the row as it now
                // stands.
                dv.RowStateFilter = DataViewRowState.Added; 

                if (dv.Count > 0)
                {

                    // One id is requested per added row up front. ids[iRow] is used only when that
                    // row's ID is empty, so ids requested for rows that already carry an ID stay
                    // unused.
                    string[] ids = DBAccessFactory.GetDBAccess().GetNewIds("ygxxb", dv.Count);

                    for (iRow = 0; iRow < dv.Count; iRow++)
                    {

                        strSql = @"INSERT INTO ygxxb (ID";

                        for (int i = 0; i < alColumn.Count; i++)
                        {
                            strSql += ",";
                            strSql += alColumn[i];
                        }
                        if (dv[iRow]["ID"].ToString().Length == 0)
                        {
                            // Writing the ID back keeps the row in the Added state, so it stays in
                            // this filtered view. The caller's table then shows the id that was
                            // inserted.
                            dv[iRow]["ID"] = ids[iRow];
                        }
                        strSql += ") VALUES ('" + StringConvert.ToSqlString(dv[iRow]["ID"].ToString()) + "'";

                        for (int i = 0; i < alColumn.Count; i++)
                        {
                            strSql += ",";
                            // Blank cells are written as null. Non-blank values are quoted without
                            // trimming here, unlike the UPDATE pass above.
                            if (dv[iRow][alColumn[i].ToString()].ToString().Trim().Length == 0)
                            {
                                strSql += "null";
                            }
                            else
                            {
                                strSql += "'" +
                                    StringConvert.ToSqlString(dv[iRow][alColumn[i].ToString()].ToString())
                                    + "'";
                            }
                        }

                        strSql += ")";
                        ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                    }
                }

                // With the Deleted filter, the view exposes the original values of deleted rows,
                // which is how ID and 工号 can still be read from them.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for (iRow = 0; iRow < dv.Count; iRow++)
                {
                    // Delete() keys on 工号, so storing ID does not choose the row. When dv.Table
                    // has no 工号 column, the object's current 工号 is used. Delete() catches its own
                    // errors and returns false, so a failed delete neither reaches the catch below
                    // nor ends the transaction with false.
                    IDValue = dv[iRow]["ID"].ToString();
                    if (dv.Table.Columns["工号"] != null)
                    {
                        _工号 = dv[iRow]["工号"].ToString();
                    }

                    Delete();
                }

                // The commit comes before AcceptChanges, so the table's rows are marked unchanged
                // only after the transaction has ended successfully. On failure the rows keep
                // their states and can be saved again.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                dv.Table.AcceptChanges();

				bReturn = true;
			}
			catch(Exception ex)
			{
                // Rolls back all statements of this call that ran through the transaction's data
                // access, then logs. The table's row states are left untouched.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
            // Runs on both the success and the failure path, so the caller's view always returns
            // to showing current rows.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bReturn;
		}
		
		/// <summary>
		/// Takes an id from NewID, which uses up any preset value, then builds the column list and
		/// the value list side by side. ID is set on this object and reset to null if the statement
		/// fails, but it is not among the columns written below.
		/// </summary>
		public virtual bool Insert()
		{
			bool bReturn = false;
			ID=NewID;    
			
			string strCommand = "INSERT INTO ygxxb(";
			string strValue = ") VALUES (";
						
			// 工号 opens both lists without a comma, and every later column adds one first. The
			// statement is well formed only when 工号 is non-null.
			if (工号 != null){
				strCommand += "工号";
				strValue += "'"+ StringConvert.ToSqlString(工号) + "'";
			}
			
			if (姓名 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "姓名";
				strValue += "'"+ StringConvert.ToSqlString(姓名) + "'";
			}
			
			if (简码 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "简码";
				strValue += "'"+ StringConvert.ToSqlString(简码) + "'";
			}
			
			if (性别 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "性别";
				strValue += "'"+ StringConvert.ToSqlString(性别) + "'";
			}
			
			if (部门 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "部门";
				strValue += "'"+ StringConvert.ToSqlString(部门) + "'";
			}
			
			if (组别 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "组别";
				strValue += "'"+ StringConvert.ToSqlString(组别) + "'";
			}
			
			if (住址 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "住址";
				strValue += "'"+ StringConvert.ToSqlString(住址) + "'";
			}
			
			if (存折号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "存折号";
				strValue += "'"+ StringConvert.ToSqlString(存折号) + "'";
			}
			
			// As in Update, quoted text columns are written whenever non-null, and unquoted
			// columns only when non-blank. Unquoted values are copied into the SQL with no
			// conversion at all.
			if (入厂日期 != null && 入厂日期.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "入厂日期";
				strValue += ""+ 入厂日期;
			}
			
			if (身份证号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "身份证号";
				strValue += "'"+ StringConvert.ToSqlString(身份证号) + "'";
			}
			
			if (出生年月 != null && 出生年月.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "出生年月";
				strValue += ""+ 出生年月;
			}
			
			if (籍贯 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "籍贯";
				strValue += "'"+ StringConvert.ToSqlString(籍贯) + "'";
			}
			
			if (联系方式 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "联系方式";
				strValue += "'"+ StringConvert.ToSqlString(联系方式) + "'";
			}
			
			if (受教育程度 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "受教育程度";
				strValue += "'"+ StringConvert.ToSqlString(受教育程度) + "'";
			}
			
			if (是否在职 != null && 是否在职.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "是否在职";
				strValue += ""+ 是否在职;
			}
			
			if (离厂时间 != null && 离厂时间.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "离厂时间";
				strValue += ""+ 离厂时间;
			}
			
			if (离职原因 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "离职原因";
				strValue += "'"+ StringConvert.ToSqlString(离职原因) + "'";
			}
			
			if (照片 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "照片";
				strValue += "'"+ StringConvert.ToSqlString(照片) + "'";
			}
			
			if (民族 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "民族";
				strValue += "'"+ StringConvert.ToSqlString(民族) + "'";
			}
			
			if (政治面貌 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "政治面貌";
				strValue += "'"+ StringConvert.ToSqlString(政治面貌) + "'";
			}
			
			if (手机号码 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "手机号码";
				strValue += "'"+ StringConvert.ToSqlString(手机号码) + "'";
			}
			
			if (职称 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "职称";
				strValue += "'"+ StringConvert.ToSqlString(职称) + "'";
			}
			
			if (宿舍 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "宿舍";
				strValue += "'"+ StringConvert.ToSqlString(宿舍) + "'";
			}
			
			if (工种 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "工种";
				strValue += "'"+ StringConvert.ToSqlString(工种) + "'";
			}
			
			if (工资类型 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "工资类型";
				strValue += "'"+ StringConvert.ToSqlString(工资类型) + "'";
			}
			
			if (基本工资 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "基本工资";
				strValue += "'"+ StringConvert.ToSqlString(基本工资) + "'";
			}
			
			if (入厂审核人 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "入厂审核人";
				strValue += "'"+ StringConvert.ToSqlString(入厂审核人) + "'";
			}
			
			if (离厂审核人 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "离厂审核人";
				strValue += "'"+ StringConvert.ToSqlString(离厂审核人) + "'";
			}
			
			if (打印厂牌次数 != null && 打印厂牌次数.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "打印厂牌次数";
				strValue += ""+ 打印厂牌次数;
			}
			
			if (序号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "序号";
				strValue += "'"+ StringConvert.ToSqlString(序号) + "'";
			}
			
			if (计件项目号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "计件项目号";
				strValue += "'"+ StringConvert.ToSqlString(计件项目号) + "'";
			}
			
			if (计件项目名称 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "计件项目名称";
				strValue += "'"+ StringConvert.ToSqlString(计件项目名称) + "'";
			}
			
			if (电话 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "电话";
				strValue += "'"+ StringConvert.ToSqlString(电话) + "'";
			}
			
			if (月天数 != null && 月天数.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "月天数";
				strValue += ""+ 月天数;
			}
			
			if (完成人数 != null && 完成人数.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "完成人数";
				strValue += ""+ 完成人数;
			}
			
			if (备注 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "备注";
				strValue += "'"+ StringConvert.ToSqlString(备注) + "'";
			}
			
			if (选择 != null && 选择.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "选择";
				strValue += ""+ 选择;
			}
			
			if (行政人员否 != null && 行政人员否.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "行政人员否";
				strValue += ""+ 行政人员否;
			}
			
			if (代码 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "代码";
				strValue += "'"+ StringConvert.ToSqlString(代码) + "'";
			}
			
			if (卡号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "卡号";
				strValue += "'"+ StringConvert.ToSqlString(卡号) + "'";
			}
			
			if (F_DELFLAG != null && F_DELFLAG.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "F_DelFlag";
				strValue += ""+ F_DELFLAG;
			}
			
			if (TEMP1 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp1";
				strValue += "'"+ StringConvert.ToSqlString(TEMP1) + "'";
			}
			
			if (TEMP2 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp2";
				strValue += "'"+ StringConvert.ToSqlString(TEMP2) + "'";
			}
			
			if (TEMP3 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp3";
				strValue += "'"+ StringConvert.ToSqlString(TEMP3) + "'";
			}
			
			if (TEMP4 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp4";
				strValue += "'"+ StringConvert.ToSqlString(TEMP4) + "'";
			}
			
			if (TEMP5 != null && TEMP5.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp5";
				strValue += ""+ TEMP5;
			}
			
			if (工资发放 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "工资发放";
				strValue += "'"+ StringConvert.ToSqlString(工资发放) + "'";
			}
			
			if (合同时间1 != null && 合同时间1.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "合同时间1";
				strValue += ""+ 合同时间1;
			}
			
			if (合同时间2 != null && 合同时间2.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "合同时间2";
				strValue += ""+ 合同时间2;
			}
			
			if (试用工资 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "试用工资";
				strValue += "'"+ StringConvert.ToSqlString(试用工资) + "'";
			}
			
			if (试用工资到期日期 != null && 试用工资到期日期.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "试用工资到期日期";
				strValue += ""+ 试用工资到期日期;
			}
			
			if (房间号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "房间号";
				strValue += "'"+ StringConvert.ToSqlString(房间号) + "'";
			}
			
			if (床号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "床号";
				strValue += "'"+ StringConvert.ToSqlString(床号) + "'";
			}
			
			if (铺号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "铺号";
				strValue += "'"+ StringConvert.ToSqlString(铺号) + "'";
			}
			
			if (暂住证期限 != null && 暂住证期限.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "暂住证期限";
				strValue += ""+ 暂住证期限;
			}
			
			if (暂住址 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "暂住址";
				strValue += "'"+ StringConvert.ToSqlString(暂住址) + "'";
			}
			
			if (是否已办卡 != null && 是否已办卡.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "是否已办卡";
				strValue += ""+ 是否已办卡;
			}
			
			if (离厂时段 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "离厂时段";
				strValue += "'"+ StringConvert.ToSqlString(离厂时段) + "'";
			}
			
			if (离职记录日期 != null && 离职记录日期.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "离职记录日期";
				strValue += ""+ 离职记录日期;
			}
			
			if (是否入银行卡 != null && 是否入银行卡.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "是否入银行卡";
				strValue += ""+ 是否入银行卡;
			}
			
			if (入银行卡备注 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "入银行卡备注";
				strValue += "'"+ StringConvert.ToSqlString(入银行卡备注) + "'";
			}
			
			if (合同号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "合同号";
				strValue += "'"+ StringConvert.ToSqlString(合同号) + "'";
			}
			
			if (暂住证 != null && 暂住证.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "暂住证";
				strValue += ""+ 暂住证;
			}
			
			if (工伤保险 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "工伤保险";
				strValue += "'"+ StringConvert.ToSqlString(工伤保险) + "'";
			}
			
			if (餐卡号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "餐卡号";
				strValue += "'"+ StringConvert.ToSqlString(餐卡号) + "'";
			}
			
			if (养老保险 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "养老保险";
				strValue += "'"+ StringConvert.ToSqlString(养老保险) + "'";
			}
			
			if (档案号 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "档案号";
				strValue += "'"+ StringConvert.ToSqlString(档案号) + "'";
			}
			
			if (家庭电话 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "家庭电话";
				strValue += "'"+ StringConvert.ToSqlString(家庭电话) + "'";
			}
			
			if (紧急联络人 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "紧急联络人";
				strValue += "'"+ StringConvert.ToSqlString(紧急联络人) + "'";
			}
			
			if (紧急电话 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "紧急电话";
				strValue += "'"+ StringConvert.ToSqlString(紧急电话) + "'";
			}
			
			if (爱好 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "爱好";
				strValue += "'"+ StringConvert.ToSqlString(爱好) + "'";
			}
			
			if (毕业院校 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "毕业院校";
				strValue += "'"+ StringConvert.ToSqlString(毕业院校) + "'";
			}
			
			if (亲友姓名 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "亲友姓名";
				strValue += "'"+ StringConvert.ToSqlString(亲友姓名) + "'";
			}
			
			if (亲友电话 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "亲友电话";
				strValue += "'"+ StringConvert.ToSqlString(亲友电话) + "'";
			}
			
			if (身体状况 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "身体状况";
				strValue += "'"+ StringConvert.ToSqlString(身体状况) + "'";
			}
			
			if (年龄 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "年龄";
				strValue += "'"+ StringConvert.ToSqlString(年龄) + "'";
			}
			
			if (领取物品 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "领取物品";
				strValue += "'"+ StringConvert.ToSqlString(领取物品) + "'";
			}
			
			if (入住日期 != null && 入住日期.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "入住日期";
				strValue += ""+ 入住日期;
			}
			
			if (搬出日期 != null && 搬出日期.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "搬出日期";
				strValue += ""+ 搬出日期;
			}
			
			if (身份证复印件 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "身份证复印件";
				strValue += "'"+ StringConvert.ToSqlString(身份证复印件) + "'";
			}
			
			if (有入职表格 != null && 有入职表格.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "有入职表格";
				strValue += ""+ 有入职表格;
			}
			
			if (有照片 != null && 有照片.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "有照片";
				strValue += ""+ 有照片;
			}
			
			if (有身份证复印件 != null && 有身份证复印件.Trim().Length != 0){
				strCommand += ",";
				strValue += ",";
				strCommand += "有身份证复印件";
				strValue += ""+ 有身份证复印件;
			}
			
			if (工资等级 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "工资等级";
				strValue += "'"+ StringConvert.ToSqlString(工资等级) + "'";
			}
			
			if (段别 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "段别";
				strValue += "'"+ StringConvert.ToSqlString(段别) + "'";
			}
			
			if (TEMP6 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp6";
				strValue += "'"+ StringConvert.ToSqlString(TEMP6) + "'";
			}
			
			if (TEMP7 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp7";
				strValue += "'"+ StringConvert.ToSqlString(TEMP7) + "'";
			}
			
			if (TEMP8 != null){
				strCommand += ",";
				strValue += ",";
				strCommand += "temp8";
				strValue += "'"+ StringConvert.ToSqlString(TEMP8) + "'";
			}
			
			// strValue begins with ") VALUES (", so appending it closes the column list and opens
			// the value list. Example: with only 工号 and 姓名 set, the result is INSERT INTO
			// ygxxb(工号,姓名) VALUES ('a','b'), where a and b are the values returned by
			// StringConvert.ToSqlString.
			strCommand += strValue + ")";

			try
			{
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strCommand);
				bReturn = true;
			}
			catch (Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}

			// Clearing the id after a failure means a failed insert does not leave this object
			// looking like a saved record.
			if (bReturn == false)
			{
				IDValue = null;
			}

			return bReturn;
		}

		/// <summary>
		/// Sends one INSERT for each row visible through dv's current RowStateFilter, whatever the
		/// row's state, inside one transaction. A null or empty view returns false before any
		/// transaction starts. Unlike UpdateRows, ID is not removed from the column list, so when
		/// dv.Table has an ID column it is written like any other cell.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn = false;

			if (dv == null || dv.Count == 0)
			{
				return false;
			}

			try
			{
				ArrayList alColumn = new ArrayList();
				string[] ids = DBAccessFactory.GetDBAccess().GetNewIds("ygxxb", dv.Count);

				for (int i = 0; i < EvtaTiaEmployeeEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[EvtaTiaEmployeeEnColumn.Columns[i]] != null)
					{
						alColumn.Add(EvtaTiaEmployeeEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSql;

					for(int iRow = 0; iRow < dv.Count; iRow++)
					{

						// The column list is the same for every row, so each INSERT names every
						// matched column, including those whose values are blank.
						strSql = @"INSERT INTO ygxxb (";
						for (int i = 0; i < alColumn.Count; i++)
						{
							if (i > 0)
							{
								strSql += ",";
							}
							strSql += alColumn[i];
						}
						strSql += ") VALUES (";

						// Blank IDs are cleared in the row itself. The value check below writes a
						// blank cell as SQL null in either case.
						if (dv[iRow]["ID"] == null || dv[iRow]["ID"].ToString().Length == 0)
						{
							dv[iRow]["ID"] = null;
						}
						
						for (int i = 0; i < alColumn.Count; i++)
						{
							if (i > 0)
							{
								strSql += ",";
							}
							// Blankness is tested on the trimmed text, but non-blank values are
							// quoted untrimmed, so surrounding spaces are stored as given.
							if (dv[iRow][alColumn[i].ToString()].ToString().Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								strSql += "'"
									+ StringConvert.ToSqlString(dv[iRow][alColumn[i].ToString()].ToString())
									+ "'";
							}
						}

						strSql += ")";

                        ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					}
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit, every row becomes Unchanged, so a later UpdateRows on the same
				// table sends nothing for these rows.
				dv.Table.AcceptChanges();
				bReturn = true;
			}
			catch(Exception ex)
			{
				// Ends the transaction with false before logging, and leaves the rows' states as
				// they were so the same view can be submitted again.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
		
			return bReturn;
		}
    }
}
