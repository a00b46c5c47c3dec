using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttMonthReportBI Interface ,DefaultAttMonthReport 对象定义接口。
    /// 模块编号：01010118 
	/// </summary>
    public interface DefaultAttMonthReportBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTMONTHREPORTID {get;set;}

		//员工ID
		string EMPLOYEEID {get;set;}

		//考勤月份
		string WORKMONTH {get;set;}

		//起始日期
		string STARTDATE {get;set;}

		//结束日期
		string ENDDATE {get;set;}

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

		//item50
		string ATT50 {get;set;}

		//item51
		string ATT51 {get;set;}

		//item52
		string ATT52 {get;set;}

		//item53
		string ATT53 {get;set;}

		//item54
		string ATT54 {get;set;}

		//item55
		string ATT55 {get;set;}

		//item56
		string ATT56 {get;set;}

		//item57
		string ATT57 {get;set;}

		//item58
		string ATT58 {get;set;}

		//item59
		string ATT59 {get;set;}

		//string10
		string ATTSTRING10 {get;set;}

		//string11
		string ATTSTRING11 {get;set;}

		//string12
		string ATTSTRING12 {get;set;}

		//string13
		string ATTSTRING13 {get;set;}

		//string14
		string ATTSTRING14 {get;set;}

		//string15
		string ATTSTRING15 {get;set;}

		//string16
		string ATTSTRING16 {get;set;}

		//string17
		string ATTSTRING17 {get;set;}

		//string18
		string ATTSTRING18 {get;set;}

		//string19
		string ATTSTRING19 {get;set;}

		//string20
		string ATTSTRING20 {get;set;}

		//string21
		string ATTSTRING21 {get;set;}

		//string22
		string ATTSTRING22 {get;set;}

		//string23
		string ATTSTRING23 {get;set;}

		//string24
		string ATTSTRING24 {get;set;}

		//string25
		string ATTSTRING25 {get;set;}

		//string26
		string ATTSTRING26 {get;set;}

		//string27
		string ATTSTRING27 {get;set;}

		//string28
		string ATTSTRING28 {get;set;}

		//string29
		string ATTSTRING29 {get;set;}

		//string30
		string ATTSTRING30 {get;set;}

		//string31
		string ATTSTRING31 {get;set;}

		//string32
		string ATTSTRING32 {get;set;}

		//string33
		string ATTSTRING33 {get;set;}

		//string34
		string ATTSTRING34 {get;set;}

		//string35
		string ATTSTRING35 {get;set;}

		//string36
		string ATTSTRING36 {get;set;}

		//string37
		string ATTSTRING37 {get;set;}

		//string38
		string ATTSTRING38 {get;set;}

		//string39
		string ATTSTRING39 {get;set;}

		#endregion

    }
}
