namespace etier.business.bi
{
	/// <summary>
	/// DefaultFlowObject_File 的摘要说明。
	/// </summary>
	public interface DefaultFlowObject_FileBI:BusinessInterface
	{
		//Properties Access Methods
		string FLOWOBJECT_FILEID
		{
			get;
			set;
		}
		string FLOWOBJECTID
		{
			get;
			set;
		}
		/// <summary>
		/// Holds its own key plus FLOWOBJECTID and FILEID, all as strings.
		/// </summary>
		string FILEID
		{
			get;
			set;
		}
	}
}
