/*
 * Adds recruitment operations to the DefaultEmprecruitBI record: image storage as a byte array or
 * from a file path, lookup by a net number, and InEmployee, which returns a string.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface EmprecruitBI : DefaultEmprecruitBI, BusinessInterface, BaseBI 
	{
		#region functions
		string GetQueryKeyString(string txtstring, bool isEnglish);
		byte[] GetImage();
		bool SetImage(byte[] imgarray);
		bool UpdateImageFromFile(string strPath);
		string InEmployee(string recruitID, string deptpositionid, string startdate,string deptid);
		bool RetrieveByNetNo(string netno);
		#endregion
	}

}
