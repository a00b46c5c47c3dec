using att.business.bi;
using System;
using System.Collections;
using System.Data;

namespace att.business.bo
{
	public class DefaultAttDailyReportBO : DefaultAttDailyReportBI
	{
		private string attdailyreportid;

		private string employeeid;

		private string reportdate;

		private string shiftname;

		private string in1;

		private string out1;

		private string in2;

		private string out2;

		private string in3;

		private string out3;

		private string in4;

		private string out4;

		private string in5;

		private string out5;

		private string att00;

		private string att01;

		private string att02;

		private string att03;

		private string att04;

		private string att05;

		private string att06;

		private string att07;

		private string att08;

		private string att09;

		private string att10;

		private string att11;

		private string att12;

		private string att13;

		private string att14;

		private string att15;

		private string att16;

		private string att17;

		private string att18;

		private string att19;

		private string att20;

		private string att21;

		private string att22;

		private string att23;

		private string att24;

		private string att25;

		private string att26;

		private string att27;

		private string att28;

		private string att29;

		private string att30;

		private string att31;

		private string att32;

		private string att33;

		private string att34;

		private string att35;

		private string att36;

		private string att37;

		private string att38;

		private string att39;

		private string att40;

		private string att41;

		private string att42;

		private string att43;

		private string att44;

		private string att45;

		private string att46;

		private string att47;

		private string att48;

		private string att49;

		private string attstring00;

		private string attstring01;

		private string attstring02;

		private string attstring03;

		private string attstring04;

		private string attstring05;

		private string attstring06;

		private string attstring07;

		private string attstring08;

		private string attstring09;

		private string status;

		private string description;

		private string attclass1;

		private string attclass2;

		private string attclass3;

		private string attclass4;

		private string attclass5;

		private string countovertime1;

		private string countovertime2;

		private string countovertime3;

		private string countovertime4;

		private string countovertime5;

		private string dayofweek;

		private bool bChinese = true;

		private string newid;

		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		public DefaultAttDailyReportBO()
		{
			FireBusinessError += OnFireBusinessError;
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			this.FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		public string ATTDAILYREPORTID
		{
			get
			{
				return attdailyreportid;
			}
			set
			{
				attdailyreportid = value;
			}
		}

		public string EMPLOYEEID
		{
			get
			{
				return employeeid;
			}
			set
			{
				employeeid = value;
			}
		}

		public string REPORTDATE
		{
			get
			{
				return reportdate;
			}
			set
			{
				reportdate = value;
			}
		}

		public string SHIFTNAME
		{
			get
			{
				return shiftname;
			}
			set
			{
				shiftname = value;
			}
		}

		public string IN1
		{
			get
			{
				return in1;
			}
			set
			{
				in1 = value;
			}
		}

		public string OUT1
		{
			get
			{
				return out1;
			}
			set
			{
				out1 = value;
			}
		}

		public string IN2
		{
			get
			{
				return in2;
			}
			set
			{
				in2 = value;
			}
		}

		public string OUT2
		{
			get
			{
				return out2;
			}
			set
			{
				out2 = value;
			}
		}

		public string IN3
		{
			get
			{
				return in3;
			}
			set
			{
				in3 = value;
			}
		}

		public string OUT3
		{
			get
			{
				return out3;
			}
			set
			{
				out3 = value;
			}
		}

		public string IN4
		{
			get
			{
				return in4;
			}
			set
			{
				in4 = value;
			}
		}

		public string OUT4
		{
			get
			{
				return out4;
			}
			set
			{
				out4 = value;
			}
		}

		public string IN5
		{
			get
			{
				return in5;
			}
			set
			{
				in5 = value;
			}
		}

		public string OUT5
		{
			get
			{
				return out5;
			}
			set
			{
				out5 = value;
			}
		}

		public string ATT00
		{
			get
			{
				return att00;
			}
			set
			{
				att00 = value;
			}
		}

		public string ATT01
		{
			get
			{
				return att01;
			}
			set
			{
				att01 = value;
			}
		}

		public string ATT02
		{
			get
			{
				return att02;
			}
			set
			{
				att02 = value;
			}
		}

		public string ATT03
		{
			get
			{
				return att03;
			}
			set
			{
				att03 = value;
			}
		}

		public string ATT04
		{
			get
			{
				return att04;
			}
			set
			{
				att04 = value;
			}
		}

		public string ATT05
		{
			get
			{
				return att05;
			}
			set
			{
				att05 = value;
			}
		}

		public string ATT06
		{
			get
			{
				return att06;
			}
			set
			{
				att06 = value;
			}
		}

		public string ATT07
		{
			get
			{
				return att07;
			}
			set
			{
				att07 = value;
			}
		}

		public string ATT08
		{
			get
			{
				return att08;
			}
			set
			{
				att08 = value;
			}
		}

		public string ATT09
		{
			get
			{
				return att09;
			}
			set
			{
				att09 = value;
			}
		}

		public string ATT10
		{
			get
			{
				return att10;
			}
			set
			{
				att10 = value;
			}
		}

		public string ATT11
		{
			get
			{
				return att11;
			}
			set
			{
				att11 = value;
			}
		}

		public string ATT12
		{
			get
			{
				return att12;
			}
			set
			{
				att12 = value;
			}
		}

		public string ATT13
		{
			get
			{
				return att13;
			}
			set
			{
				att13 = value;
			}
		}

		public string ATT14
		{
			get
			{
				return att14;
			}
			set
			{
				att14 = value;
			}
		}

		public string ATT15
		{
			get
			{
				return att15;
			}
			set
			{
				att15 = value;
			}
		}

		public string ATT16
		{
			get
			{
				return att16;
			}
			set
			{
				att16 = value;
			}
		}

		public string ATT17
		{
			get
			{
				return att17;
			}
			set
			{
				att17 = value;
			}
		}

		public string ATT18
		{
			get
			{
				return att18;
			}
			set
			{
				att18 = value;
			}
		}

		public string ATT19
		{
			get
			{
				return att19;
			}
			set
			{
				att19 = value;
			}
		}

		public string ATT20
		{
			get
			{
				return att20;
			}
			set
			{
				att20 = value;
			}
		}

		public string ATT21
		{
			get
			{
				return att21;
			}
			set
			{
				att21 = value;
			}
		}

		public string ATT22
		{
			get
			{
				return att22;
			}
			set
			{
				att22 = value;
			}
		}

		public string ATT23
		{
			get
			{
				return att23;
			}
			set
			{
				att23 = value;
			}
		}

		public string ATT24
		{
			get
			{
				return att24;
			}
			set
			{
				att24 = value;
			}
		}

		public string ATT25
		{
			get
			{
				return att25;
			}
			set
			{
				att25 = value;
			}
		}

		public string ATT26
		{
			get
			{
				return att26;
			}
			set
			{
				att26 = value;
			}
		}

		public string ATT27
		{
			get
			{
				return att27;
			}
			set
			{
				att27 = value;
			}
		}

		public string ATT28
		{
			get
			{
				return att28;
			}
			set
			{
				att28 = value;
			}
		}

		public string ATT29
		{
			get
			{
				return att29;
			}
			set
			{
				att29 = value;
			}
		}

		public string ATT30
		{
			get
			{
				return att30;
			}
			set
			{
				att30 = value;
			}
		}

		public string ATT31
		{
			get
			{
				return att31;
			}
			set
			{
				att31 = value;
			}
		}

		public string ATT32
		{
			get
			{
				return att32;
			}
			set
			{
				att32 = value;
			}
		}

		public string ATT33
		{
			get
			{
				return att33;
			}
			set
			{
				att33 = value;
			}
		}

		public string ATT34
		{
			get
			{
				return att34;
			}
			set
			{
				att34 = value;
			}
		}

		public string ATT35
		{
			get
			{
				return att35;
			}
			set
			{
				att35 = value;
			}
		}

		public string ATT36
		{
			get
			{
				return att36;
			}
			set
			{
				att36 = value;
			}
		}

		public string ATT37
		{
			get
			{
				return att37;
			}
			set
			{
				att37 = value;
			}
		}

		public string ATT38
		{
			get
			{
				return att38;
			}
			set
			{
				att38 = value;
			}
		}

		public string ATT39
		{
			get
			{
				return att39;
			}
			set
			{
				att39 = value;
			}
		}

		public string ATT40
		{
			get
			{
				return att40;
			}
			set
			{
				att40 = value;
			}
		}

		public string ATT41
		{
			get
			{
				return att41;
			}
			set
			{
				att41 = value;
			}
		}

		public string ATT42
		{
			get
			{
				return att42;
			}
			set
			{
				att42 = value;
			}
		}

		public string ATT43
		{
			get
			{
				return att43;
			}
			set
			{
				att43 = value;
			}
		}

		public string ATT44
		{
			get
			{
				return att44;
			}
			set
			{
				att44 = value;
			}
		}

		public string ATT45
		{
			get
			{
				return att45;
			}
			set
			{
				att45 = value;
			}
		}

		public string ATT46
		{
			get
			{
				return att46;
			}
			set
			{
				att46 = value;
			}
		}

		public string ATT47
		{
			get
			{
				return att47;
			}
			set
			{
				att47 = value;
			}
		}

		public string ATT48
		{
			get
			{
				return att48;
			}
			set
			{
				att48 = value;
			}
		}

		public string ATT49
		{
			get
			{
				return att49;
			}
			set
			{
				att49 = value;
			}
		}

		public string ATTSTRING00
		{
			get
			{
				return attstring00;
			}
			set
			{
				attstring00 = value;
			}
		}

		public string ATTSTRING01
		{
			get
			{
				return attstring01;
			}
			set
			{
				attstring01 = value;
			}
		}

		public string ATTSTRING02
		{
			get
			{
				return attstring02;
			}
			set
			{
				attstring02 = value;
			}
		}

		public string ATTSTRING03
		{
			get
			{
				return attstring03;
			}
			set
			{
				attstring03 = value;
			}
		}

		public string ATTSTRING04
		{
			get
			{
				return attstring04;
			}
			set
			{
				attstring04 = value;
			}
		}

		public string ATTSTRING05
		{
			get
			{
				return attstring05;
			}
			set
			{
				attstring05 = value;
			}
		}

		public string ATTSTRING06
		{
			get
			{
				return attstring06;
			}
			set
			{
				attstring06 = value;
			}
		}

		public string ATTSTRING07
		{
			get
			{
				return attstring07;
			}
			set
			{
				attstring07 = value;
			}
		}

		public string ATTSTRING08
		{
			get
			{
				return attstring08;
			}
			set
			{
				attstring08 = value;
			}
		}

		public string ATTSTRING09
		{
			get
			{
				return attstring09;
			}
			set
			{
				attstring09 = value;
			}
		}

		public string STATUS
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public string ATTCLASS1
		{
			get
			{
				return attclass1;
			}
			set
			{
				attclass1 = value;
			}
		}

		public string ATTCLASS2
		{
			get
			{
				return attclass2;
			}
			set
			{
				attclass2 = value;
			}
		}

		public string ATTCLASS3
		{
			get
			{
				return attclass3;
			}
			set
			{
				attclass3 = value;
			}
		}

		public string ATTCLASS4
		{
			get
			{
				return attclass4;
			}
			set
			{
				attclass4 = value;
			}
		}

		public string ATTCLASS5
		{
			get
			{
				return attclass5;
			}
			set
			{
				attclass5 = value;
			}
		}

		public string COUNTOVERTIME1
		{
			get
			{
				return countovertime1;
			}
			set
			{
				countovertime1 = value;
			}
		}

		public string COUNTOVERTIME2
		{
			get
			{
				return countovertime2;
			}
			set
			{
				countovertime2 = value;
			}
		}

		public string COUNTOVERTIME3
		{
			get
			{
				return countovertime3;
			}
			set
			{
				countovertime3 = value;
			}
		}

		public string COUNTOVERTIME4
		{
			get
			{
				return countovertime4;
			}
			set
			{
				countovertime4 = value;
			}
		}

		public string COUNTOVERTIME5
		{
			get
			{
				return countovertime5;
			}
			set
			{
				countovertime5 = value;
			}
		}

		public string DAYOFWEEK
		{
			get
			{
				return dayofweek;
			}
			set
			{
				dayofweek = value;
			}
		}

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

		public string IDValue
		{
			get
			{
				return attdailyreportid;
			}
			set
			{
				attdailyreportid = value;
			}
		}

		public virtual string NewID
		{
			get
			{
				if (newid == null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_attdailyreport");
				}
				string result = newid;
				newid = null;
				return result;
			}
			set
			{
				newid = value;
			}
		}

		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dataView = null;
			try
			{
				string sqlCommand = "SELECT attdailyreportid,employeeid,reportdate,shiftname,in1,out1,in2,out2,in3,out3,in4,out4,in5,out5,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,attstring00,attstring01,attstring02,attstring03,attstring04,attstring05,attstring06,attstring07,attstring08,attstring09,status,description,attclass1,attclass2,attclass3,attclass4,attclass5,countovertime1,countovertime2,countovertime3,countovertime4,countovertime5,dayofweek FROM t_attdailyreport";
				if (strWhere != null && strWhere.Length > 0)
				{
					sqlCommand = sqlCommand + " WHERE " + strWhere;
				}
				dataView = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sqlCommand, "t_attdailyreport");
				if (IsShowChineseColumnName)
				{
					dataView.Table.Columns["attdailyreportid"].Caption = "考勤日报编号";
					dataView.Table.Columns["employeeid"].Caption = "员工编号";
					dataView.Table.Columns["reportdate"].Caption = "考勤日期";
					dataView.Table.Columns["shiftname"].Caption = "班次";
					dataView.Table.Columns["in1"].Caption = "上班1";
					dataView.Table.Columns["out1"].Caption = "下班1";
					dataView.Table.Columns["in2"].Caption = "上班2";
					dataView.Table.Columns["out2"].Caption = "下班2";
					dataView.Table.Columns["in3"].Caption = "上班3";
					dataView.Table.Columns["out3"].Caption = "下班3";
					dataView.Table.Columns["in4"].Caption = "上班4";
					dataView.Table.Columns["out4"].Caption = "下班4";
					dataView.Table.Columns["in5"].Caption = "上班5";
					dataView.Table.Columns["out5"].Caption = "下班5";
					dataView.Table.Columns["att00"].Caption = "att00";
					dataView.Table.Columns["att01"].Caption = "att01";
					dataView.Table.Columns["att02"].Caption = "att02";
					dataView.Table.Columns["att03"].Caption = "att03";
					dataView.Table.Columns["att04"].Caption = "att04";
					dataView.Table.Columns["att05"].Caption = "att05";
					dataView.Table.Columns["att06"].Caption = "att06";
					dataView.Table.Columns["att07"].Caption = "att07";
					dataView.Table.Columns["att08"].Caption = "att08";
					dataView.Table.Columns["att09"].Caption = "att09";
					dataView.Table.Columns["att10"].Caption = "att10";
					dataView.Table.Columns["att11"].Caption = "att11";
					dataView.Table.Columns["att12"].Caption = "att12";
					dataView.Table.Columns["att13"].Caption = "att13";
					dataView.Table.Columns["att14"].Caption = "att14";
					dataView.Table.Columns["att15"].Caption = "att15";
					dataView.Table.Columns["att16"].Caption = "att16";
					dataView.Table.Columns["att17"].Caption = "att17";
					dataView.Table.Columns["att18"].Caption = "att18";
					dataView.Table.Columns["att19"].Caption = "att19";
					dataView.Table.Columns["att20"].Caption = "att20";
					dataView.Table.Columns["att21"].Caption = "att21";
					dataView.Table.Columns["att22"].Caption = "att22";
					dataView.Table.Columns["att23"].Caption = "att23";
					dataView.Table.Columns["att24"].Caption = "att24";
					dataView.Table.Columns["att25"].Caption = "att25";
					dataView.Table.Columns["att26"].Caption = "att26";
					dataView.Table.Columns["att27"].Caption = "att27";
					dataView.Table.Columns["att28"].Caption = "att28";
					dataView.Table.Columns["att29"].Caption = "att29";
					dataView.Table.Columns["att30"].Caption = "att30";
					dataView.Table.Columns["att31"].Caption = "att31";
					dataView.Table.Columns["att32"].Caption = "att32";
					dataView.Table.Columns["att33"].Caption = "att33";
					dataView.Table.Columns["att34"].Caption = "att34";
					dataView.Table.Columns["att35"].Caption = "att35";
					dataView.Table.Columns["att36"].Caption = "att36";
					dataView.Table.Columns["att37"].Caption = "att37";
					dataView.Table.Columns["att38"].Caption = "att38";
					dataView.Table.Columns["att39"].Caption = "att39";
					dataView.Table.Columns["att40"].Caption = "att40";
					dataView.Table.Columns["att41"].Caption = "att41";
					dataView.Table.Columns["att42"].Caption = "att42";
					dataView.Table.Columns["att43"].Caption = "att43";
					dataView.Table.Columns["att44"].Caption = "att44";
					dataView.Table.Columns["att45"].Caption = "att45";
					dataView.Table.Columns["att46"].Caption = "att46";
					dataView.Table.Columns["att47"].Caption = "att47";
					dataView.Table.Columns["att48"].Caption = "att48";
					dataView.Table.Columns["att49"].Caption = "att49";
					dataView.Table.Columns["attstring00"].Caption = "attstring00";
					dataView.Table.Columns["attstring01"].Caption = "attstring01";
					dataView.Table.Columns["attstring02"].Caption = "attstring02";
					dataView.Table.Columns["attstring03"].Caption = "attstring03";
					dataView.Table.Columns["attstring04"].Caption = "attstring04";
					dataView.Table.Columns["attstring05"].Caption = "attstring05";
					dataView.Table.Columns["attstring06"].Caption = "attstring06";
					dataView.Table.Columns["attstring07"].Caption = "attstring07";
					dataView.Table.Columns["attstring08"].Caption = "attstring08";
					dataView.Table.Columns["attstring09"].Caption = "attstring09";
					dataView.Table.Columns["status"].Caption = "状态";
					dataView.Table.Columns["description"].Caption = "备注";
					dataView.Table.Columns["attclass1"].Caption = "时段1";
					dataView.Table.Columns["attclass2"].Caption = "时段2";
					dataView.Table.Columns["attclass3"].Caption = "时段3";
					dataView.Table.Columns["attclass4"].Caption = "时段4";
					dataView.Table.Columns["attclass5"].Caption = "时段5";
					dataView.Table.Columns["countovertime1"].Caption = "计加班1";
					dataView.Table.Columns["countovertime2"].Caption = "计加班2";
					dataView.Table.Columns["countovertime3"].Caption = "计加班3";
					dataView.Table.Columns["countovertime4"].Caption = "计加班4";
					dataView.Table.Columns["countovertime5"].Caption = "计加班5";
					dataView.Table.Columns["dayofweek"].Caption = "星期";
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);
			}
			return dataView;
		}

		public virtual bool Retrieve()
		{
			bool result = false;
			try
			{
				string sqlCommand = "SELECT attdailyreportid,employeeid,reportdate,shiftname,in1,out1,in2,out2,in3,out3,in4,out4,in5,out5,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,attstring00,attstring01,attstring02,attstring03,attstring04,attstring05,attstring06,attstring07,attstring08,attstring09,status,description,attclass1,attclass2,attclass3,attclass4,attclass5,countovertime1,countovertime2,countovertime3,countovertime4,countovertime5,dayofweek FROM t_attdailyreport WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
				object[] array = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sqlCommand);
				if (array != null)
				{
					ATTDAILYREPORTID = array[0].ToString();
					EMPLOYEEID = array[1].ToString();
					REPORTDATE = array[2].ToString();
					SHIFTNAME = array[3].ToString();
					IN1 = array[4].ToString();
					OUT1 = array[5].ToString();
					IN2 = array[6].ToString();
					OUT2 = array[7].ToString();
					IN3 = array[8].ToString();
					OUT3 = array[9].ToString();
					IN4 = array[10].ToString();
					OUT4 = array[11].ToString();
					IN5 = array[12].ToString();
					OUT5 = array[13].ToString();
					ATT00 = array[14].ToString();
					ATT01 = array[15].ToString();
					ATT02 = array[16].ToString();
					ATT03 = array[17].ToString();
					ATT04 = array[18].ToString();
					ATT05 = array[19].ToString();
					ATT06 = array[20].ToString();
					ATT07 = array[21].ToString();
					ATT08 = array[22].ToString();
					ATT09 = array[23].ToString();
					ATT10 = array[24].ToString();
					ATT11 = array[25].ToString();
					ATT12 = array[26].ToString();
					ATT13 = array[27].ToString();
					ATT14 = array[28].ToString();
					ATT15 = array[29].ToString();
					ATT16 = array[30].ToString();
					ATT17 = array[31].ToString();
					ATT18 = array[32].ToString();
					ATT19 = array[33].ToString();
					ATT20 = array[34].ToString();
					ATT21 = array[35].ToString();
					ATT22 = array[36].ToString();
					ATT23 = array[37].ToString();
					ATT24 = array[38].ToString();
					ATT25 = array[39].ToString();
					ATT26 = array[40].ToString();
					ATT27 = array[41].ToString();
					ATT28 = array[42].ToString();
					ATT29 = array[43].ToString();
					ATT30 = array[44].ToString();
					ATT31 = array[45].ToString();
					ATT32 = array[46].ToString();
					ATT33 = array[47].ToString();
					ATT34 = array[48].ToString();
					ATT35 = array[49].ToString();
					ATT36 = array[50].ToString();
					ATT37 = array[51].ToString();
					ATT38 = array[52].ToString();
					ATT39 = array[53].ToString();
					ATT40 = array[54].ToString();
					ATT41 = array[55].ToString();
					ATT42 = array[56].ToString();
					ATT43 = array[57].ToString();
					ATT44 = array[58].ToString();
					ATT45 = array[59].ToString();
					ATT46 = array[60].ToString();
					ATT47 = array[61].ToString();
					ATT48 = array[62].ToString();
					ATT49 = array[63].ToString();
					ATTSTRING00 = array[64].ToString();
					ATTSTRING01 = array[65].ToString();
					ATTSTRING02 = array[66].ToString();
					ATTSTRING03 = array[67].ToString();
					ATTSTRING04 = array[68].ToString();
					ATTSTRING05 = array[69].ToString();
					ATTSTRING06 = array[70].ToString();
					ATTSTRING07 = array[71].ToString();
					ATTSTRING08 = array[72].ToString();
					ATTSTRING09 = array[73].ToString();
					STATUS = array[74].ToString();
					DESCRIPTION = array[75].ToString();
					ATTCLASS1 = array[76].ToString();
					ATTCLASS2 = array[77].ToString();
					ATTCLASS3 = array[78].ToString();
					ATTCLASS4 = array[79].ToString();
					ATTCLASS5 = array[80].ToString();
					COUNTOVERTIME1 = array[81].ToString();
					COUNTOVERTIME2 = array[82].ToString();
					COUNTOVERTIME3 = array[83].ToString();
					COUNTOVERTIME4 = array[84].ToString();
					COUNTOVERTIME5 = array[85].ToString();
					DAYOFWEEK = array[86].ToString();
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return result;
		}

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string text = "SELECT COUNT(*) FROM t_attdailyreport";
				if (strWhere != null && strWhere.Length > 0)
				{
					text = text + " WHERE " + strWhere;
				}
				object[] array = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(text);
				if (array != null)
				{
					return Convert.ToInt32(array[0].ToString());
				}
			}
			catch (Exception ex)
			{
				ProcessException("根据条件查询记录数失败", ex.Message);
			}
			return -1;
		}

		public virtual bool Delete()
		{
			bool result = false;
			if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Length > 0)
			{
				try
				{
					string sqlCommand = "DELETE FROM t_attdailyreport WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sqlCommand);
					result = true;
				}
				catch (Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return result;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool result = false;
			try
			{
				string text = "DELETE FROM t_attdailyreport";
				if (strWhere != null && strWhere.Length > 0)
				{
					text = text + " WHERE " + strWhere;
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(text);
				result = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return result;
		}

		public virtual bool Update()
		{
			bool result = false;
			if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Trim().Length > 0)
			{
				string text = "UPDATE t_attdailyreport SET ";
				if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Trim().Length > 0)
				{
					text = text + "attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
				}
				if (EMPLOYEEID != null)
				{
					text += ",";
					text = text + "employeeid='" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if (REPORTDATE != null)
				{
					text += ",";
					text = text + "reportdate='" + etier.util.StringConvert.ToSqlString(REPORTDATE) + "'";
				}
				if (SHIFTNAME != null)
				{
					text += ",";
					text = text + "shiftname='" + etier.util.StringConvert.ToSqlString(SHIFTNAME) + "'";
				}
				if (IN1 != null)
				{
					text += ",";
					text = text + "in1='" + etier.util.StringConvert.ToSqlString(IN1) + "'";
				}
				if (OUT1 != null)
				{
					text += ",";
					text = text + "out1='" + etier.util.StringConvert.ToSqlString(OUT1) + "'";
				}
				if (IN2 != null)
				{
					text += ",";
					text = text + "in2='" + etier.util.StringConvert.ToSqlString(IN2) + "'";
				}
				if (OUT2 != null)
				{
					text += ",";
					text = text + "out2='" + etier.util.StringConvert.ToSqlString(OUT2) + "'";
				}
				if (IN3 != null)
				{
					text += ",";
					text = text + "in3='" + etier.util.StringConvert.ToSqlString(IN3) + "'";
				}
				if (OUT3 != null)
				{
					text += ",";
					text = text + "out3='" + etier.util.StringConvert.ToSqlString(OUT3) + "'";
				}
				if (IN4 != null)
				{
					text += ",";
					text = text + "in4='" + etier.util.StringConvert.ToSqlString(IN4) + "'";
				}
				if (OUT4 != null)
				{
					text += ",";
					text = text + "out4='" + etier.util.StringConvert.ToSqlString(OUT4) + "'";
				}
				if (IN5 != null)
				{
					text += ",";
					text = text + "in5='" + etier.util.StringConvert.ToSqlString(IN5) + "'";
				}
				if (OUT5 != null)
				{
					text += ",";
					text = text + "out5='" + etier.util.StringConvert.ToSqlString(OUT5) + "'";
				}
				if (ATT00 != null && ATT00.Trim().Length > 0)
				{
					text += ",";
					text = text + "att00='" + etier.util.StringConvert.ToSqlString(ATT00) + "'";
				}
				if (ATT01 != null && ATT01.Trim().Length > 0)
				{
					text += ",";
					text = text + "att01='" + etier.util.StringConvert.ToSqlString(ATT01) + "'";
				}
				if (ATT02 != null && ATT02.Trim().Length > 0)
				{
					text += ",";
					text = text + "att02='" + etier.util.StringConvert.ToSqlString(ATT02) + "'";
				}
				if (ATT03 != null && ATT03.Trim().Length > 0)
				{
					text += ",";
					text = text + "att03='" + etier.util.StringConvert.ToSqlString(ATT03) + "'";
				}
				if (ATT04 != null && ATT04.Trim().Length > 0)
				{
					text += ",";
					text = text + "att04='" + etier.util.StringConvert.ToSqlString(ATT04) + "'";
				}
				if (ATT05 != null && ATT05.Trim().Length > 0)
				{
					text += ",";
					text = text + "att05='" + etier.util.StringConvert.ToSqlString(ATT05) + "'";
				}
				if (ATT06 != null && ATT06.Trim().Length > 0)
				{
					text += ",";
					text = text + "att06='" + etier.util.StringConvert.ToSqlString(ATT06) + "'";
				}
				if (ATT07 != null && ATT07.Trim().Length > 0)
				{
					text += ",";
					text = text + "att07='" + etier.util.StringConvert.ToSqlString(ATT07) + "'";
				}
				if (ATT08 != null && ATT08.Trim().Length > 0)
				{
					text += ",";
					text = text + "att08='" + etier.util.StringConvert.ToSqlString(ATT08) + "'";
				}
				if (ATT09 != null && ATT09.Trim().Length > 0)
				{
					text += ",";
					text = text + "att09='" + etier.util.StringConvert.ToSqlString(ATT09) + "'";
				}
				if (ATT10 != null && ATT10.Trim().Length > 0)
				{
					text += ",";
					text = text + "att10='" + etier.util.StringConvert.ToSqlString(ATT10) + "'";
				}
				if (ATT11 != null && ATT11.Trim().Length > 0)
				{
					text += ",";
					text = text + "att11='" + etier.util.StringConvert.ToSqlString(ATT11) + "'";
				}
				if (ATT12 != null && ATT12.Trim().Length > 0)
				{
					text += ",";
					text = text + "att12='" + etier.util.StringConvert.ToSqlString(ATT12) + "'";
				}
				if (ATT13 != null && ATT13.Trim().Length > 0)
				{
					text += ",";
					text = text + "att13='" + etier.util.StringConvert.ToSqlString(ATT13) + "'";
				}
				if (ATT14 != null && ATT14.Trim().Length > 0)
				{
					text += ",";
					text = text + "att14='" + etier.util.StringConvert.ToSqlString(ATT14) + "'";
				}
				if (ATT15 != null && ATT15.Trim().Length > 0)
				{
					text += ",";
					text = text + "att15='" + etier.util.StringConvert.ToSqlString(ATT15) + "'";
				}
				if (ATT16 != null && ATT16.Trim().Length > 0)
				{
					text += ",";
					text = text + "att16='" + etier.util.StringConvert.ToSqlString(ATT16) + "'";
				}
				if (ATT17 != null && ATT17.Trim().Length > 0)
				{
					text += ",";
					text = text + "att17='" + etier.util.StringConvert.ToSqlString(ATT17) + "'";
				}
				if (ATT18 != null && ATT18.Trim().Length > 0)
				{
					text += ",";
					text = text + "att18='" + etier.util.StringConvert.ToSqlString(ATT18) + "'";
				}
				if (ATT19 != null && ATT19.Trim().Length > 0)
				{
					text += ",";
					text = text + "att19='" + etier.util.StringConvert.ToSqlString(ATT19) + "'";
				}
				if (ATT20 != null && ATT20.Trim().Length > 0)
				{
					text += ",";
					text = text + "att20='" + etier.util.StringConvert.ToSqlString(ATT20) + "'";
				}
				if (ATT21 != null && ATT21.Trim().Length > 0)
				{
					text += ",";
					text = text + "att21='" + etier.util.StringConvert.ToSqlString(ATT21) + "'";
				}
				if (ATT22 != null && ATT22.Trim().Length > 0)
				{
					text += ",";
					text = text + "att22='" + etier.util.StringConvert.ToSqlString(ATT22) + "'";
				}
				if (ATT23 != null && ATT23.Trim().Length > 0)
				{
					text += ",";
					text = text + "att23='" + etier.util.StringConvert.ToSqlString(ATT23) + "'";
				}
				if (ATT24 != null && ATT24.Trim().Length > 0)
				{
					text += ",";
					text = text + "att24='" + etier.util.StringConvert.ToSqlString(ATT24) + "'";
				}
				if (ATT25 != null && ATT25.Trim().Length > 0)
				{
					text += ",";
					text = text + "att25='" + etier.util.StringConvert.ToSqlString(ATT25) + "'";
				}
				if (ATT26 != null && ATT26.Trim().Length > 0)
				{
					text += ",";
					text = text + "att26='" + etier.util.StringConvert.ToSqlString(ATT26) + "'";
				}
				if (ATT27 != null && ATT27.Trim().Length > 0)
				{
					text += ",";
					text = text + "att27='" + etier.util.StringConvert.ToSqlString(ATT27) + "'";
				}
				if (ATT28 != null && ATT28.Trim().Length > 0)
				{
					text += ",";
					text = text + "att28='" + etier.util.StringConvert.ToSqlString(ATT28) + "'";
				}
				if (ATT29 != null && ATT29.Trim().Length > 0)
				{
					text += ",";
					text = text + "att29='" + etier.util.StringConvert.ToSqlString(ATT29) + "'";
				}
				if (ATT30 != null && ATT30.Trim().Length > 0)
				{
					text += ",";
					text = text + "att30='" + etier.util.StringConvert.ToSqlString(ATT30) + "'";
				}
				if (ATT31 != null && ATT31.Trim().Length > 0)
				{
					text += ",";
					text = text + "att31='" + etier.util.StringConvert.ToSqlString(ATT31) + "'";
				}
				if (ATT32 != null && ATT32.Trim().Length > 0)
				{
					text += ",";
					text = text + "att32='" + etier.util.StringConvert.ToSqlString(ATT32) + "'";
				}
				if (ATT33 != null && ATT33.Trim().Length > 0)
				{
					text += ",";
					text = text + "att33='" + etier.util.StringConvert.ToSqlString(ATT33) + "'";
				}
				if (ATT34 != null && ATT34.Trim().Length > 0)
				{
					text += ",";
					text = text + "att34='" + etier.util.StringConvert.ToSqlString(ATT34) + "'";
				}
				if (ATT35 != null && ATT35.Trim().Length > 0)
				{
					text += ",";
					text = text + "att35='" + etier.util.StringConvert.ToSqlString(ATT35) + "'";
				}
				if (ATT36 != null && ATT36.Trim().Length > 0)
				{
					text += ",";
					text = text + "att36='" + etier.util.StringConvert.ToSqlString(ATT36) + "'";
				}
				if (ATT37 != null && ATT37.Trim().Length > 0)
				{
					text += ",";
					text = text + "att37='" + etier.util.StringConvert.ToSqlString(ATT37) + "'";
				}
				if (ATT38 != null && ATT38.Trim().Length > 0)
				{
					text += ",";
					text = text + "att38='" + etier.util.StringConvert.ToSqlString(ATT38) + "'";
				}
				if (ATT39 != null && ATT39.Trim().Length > 0)
				{
					text += ",";
					text = text + "att39='" + etier.util.StringConvert.ToSqlString(ATT39) + "'";
				}
				if (ATT40 != null && ATT40.Trim().Length > 0)
				{
					text += ",";
					text = text + "att40='" + etier.util.StringConvert.ToSqlString(ATT40) + "'";
				}
				if (ATT41 != null && ATT41.Trim().Length > 0)
				{
					text += ",";
					text = text + "att41='" + etier.util.StringConvert.ToSqlString(ATT41) + "'";
				}
				if (ATT42 != null && ATT42.Trim().Length > 0)
				{
					text += ",";
					text = text + "att42='" + etier.util.StringConvert.ToSqlString(ATT42) + "'";
				}
				if (ATT43 != null && ATT43.Trim().Length > 0)
				{
					text += ",";
					text = text + "att43='" + etier.util.StringConvert.ToSqlString(ATT43) + "'";
				}
				if (ATT44 != null && ATT44.Trim().Length > 0)
				{
					text += ",";
					text = text + "att44='" + etier.util.StringConvert.ToSqlString(ATT44) + "'";
				}
				if (ATT45 != null && ATT45.Trim().Length > 0)
				{
					text += ",";
					text = text + "att45='" + etier.util.StringConvert.ToSqlString(ATT45) + "'";
				}
				if (ATT46 != null && ATT46.Trim().Length > 0)
				{
					text += ",";
					text = text + "att46='" + etier.util.StringConvert.ToSqlString(ATT46) + "'";
				}
				if (ATT47 != null && ATT47.Trim().Length > 0)
				{
					text += ",";
					text = text + "att47='" + etier.util.StringConvert.ToSqlString(ATT47) + "'";
				}
				if (ATT48 != null && ATT48.Trim().Length > 0)
				{
					text += ",";
					text = text + "att48='" + etier.util.StringConvert.ToSqlString(ATT48) + "'";
				}
				if (ATT49 != null && ATT49.Trim().Length > 0)
				{
					text += ",";
					text = text + "att49='" + etier.util.StringConvert.ToSqlString(ATT49) + "'";
				}
				if (ATTSTRING00 != null)
				{
					text += ",";
					text = text + "attstring00='" + etier.util.StringConvert.ToSqlString(ATTSTRING00) + "'";
				}
				if (ATTSTRING01 != null)
				{
					text += ",";
					text = text + "attstring01='" + etier.util.StringConvert.ToSqlString(ATTSTRING01) + "'";
				}
				if (ATTSTRING02 != null)
				{
					text += ",";
					text = text + "attstring02='" + etier.util.StringConvert.ToSqlString(ATTSTRING02) + "'";
				}
				if (ATTSTRING03 != null)
				{
					text += ",";
					text = text + "attstring03='" + etier.util.StringConvert.ToSqlString(ATTSTRING03) + "'";
				}
				if (ATTSTRING04 != null)
				{
					text += ",";
					text = text + "attstring04='" + etier.util.StringConvert.ToSqlString(ATTSTRING04) + "'";
				}
				if (ATTSTRING05 != null)
				{
					text += ",";
					text = text + "attstring05='" + etier.util.StringConvert.ToSqlString(ATTSTRING05) + "'";
				}
				if (ATTSTRING06 != null)
				{
					text += ",";
					text = text + "attstring06='" + etier.util.StringConvert.ToSqlString(ATTSTRING06) + "'";
				}
				if (ATTSTRING07 != null)
				{
					text += ",";
					text = text + "attstring07='" + etier.util.StringConvert.ToSqlString(ATTSTRING07) + "'";
				}
				if (ATTSTRING08 != null)
				{
					text += ",";
					text = text + "attstring08='" + etier.util.StringConvert.ToSqlString(ATTSTRING08) + "'";
				}
				if (ATTSTRING09 != null)
				{
					text += ",";
					text = text + "attstring09='" + etier.util.StringConvert.ToSqlString(ATTSTRING09) + "'";
				}
				if (STATUS != null)
				{
					text += ",";
					text = text + "status='" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
				}
				if (DESCRIPTION != null)
				{
					text += ",";
					text = text + "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if (ATTCLASS1 != null && ATTCLASS1.Trim().Length > 0)
				{
					text += ",";
					text = text + "attclass1='" + etier.util.StringConvert.ToSqlString(ATTCLASS1) + "'";
				}
				if (ATTCLASS2 != null && ATTCLASS2.Trim().Length > 0)
				{
					text += ",";
					text = text + "attclass2='" + etier.util.StringConvert.ToSqlString(ATTCLASS2) + "'";
				}
				if (ATTCLASS3 != null && ATTCLASS3.Trim().Length > 0)
				{
					text += ",";
					text = text + "attclass3='" + etier.util.StringConvert.ToSqlString(ATTCLASS3) + "'";
				}
				if (ATTCLASS4 != null && ATTCLASS4.Trim().Length > 0)
				{
					text += ",";
					text = text + "attclass4='" + etier.util.StringConvert.ToSqlString(ATTCLASS4) + "'";
				}
				if (ATTCLASS5 != null && ATTCLASS5.Trim().Length > 0)
				{
					text += ",";
					text = text + "attclass5='" + etier.util.StringConvert.ToSqlString(ATTCLASS5) + "'";
				}
				if (COUNTOVERTIME1 != null && COUNTOVERTIME1.Trim().Length > 0)
				{
					text += ",";
					text = text + "countovertime1='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME1) + "'";
				}
				if (COUNTOVERTIME2 != null && COUNTOVERTIME2.Trim().Length > 0)
				{
					text += ",";
					text = text + "countovertime2='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME2) + "'";
				}
				if (COUNTOVERTIME3 != null && COUNTOVERTIME3.Trim().Length > 0)
				{
					text += ",";
					text = text + "countovertime3='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME3) + "'";
				}
				if (COUNTOVERTIME4 != null && COUNTOVERTIME4.Trim().Length > 0)
				{
					text += ",";
					text = text + "countovertime4='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME4) + "'";
				}
				if (COUNTOVERTIME5 != null && COUNTOVERTIME5.Trim().Length > 0)
				{
					text += ",";
					text = text + "countovertime5='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME5) + "'";
				}
				if (DAYOFWEEK != null)
				{
					text += ",";
					text = text + "dayofweek='" + etier.util.StringConvert.ToSqlString(DAYOFWEEK) + "'";
				}
				text = text + " WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(text);
					result = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				result = Insert();
			}
			return result;
		}

		public virtual bool UpdateRows(DataView dv)
		{
			bool result = false;
			try
			{
				ArrayList arrayList = new ArrayList();
				for (int i = 0; i < AttDailyReportEnColumn.Columns.Length; i++)
				{
					if (AttDailyReportEnColumn.Columns[i] != "attdailyreportid" && dv.Table.Columns[AttDailyReportEnColumn.Columns[i]] != null)
					{
						arrayList.Add(AttDailyReportEnColumn.Columns[i]);
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int j = 0; j < dv.Count; j++)
				{
					if (dv[j]["attdailyreportid"].ToString().Trim().Length > 0)
					{
						string text = "UPDATE t_attdailyreport SET ";
						for (int k = 0; k < arrayList.Count; k++)
						{
							if (k > 0)
							{
								text += ",";
							}
							text = ((dv[j][arrayList[k].ToString()].ToString().Trim().Length != 0) ? (text + arrayList[k] + "='" + etier.util.StringConvert.ToSqlString(dv[j][arrayList[k].ToString()].ToString().Trim()) + "'") : (text + arrayList[k] + "=null"));
						}
						text = text + " WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(dv[j]["attdailyreportid"].ToString()) + "'";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(text);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					string[] newIds = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_attdailyreport", dv.Count);
					for (int j = 0; j < dv.Count; j++)
					{
						string text = "INSERT INTO t_attdailyreport (attdailyreportid";
						for (int l = 0; l < arrayList.Count; l++)
						{
							text += ",";
							text += arrayList[l];
						}
						if (dv[j]["attdailyreportid"].ToString().Length == 0)
						{
							dv[j]["attdailyreportid"] = newIds[j];
						}
						text = text + ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[j]["attdailyreportid"].ToString()) + "'";
						for (int m = 0; m < arrayList.Count; m++)
						{
							text += ",";
							text = ((dv[j][arrayList[m].ToString()].ToString().Trim().Length != 0) ? (text + "'" + etier.util.StringConvert.ToSqlString(dv[j][arrayList[m].ToString()].ToString()) + "'") : (text + "null"));
						}
						text += ")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(text);
					}
				}
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int n = 0; n < dv.Count; n++)
				{
					IDValue = dv[n]["attdailyreportid"].ToString();
					if (!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				result = true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return result;
		}

		public virtual bool Insert()
		{
			bool result = false;
			ATTDAILYREPORTID = NewID;
			string text = "INSERT INTO t_attdailyreport(";
			string text2 = ") VALUES (";
			if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Trim().Length > 0)
			{
				text += "attdailyreportid";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
			}
			if (EMPLOYEEID != null)
			{
				text += ",";
				text2 += ",";
				text += "employeeid";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (REPORTDATE != null)
			{
				text += ",";
				text2 += ",";
				text += "reportdate";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(REPORTDATE) + "'";
			}
			if (SHIFTNAME != null)
			{
				text += ",";
				text2 += ",";
				text += "shiftname";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(SHIFTNAME) + "'";
			}
			if (IN1 != null)
			{
				text += ",";
				text2 += ",";
				text += "in1";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(IN1) + "'";
			}
			if (OUT1 != null)
			{
				text += ",";
				text2 += ",";
				text += "out1";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(OUT1) + "'";
			}
			if (IN2 != null)
			{
				text += ",";
				text2 += ",";
				text += "in2";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(IN2) + "'";
			}
			if (OUT2 != null)
			{
				text += ",";
				text2 += ",";
				text += "out2";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(OUT2) + "'";
			}
			if (IN3 != null)
			{
				text += ",";
				text2 += ",";
				text += "in3";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(IN3) + "'";
			}
			if (OUT3 != null)
			{
				text += ",";
				text2 += ",";
				text += "out3";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(OUT3) + "'";
			}
			if (IN4 != null)
			{
				text += ",";
				text2 += ",";
				text += "in4";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(IN4) + "'";
			}
			if (OUT4 != null)
			{
				text += ",";
				text2 += ",";
				text += "out4";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(OUT4) + "'";
			}
			if (IN5 != null)
			{
				text += ",";
				text2 += ",";
				text += "in5";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(IN5) + "'";
			}
			if (OUT5 != null)
			{
				text += ",";
				text2 += ",";
				text += "out5";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(OUT5) + "'";
			}
			if (ATT00 != null && ATT00.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att00";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT00) + "'";
			}
			if (ATT01 != null && ATT01.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att01";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT01) + "'";
			}
			if (ATT02 != null && ATT02.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att02";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT02) + "'";
			}
			if (ATT03 != null && ATT03.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att03";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT03) + "'";
			}
			if (ATT04 != null && ATT04.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att04";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT04) + "'";
			}
			if (ATT05 != null && ATT05.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att05";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT05) + "'";
			}
			if (ATT06 != null && ATT06.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att06";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT06) + "'";
			}
			if (ATT07 != null && ATT07.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att07";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT07) + "'";
			}
			if (ATT08 != null && ATT08.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att08";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT08) + "'";
			}
			if (ATT09 != null && ATT09.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att09";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT09) + "'";
			}
			if (ATT10 != null && ATT10.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att10";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT10) + "'";
			}
			if (ATT11 != null && ATT11.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att11";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT11) + "'";
			}
			if (ATT12 != null && ATT12.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att12";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT12) + "'";
			}
			if (ATT13 != null && ATT13.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att13";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT13) + "'";
			}
			if (ATT14 != null && ATT14.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att14";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT14) + "'";
			}
			if (ATT15 != null && ATT15.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att15";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT15) + "'";
			}
			if (ATT16 != null && ATT16.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att16";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT16) + "'";
			}
			if (ATT17 != null && ATT17.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att17";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT17) + "'";
			}
			if (ATT18 != null && ATT18.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att18";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT18) + "'";
			}
			if (ATT19 != null && ATT19.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att19";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT19) + "'";
			}
			if (ATT20 != null && ATT20.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att20";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT20) + "'";
			}
			if (ATT21 != null && ATT21.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att21";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT21) + "'";
			}
			if (ATT22 != null && ATT22.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att22";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT22) + "'";
			}
			if (ATT23 != null && ATT23.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att23";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT23) + "'";
			}
			if (ATT24 != null && ATT24.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att24";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT24) + "'";
			}
			if (ATT25 != null && ATT25.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att25";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT25) + "'";
			}
			if (ATT26 != null && ATT26.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att26";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT26) + "'";
			}
			if (ATT27 != null && ATT27.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att27";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT27) + "'";
			}
			if (ATT28 != null && ATT28.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att28";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT28) + "'";
			}
			if (ATT29 != null && ATT29.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att29";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT29) + "'";
			}
			if (ATT30 != null && ATT30.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att30";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT30) + "'";
			}
			if (ATT31 != null && ATT31.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att31";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT31) + "'";
			}
			if (ATT32 != null && ATT32.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att32";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT32) + "'";
			}
			if (ATT33 != null && ATT33.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att33";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT33) + "'";
			}
			if (ATT34 != null && ATT34.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att34";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT34) + "'";
			}
			if (ATT35 != null && ATT35.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att35";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT35) + "'";
			}
			if (ATT36 != null && ATT36.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att36";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT36) + "'";
			}
			if (ATT37 != null && ATT37.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att37";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT37) + "'";
			}
			if (ATT38 != null && ATT38.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att38";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT38) + "'";
			}
			if (ATT39 != null && ATT39.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att39";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT39) + "'";
			}
			if (ATT40 != null && ATT40.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att40";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT40) + "'";
			}
			if (ATT41 != null && ATT41.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att41";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT41) + "'";
			}
			if (ATT42 != null && ATT42.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att42";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT42) + "'";
			}
			if (ATT43 != null && ATT43.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att43";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT43) + "'";
			}
			if (ATT44 != null && ATT44.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att44";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT44) + "'";
			}
			if (ATT45 != null && ATT45.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att45";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT45) + "'";
			}
			if (ATT46 != null && ATT46.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att46";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT46) + "'";
			}
			if (ATT47 != null && ATT47.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att47";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT47) + "'";
			}
			if (ATT48 != null && ATT48.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att48";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT48) + "'";
			}
			if (ATT49 != null && ATT49.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "att49";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATT49) + "'";
			}
			if (ATTSTRING00 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring00";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING00) + "'";
			}
			if (ATTSTRING01 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring01";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING01) + "'";
			}
			if (ATTSTRING02 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring02";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING02) + "'";
			}
			if (ATTSTRING03 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring03";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING03) + "'";
			}
			if (ATTSTRING04 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring04";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING04) + "'";
			}
			if (ATTSTRING05 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring05";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING05) + "'";
			}
			if (ATTSTRING06 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring06";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING06) + "'";
			}
			if (ATTSTRING07 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring07";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING07) + "'";
			}
			if (ATTSTRING08 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring08";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING08) + "'";
			}
			if (ATTSTRING09 != null)
			{
				text += ",";
				text2 += ",";
				text += "attstring09";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING09) + "'";
			}
			if (STATUS != null)
			{
				text += ",";
				text2 += ",";
				text += "status";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
			}
			if (DESCRIPTION != null)
			{
				text += ",";
				text2 += ",";
				text += "description";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if (ATTCLASS1 != null && ATTCLASS1.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "attclass1";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS1) + "'";
			}
			if (ATTCLASS2 != null && ATTCLASS2.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "attclass2";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS2) + "'";
			}
			if (ATTCLASS3 != null && ATTCLASS3.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "attclass3";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS3) + "'";
			}
			if (ATTCLASS4 != null && ATTCLASS4.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "attclass4";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS4) + "'";
			}
			if (ATTCLASS5 != null && ATTCLASS5.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "attclass5";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS5) + "'";
			}
			if (COUNTOVERTIME1 != null && COUNTOVERTIME1.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "countovertime1";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME1) + "'";
			}
			if (COUNTOVERTIME2 != null && COUNTOVERTIME2.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "countovertime2";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME2) + "'";
			}
			if (COUNTOVERTIME3 != null && COUNTOVERTIME3.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "countovertime3";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME3) + "'";
			}
			if (COUNTOVERTIME4 != null && COUNTOVERTIME4.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "countovertime4";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME4) + "'";
			}
			if (COUNTOVERTIME5 != null && COUNTOVERTIME5.Trim().Length > 0)
			{
				text += ",";
				text2 += ",";
				text += "countovertime5";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME5) + "'";
			}
			if (DAYOFWEEK != null)
			{
				text += ",";
				text2 += ",";
				text += "dayofweek";
				text2 = text2 + "'" + etier.util.StringConvert.ToSqlString(DAYOFWEEK) + "'";
			}
			text = text + text2 + ")";
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(text);
				result = true;
			}
			catch (Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			return result;
		}

		public virtual bool InsertRows(DataView dv)
		{
			bool result = false;
			if (dv == null || dv.Count == 0)
			{
				return false;
			}
			try
			{
				ArrayList arrayList = new ArrayList();
				string[] newIds = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_attdailyreport", dv.Count);
				for (int i = 0; i < AttDailyReportEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[AttDailyReportEnColumn.Columns[i]] != null)
					{
						arrayList.Add(AttDailyReportEnColumn.Columns[i]);
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int j = 0; j < dv.Count; j++)
				{
					string text = "INSERT INTO t_attdailyreport (";
					for (int k = 0; k < arrayList.Count; k++)
					{
						if (k > 0)
						{
							text += ",";
						}
						text += arrayList[k];
					}
					text += ") VALUES (";
					if (dv[j]["attdailyreportid"] == null || dv[j]["attdailyreportid"].ToString().Length == 0)
					{
						dv[j]["attdailyreportid"] = newIds[j];
					}
					for (int l = 0; l < arrayList.Count; l++)
					{
						if (l > 0)
						{
							text += ",";
						}
						text = ((dv[j][arrayList[l].ToString()].ToString().Trim().Length != 0) ? (text + "'" + etier.util.StringConvert.ToSqlString(dv[j][arrayList[l].ToString()].ToString()) + "'") : (text + "null"));
					}
					text += ")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(text);
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				result = true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return result;
		}
	}
}
