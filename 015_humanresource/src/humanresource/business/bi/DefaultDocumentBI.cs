using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfDocumentBI 的摘要说明。
	/// </summary>
	public interface DefaultDocumentBI : BusinessInterface, BaseBI
	{
		//主键
		string DOCUMENTID
		{
			get;set;
		}
		//员工
		string EMPLOYEEID
		{
			get;set;
		}
		//文档名称
		string DOCUMENTNAME
		{
			get;set;
		}
		//文档类型
		string DOCUMENTTYPE
		{
			get;set;
		}
		//文件名称
		string FILENAME
		{
			get;set;
		}
		//是否归档
		string ISCOPIED
		{
			// The archived flag is held as a string.
			get;set;
		}
		//提醒日期
		string REMINDERDATE
		{
			get;set;
		}
		//创建日期
		string CREATEDATE
		{
			get;set;
		}
		//文档更改日期
		string CHANGEDATE
		{
			get;set;
		}
		//描述
		string DESCRIPTION
		{
			get;set;
		}
		//关联的文档ID
		string ASSOCIATEDID
		{
			get;set;
		}
	}
}
