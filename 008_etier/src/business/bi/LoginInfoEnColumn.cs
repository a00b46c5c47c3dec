/*
 * Lowercase column names for the login-info table. Columns lists all seven in the same order as
 * LoginInfoCnColumn.Columns, so the arrays pair by index.
 */
namespace etier.business.bi
{
	public struct LoginInfoEnColumn
	{
		public const string LOGININFOID="logininfoid";
		public const string USERID="userid";
		public const string USERNAME="username";
		public const string VERSIONNO="versionno";
		public const string LOGINTIME="logintime";
		public const string UPDATETIME="updatetime";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{LOGININFOID,USERID,USERNAME,VERSIONNO,LOGINTIME,UPDATETIME,DESCRIPTION} ;
	}
}
