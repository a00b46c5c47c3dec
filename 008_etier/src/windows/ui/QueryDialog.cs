using etier.util.system;

namespace etier.windows.ui
{
	/// <summary>
	/// 查询对话框的基类
	/// </summary>
	public class QueryDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// 用于存储查询条件的变量
		/// </summary>
		private string queryString;
		/// <summary>
		/// These fields are plain storage for the properties below. This class never reads them,
		/// and its ParseQueryString does nothing, so any use of them comes from derived dialogs
		/// that override it.
		/// </summary>
		private string querynodename;
		private string fieldName;
		private string tableName;
		private string fieldType;
		/// <summary>
		/// 查询树的节点变量
		/// </summary>
		private eTierQueryTreeNode[] queryTreeNodes=null;
		
        /// <summary>
        /// This is null until assigned. The setter keeps the caller's array itself, so later
        /// changes to its elements show here.
        /// </summary>
        public eTierQueryTreeNode[] QueryTreeNodes
		{
			get{ return queryTreeNodes; }
			set{ queryTreeNodes = value; }
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public QueryDialog()
		{
		}

		#region  属性

		/// <summary>
		/// 节点名称的定义
		/// </summary>
		public string QueryNodeName
		{
			set{ querynodename = value; }
			get{ return querynodename; }
		}
		#endregion

		/// <summary>
		/// 字段名的定义
		/// </summary>
		public string FieldName
		{
			set{ fieldName = value; }
			get{ return fieldName; }
		}

		///<summary>
		///表名的定义
		///</summary>
		public string TableName
		{
			set{ tableName = value; }
			get{ return tableName; }
		}

		///<summary>
		///查询字串定义
		///</summary>
		public string QueryString
		{
			set{ queryString = value; }
			get{ return queryString; }
		}

		/// <summary>
		/// 字段类型的定义
		/// </summary>
		public string FieldType
		{
			set{ fieldType = value; }
			get{ return fieldType; }
		}

		///<summary>
		/// 将查询字串分析成树节点
		/// </summary>
		public virtual void ParseQueryString()
		{
		}
	}
}
