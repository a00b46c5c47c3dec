namespace etier.business.bi
{
	/// <summary>
	/// DefaultFlow_File 的摘要说明。
	/// </summary>
	public interface DefaultFlow_FileBI:BusinessInterface
	{
		//Properties Access Methods
		string FLOW_FILEID
		{
			get;
			set;
		}
		string FLOWID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match Flow_FileEnColumn in order.
		/// </summary>
		string FILEID
		{
			get;
			set;
		}
	}
}
