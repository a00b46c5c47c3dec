/*
 * Database file paths, each beginning with a backslash so it can follow a directory path directly.
 */
namespace HumanResource.Util
{
	public class DBFilePath
	{
		public const string TESTDB = @"\backup\humanresource.bak";
		public const string EMPTYDB = @"\humanresource"; 
		public const string EMPTYATTDB = @"\attdb"; 
		public const string BACKUPDB = @"\humanresource.bak"; 
		public const string BACKUPATTDB = @"\attdb.bak"; 
	}
}
