namespace renrelio.util
{
	/// <summary>
	/// Per the comment below, each proxy name equals its main platform name.
	/// </summary>
	public struct ProxyNames
	{		
		// 因为 resume parser 与 主平台一一对应，所以与主平台同名
		public const string JOBTEL					= "jobtel";	
	}
}
