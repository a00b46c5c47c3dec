using System;

using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttDailyReportBI Interface ,DefaultAttDailyReport 对象定义接口。
    /// 模块编号：01010113 
	/// </summary>
    public interface DefaultAttDailyReportBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTDAILYREPORTID {get;set;}

		//员工ID
		string EMPLOYEEID {get;set;}

		//考勤日期
		string REPORTDATE {get;set;}

		//班次编码
		string SHIFTNAME {get;set;}

		//上班1
		string IN1 {get;set;}

		//下班1
		string OUT1 {get;set;}

		//上班2
		string IN2 {get;set;}

		//下班2
		string OUT2 {get;set;}

		//上班3
		string IN3 {get;set;}

		//下班3
		string OUT3 {get;set;}

		//上班4
		string IN4 {get;set;}

		//下班4
		string OUT4 {get;set;}

		//上班5
		string IN5 {get;set;}

		//下班5
		string OUT5 {get;set;}

		//item00
		string ATT00 {get;set;}

		//item01
		string ATT01 {get;set;}

		//item02
		string ATT02 {get;set;}

		//item03
		string ATT03 {get;set;}

		//item04
		string ATT04 {get;set;}

		//item05
		string ATT05 {get;set;}

		//item06
		string ATT06 {get;set;}

		//item07
		string ATT07 {get;set;}

		//item08
		string ATT08 {get;set;}

		//item09
		string ATT09 {get;set;}

		//item10
		string ATT10 {get;set;}

		//item11
		string ATT11 {get;set;}

		//item12
		string ATT12 {get;set;}

		//item13
		string ATT13 {get;set;}

		//item14
		string ATT14 {get;set;}

		//item15
		string ATT15 {get;set;}

		//item16
		string ATT16 {get;set;}

		//item17
		string ATT17 {get;set;}

		//item18
		string ATT18 {get;set;}

		//item19
		string ATT19 {get;set;}

		//item20
		string ATT20 {get;set;}

		//item21
		string ATT21 {get;set;}

		//item22
		string ATT22 {get;set;}

		//item23
		string ATT23 {get;set;}

		//item24
		string ATT24 {get;set;}

		//item25
		string ATT25 {get;set;}

		//item26
		string ATT26 {get;set;}

		//item27
		string ATT27 {get;set;}

		//item28
		string ATT28 {get;set;}

		//item29
		string ATT29 {get;set;}

		//item30
		string ATT30 {get;set;}

		//item31
		string ATT31 {get;set;}

		//item32
		string ATT32 {get;set;}

		//item33
		string ATT33 {get;set;}

		//item34
		string ATT34 {get;set;}

		//item35
		string ATT35 {get;set;}

		//item36
		string ATT36 {get;set;}

		//item37
		string ATT37 {get;set;}

		//item38
		string ATT38 {get;set;}

		//item39
		string ATT39 {get;set;}

		//item40
		string ATT40 {get;set;}

		//item41
		string ATT41 {get;set;}

		//item42
		string ATT42 {get;set;}

		//item43
		string ATT43 {get;set;}

		//item44
		string ATT44 {get;set;}

		//item45
		string ATT45 {get;set;}

		//item46
		string ATT46 {get;set;}

		//item47
		string ATT47 {get;set;}

		//item48
		string ATT48 {get;set;}

		//item49
		string ATT49 {get;set;}

		//string00
		string ATTSTRING00 {get;set;}

		//string01
		string ATTSTRING01 {get;set;}

		//string02
		string ATTSTRING02 {get;set;}

		//string03
		string ATTSTRING03 {get;set;}

		//string04
		string ATTSTRING04 {get;set;}

		//string05
		string ATTSTRING05 {get;set;}

		//string06
		string ATTSTRING06 {get;set;}

		//string07
		string ATTSTRING07 {get;set;}

		//string08
		string ATTSTRING08 {get;set;}

		//string09
		string ATTSTRING09 {get;set;}

		//状态
		string STATUS {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		//考勤班次1
		string ATTCLASS1 {get;set;}

		//考勤班次2
		string ATTCLASS2 {get;set;}

		//考勤班次3
		string ATTCLASS3 {get;set;}

		//考勤班次4
		string ATTCLASS4 {get;set;}

		//考勤班次5
		string ATTCLASS5 {get;set;}

		//计加班次数1
		string COUNTOVERTIME1 {get;set;}

		//计加班次数2
		string COUNTOVERTIME2 {get;set;}

		//计加班次数3
		string COUNTOVERTIME3 {get;set;}

		//计加班次数4
		string COUNTOVERTIME4 {get;set;}

		//计加班次数5
		string COUNTOVERTIME5 {get;set;}

		//DayOfWeek
		string DAYOFWEEK {get;set;}

		#endregion

    }
}
