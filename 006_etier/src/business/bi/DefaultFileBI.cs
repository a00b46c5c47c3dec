/*
 * Declares a file record whose eight string properties match FileEnColumn, with the zip flag and
 * dates held as strings.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultFileBI 的摘要说明。
	/// </summary>
	public interface DefaultFileBI:BusinessInterface
	{
		//Properties Access Methods
		string FILEID
		{
			get;
			set;
		}
		string FILENAME
		{
			get;
			set;
		}
		string FILETYPE
		{
			get;
			set;
		}
		string PHYSICALNAME
		{
			get;
			set;
		}
		string CREATEDATE
		{
			get;
			set;
		}
		string CHANGEDATE
		{
			get;
			set;
		}
		string ISZIPPED
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}
}
