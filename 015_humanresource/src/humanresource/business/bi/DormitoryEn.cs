/*
 * Gives the five column keys of a dormitory record (id, name, address, telephone and description),
 * with a Chinese label for each in DormitoryCnColumn.
 */
namespace humanresource.business.bi{
	public struct DormitoryEnColumn
	{
		public const string DORMITORYID = "dormitoryid";
		public const string DORMITORYNAME = "dormitoryname";
		public const string DORMITORYADDRESS = "dormitoryaddress";
		public const string TELEPHONE = "telephone";
		public const string DESCRIPTION = "description";
		
		
		public static readonly string[] Columns = new string[]{DORMITORYID
,DORMITORYNAME
,DORMITORYADDRESS
,TELEPHONE
,DESCRIPTION
};

	}

	
	public struct DormitoryCnColumn
	{
		public const string DORMITORYID = "宿舍编号";
		public const string DORMITORYNAME = "宿舍名称";
		public const string DORMITORYADDRESS = "宿舍地址";
		public const string TELEPHONE = "联系电话";
		public const string DESCRIPTION = "描述";
		/// <summary>
		/// Lists the five labels in the same order as DormitoryEnColumn.Columns, so a key and its
		/// label share an index.
		/// </summary>
		public static readonly string[] Columns = new string[]{DORMITORYID
,DORMITORYNAME
,DORMITORYADDRESS
,TELEPHONE
,DESCRIPTION
};
	}
	

}
