using etier.business ; 
using etier.business.common ;
    
//DefaultZKaEmployee
namespace humanresource.business.bi
{
	/// <summary>
	/// Person record imported from the access-control system; it contains card, attendance and
	/// account fields.
	/// </summary>
	public interface DefaultZKaEmployeeBI : BusinessInterface, BaseBI 
	{
		#region properties
		///门禁人员表
		string EMPNO{	get;set;}///员工卡号
		///门禁人员表
		string EMPNO2{	get;set;}///人事编号
		///门禁人员表
		string PXNO{	get;set;}///部门内部编号
		///门禁人员表
		string CARDXLH{	get;set;}///卡序列号
		///门禁人员表
		string CARDKH{	get;set;}///卡面号
		///门禁人员表
		string CARDBY{	get;set;}///备用
		///门禁人员表
		string ISSENDCARD{	get;set;}///是否发卡
		///门禁人员表
		string CARDVALIDTIME{	get;set;}///卡有效期
		///门禁人员表
		string ISCARDZX{	get;set;}///是否注销
		///门禁人员表
		string ISCARDZXTIME{	get;set;}///卡注销时间Date
		///门禁人员表
		string ICCARDTYPE{	get;set;}///IC卡类型
		///门禁人员表
		string XM{	get;set;}///人员姓名
		///门禁人员表
		string XB{	get;set;}///人员性别 男/女
		///门禁人员表
		string DEPTNO{	get;set;}///员工所属部门
		///门禁人员表
		string X1{	get;set;}///代码1
		///门禁人员表
		string X2{	get;set;}///代码2
		///门禁人员表
		string X3{	get;set;}///代码3
		///门禁人员表
		string X4{	get;set;}///代码4
		///门禁人员表
		string X5{	get;set;}///代码5
		///门禁人员表
		string X6{	get;set;}///代码6
		///门禁人员表
		string X7{	get;set;}///代码7
		///门禁人员表
		string X8{	get;set;}///代码8
		///门禁人员表
		string X9{	get;set;}///代码9
		///门禁人员表
		string MZ{	get;set;}///民族
		///门禁人员表
		string PARTGROUP{	get;set;}///班组
		///门禁人员表
		string EDUCATION{	get;set;}///学历
		///门禁人员表
		string ZWNAME{	get;set;}///职位名
		///门禁人员表
		string SFZ{	get;set;}///身份证号
		///门禁人员表
		string MOBILNUM{	get;set;}///手机号
		///门禁人员表
		string LXDH{	get;set;}///电话号
		///门禁人员表
		string JTZZ{	get;set;}///籍贯地址
		///门禁人员表
		string ZZDZ{	get;set;}///暂住地址
		///门禁人员表
		string RZSJ{	get;set;}///入职时间
		///门禁人员表
		string LZSJ{	get;set;}///离职日期
		///门禁人员表
		string KQKSSJ{	get;set;}///考勤开始时间
		///门禁人员表
		string YGLB{	get;set;}///员工类型 0=子 1=固
		///门禁人员表
		string YGGZ{	get;set;}///员工工种0=都可 1=考勤 2=内线
		///门禁人员表
		string ZZSF{	get;set;}///暂住身份
		///门禁人员表
		string ZSLB{	get;set;}///资产类别
		///门禁人员表
		string KQLB{	get;set;}///考勤类别
		///门禁人员表
		string MJALLOW{	get;set;}///门禁布防
		///门禁人员表
		string MJPW{	get;set;}///门禁密码
		///门禁人员表
		string USRNAME{	get;set;}///用户名
		///门禁人员表
		string USRPW{	get;set;}///用户密码
		///门禁人员表
		string USRADNAME{	get;set;}///管理用户名
		///门禁人员表
		string USRADPW{	get;set;}///管理用户密码
		///门禁人员表
		string ROLNAME{	get;set;}///管理角色名称
		///门禁人员表
		string QXFW{	get;set;}///管理权限范围
		///门禁人员表
		string ZHYXZT{	get;set;}///帐户有效状态
		///门禁人员表
		string BZ{	get;set;}///备注
		///门禁人员表
		string PHOTO{	get;set;}///照片
		///门禁人员表
		string LASTEDITTIME{	get;set;}///最后修改时间
		///门禁人员表
		string EDITTAG{	get;set;}///修改标记
		#endregion	
	}

}
