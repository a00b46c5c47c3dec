/*
 * Adds file handling to the DefaultDocumentBI record. A file can be loaded from a path, saved to a
 * folder, or opened either as a string or as a byte array.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface DocumentBI : DefaultDocumentBI , BusinessInterface, BaseBI 
	{
		#region functions
		bool UpdateFromFile(string strPath);
		string SaveFileTo(string folderpath);
		string OpenFile();
		byte[] OpenImge();
		bool SetEmployeeImage(byte[] imgarray);
		DataView QueryByEmployeeID(string employeeid);
		bool SetReminderDateAlert(string userid);
		bool CancelReminderDateAlert(string userid);
		bool IsReminderDateAlert(string userid);
		/// <summary>
		/// The four associated-file methods share the key pair documenttype and associatedid. Only
		/// this update also takes an employeeid and a file path.
		/// </summary>
		bool UpdateAssociatedFile(string documenttype,string associatedid,string employeeid,string strpath);
		string OpenAssociatedFile(string documenttype,string associatedid);
		bool DeleteAssociatedFile(string documenttype,string associatedid);
		string GetAssociatedFileName(string documenttype,string associatedid);
		#endregion
	}

}
