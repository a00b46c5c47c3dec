/*
 * Checks that a wrong password returns false and leaves the global login unset, while the right
 * password returns true and fills it with the username and a role.
 */
using etier.util.system;
using HumanResource;
using Xunit;

namespace Tests.system
{
	/// <summary>
	/// The start's login against the seeded database.
	/// </summary>
	public class LoginTests
	{
		public LoginTests()
		{
			Assert.True(Program.InitConnection());
		}

		[Fact]
		public void AdminLogsInAndAWrongPasswordIsRefused()
		{
			// Cleared first, so the null check after the refused attempt shows that attempt set
			// nothing, rather than an earlier login having left it empty.
			AppGlobalParams.loginBI = null;
			Assert.False(LoginForm.Login("admin", "wrong"));
			Assert.Null(AppGlobalParams.loginBI);
			Assert.True(LoginForm.Login("admin", "admin"));
			Assert.Equal("admin", AppGlobalParams.loginBI.Username);
			Assert.False(string.IsNullOrEmpty(AppGlobalParams.loginBI.RoleID));
		}
	}
}
