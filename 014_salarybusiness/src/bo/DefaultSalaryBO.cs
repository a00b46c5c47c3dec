/*
 * Holds one row of the t_salary table as string properties and turns those values into SQL text
 * for querying, counting, reading, inserting, updating and deleting rows, either one at a time or
 * in batches from a DataView. The key property SALARYID, also exposed as IDValue, picks the row
 * for Retrieve, Delete and Update. Update hands off to Insert when the key is blank, and Insert
 * takes its key from NewID. Every database call goes through DBAccessFactory.GetDBAccess(null).
 * Each method catches its own exceptions and passes them to ProcessException, which raises
 * FireBusinessError so the handler attached in the constructor writes them to Log; callers only
 * see null, false or -1.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;

using etier.db;
using etier.business;
using etier.business.common;
using etier.util;

namespace salary.business.bo
{
	///<summary>
	///工资会计项业务对象类
	///创建标识: 2007-03-07
	///</summary>

	public class DefaultSalaryBO : salary.business.bi.DefaultSalaryBI
	{
				/// <summary>
				/// Key of the t_salary row. Retrieve, Delete and Update all match on this value in
				/// their WHERE clause, and both the SALARYID and IDValue properties read and write
				/// this same field.
				/// </summary>
				private String salaryid ;
				private String employeeid ;
				private String accountid ;
				private String salarydate ;
				/// <summary>
				/// col00 to col99 map one to one onto the t_salary columns of the same names.
				/// Retrieve reads col n from array index n + 4, so col57 comes from objs[61].
				/// Update and Insert skip any of these fields that is null or blank after trimming.
				/// </summary>
				private String col00 ;
				private String col01 ;
				private String col02 ;
				private String col03 ;
				private String col04 ;
				private String col05 ;
				private String col06 ;
				private String col07 ;
				private String col08 ;
				private String col09 ;
				private String col10 ;
				private String col11 ;
				private String col12 ;
				private String col13 ;
				private String col14 ;
				private String col15 ;
				private String col16 ;
				private String col17 ;
				private String col18 ;
				private String col19 ;
				private String col20 ;
				private String col21 ;
				private String col22 ;
				private String col23 ;
				private String col24 ;
				private String col25 ;
				private String col26 ;
				private String col27 ;
				private String col28 ;
				private String col29 ;
				private String col30 ;
				private String col31 ;
				private String col32 ;
				private String col33 ;
				private String col34 ;
				private String col35 ;
				private String col36 ;
				private String col37 ;
				private String col38 ;
				private String col39 ;
				private String col40 ;
				private String col41 ;
				private String col42 ;
				private String col43 ;
				private String col44 ;
				private String col45 ;
				private String col46 ;
				private String col47 ;
				private String col48 ;
				private String col49 ;
				private String col50 ;
				private String col51 ;
				private String col52 ;
				private String col53 ;
				private String col54 ;
				private String col55 ;
				private String col56 ;
				private String col57 ;
				private String col58 ;
				private String col59 ;
				private String col60 ;
				private String col61 ;
				private String col62 ;
				private String col63 ;
				private String col64 ;
				private String col65 ;
				private String col66 ;
				private String col67 ;
				private String col68 ;
				private String col69 ;
				private String col70 ;
				private String col71 ;
				private String col72 ;
				private String col73 ;
				private String col74 ;
				private String col75 ;
				private String col76 ;
				private String col77 ;
				private String col78 ;
				private String col79 ;
				private String col80 ;
				private String col81 ;
				private String col82 ;
				private String col83 ;
				private String col84 ;
				private String col85 ;
				private String col86 ;
				private String col87 ;
				private String col88 ;
				private String col89 ;
				private String col90 ;
				private String col91 ;
				private String col92 ;
				private String col93 ;
				private String col94 ;
				private String col95 ;
				private String col96 ;
				private String col97 ;
				private String col98 ;
				private String col99 ;
				/// <summary>
				/// total is handled like the col fields: Update and Insert skip it when it is null
				/// or whitespace only. The three fields after it (status, description, deptid) are
				/// skipped only when null, so an empty string in them is written as ''.
				/// </summary>
				private String total ;
				private String status ;
				private String description ;
				private String deptid ;
				/// <summary>
				/// salarytext00 to salarytext09 come last in the select list, at indices 108 to 117
				/// of the array Retrieve reads. Update and Insert write them whenever they are not
				/// null, empty strings included.
				/// </summary>
				private String salarytext00 ;
				private String salarytext01 ;
				private String salarytext02 ;
				private String salarytext03 ;
				private String salarytext04 ;
				private String salarytext05 ;
				private String salarytext06 ;
				private String salarytext07 ;
				private String salarytext08 ;
				private String salarytext09 ;
				/// <summary>
				/// One-shot key for the next read of NewID. The getter hands it out once and then
				/// clears it, so a second read falls back to asking the database for a new id.
				/// </summary>
				private String newid;

				/// <summary>
				/// Raised by ProcessException for every caught failure in this class. It is public,
				/// so other code can add handlers beside the logging one that the constructor
				/// attaches.
				/// </summary>
				public event BusinessErrorEventHandler FireBusinessError ;
				/// <summary>
				/// Backs IsShowChineseColumnName. It starts as true, so QueryByCondition sets the
				/// Chinese captions unless a caller turns the flag off first.
				/// </summary>
				private bool bChinese = true;

		/// <summary>
		/// 工资会计项业务对象的默认构造函数
		/// </summary>

		public DefaultSalaryBO() : base()
		{
			// Subscribing here means every instance logs its errors even when no outside handler
			// is attached. Without a subscriber, invoking FireBusinessError inside the catch
			// blocks would throw NullReferenceException, because a C# event with no handlers is
			// null.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError) ;
		}

		/// <summary>
		/// 处理异常信息
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">异常信息</param>

		protected void ProcessException(String strOperateInfo, String strErrMsg)
		{
			// The error text is passed first and the operation label second. Every catch block in
			// this class supplies a short Chinese label for the step that failed plus the
			// exception's Message, so the stack trace and inner exceptions are not carried into
			// the event.
			FireBusinessError( this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo)) ;
		}

		/// <summary>
		/// 业务错误委托事件的处理方法
		/// </summary>
		/// <param name="sender">发送对象</param>
		/// <param name="e">业务错误事件的属性</param>

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only e.ErrMsg is logged. The operation label also carried in the event arguments is
			// not written by this handler.
			Log.AddLog(e.ErrMsg) ;
		}

		#region 属性封装
		/// <summary>
		/// 工资编号
		/// </summary>


		public String SALARYID
		{
			// Set this before calling Retrieve, Delete or Update. Update treats a null or
			// whitespace-only value as a new record and calls Insert, and Insert then overwrites
			// this field with the value of NewID.
			set
			{
				salaryid = value ;
			}
			get
			{
				return salaryid ;
			}

		}
		/// <summary>
		/// 员工编号
		/// </summary>


		public String EMPLOYEEID
		{
			// Update and Insert include employeeid whenever it is not null. Assigning an empty
			// string therefore stores an empty value rather than leaving the column out of the
			// statement.
			set
			{
				employeeid = value ;
			}
			get
			{
				return employeeid ;
			}

		}
		/// <summary>
		/// 帐套编号
		/// </summary>


		public String ACCOUNTID
		{
			// Unlike employeeid, accountid is left out of Update and Insert when it is blank after
			// trimming. An Update can change this column but can never clear it.
			set
			{
				accountid = value ;
			}
			get
			{
				return accountid ;
			}

		}
		/// <summary>
		/// 工资月份
		/// </summary>


		public String SALARYDATE
		{
			// Kept and sent as plain text: no date parsing happens in this class. Update and
			// Insert write it whenever it is not null, so an empty string is stored as ''.
			set
			{
				salarydate = value ;
			}
			get
			{
				return salarydate ;
			}

		}
		/// <summary>
		/// col00
		/// </summary>


		public String COL00
		{
			// A value made only of spaces counts as blank. Update then leaves the stored column
			// untouched, and Insert omits the column so its content is left to the table
			// definition. A non-blank value is sent exactly as set, without trimming.
			set
			{
				col00 = value ;
			}
			get
			{
				return col00 ;
			}

		}
		/// <summary>
		/// col01
		/// </summary>


		public String COL01
		{
			set
			{
				col01 = value ;
			}
			get
			{
				return col01 ;
			}

		}
		/// <summary>
		/// col02
		/// </summary>


		public String COL02
		{
			set
			{
				col02 = value ;
			}
			get
			{
				return col02 ;
			}

		}
		/// <summary>
		/// col03
		/// </summary>


		public String COL03
		{
			set
			{
				col03 = value ;
			}
			get
			{
				return col03 ;
			}

		}
		/// <summary>
		/// col04
		/// </summary>


		public String COL04
		{
			set
			{
				col04 = value ;
			}
			get
			{
				return col04 ;
			}

		}
		/// <summary>
		/// col05
		/// </summary>


		public String COL05
		{
			set
			{
				col05 = value ;
			}
			get
			{
				return col05 ;
			}

		}
		/// <summary>
		/// col06
		/// </summary>


		public String COL06
		{
			set
			{
				col06 = value ;
			}
			get
			{
				return col06 ;
			}

		}
		/// <summary>
		/// col07
		/// </summary>


		public String COL07
		{
			set
			{
				col07 = value ;
			}
			get
			{
				return col07 ;
			}

		}
		/// <summary>
		/// col08
		/// </summary>


		public String COL08
		{
			set
			{
				col08 = value ;
			}
			get
			{
				return col08 ;
			}

		}
		/// <summary>
		/// col09
		/// </summary>


		public String COL09
		{
			set
			{
				col09 = value ;
			}
			get
			{
				return col09 ;
			}

		}
		/// <summary>
		/// col10
		/// </summary>


		public String COL10
		{
			set
			{
				col10 = value ;
			}
			get
			{
				return col10 ;
			}

		}
		/// <summary>
		/// col11
		/// </summary>


		public String COL11
		{
			set
			{
				col11 = value ;
			}
			get
			{
				return col11 ;
			}

		}
		/// <summary>
		/// col12
		/// </summary>


		public String COL12
		{
			set
			{
				col12 = value ;
			}
			get
			{
				return col12 ;
			}

		}
		/// <summary>
		/// col13
		/// </summary>


		public String COL13
		{
			set
			{
				col13 = value ;
			}
			get
			{
				return col13 ;
			}

		}
		/// <summary>
		/// col14
		/// </summary>


		public String COL14
		{
			set
			{
				col14 = value ;
			}
			get
			{
				return col14 ;
			}

		}
		/// <summary>
		/// col15
		/// </summary>


		public String COL15
		{
			set
			{
				col15 = value ;
			}
			get
			{
				return col15 ;
			}

		}
		/// <summary>
		/// col16
		/// </summary>


		public String COL16
		{
			set
			{
				col16 = value ;
			}
			get
			{
				return col16 ;
			}

		}
		/// <summary>
		/// col17
		/// </summary>


		public String COL17
		{
			set
			{
				col17 = value ;
			}
			get
			{
				return col17 ;
			}

		}
		/// <summary>
		/// col18
		/// </summary>


		public String COL18
		{
			set
			{
				col18 = value ;
			}
			get
			{
				return col18 ;
			}

		}
		/// <summary>
		/// col19
		/// </summary>


		public String COL19
		{
			set
			{
				col19 = value ;
			}
			get
			{
				return col19 ;
			}

		}
		/// <summary>
		/// col20
		/// </summary>


		public String COL20
		{
			set
			{
				col20 = value ;
			}
			get
			{
				return col20 ;
			}

		}
		/// <summary>
		/// col21
		/// </summary>


		public String COL21
		{
			set
			{
				col21 = value ;
			}
			get
			{
				return col21 ;
			}

		}
		/// <summary>
		/// col22
		/// </summary>


		public String COL22
		{
			set
			{
				col22 = value ;
			}
			get
			{
				return col22 ;
			}

		}
		/// <summary>
		/// col23
		/// </summary>


		public String COL23
		{
			set
			{
				col23 = value ;
			}
			get
			{
				return col23 ;
			}

		}
		/// <summary>
		/// col24
		/// </summary>


		public String COL24
		{
			set
			{
				col24 = value ;
			}
			get
			{
				return col24 ;
			}

		}
		/// <summary>
		/// col25
		/// </summary>


		public String COL25
		{
			set
			{
				col25 = value ;
			}
			get
			{
				return col25 ;
			}

		}
		/// <summary>
		/// col26
		/// </summary>


		public String COL26
		{
			set
			{
				col26 = value ;
			}
			get
			{
				return col26 ;
			}

		}
		/// <summary>
		/// col27
		/// </summary>


		public String COL27
		{
			set
			{
				col27 = value ;
			}
			get
			{
				return col27 ;
			}

		}
		/// <summary>
		/// col28
		/// </summary>


		public String COL28
		{
			set
			{
				col28 = value ;
			}
			get
			{
				return col28 ;
			}

		}
		/// <summary>
		/// col29
		/// </summary>


		public String COL29
		{
			set
			{
				col29 = value ;
			}
			get
			{
				return col29 ;
			}

		}
		/// <summary>
		/// col30
		/// </summary>


		public String COL30
		{
			set
			{
				col30 = value ;
			}
			get
			{
				return col30 ;
			}

		}
		/// <summary>
		/// col31
		/// </summary>


		public String COL31
		{
			set
			{
				col31 = value ;
			}
			get
			{
				return col31 ;
			}

		}
		/// <summary>
		/// col32
		/// </summary>


		public String COL32
		{
			set
			{
				col32 = value ;
			}
			get
			{
				return col32 ;
			}

		}
		/// <summary>
		/// col33
		/// </summary>


		public String COL33
		{
			set
			{
				col33 = value ;
			}
			get
			{
				return col33 ;
			}

		}
		/// <summary>
		/// col34
		/// </summary>


		public String COL34
		{
			set
			{
				col34 = value ;
			}
			get
			{
				return col34 ;
			}

		}
		/// <summary>
		/// col35
		/// </summary>


		public String COL35
		{
			set
			{
				col35 = value ;
			}
			get
			{
				return col35 ;
			}

		}
		/// <summary>
		/// col36
		/// </summary>


		public String COL36
		{
			set
			{
				col36 = value ;
			}
			get
			{
				return col36 ;
			}

		}
		/// <summary>
		/// col37
		/// </summary>


		public String COL37
		{
			set
			{
				col37 = value ;
			}
			get
			{
				return col37 ;
			}

		}
		/// <summary>
		/// col38
		/// </summary>


		public String COL38
		{
			set
			{
				col38 = value ;
			}
			get
			{
				return col38 ;
			}

		}
		/// <summary>
		/// col39
		/// </summary>


		public String COL39
		{
			set
			{
				col39 = value ;
			}
			get
			{
				return col39 ;
			}

		}
		/// <summary>
		/// col40
		/// </summary>


		public String COL40
		{
			set
			{
				col40 = value ;
			}
			get
			{
				return col40 ;
			}

		}
		/// <summary>
		/// col41
		/// </summary>


		public String COL41
		{
			set
			{
				col41 = value ;
			}
			get
			{
				return col41 ;
			}

		}
		/// <summary>
		/// col42
		/// </summary>


		public String COL42
		{
			set
			{
				col42 = value ;
			}
			get
			{
				return col42 ;
			}

		}
		/// <summary>
		/// col43
		/// </summary>


		public String COL43
		{
			set
			{
				col43 = value ;
			}
			get
			{
				return col43 ;
			}

		}
		/// <summary>
		/// col44
		/// </summary>


		public String COL44
		{
			set
			{
				col44 = value ;
			}
			get
			{
				return col44 ;
			}

		}
		/// <summary>
		/// col45
		/// </summary>


		public String COL45
		{
			set
			{
				col45 = value ;
			}
			get
			{
				return col45 ;
			}

		}
		/// <summary>
		/// col46
		/// </summary>


		public String COL46
		{
			set
			{
				col46 = value ;
			}
			get
			{
				return col46 ;
			}

		}
		/// <summary>
		/// col47
		/// </summary>


		public String COL47
		{
			set
			{
				col47 = value ;
			}
			get
			{
				return col47 ;
			}

		}
		/// <summary>
		/// col48
		/// </summary>


		public String COL48
		{
			set
			{
				col48 = value ;
			}
			get
			{
				return col48 ;
			}

		}
		/// <summary>
		/// col49
		/// </summary>


		public String COL49
		{
			set
			{
				col49 = value ;
			}
			get
			{
				return col49 ;
			}

		}
		/// <summary>
		/// col50
		/// </summary>


		public String COL50
		{
			set
			{
				col50 = value ;
			}
			get
			{
				return col50 ;
			}

		}
		/// <summary>
		/// col51
		/// </summary>


		public String COL51
		{
			set
			{
				col51 = value ;
			}
			get
			{
				return col51 ;
			}

		}
		/// <summary>
		/// col52
		/// </summary>


		public String COL52
		{
			set
			{
				col52 = value ;
			}
			get
			{
				return col52 ;
			}

		}
		/// <summary>
		/// col53
		/// </summary>


		public String COL53
		{
			set
			{
				col53 = value ;
			}
			get
			{
				return col53 ;
			}

		}
		/// <summary>
		/// col54
		/// </summary>


		public String COL54
		{
			set
			{
				col54 = value ;
			}
			get
			{
				return col54 ;
			}

		}
		/// <summary>
		/// col55
		/// </summary>


		public String COL55
		{
			set
			{
				col55 = value ;
			}
			get
			{
				return col55 ;
			}

		}
		/// <summary>
		/// col56
		/// </summary>


		public String COL56
		{
			set
			{
				col56 = value ;
			}
			get
			{
				return col56 ;
			}

		}
		/// <summary>
		/// col57
		/// </summary>


		public String COL57
		{
			set
			{
				col57 = value ;
			}
			get
			{
				return col57 ;
			}

		}
		/// <summary>
		/// col58
		/// </summary>


		public String COL58
		{
			set
			{
				col58 = value ;
			}
			get
			{
				return col58 ;
			}

		}
		/// <summary>
		/// col59
		/// </summary>


		public String COL59
		{
			set
			{
				col59 = value ;
			}
			get
			{
				return col59 ;
			}

		}
		/// <summary>
		/// col60
		/// </summary>


		public String COL60
		{
			set
			{
				col60 = value ;
			}
			get
			{
				return col60 ;
			}

		}
		/// <summary>
		/// col61
		/// </summary>


		public String COL61
		{
			set
			{
				col61 = value ;
			}
			get
			{
				return col61 ;
			}

		}
		/// <summary>
		/// col62
		/// </summary>


		public String COL62
		{
			set
			{
				col62 = value ;
			}
			get
			{
				return col62 ;
			}

		}
		/// <summary>
		/// col63
		/// </summary>


		public String COL63
		{
			set
			{
				col63 = value ;
			}
			get
			{
				return col63 ;
			}

		}
		/// <summary>
		/// col64
		/// </summary>


		public String COL64
		{
			set
			{
				col64 = value ;
			}
			get
			{
				return col64 ;
			}

		}
		/// <summary>
		/// col65
		/// </summary>


		public String COL65
		{
			set
			{
				col65 = value ;
			}
			get
			{
				return col65 ;
			}

		}
		/// <summary>
		/// col66
		/// </summary>


		public String COL66
		{
			set
			{
				col66 = value ;
			}
			get
			{
				return col66 ;
			}

		}
		/// <summary>
		/// col67
		/// </summary>


		public String COL67
		{
			set
			{
				col67 = value ;
			}
			get
			{
				return col67 ;
			}

		}
		/// <summary>
		/// col68
		/// </summary>


		public String COL68
		{
			set
			{
				col68 = value ;
			}
			get
			{
				return col68 ;
			}

		}
		/// <summary>
		/// col69
		/// </summary>


		public String COL69
		{
			set
			{
				col69 = value ;
			}
			get
			{
				return col69 ;
			}

		}
		/// <summary>
		/// col70
		/// </summary>


		public String COL70
		{
			set
			{
				col70 = value ;
			}
			get
			{
				return col70 ;
			}

		}
		/// <summary>
		/// col71
		/// </summary>


		public String COL71
		{
			set
			{
				col71 = value ;
			}
			get
			{
				return col71 ;
			}

		}
		/// <summary>
		/// col72
		/// </summary>


		public String COL72
		{
			set
			{
				col72 = value ;
			}
			get
			{
				return col72 ;
			}

		}
		/// <summary>
		/// col73
		/// </summary>


		public String COL73
		{
			set
			{
				col73 = value ;
			}
			get
			{
				return col73 ;
			}

		}
		/// <summary>
		/// col74
		/// </summary>


		public String COL74
		{
			set
			{
				col74 = value ;
			}
			get
			{
				return col74 ;
			}

		}
		/// <summary>
		/// col75
		/// </summary>


		public String COL75
		{
			set
			{
				col75 = value ;
			}
			get
			{
				return col75 ;
			}

		}
		/// <summary>
		/// col76
		/// </summary>


		public String COL76
		{
			set
			{
				col76 = value ;
			}
			get
			{
				return col76 ;
			}

		}
		/// <summary>
		/// col77
		/// </summary>


		public String COL77
		{
			set
			{
				col77 = value ;
			}
			get
			{
				return col77 ;
			}

		}
		/// <summary>
		/// col78
		/// </summary>


		public String COL78
		{
			set
			{
				col78 = value ;
			}
			get
			{
				return col78 ;
			}

		}
		/// <summary>
		/// col79
		/// </summary>


		public String COL79
		{
			set
			{
				col79 = value ;
			}
			get
			{
				return col79 ;
			}

		}
		/// <summary>
		/// col80
		/// </summary>


		public String COL80
		{
			set
			{
				col80 = value ;
			}
			get
			{
				return col80 ;
			}

		}
		/// <summary>
		/// col81
		/// </summary>


		public String COL81
		{
			set
			{
				col81 = value ;
			}
			get
			{
				return col81 ;
			}

		}
		/// <summary>
		/// col82
		/// </summary>


		public String COL82
		{
			set
			{
				col82 = value ;
			}
			get
			{
				return col82 ;
			}

		}
		/// <summary>
		/// col83
		/// </summary>


		public String COL83
		{
			set
			{
				col83 = value ;
			}
			get
			{
				return col83 ;
			}

		}
		/// <summary>
		/// col84
		/// </summary>


		public String COL84
		{
			set
			{
				col84 = value ;
			}
			get
			{
				return col84 ;
			}

		}
		/// <summary>
		/// col85
		/// </summary>


		public String COL85
		{
			set
			{
				col85 = value ;
			}
			get
			{
				return col85 ;
			}

		}
		/// <summary>
		/// col86
		/// </summary>


		public String COL86
		{
			set
			{
				col86 = value ;
			}
			get
			{
				return col86 ;
			}

		}
		/// <summary>
		/// col87
		/// </summary>


		public String COL87
		{
			set
			{
				col87 = value ;
			}
			get
			{
				return col87 ;
			}

		}
		/// <summary>
		/// col88
		/// </summary>


		public String COL88
		{
			set
			{
				col88 = value ;
			}
			get
			{
				return col88 ;
			}

		}
		/// <summary>
		/// col89
		/// </summary>


		public String COL89
		{
			set
			{
				col89 = value ;
			}
			get
			{
				return col89 ;
			}

		}
		/// <summary>
		/// col90
		/// </summary>


		public String COL90
		{
			set
			{
				col90 = value ;
			}
			get
			{
				return col90 ;
			}

		}
		/// <summary>
		/// col91
		/// </summary>


		public String COL91
		{
			set
			{
				col91 = value ;
			}
			get
			{
				return col91 ;
			}

		}
		/// <summary>
		/// col92
		/// </summary>


		public String COL92
		{
			set
			{
				col92 = value ;
			}
			get
			{
				return col92 ;
			}

		}
		/// <summary>
		/// col93
		/// </summary>


		public String COL93
		{
			set
			{
				col93 = value ;
			}
			get
			{
				return col93 ;
			}

		}
		/// <summary>
		/// col94
		/// </summary>


		public String COL94
		{
			set
			{
				col94 = value ;
			}
			get
			{
				return col94 ;
			}

		}
		/// <summary>
		/// col95
		/// </summary>


		public String COL95
		{
			set
			{
				col95 = value ;
			}
			get
			{
				return col95 ;
			}

		}
		/// <summary>
		/// col96
		/// </summary>


		public String COL96
		{
			set
			{
				col96 = value ;
			}
			get
			{
				return col96 ;
			}

		}
		/// <summary>
		/// col97
		/// </summary>


		public String COL97
		{
			set
			{
				col97 = value ;
			}
			get
			{
				return col97 ;
			}

		}
		/// <summary>
		/// col98
		/// </summary>


		public String COL98
		{
			set
			{
				col98 = value ;
			}
			get
			{
				return col98 ;
			}

		}
		/// <summary>
		/// col99
		/// </summary>


		public String COL99
		{
			set
			{
				col99 = value ;
			}
			get
			{
				return col99 ;
			}

		}
		/// <summary>
		/// 已发工资
		/// </summary>


		public String TOTAL
		{
			// Retrieve fills this from objs[104]. It follows the col rule: when it is null or
			// blank, Update and Insert leave it out.
			set
			{
				total = value ;
			}
			get
			{
				return total ;
			}

		}
		/// <summary>
		/// 状态
		/// </summary>


		public String STATUS
		{
			// Retrieve fills this from objs[105]. A database NULL arrives as an empty string,
			// because DBNull's ToString returns empty, and a later Update then writes status=''
			// since only null is skipped.
			set
			{
				status = value ;
			}
			get
			{
				return status ;
			}

		}
		/// <summary>
		/// 描述
		/// </summary>


		public String DESCRIPTION
		{
			set
			{
				description = value ;
			}
			get
			{
				return description ;
			}

		}
		/// <summary>
		/// 部门编号
		/// </summary>


		public String DEPTID
		{
			// Retrieve fills this from objs[107], the last column before the salarytext group.
			// Update and Insert skip it only when it is null.
			set
			{
				deptid = value ;
			}
			get
			{
				return deptid ;
			}

		}
		/// <summary>
		/// salarytext00
		/// </summary>


		public String SALARYTEXT00
		{
			// The ten salarytext properties share one rule: Update and Insert write them whenever
			// they are not null, so after a Retrieve every one of them is written back, as '' if
			// it was empty.
			set
			{
				salarytext00 = value ;
			}
			get
			{
				return salarytext00 ;
			}

		}
		/// <summary>
		/// salarytext01
		/// </summary>


		public String SALARYTEXT01
		{
			set
			{
				salarytext01 = value ;
			}
			get
			{
				return salarytext01 ;
			}

		}
		/// <summary>
		/// salarytext02
		/// </summary>


		public String SALARYTEXT02
		{
			set
			{
				salarytext02 = value ;
			}
			get
			{
				return salarytext02 ;
			}

		}
		/// <summary>
		/// salarytext03
		/// </summary>


		public String SALARYTEXT03
		{
			set
			{
				salarytext03 = value ;
			}
			get
			{
				return salarytext03 ;
			}

		}
		/// <summary>
		/// salarytext04
		/// </summary>


		public String SALARYTEXT04
		{
			set
			{
				salarytext04 = value ;
			}
			get
			{
				return salarytext04 ;
			}

		}
		/// <summary>
		/// salarytext05
		/// </summary>


		public String SALARYTEXT05
		{
			set
			{
				salarytext05 = value ;
			}
			get
			{
				return salarytext05 ;
			}

		}
		/// <summary>
		/// salarytext06
		/// </summary>


		public String SALARYTEXT06
		{
			set
			{
				salarytext06 = value ;
			}
			get
			{
				return salarytext06 ;
			}

		}
		/// <summary>
		/// salarytext07
		/// </summary>


		public String SALARYTEXT07
		{
			set
			{
				salarytext07 = value ;
			}
			get
			{
				return salarytext07 ;
			}

		}
		/// <summary>
		/// salarytext08
		/// </summary>


		public String SALARYTEXT08
		{
			set
			{
				salarytext08 = value ;
			}
			get
			{
				return salarytext08 ;
			}

		}
		/// <summary>
		/// salarytext09
		/// </summary>


		public String SALARYTEXT09
		{
			set
			{
				salarytext09 = value ;
			}
			get
			{
				return salarytext09 ;
			}

		}
		/// <summary>
		/// Only QueryByCondition reads this flag. It changes DataColumn captions and never the
		/// column names, so code that indexes rows by name behaves the same either way.
		/// </summary>
		public  bool IsShowChineseColumnName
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
        /// Second name for the key field. UpdateRows sets it before each call to Delete, so after a
        /// batch that removed rows it holds the id of the last deleted row.
        /// </summary>
        public String IDValue
        {
            get
            {
                return salaryid;
            }

            set
            {
                salaryid = value;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can supply keys in another way. Insert reads it exactly once per
        /// call.
        /// </summary>
        public virtual String NewID
        {
            get
            {
				// When nothing is preset, each read asks GetNewId for a fresh t_salary key, so
				// reading NewID twice makes two requests to the database.
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_salary");
				}
				else
				{
					// A preset value is returned only once. Clearing newid here makes the next
					// Insert go back to the database instead of reusing the same key for a second
					// row.
					string retStr = newid;
					newid = null;
					return retStr;
				}
            }

            set
            {
                // Set this before Insert to choose the key yourself. Insert ignores any value
                // assigned directly to SALARYID and takes this one instead.
                newid = value;
            }
        }
		#endregion

		#region 操作业务对象属性
		/// <summary>
		/// 根据条件检索工资会计项数据
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>数据集</returns>

		public virtual DataView QueryByCondition(string strWhere)
		{
			// dv stays null if anything in the try block throws. That null is the only sign of
			// failure the caller gets; the cause goes to the log.
			DataView dv = null;
			try
			{
				// The column order here matches the select list in Retrieve. If a column is added,
				// keep both lists in step, along with the index mapping in Retrieve.
				String strSql = "SELECT salaryid,employeeid,accountid,salarydate,col00,col01,col02,col03,col04,col05,col06,col07,col08,col09,col10,col11,col12,col13,col14,col15,col16,col17,col18,col19,col20,col21,col22,col23,col24,col25,col26,col27,col28,col29,col30,col31,col32,col33,col34,col35,col36,col37,col38,col39,col40,col41,col42,col43,col44,col45,col46,col47,col48,col49,col50,col51,col52,col53,col54,col55,col56,col57,col58,col59,col60,col61,col62,col63,col64,col65,col66,col67,col68,col69,col70,col71,col72,col73,col74,col75,col76,col77,col78,col79,col80,col81,col82,col83,col84,col85,col86,col87,col88,col89,col90,col91,col92,col93,col94,col95,col96,col97,col98,col99,total,status,description,deptid,salarytext00,salarytext01,salarytext02,salarytext03,salarytext04,salarytext05,salarytext06,salarytext07,salarytext08,salarytext09 FROM t_salary";
				// strWhere is appended verbatim after WHERE, so it must be a complete SQL
				// condition such as salarydate='200703'. A null or empty value returns every row
				// of t_salary.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE "+strWhere ;
				}
				// The second argument names the table inside the returned view. The caption lines
				// below reach that table through dv.Table.
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_salary");
				// Captions only change how columns are displayed. Each Columns indexer call below
				// looks a column up by name and relies on the fixed select list above to provide
				// it.
				if (IsShowChineseColumnName)
				{
					    // Only the key, employee, account, month, total, status, description and
					    // department columns get Chinese captions.
					    dv.Table.Columns["salaryid"].Caption = "工资编号";
					    dv.Table.Columns["employeeid"].Caption = "员工编号";
					    dv.Table.Columns["accountid"].Caption = "帐套编号";
					    dv.Table.Columns["salarydate"].Caption = "工资月份";
					    // The col and salarytext columns have no Chinese label in this code, so
					    // their captions are set to their own names.
					    dv.Table.Columns["col00"].Caption = "col00";
					    dv.Table.Columns["col01"].Caption = "col01";
					    dv.Table.Columns["col02"].Caption = "col02";
					    dv.Table.Columns["col03"].Caption = "col03";
					    dv.Table.Columns["col04"].Caption = "col04";
					    dv.Table.Columns["col05"].Caption = "col05";
					    dv.Table.Columns["col06"].Caption = "col06";
					    dv.Table.Columns["col07"].Caption = "col07";
					    dv.Table.Columns["col08"].Caption = "col08";
					    dv.Table.Columns["col09"].Caption = "col09";
					    dv.Table.Columns["col10"].Caption = "col10";
					    dv.Table.Columns["col11"].Caption = "col11";
					    dv.Table.Columns["col12"].Caption = "col12";
					    dv.Table.Columns["col13"].Caption = "col13";
					    dv.Table.Columns["col14"].Caption = "col14";
					    dv.Table.Columns["col15"].Caption = "col15";
					    dv.Table.Columns["col16"].Caption = "col16";
					    dv.Table.Columns["col17"].Caption = "col17";
					    dv.Table.Columns["col18"].Caption = "col18";
					    dv.Table.Columns["col19"].Caption = "col19";
					    dv.Table.Columns["col20"].Caption = "col20";
					    dv.Table.Columns["col21"].Caption = "col21";
					    dv.Table.Columns["col22"].Caption = "col22";
					    dv.Table.Columns["col23"].Caption = "col23";
					    dv.Table.Columns["col24"].Caption = "col24";
					    dv.Table.Columns["col25"].Caption = "col25";
					    dv.Table.Columns["col26"].Caption = "col26";
					    dv.Table.Columns["col27"].Caption = "col27";
					    dv.Table.Columns["col28"].Caption = "col28";
					    dv.Table.Columns["col29"].Caption = "col29";
					    dv.Table.Columns["col30"].Caption = "col30";
					    dv.Table.Columns["col31"].Caption = "col31";
					    dv.Table.Columns["col32"].Caption = "col32";
					    dv.Table.Columns["col33"].Caption = "col33";
					    dv.Table.Columns["col34"].Caption = "col34";
					    dv.Table.Columns["col35"].Caption = "col35";
					    dv.Table.Columns["col36"].Caption = "col36";
					    dv.Table.Columns["col37"].Caption = "col37";
					    dv.Table.Columns["col38"].Caption = "col38";
					    dv.Table.Columns["col39"].Caption = "col39";
					    dv.Table.Columns["col40"].Caption = "col40";
					    dv.Table.Columns["col41"].Caption = "col41";
					    dv.Table.Columns["col42"].Caption = "col42";
					    dv.Table.Columns["col43"].Caption = "col43";
					    dv.Table.Columns["col44"].Caption = "col44";
					    dv.Table.Columns["col45"].Caption = "col45";
					    dv.Table.Columns["col46"].Caption = "col46";
					    dv.Table.Columns["col47"].Caption = "col47";
					    dv.Table.Columns["col48"].Caption = "col48";
					    dv.Table.Columns["col49"].Caption = "col49";
					    dv.Table.Columns["col50"].Caption = "col50";
					    dv.Table.Columns["col51"].Caption = "col51";
					    dv.Table.Columns["col52"].Caption = "col52";
					    dv.Table.Columns["col53"].Caption = "col53";
					    dv.Table.Columns["col54"].Caption = "col54";
					    dv.Table.Columns["col55"].Caption = "col55";
					    dv.Table.Columns["col56"].Caption = "col56";
					    dv.Table.Columns["col57"].Caption = "col57";
					    dv.Table.Columns["col58"].Caption = "col58";
					    dv.Table.Columns["col59"].Caption = "col59";
					    dv.Table.Columns["col60"].Caption = "col60";
					    dv.Table.Columns["col61"].Caption = "col61";
					    dv.Table.Columns["col62"].Caption = "col62";
					    dv.Table.Columns["col63"].Caption = "col63";
					    dv.Table.Columns["col64"].Caption = "col64";
					    dv.Table.Columns["col65"].Caption = "col65";
					    dv.Table.Columns["col66"].Caption = "col66";
					    dv.Table.Columns["col67"].Caption = "col67";
					    dv.Table.Columns["col68"].Caption = "col68";
					    dv.Table.Columns["col69"].Caption = "col69";
					    dv.Table.Columns["col70"].Caption = "col70";
					    dv.Table.Columns["col71"].Caption = "col71";
					    dv.Table.Columns["col72"].Caption = "col72";
					    dv.Table.Columns["col73"].Caption = "col73";
					    dv.Table.Columns["col74"].Caption = "col74";
					    dv.Table.Columns["col75"].Caption = "col75";
					    dv.Table.Columns["col76"].Caption = "col76";
					    dv.Table.Columns["col77"].Caption = "col77";
					    dv.Table.Columns["col78"].Caption = "col78";
					    dv.Table.Columns["col79"].Caption = "col79";
					    dv.Table.Columns["col80"].Caption = "col80";
					    dv.Table.Columns["col81"].Caption = "col81";
					    dv.Table.Columns["col82"].Caption = "col82";
					    dv.Table.Columns["col83"].Caption = "col83";
					    dv.Table.Columns["col84"].Caption = "col84";
					    dv.Table.Columns["col85"].Caption = "col85";
					    dv.Table.Columns["col86"].Caption = "col86";
					    dv.Table.Columns["col87"].Caption = "col87";
					    dv.Table.Columns["col88"].Caption = "col88";
					    dv.Table.Columns["col89"].Caption = "col89";
					    dv.Table.Columns["col90"].Caption = "col90";
					    dv.Table.Columns["col91"].Caption = "col91";
					    dv.Table.Columns["col92"].Caption = "col92";
					    dv.Table.Columns["col93"].Caption = "col93";
					    dv.Table.Columns["col94"].Caption = "col94";
					    dv.Table.Columns["col95"].Caption = "col95";
					    dv.Table.Columns["col96"].Caption = "col96";
					    dv.Table.Columns["col97"].Caption = "col97";
					    dv.Table.Columns["col98"].Caption = "col98";
					    dv.Table.Columns["col99"].Caption = "col99";
					    dv.Table.Columns["total"].Caption = "已发工资";
					    dv.Table.Columns["status"].Caption = "状态";
					    dv.Table.Columns["description"].Caption = "描述";
					    dv.Table.Columns["deptid"].Caption = "部门编号";
					    dv.Table.Columns["salarytext00"].Caption = "salarytext00";
					    dv.Table.Columns["salarytext01"].Caption = "salarytext01";
					    dv.Table.Columns["salarytext02"].Caption = "salarytext02";
					    dv.Table.Columns["salarytext03"].Caption = "salarytext03";
					    dv.Table.Columns["salarytext04"].Caption = "salarytext04";
					    dv.Table.Columns["salarytext05"].Caption = "salarytext05";
					    dv.Table.Columns["salarytext06"].Caption = "salarytext06";
					    dv.Table.Columns["salarytext07"].Caption = "salarytext07";
					    dv.Table.Columns["salarytext08"].Caption = "salarytext08";
					    dv.Table.Columns["salarytext09"].Caption = "salarytext09";
				
				}
			}
			catch (Exception ex)
			{
				// The failure is reported through FireBusinessError, and execution falls through
				// to return the still-null dv.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// 根据属性检索单条工资会计项数据
		/// </summary>
		/// <returns>是否检索成功</returns>

		public virtual bool Retrieve()
		{
			// This becomes true only after a row was found and every property was copied from it.
			bool bRet = false;
			try
			{
				// The lookup uses SALARYID only. Other properties set on the object play no part
				// in the query; they are overwritten if a row is found.
				String strSql = "SELECT salaryid,employeeid,accountid,salarydate,col00,col01,col02,col03,col04,col05,col06,col07,col08,col09,col10,col11,col12,col13,col14,col15,col16,col17,col18,col19,col20,col21,col22,col23,col24,col25,col26,col27,col28,col29,col30,col31,col32,col33,col34,col35,col36,col37,col38,col39,col40,col41,col42,col43,col44,col45,col46,col47,col48,col49,col50,col51,col52,col53,col54,col55,col56,col57,col58,col59,col60,col61,col62,col63,col64,col65,col66,col67,col68,col69,col70,col71,col72,col73,col74,col75,col76,col77,col78,col79,col80,col81,col82,col83,col84,col85,col86,col87,col88,col89,col90,col91,col92,col93,col94,col95,col96,col97,col98,col99,total,status,description,deptid,salarytext00,salarytext01,salarytext02,salarytext03,salarytext04,salarytext05,salarytext06,salarytext07,salarytext08,salarytext09 FROM t_salary WHERE salaryid='"+StringConvert.ToSqlString(SALARYID)+"'";
				// The code treats a null array as "no row found". Otherwise the values arrive in
				// select-list order, which the assignments below rely on.
				object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// When no row matches, false is returned and every property keeps the value it had
				// before, including values the caller set.
				if (objs != null)
				{
					// Index map: 0 salaryid, 1 employeeid, 2 accountid, 3 salarydate, 4 to 103
					// col00 to col99, 104 total, 105 status, 106 description, 107 deptid, 108 to
					// 117 salarytext00 to salarytext09. Each value goes through ToString, so
					// database NULLs become empty strings and no property is left null.
					SALARYID = objs[0].ToString();
					EMPLOYEEID = objs[1].ToString();
					ACCOUNTID = objs[2].ToString();
					SALARYDATE = objs[3].ToString();
					// col n sits at index n + 4. For example, col00 is objs[4] and col99 is
					// objs[103].
					COL00 = objs[4].ToString();
					COL01 = objs[5].ToString();
					COL02 = objs[6].ToString();
					COL03 = objs[7].ToString();
					COL04 = objs[8].ToString();
					COL05 = objs[9].ToString();
					COL06 = objs[10].ToString();
					COL07 = objs[11].ToString();
					COL08 = objs[12].ToString();
					COL09 = objs[13].ToString();
					COL10 = objs[14].ToString();
					COL11 = objs[15].ToString();
					COL12 = objs[16].ToString();
					COL13 = objs[17].ToString();
					COL14 = objs[18].ToString();
					COL15 = objs[19].ToString();
					COL16 = objs[20].ToString();
					COL17 = objs[21].ToString();
					COL18 = objs[22].ToString();
					COL19 = objs[23].ToString();
					COL20 = objs[24].ToString();
					COL21 = objs[25].ToString();
					COL22 = objs[26].ToString();
					COL23 = objs[27].ToString();
					COL24 = objs[28].ToString();
					COL25 = objs[29].ToString();
					COL26 = objs[30].ToString();
					COL27 = objs[31].ToString();
					COL28 = objs[32].ToString();
					COL29 = objs[33].ToString();
					COL30 = objs[34].ToString();
					COL31 = objs[35].ToString();
					COL32 = objs[36].ToString();
					COL33 = objs[37].ToString();
					COL34 = objs[38].ToString();
					COL35 = objs[39].ToString();
					COL36 = objs[40].ToString();
					COL37 = objs[41].ToString();
					COL38 = objs[42].ToString();
					COL39 = objs[43].ToString();
					COL40 = objs[44].ToString();
					COL41 = objs[45].ToString();
					COL42 = objs[46].ToString();
					COL43 = objs[47].ToString();
					COL44 = objs[48].ToString();
					COL45 = objs[49].ToString();
					COL46 = objs[50].ToString();
					COL47 = objs[51].ToString();
					COL48 = objs[52].ToString();
					COL49 = objs[53].ToString();
					COL50 = objs[54].ToString();
					COL51 = objs[55].ToString();
					COL52 = objs[56].ToString();
					COL53 = objs[57].ToString();
					COL54 = objs[58].ToString();
					COL55 = objs[59].ToString();
					COL56 = objs[60].ToString();
					COL57 = objs[61].ToString();
					COL58 = objs[62].ToString();
					COL59 = objs[63].ToString();
					COL60 = objs[64].ToString();
					COL61 = objs[65].ToString();
					COL62 = objs[66].ToString();
					COL63 = objs[67].ToString();
					COL64 = objs[68].ToString();
					COL65 = objs[69].ToString();
					COL66 = objs[70].ToString();
					COL67 = objs[71].ToString();
					COL68 = objs[72].ToString();
					COL69 = objs[73].ToString();
					COL70 = objs[74].ToString();
					COL71 = objs[75].ToString();
					COL72 = objs[76].ToString();
					COL73 = objs[77].ToString();
					COL74 = objs[78].ToString();
					COL75 = objs[79].ToString();
					COL76 = objs[80].ToString();
					COL77 = objs[81].ToString();
					COL78 = objs[82].ToString();
					COL79 = objs[83].ToString();
					COL80 = objs[84].ToString();
					COL81 = objs[85].ToString();
					COL82 = objs[86].ToString();
					COL83 = objs[87].ToString();
					COL84 = objs[88].ToString();
					COL85 = objs[89].ToString();
					COL86 = objs[90].ToString();
					COL87 = objs[91].ToString();
					COL88 = objs[92].ToString();
					COL89 = objs[93].ToString();
					COL90 = objs[94].ToString();
					COL91 = objs[95].ToString();
					COL92 = objs[96].ToString();
					COL93 = objs[97].ToString();
					COL94 = objs[98].ToString();
					COL95 = objs[99].ToString();
					COL96 = objs[100].ToString();
					COL97 = objs[101].ToString();
					COL98 = objs[102].ToString();
					COL99 = objs[103].ToString();
					TOTAL = objs[104].ToString();
					STATUS = objs[105].ToString();
					DESCRIPTION = objs[106].ToString();
					DEPTID = objs[107].ToString();
					// salarytext n sits at index n + 108, so salarytext09 is objs[117], the last
					// of the 118 selected columns (4 + 100 + 4 + 10).
					SALARYTEXT00 = objs[108].ToString();
					SALARYTEXT01 = objs[109].ToString();
					SALARYTEXT02 = objs[110].ToString();
					SALARYTEXT03 = objs[111].ToString();
					SALARYTEXT04 = objs[112].ToString();
					SALARYTEXT05 = objs[113].ToString();
					SALARYTEXT06 = objs[114].ToString();
					SALARYTEXT07 = objs[115].ToString();
					SALARYTEXT08 = objs[116].ToString();
					SALARYTEXT09 = objs[117].ToString();
					bRet = true;
				}
			}
			catch (Exception ex)
			{
				// A failed query also ends with false, the same result as a missing row. Only the
				// log tells the two cases apart.
				ProcessException("检索单条记录失败", ex.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据条件返回工资会计项数据集的行数
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>数据集的行数，-1为失败</returns>

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				String strSql = "SELECT COUNT(*) FROM t_salary";
				// This uses the same raw-condition rule as QueryByCondition. A null or empty
				// condition counts the whole table.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere ;
				}
				object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (objs != null)
				{
				    // The count comes back as an object and is converted through its string form.
				    // For example, a count of 42 becomes "42" and then the int 42.
				    return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch (Exception ex)
			{
				ProcessException("根据条件查询记录数失败", ex.Message);
			}
			// Reached on any caught exception, or when no record array came back. A real count
			// cannot be -1, so -1 marks failure.
			return -1;			
		}

		/// <summary>
		/// 根据属性删除工资会计项数据
		/// </summary>
		/// <returns>是否删除成功</returns>

		public virtual bool Delete()
		{
			bool bRet = false;
			// Without a key, nothing is sent and false is returned. This check does not trim, so a
			// key made of spaces still produces a DELETE with that exact text in the WHERE clause.
			if (SALARYID != null && SALARYID.Length != 0)
			{
				try
				{
					String strSql = "DELETE FROM t_salary WHERE salaryid='"+StringConvert.ToSqlString(SALARYID)+"'";
					// The affected-row count is not read. Deleting an id that has no row still
					// returns true.
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bRet = true;
				}
				catch (Exception ex)
				{
					// Errors are reported here and turned into false. UpdateRows relies on this
					// false to abort and roll back its whole batch.
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return bRet;
		}
		
		
		/// <summary>
		/// 根据条件删除工资会计项数据
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>是否删除成功</returns>

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet = false;
			try
			{
				String strSql = "DELETE FROM t_salary";
				// With a null or empty condition, the statement stays DELETE FROM t_salary with no
				// WHERE clause, which removes every row of the table.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere ;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				// true means the statement ran without an exception, not that any row was actually
				// removed.
				bRet = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return bRet;
		}
		
		/// <summary>
		/// 新增或修改工资会计项数据
		/// </summary>
		/// <returns>是否更新成功</returns>

		public virtual bool Update()
		{
			bool bRet = false;
			// Whitespace-only keys count as missing here, unlike in Delete. Such an object is sent
			// to Insert instead of producing an UPDATE.
			if (SALARYID != null && SALARYID.Trim().Length != 0)
			{
				String strSql = "UPDATE t_salary SET " ;
		
				// The outer check already guarantees this condition, so salaryid is always the
				// first assignment. That lets every later clause begin with a comma.
				if (SALARYID != null && SALARYID.Trim().Length != 0)
				{
					strSql += "salaryid='"+StringConvert.ToSqlString(SALARYID)+"'";
				}

		
				// Fields guarded only by a null check, like employeeid, are written even when
				// empty, while fields with the Trim check are skipped when blank. Example: with
				// EMPLOYEEID = "" and COL05 = "", the statement contains employeeid='' and leaves
				// col05 unchanged in the table.
				if (EMPLOYEEID != null)
				{
					strSql += "," ;
					strSql += "employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
				}

		
				// accountid uses the stricter blank check, so this method can change it but never
				// empty it.
				if (ACCOUNTID != null && ACCOUNTID.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "accountid='"+StringConvert.ToSqlString(ACCOUNTID)+"'";
				}

		
				// salarydate has only the null check, so an empty month string is written as ''.
				if (SALARYDATE != null)
				{
					strSql += "," ;
					strSql += "salarydate='"+StringConvert.ToSqlString(SALARYDATE)+"'";
				}

		
				// Each of the hundred col blocks follows this pattern. A value like " 8 " is
				// written untrimmed as ' 8 ', while "   " leaves the column out of the SET list.
				if (COL00 != null && COL00.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col00='"+StringConvert.ToSqlString(COL00)+"'";
				}

		
				if (COL01 != null && COL01.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col01='"+StringConvert.ToSqlString(COL01)+"'";
				}

		
				if (COL02 != null && COL02.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col02='"+StringConvert.ToSqlString(COL02)+"'";
				}

		
				if (COL03 != null && COL03.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col03='"+StringConvert.ToSqlString(COL03)+"'";
				}

		
				if (COL04 != null && COL04.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col04='"+StringConvert.ToSqlString(COL04)+"'";
				}

		
				if (COL05 != null && COL05.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col05='"+StringConvert.ToSqlString(COL05)+"'";
				}

		
				if (COL06 != null && COL06.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col06='"+StringConvert.ToSqlString(COL06)+"'";
				}

		
				if (COL07 != null && COL07.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col07='"+StringConvert.ToSqlString(COL07)+"'";
				}

		
				if (COL08 != null && COL08.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col08='"+StringConvert.ToSqlString(COL08)+"'";
				}

		
				if (COL09 != null && COL09.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col09='"+StringConvert.ToSqlString(COL09)+"'";
				}

		
				if (COL10 != null && COL10.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col10='"+StringConvert.ToSqlString(COL10)+"'";
				}

		
				if (COL11 != null && COL11.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col11='"+StringConvert.ToSqlString(COL11)+"'";
				}

		
				if (COL12 != null && COL12.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col12='"+StringConvert.ToSqlString(COL12)+"'";
				}

		
				if (COL13 != null && COL13.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col13='"+StringConvert.ToSqlString(COL13)+"'";
				}

		
				if (COL14 != null && COL14.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col14='"+StringConvert.ToSqlString(COL14)+"'";
				}

		
				if (COL15 != null && COL15.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col15='"+StringConvert.ToSqlString(COL15)+"'";
				}

		
				if (COL16 != null && COL16.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col16='"+StringConvert.ToSqlString(COL16)+"'";
				}

		
				if (COL17 != null && COL17.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col17='"+StringConvert.ToSqlString(COL17)+"'";
				}

		
				if (COL18 != null && COL18.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col18='"+StringConvert.ToSqlString(COL18)+"'";
				}

		
				if (COL19 != null && COL19.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col19='"+StringConvert.ToSqlString(COL19)+"'";
				}

		
				if (COL20 != null && COL20.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col20='"+StringConvert.ToSqlString(COL20)+"'";
				}

		
				if (COL21 != null && COL21.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col21='"+StringConvert.ToSqlString(COL21)+"'";
				}

		
				if (COL22 != null && COL22.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col22='"+StringConvert.ToSqlString(COL22)+"'";
				}

		
				if (COL23 != null && COL23.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col23='"+StringConvert.ToSqlString(COL23)+"'";
				}

		
				if (COL24 != null && COL24.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col24='"+StringConvert.ToSqlString(COL24)+"'";
				}

		
				if (COL25 != null && COL25.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col25='"+StringConvert.ToSqlString(COL25)+"'";
				}

		
				if (COL26 != null && COL26.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col26='"+StringConvert.ToSqlString(COL26)+"'";
				}

		
				if (COL27 != null && COL27.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col27='"+StringConvert.ToSqlString(COL27)+"'";
				}

		
				if (COL28 != null && COL28.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col28='"+StringConvert.ToSqlString(COL28)+"'";
				}

		
				if (COL29 != null && COL29.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col29='"+StringConvert.ToSqlString(COL29)+"'";
				}

		
				if (COL30 != null && COL30.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col30='"+StringConvert.ToSqlString(COL30)+"'";
				}

		
				if (COL31 != null && COL31.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col31='"+StringConvert.ToSqlString(COL31)+"'";
				}

		
				if (COL32 != null && COL32.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col32='"+StringConvert.ToSqlString(COL32)+"'";
				}

		
				if (COL33 != null && COL33.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col33='"+StringConvert.ToSqlString(COL33)+"'";
				}

		
				if (COL34 != null && COL34.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col34='"+StringConvert.ToSqlString(COL34)+"'";
				}

		
				if (COL35 != null && COL35.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col35='"+StringConvert.ToSqlString(COL35)+"'";
				}

		
				if (COL36 != null && COL36.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col36='"+StringConvert.ToSqlString(COL36)+"'";
				}

		
				if (COL37 != null && COL37.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col37='"+StringConvert.ToSqlString(COL37)+"'";
				}

		
				if (COL38 != null && COL38.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col38='"+StringConvert.ToSqlString(COL38)+"'";
				}

		
				if (COL39 != null && COL39.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col39='"+StringConvert.ToSqlString(COL39)+"'";
				}

		
				if (COL40 != null && COL40.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col40='"+StringConvert.ToSqlString(COL40)+"'";
				}

		
				if (COL41 != null && COL41.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col41='"+StringConvert.ToSqlString(COL41)+"'";
				}

		
				if (COL42 != null && COL42.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col42='"+StringConvert.ToSqlString(COL42)+"'";
				}

		
				if (COL43 != null && COL43.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col43='"+StringConvert.ToSqlString(COL43)+"'";
				}

		
				if (COL44 != null && COL44.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col44='"+StringConvert.ToSqlString(COL44)+"'";
				}

		
				if (COL45 != null && COL45.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col45='"+StringConvert.ToSqlString(COL45)+"'";
				}

		
				if (COL46 != null && COL46.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col46='"+StringConvert.ToSqlString(COL46)+"'";
				}

		
				if (COL47 != null && COL47.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col47='"+StringConvert.ToSqlString(COL47)+"'";
				}

		
				if (COL48 != null && COL48.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col48='"+StringConvert.ToSqlString(COL48)+"'";
				}

		
				if (COL49 != null && COL49.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col49='"+StringConvert.ToSqlString(COL49)+"'";
				}

		
				if (COL50 != null && COL50.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col50='"+StringConvert.ToSqlString(COL50)+"'";
				}

		
				if (COL51 != null && COL51.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col51='"+StringConvert.ToSqlString(COL51)+"'";
				}

		
				if (COL52 != null && COL52.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col52='"+StringConvert.ToSqlString(COL52)+"'";
				}

		
				if (COL53 != null && COL53.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col53='"+StringConvert.ToSqlString(COL53)+"'";
				}

		
				if (COL54 != null && COL54.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col54='"+StringConvert.ToSqlString(COL54)+"'";
				}

		
				if (COL55 != null && COL55.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col55='"+StringConvert.ToSqlString(COL55)+"'";
				}

		
				if (COL56 != null && COL56.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col56='"+StringConvert.ToSqlString(COL56)+"'";
				}

		
				if (COL57 != null && COL57.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col57='"+StringConvert.ToSqlString(COL57)+"'";
				}

		
				if (COL58 != null && COL58.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col58='"+StringConvert.ToSqlString(COL58)+"'";
				}

		
				if (COL59 != null && COL59.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col59='"+StringConvert.ToSqlString(COL59)+"'";
				}

		
				if (COL60 != null && COL60.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col60='"+StringConvert.ToSqlString(COL60)+"'";
				}

		
				if (COL61 != null && COL61.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col61='"+StringConvert.ToSqlString(COL61)+"'";
				}

		
				if (COL62 != null && COL62.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col62='"+StringConvert.ToSqlString(COL62)+"'";
				}

		
				if (COL63 != null && COL63.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col63='"+StringConvert.ToSqlString(COL63)+"'";
				}

		
				if (COL64 != null && COL64.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col64='"+StringConvert.ToSqlString(COL64)+"'";
				}

		
				if (COL65 != null && COL65.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col65='"+StringConvert.ToSqlString(COL65)+"'";
				}

		
				if (COL66 != null && COL66.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col66='"+StringConvert.ToSqlString(COL66)+"'";
				}

		
				if (COL67 != null && COL67.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col67='"+StringConvert.ToSqlString(COL67)+"'";
				}

		
				if (COL68 != null && COL68.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col68='"+StringConvert.ToSqlString(COL68)+"'";
				}

		
				if (COL69 != null && COL69.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col69='"+StringConvert.ToSqlString(COL69)+"'";
				}

		
				if (COL70 != null && COL70.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col70='"+StringConvert.ToSqlString(COL70)+"'";
				}

		
				if (COL71 != null && COL71.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col71='"+StringConvert.ToSqlString(COL71)+"'";
				}

		
				if (COL72 != null && COL72.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col72='"+StringConvert.ToSqlString(COL72)+"'";
				}

		
				if (COL73 != null && COL73.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col73='"+StringConvert.ToSqlString(COL73)+"'";
				}

		
				if (COL74 != null && COL74.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col74='"+StringConvert.ToSqlString(COL74)+"'";
				}

		
				if (COL75 != null && COL75.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col75='"+StringConvert.ToSqlString(COL75)+"'";
				}

		
				if (COL76 != null && COL76.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col76='"+StringConvert.ToSqlString(COL76)+"'";
				}

		
				if (COL77 != null && COL77.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col77='"+StringConvert.ToSqlString(COL77)+"'";
				}

		
				if (COL78 != null && COL78.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col78='"+StringConvert.ToSqlString(COL78)+"'";
				}

		
				if (COL79 != null && COL79.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col79='"+StringConvert.ToSqlString(COL79)+"'";
				}

		
				if (COL80 != null && COL80.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col80='"+StringConvert.ToSqlString(COL80)+"'";
				}

		
				if (COL81 != null && COL81.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col81='"+StringConvert.ToSqlString(COL81)+"'";
				}

		
				if (COL82 != null && COL82.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col82='"+StringConvert.ToSqlString(COL82)+"'";
				}

		
				if (COL83 != null && COL83.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col83='"+StringConvert.ToSqlString(COL83)+"'";
				}

		
				if (COL84 != null && COL84.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col84='"+StringConvert.ToSqlString(COL84)+"'";
				}

		
				if (COL85 != null && COL85.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col85='"+StringConvert.ToSqlString(COL85)+"'";
				}

		
				if (COL86 != null && COL86.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col86='"+StringConvert.ToSqlString(COL86)+"'";
				}

		
				if (COL87 != null && COL87.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col87='"+StringConvert.ToSqlString(COL87)+"'";
				}

		
				if (COL88 != null && COL88.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col88='"+StringConvert.ToSqlString(COL88)+"'";
				}

		
				if (COL89 != null && COL89.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col89='"+StringConvert.ToSqlString(COL89)+"'";
				}

		
				if (COL90 != null && COL90.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col90='"+StringConvert.ToSqlString(COL90)+"'";
				}

		
				if (COL91 != null && COL91.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col91='"+StringConvert.ToSqlString(COL91)+"'";
				}

		
				if (COL92 != null && COL92.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col92='"+StringConvert.ToSqlString(COL92)+"'";
				}

		
				if (COL93 != null && COL93.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col93='"+StringConvert.ToSqlString(COL93)+"'";
				}

		
				if (COL94 != null && COL94.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col94='"+StringConvert.ToSqlString(COL94)+"'";
				}

		
				if (COL95 != null && COL95.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col95='"+StringConvert.ToSqlString(COL95)+"'";
				}

		
				if (COL96 != null && COL96.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col96='"+StringConvert.ToSqlString(COL96)+"'";
				}

		
				if (COL97 != null && COL97.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col97='"+StringConvert.ToSqlString(COL97)+"'";
				}

		
				if (COL98 != null && COL98.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col98='"+StringConvert.ToSqlString(COL98)+"'";
				}

		
				if (COL99 != null && COL99.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "col99='"+StringConvert.ToSqlString(COL99)+"'";
				}

		
				// total keeps the blank check of the col fields. From status onward, the rest of
				// the fields use only the null check.
				if (TOTAL != null && TOTAL.Trim().Length != 0)
				{
					strSql += "," ;
					strSql += "total='"+StringConvert.ToSqlString(TOTAL)+"'";
				}

		
				// An object filled by Retrieve has no null fields, so every one of these
				// null-checked columns is written back, as '' where the database held NULL.
				if (STATUS != null)
				{
					strSql += "," ;
					strSql += "status='"+StringConvert.ToSqlString(STATUS)+"'";
				}

		
				if (DESCRIPTION != null)
				{
					strSql += "," ;
					strSql += "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}

		
				if (DEPTID != null)
				{
					strSql += "," ;
					strSql += "deptid='"+StringConvert.ToSqlString(DEPTID)+"'";
				}

		
				// The ten salarytext blocks add their columns whenever the property is not null,
				// in index order.
				if (SALARYTEXT00 != null)
				{
					strSql += "," ;
					strSql += "salarytext00='"+StringConvert.ToSqlString(SALARYTEXT00)+"'";
				}

		
				if (SALARYTEXT01 != null)
				{
					strSql += "," ;
					strSql += "salarytext01='"+StringConvert.ToSqlString(SALARYTEXT01)+"'";
				}

		
				if (SALARYTEXT02 != null)
				{
					strSql += "," ;
					strSql += "salarytext02='"+StringConvert.ToSqlString(SALARYTEXT02)+"'";
				}

		
				if (SALARYTEXT03 != null)
				{
					strSql += "," ;
					strSql += "salarytext03='"+StringConvert.ToSqlString(SALARYTEXT03)+"'";
				}

		
				if (SALARYTEXT04 != null)
				{
					strSql += "," ;
					strSql += "salarytext04='"+StringConvert.ToSqlString(SALARYTEXT04)+"'";
				}

		
				if (SALARYTEXT05 != null)
				{
					strSql += "," ;
					strSql += "salarytext05='"+StringConvert.ToSqlString(SALARYTEXT05)+"'";
				}

		
				if (SALARYTEXT06 != null)
				{
					strSql += "," ;
					strSql += "salarytext06='"+StringConvert.ToSqlString(SALARYTEXT06)+"'";
				}

		
				if (SALARYTEXT07 != null)
				{
					strSql += "," ;
					strSql += "salarytext07='"+StringConvert.ToSqlString(SALARYTEXT07)+"'";
				}

		
				if (SALARYTEXT08 != null)
				{
					strSql += "," ;
					strSql += "salarytext08='"+StringConvert.ToSqlString(SALARYTEXT08)+"'";
				}

		
				if (SALARYTEXT09 != null)
				{
					strSql += "," ;
					strSql += "salarytext09='"+StringConvert.ToSqlString(SALARYTEXT09)+"'";
				}

		
				// The WHERE clause uses the same key as the first SET assignment, so Update never
				// changes a row's key.
				strSql += " WHERE salaryid='"+StringConvert.ToSqlString(SALARYID)+"'";

		
				try
				{
					// The number of affected rows is not checked. An id with no matching row still
					// returns true, and no row is created.
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bRet = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				// Insert assigns a new key from NewID, so after a successful call SALARYID holds
				// the key of the inserted row.
				bRet = Insert();
			}
			return bRet;
		}
		
		/// <summary>
		/// 根据数据集新增或修改多条数据
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>是否更新成功</returns>

		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet = false;
			try
			{
                // Columns that appear both in SalaryEnColumn.Columns and in the view's table are
                // written, in the order of that list. salaryid is left out because updates use it
                // in WHERE and inserts put it first by hand.
                ArrayList arrColumnName = new ArrayList();
				for (int i = 0; i < salary.business.bi.SalaryEnColumn.Columns.Length; i++)
				{
					// DataColumnCollection's string indexer returns null for a name the table
					// lacks. Such a column is skipped instead of causing an exception later.
					if (salary.business.bi.SalaryEnColumn.Columns[i] != "salaryid" && dv.Table.Columns[salary.business.bi.SalaryEnColumn.Columns[i]] != null)
					{
						arrColumnName.Add(salary.business.bi.SalaryEnColumn.Columns[i]) ;
					}
				}
				// The transaction opens only after the column list is built. The three passes
				// below run inside it in this order: modified rows, then added rows, then deleted
				// rows.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// This changes the filter on the caller's view. ModifiedCurrent limits it to
				// changed rows and shows their current values.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int i=0; i<dv.Count; i++)
				{
					// A modified row whose key is blank after trimming is skipped silently.
					// Nothing is sent for it and no error is raised.
					if (dv[i]["salaryid"].ToString().Trim().Length != 0)
					{
						string strSql = "UPDATE t_salary SET ";
                        for (int j = 0; j < arrColumnName.Count; j++)
                        {
                            if (j > 0)
                            {
                                strSql += ",";
                            }
                            // Every listed column is rewritten, not just the changed ones, and a
                            // value that is blank after trimming becomes SQL null. Example: with
                            // columns employeeid and col00 holding "E1" and "  ", the SET part is
                            // employeeid='E1',col00=null.
                            if (dv[i][arrColumnName[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strSql += arrColumnName[j] + "=null";
                            }
                            else
                            {
                                // Values are trimmed before quoting in this update pass, but the
                                // insert pass below quotes them untrimmed.
                                strSql += arrColumnName[j] + "='" +
                                    StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString().Trim()) + "'";
                            }
                        }
						// The key is used as stored in the row, without trimming, even though the
						// emptiness test above trimmed it.
						strSql += " WHERE salaryid='"+StringConvert.ToSqlString(dv[i]["salaryid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				// Switching the filter to Added rebuilds the view, so dv.Count and dv[i] now refer
				// only to new rows.
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					// One key per added row is requested up front, even for rows that already
					// carry one. Key i goes to the i-th added row if that row needs it: with three
					// added rows where only the second is blank, that row gets strArrIds[1].
					string[] strArrIds = DBAccessFactory.GetDBAccess(null).GetNewIds("t_salary", dv.Count);
					for (int i=0; i<dv.Count; i++)
					{
					    // Unlike the update pass, salaryid is always the first column here,
					    // followed by the same column list.
					    string strSql = "INSERT INTO t_salary (salaryid";
                        for (int j = 0 ; j < arrColumnName.Count; j++)
                        {
                            strSql += ",";
                            strSql += arrColumnName[j];
                        }
					    // Writing the key back into the row means the caller's table shows the key
					    // that was stored once AcceptChanges runs.
					    if (dv[i]["salaryid"].ToString().Length == 0)
					    {
					        dv[i]["salaryid"] = strArrIds[i];
					    }
                        strSql += ") VALUES ('"+StringConvert.ToSqlString(dv[i]["salaryid"].ToString())+"'";
                        for (int j = 0; j < arrColumnName.Count; j++)
                        {
                            strSql += ",";
                            // A value that is blank after trimming becomes SQL null, but a
                            // non-blank value is sent untrimmed. For example, " 12 " is inserted
                            // as ' 12 ', while the update pass would store '12'.
                            if (dv[i][arrColumnName[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strSql += "null";
                            }
                            else
                            {
                                strSql += "'" + StringConvert.ToSqlString(
                                    dv[i][arrColumnName[j].ToString()].ToString()) + "'";
                            }
                        }
					    strSql += ")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				// Deleted rows are visible only through this filter. Their values come from the
				// row's original version, so the key read here is the one the row had before it
				// was deleted.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i=0; i<dv.Count; i++)
				{
				    // Delete works from the object's own key, so IDValue is set before each call.
				    // Delete reports and swallows its own exceptions, so its false is turned back
				    // into an exception here to reach the rollback below.
				    IDValue = dv[i]["salaryid"].ToString() ;
					if (!Delete()) throw new Exception("删除记录失败");
				}
				// The commit happens only after all three passes finished without an exception.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// After the commit, AcceptChanges marks every row unchanged and drops deleted
				// rows. Calling UpdateRows again on the same view therefore sends nothing twice.
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch (Exception ex)
			{
				// Any failure in any pass rolls back the whole batch. The DataTable keeps its
				// pending changes, including keys already written into added rows, so a retry
				// reuses those keys.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// The filter is reset on both paths to this fixed combination, not to whatever the
			// caller had before. CurrentRows already covers added, modified and unchanged rows, so
			// the view shows every row that is not deleted.
			dv.RowStateFilter = DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.CurrentRows ;
			return bRet;
		}

		/// <summary>
		/// 新增工资会计项数据
		/// </summary>
		/// <returns>是否新增成功</returns>

		public virtual bool Insert()
		{
			bool bRet = false;
			// The key always comes from NewID: either a value preset through the NewID setter,
			// used once, or a fresh one from GetNewId. Whatever SALARYID held before is replaced.
			SALARYID = NewID ;

			// Column names collect in strSql1 and values in strSql2, in the same order. The two
			// halves are joined at the end.
			String strSql1 = "INSERT INTO t_salary(";
			String strSql2 = ") VALUES (";

			// salaryid is placed first with no leading comma. Every later column adds a comma to
			// both halves before its own name and value.
			if (SALARYID != null && SALARYID.Trim().Length != 0)
			{
				strSql1 += "salaryid";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYID)+"'";
			}

			// employeeid needs only a non-null value, so an empty string is inserted as ''.
			if (EMPLOYEEID != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "employeeid";
				strSql2 += "'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}

			// accountid is omitted when it is blank after trimming, so the table definition
			// decides its content.
			if (ACCOUNTID != null && ACCOUNTID.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "accountid";
				strSql2 += "'"+StringConvert.ToSqlString(ACCOUNTID)+"'";
			}

			if (SALARYDATE != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarydate";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYDATE)+"'";
			}

			// Each col block omits its column when the value is null or blank, and writes other
			// values untrimmed.
			if (COL00 != null && COL00.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col00";
				strSql2 += "'"+StringConvert.ToSqlString(COL00)+"'";
			}

			if (COL01 != null && COL01.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col01";
				strSql2 += "'"+StringConvert.ToSqlString(COL01)+"'";
			}

			if (COL02 != null && COL02.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col02";
				strSql2 += "'"+StringConvert.ToSqlString(COL02)+"'";
			}

			if (COL03 != null && COL03.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col03";
				strSql2 += "'"+StringConvert.ToSqlString(COL03)+"'";
			}

			if (COL04 != null && COL04.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col04";
				strSql2 += "'"+StringConvert.ToSqlString(COL04)+"'";
			}

			if (COL05 != null && COL05.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col05";
				strSql2 += "'"+StringConvert.ToSqlString(COL05)+"'";
			}

			if (COL06 != null && COL06.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col06";
				strSql2 += "'"+StringConvert.ToSqlString(COL06)+"'";
			}

			if (COL07 != null && COL07.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col07";
				strSql2 += "'"+StringConvert.ToSqlString(COL07)+"'";
			}

			if (COL08 != null && COL08.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col08";
				strSql2 += "'"+StringConvert.ToSqlString(COL08)+"'";
			}

			if (COL09 != null && COL09.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col09";
				strSql2 += "'"+StringConvert.ToSqlString(COL09)+"'";
			}

			if (COL10 != null && COL10.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col10";
				strSql2 += "'"+StringConvert.ToSqlString(COL10)+"'";
			}

			if (COL11 != null && COL11.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col11";
				strSql2 += "'"+StringConvert.ToSqlString(COL11)+"'";
			}

			if (COL12 != null && COL12.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col12";
				strSql2 += "'"+StringConvert.ToSqlString(COL12)+"'";
			}

			if (COL13 != null && COL13.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col13";
				strSql2 += "'"+StringConvert.ToSqlString(COL13)+"'";
			}

			if (COL14 != null && COL14.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col14";
				strSql2 += "'"+StringConvert.ToSqlString(COL14)+"'";
			}

			if (COL15 != null && COL15.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col15";
				strSql2 += "'"+StringConvert.ToSqlString(COL15)+"'";
			}

			if (COL16 != null && COL16.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col16";
				strSql2 += "'"+StringConvert.ToSqlString(COL16)+"'";
			}

			if (COL17 != null && COL17.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col17";
				strSql2 += "'"+StringConvert.ToSqlString(COL17)+"'";
			}

			if (COL18 != null && COL18.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col18";
				strSql2 += "'"+StringConvert.ToSqlString(COL18)+"'";
			}

			if (COL19 != null && COL19.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col19";
				strSql2 += "'"+StringConvert.ToSqlString(COL19)+"'";
			}

			if (COL20 != null && COL20.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col20";
				strSql2 += "'"+StringConvert.ToSqlString(COL20)+"'";
			}

			if (COL21 != null && COL21.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col21";
				strSql2 += "'"+StringConvert.ToSqlString(COL21)+"'";
			}

			if (COL22 != null && COL22.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col22";
				strSql2 += "'"+StringConvert.ToSqlString(COL22)+"'";
			}

			if (COL23 != null && COL23.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col23";
				strSql2 += "'"+StringConvert.ToSqlString(COL23)+"'";
			}

			if (COL24 != null && COL24.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col24";
				strSql2 += "'"+StringConvert.ToSqlString(COL24)+"'";
			}

			if (COL25 != null && COL25.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col25";
				strSql2 += "'"+StringConvert.ToSqlString(COL25)+"'";
			}

			if (COL26 != null && COL26.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col26";
				strSql2 += "'"+StringConvert.ToSqlString(COL26)+"'";
			}

			if (COL27 != null && COL27.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col27";
				strSql2 += "'"+StringConvert.ToSqlString(COL27)+"'";
			}

			if (COL28 != null && COL28.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col28";
				strSql2 += "'"+StringConvert.ToSqlString(COL28)+"'";
			}

			if (COL29 != null && COL29.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col29";
				strSql2 += "'"+StringConvert.ToSqlString(COL29)+"'";
			}

			if (COL30 != null && COL30.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col30";
				strSql2 += "'"+StringConvert.ToSqlString(COL30)+"'";
			}

			if (COL31 != null && COL31.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col31";
				strSql2 += "'"+StringConvert.ToSqlString(COL31)+"'";
			}

			if (COL32 != null && COL32.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col32";
				strSql2 += "'"+StringConvert.ToSqlString(COL32)+"'";
			}

			if (COL33 != null && COL33.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col33";
				strSql2 += "'"+StringConvert.ToSqlString(COL33)+"'";
			}

			if (COL34 != null && COL34.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col34";
				strSql2 += "'"+StringConvert.ToSqlString(COL34)+"'";
			}

			if (COL35 != null && COL35.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col35";
				strSql2 += "'"+StringConvert.ToSqlString(COL35)+"'";
			}

			if (COL36 != null && COL36.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col36";
				strSql2 += "'"+StringConvert.ToSqlString(COL36)+"'";
			}

			if (COL37 != null && COL37.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col37";
				strSql2 += "'"+StringConvert.ToSqlString(COL37)+"'";
			}

			if (COL38 != null && COL38.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col38";
				strSql2 += "'"+StringConvert.ToSqlString(COL38)+"'";
			}

			if (COL39 != null && COL39.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col39";
				strSql2 += "'"+StringConvert.ToSqlString(COL39)+"'";
			}

			if (COL40 != null && COL40.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col40";
				strSql2 += "'"+StringConvert.ToSqlString(COL40)+"'";
			}

			if (COL41 != null && COL41.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col41";
				strSql2 += "'"+StringConvert.ToSqlString(COL41)+"'";
			}

			if (COL42 != null && COL42.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col42";
				strSql2 += "'"+StringConvert.ToSqlString(COL42)+"'";
			}

			if (COL43 != null && COL43.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col43";
				strSql2 += "'"+StringConvert.ToSqlString(COL43)+"'";
			}

			if (COL44 != null && COL44.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col44";
				strSql2 += "'"+StringConvert.ToSqlString(COL44)+"'";
			}

			if (COL45 != null && COL45.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col45";
				strSql2 += "'"+StringConvert.ToSqlString(COL45)+"'";
			}

			if (COL46 != null && COL46.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col46";
				strSql2 += "'"+StringConvert.ToSqlString(COL46)+"'";
			}

			if (COL47 != null && COL47.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col47";
				strSql2 += "'"+StringConvert.ToSqlString(COL47)+"'";
			}

			if (COL48 != null && COL48.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col48";
				strSql2 += "'"+StringConvert.ToSqlString(COL48)+"'";
			}

			if (COL49 != null && COL49.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col49";
				strSql2 += "'"+StringConvert.ToSqlString(COL49)+"'";
			}

			if (COL50 != null && COL50.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col50";
				strSql2 += "'"+StringConvert.ToSqlString(COL50)+"'";
			}

			if (COL51 != null && COL51.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col51";
				strSql2 += "'"+StringConvert.ToSqlString(COL51)+"'";
			}

			if (COL52 != null && COL52.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col52";
				strSql2 += "'"+StringConvert.ToSqlString(COL52)+"'";
			}

			if (COL53 != null && COL53.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col53";
				strSql2 += "'"+StringConvert.ToSqlString(COL53)+"'";
			}

			if (COL54 != null && COL54.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col54";
				strSql2 += "'"+StringConvert.ToSqlString(COL54)+"'";
			}

			if (COL55 != null && COL55.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col55";
				strSql2 += "'"+StringConvert.ToSqlString(COL55)+"'";
			}

			if (COL56 != null && COL56.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col56";
				strSql2 += "'"+StringConvert.ToSqlString(COL56)+"'";
			}

			if (COL57 != null && COL57.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col57";
				strSql2 += "'"+StringConvert.ToSqlString(COL57)+"'";
			}

			if (COL58 != null && COL58.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col58";
				strSql2 += "'"+StringConvert.ToSqlString(COL58)+"'";
			}

			if (COL59 != null && COL59.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col59";
				strSql2 += "'"+StringConvert.ToSqlString(COL59)+"'";
			}

			if (COL60 != null && COL60.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col60";
				strSql2 += "'"+StringConvert.ToSqlString(COL60)+"'";
			}

			if (COL61 != null && COL61.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col61";
				strSql2 += "'"+StringConvert.ToSqlString(COL61)+"'";
			}

			if (COL62 != null && COL62.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col62";
				strSql2 += "'"+StringConvert.ToSqlString(COL62)+"'";
			}

			if (COL63 != null && COL63.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col63";
				strSql2 += "'"+StringConvert.ToSqlString(COL63)+"'";
			}

			if (COL64 != null && COL64.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col64";
				strSql2 += "'"+StringConvert.ToSqlString(COL64)+"'";
			}

			if (COL65 != null && COL65.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col65";
				strSql2 += "'"+StringConvert.ToSqlString(COL65)+"'";
			}

			if (COL66 != null && COL66.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col66";
				strSql2 += "'"+StringConvert.ToSqlString(COL66)+"'";
			}

			if (COL67 != null && COL67.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col67";
				strSql2 += "'"+StringConvert.ToSqlString(COL67)+"'";
			}

			if (COL68 != null && COL68.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col68";
				strSql2 += "'"+StringConvert.ToSqlString(COL68)+"'";
			}

			if (COL69 != null && COL69.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col69";
				strSql2 += "'"+StringConvert.ToSqlString(COL69)+"'";
			}

			if (COL70 != null && COL70.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col70";
				strSql2 += "'"+StringConvert.ToSqlString(COL70)+"'";
			}

			if (COL71 != null && COL71.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col71";
				strSql2 += "'"+StringConvert.ToSqlString(COL71)+"'";
			}

			if (COL72 != null && COL72.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col72";
				strSql2 += "'"+StringConvert.ToSqlString(COL72)+"'";
			}

			if (COL73 != null && COL73.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col73";
				strSql2 += "'"+StringConvert.ToSqlString(COL73)+"'";
			}

			if (COL74 != null && COL74.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col74";
				strSql2 += "'"+StringConvert.ToSqlString(COL74)+"'";
			}

			if (COL75 != null && COL75.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col75";
				strSql2 += "'"+StringConvert.ToSqlString(COL75)+"'";
			}

			if (COL76 != null && COL76.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col76";
				strSql2 += "'"+StringConvert.ToSqlString(COL76)+"'";
			}

			if (COL77 != null && COL77.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col77";
				strSql2 += "'"+StringConvert.ToSqlString(COL77)+"'";
			}

			if (COL78 != null && COL78.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col78";
				strSql2 += "'"+StringConvert.ToSqlString(COL78)+"'";
			}

			if (COL79 != null && COL79.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col79";
				strSql2 += "'"+StringConvert.ToSqlString(COL79)+"'";
			}

			if (COL80 != null && COL80.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col80";
				strSql2 += "'"+StringConvert.ToSqlString(COL80)+"'";
			}

			if (COL81 != null && COL81.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col81";
				strSql2 += "'"+StringConvert.ToSqlString(COL81)+"'";
			}

			if (COL82 != null && COL82.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col82";
				strSql2 += "'"+StringConvert.ToSqlString(COL82)+"'";
			}

			if (COL83 != null && COL83.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col83";
				strSql2 += "'"+StringConvert.ToSqlString(COL83)+"'";
			}

			if (COL84 != null && COL84.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col84";
				strSql2 += "'"+StringConvert.ToSqlString(COL84)+"'";
			}

			if (COL85 != null && COL85.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col85";
				strSql2 += "'"+StringConvert.ToSqlString(COL85)+"'";
			}

			if (COL86 != null && COL86.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col86";
				strSql2 += "'"+StringConvert.ToSqlString(COL86)+"'";
			}

			if (COL87 != null && COL87.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col87";
				strSql2 += "'"+StringConvert.ToSqlString(COL87)+"'";
			}

			if (COL88 != null && COL88.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col88";
				strSql2 += "'"+StringConvert.ToSqlString(COL88)+"'";
			}

			if (COL89 != null && COL89.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col89";
				strSql2 += "'"+StringConvert.ToSqlString(COL89)+"'";
			}

			if (COL90 != null && COL90.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col90";
				strSql2 += "'"+StringConvert.ToSqlString(COL90)+"'";
			}

			if (COL91 != null && COL91.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col91";
				strSql2 += "'"+StringConvert.ToSqlString(COL91)+"'";
			}

			if (COL92 != null && COL92.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col92";
				strSql2 += "'"+StringConvert.ToSqlString(COL92)+"'";
			}

			if (COL93 != null && COL93.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col93";
				strSql2 += "'"+StringConvert.ToSqlString(COL93)+"'";
			}

			if (COL94 != null && COL94.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col94";
				strSql2 += "'"+StringConvert.ToSqlString(COL94)+"'";
			}

			if (COL95 != null && COL95.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col95";
				strSql2 += "'"+StringConvert.ToSqlString(COL95)+"'";
			}

			if (COL96 != null && COL96.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col96";
				strSql2 += "'"+StringConvert.ToSqlString(COL96)+"'";
			}

			if (COL97 != null && COL97.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col97";
				strSql2 += "'"+StringConvert.ToSqlString(COL97)+"'";
			}

			if (COL98 != null && COL98.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col98";
				strSql2 += "'"+StringConvert.ToSqlString(COL98)+"'";
			}

			if (COL99 != null && COL99.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "col99";
				strSql2 += "'"+StringConvert.ToSqlString(COL99)+"'";
			}

			// total is omitted under the same blank rule as the col fields.
			if (TOTAL != null && TOTAL.Trim().Length != 0)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "total";
				strSql2 += "'"+StringConvert.ToSqlString(TOTAL)+"'";
			}

			// status and the fields after it are omitted only when null.
			if (STATUS != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "status";
				strSql2 += "'"+StringConvert.ToSqlString(STATUS)+"'";
			}

			if (DESCRIPTION != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "description";
				strSql2 += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}

			if (DEPTID != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "deptid";
				strSql2 += "'"+StringConvert.ToSqlString(DEPTID)+"'";
			}

			// Each salarytext column is included whenever its property is not null.
			if (SALARYTEXT00 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext00";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT00)+"'";
			}

			if (SALARYTEXT01 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext01";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT01)+"'";
			}

			if (SALARYTEXT02 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext02";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT02)+"'";
			}

			if (SALARYTEXT03 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext03";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT03)+"'";
			}

			if (SALARYTEXT04 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext04";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT04)+"'";
			}

			if (SALARYTEXT05 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext05";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT05)+"'";
			}

			if (SALARYTEXT06 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext06";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT06)+"'";
			}

			if (SALARYTEXT07 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext07";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT07)+"'";
			}

			if (SALARYTEXT08 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext08";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT08)+"'";
			}

			if (SALARYTEXT09 != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "salarytext09";
				strSql2 += "'"+StringConvert.ToSqlString(SALARYTEXT09)+"'";
			}

			// Joining gives INSERT INTO t_salary(salaryid,employeeid,...) VALUES
			// ('key','...',...). Only columns that passed their checks appear, and names stay
			// paired with values because each block appends to both halves together.
			strSql1 += strSql2 + ")";

			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql1);
				bRet = true;
			}
			catch (Exception ex)
			{
				// On failure the error is reported and false is returned, but SALARYID keeps the
				// key taken from NewID.
				ProcessException("插入记录失败", ex.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据数据集增加多条数据
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>是否更新成功</returns>

		public virtual bool InsertRows(DataView dv)
		{			
			bool bRet = false;
			// A null or empty view returns false straight away, before any key is requested or
			// transaction opened.
			if (dv == null || dv.Count == 0)
			{
				return false;
			}
			try
			{
				ArrayList arrColumnName = new ArrayList();
				// Keys are requested before the transaction, one for each row in the view, whether
				// or not the row already has a key. Keys that are not needed are simply never
				// written.
				string[] strArrIds = DBAccessFactory.GetDBAccess(null).GetNewIds("t_salary", dv.Count);
				// Unlike UpdateRows, no column is excluded here, so salaryid is written from the
				// row like any other listed column it matches.
				for (int i = 0; i < salary.business.bi.SalaryEnColumn.Columns.Length; i++ )
				{
					if (dv.Table.Columns[salary.business.bi.SalaryEnColumn.Columns[i]] != null)
					{
						arrColumnName.Add(salary.business.bi.SalaryEnColumn.Columns[i]);
					}
				}
				// All inserts run inside one transaction, and any exception rolls back every
				// insert in the batch.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				{
					// Rows are taken through the view's current RowStateFilter, which this method
					// does not change. The caller decides which rows are inserted.
					for (int i = 0; i < dv.Count; i++ )
					{
						// The column part is rebuilt for every row from the same list, so every
						// statement names the same columns in the same order.
						string strSql = "INSERT INTO t_salary (";
						for (int j = 0; j < arrColumnName.Count; j++ )
						{
							if (j > 0)
							{
								strSql += ",";
							}
							strSql += arrColumnName[j];
						}
					    strSql += ") VALUES (";
						// A missing key gets the key at the row's position in the view. For
						// example, row 0 gets strArrIds[0] and row 5 gets strArrIds[5].
						if (dv[i]["salaryid"] == null || dv[i]["salaryid"].ToString().Length == 0)
						{
							dv[i]["salaryid"] = strArrIds[i];
						}
					    for (int j = 0; j < arrColumnName.Count; j++)
					    {
					        if (j > 0)
					        {
					            strSql += ",";
					        }
					        // Values that are blank after trimming are inserted as SQL null. Other
					        // values are quoted untrimmed, as in the insert pass of UpdateRows.
					        if (dv[i][arrColumnName[j].ToString()].ToString().Trim().Length == 0)
					        {
					            strSql += "null";
					        }
					        else
					        {
					            strSql += "'" + StringConvert.ToSqlString(
					                          dv[i][arrColumnName[j].ToString()].ToString()) + "'";
					        }
					    }
					    strSql += ")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// AcceptChanges keeps the generated keys written into the rows, so the caller's
				// table ends up holding the stored keys with no pending changes.
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch (Exception ex)
			{
				// After a rollback the rows stay as they were, except for keys already written
				// into rows that lacked one.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bRet;
		}	
		#endregion

		#region 自定义操作
		#endregion

	}
}
