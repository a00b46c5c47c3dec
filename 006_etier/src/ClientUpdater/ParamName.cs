/*
 * Defines two file names, filelist.xml and dbupdate.xml, as shared constants.
 */
using System.Windows.Forms;

namespace ClientUpdater
{
	public struct ParamName
	{
		public const string FILELISTXMLPATH = "filelist.xml";
		public const string DBUPDATEPATH = "dbupdate.xml";
	}
}
