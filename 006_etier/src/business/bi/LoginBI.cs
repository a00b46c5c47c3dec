/*
 * Declares login, password change and access checks; AccessModule and AccessProcess return int
 * rather than bool, and ChangePassword returns nothing.
 */
namespace etier.business.bi
{
	/// <summary>
	/// Login业务对象的接口定义
	/// </summary>
	public interface LoginBI
	{
		bool Login(string strUsername, string strPassword);
		string Userid { set; get;}
		string Username{ set; get;}
		void ChangePassword(string strOrgPassword, string strNewPassword);
		int AccessModule(string strModule);
		int AccessProcess(string strProcess);
		string RoleID{ set; get;}
	}
}
