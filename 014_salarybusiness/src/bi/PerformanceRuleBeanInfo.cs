/*
 * Names the four columns of a performance rule, as lowercase keys and as Chinese captions kept in
 * the same order in both Columns arrays.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PERuleEnColumn
	{
		public const string PERULEID = "peruleid";
		public const string RULENAME = "rulename";
		/// <summary>
		/// RULESTATUS is captioned 绩效规则状态 (performance rule status); its allowed values are not set
		/// here.
		/// </summary>
		public const string RULESTATUS = "rulestatus";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {
                 PERULEID,
                 RULENAME,
                 RULESTATUS,
                 DESCRIPTION
				 };
	}
	
	public struct PERuleCnColumn
	{
		public const string PERULEID = "绩效规则编号";
		public const string RULENAME = "绩效规则名称";
		public const string RULESTATUS = "绩效规则状态";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
                 PERULEID,
                 RULENAME,
                 RULESTATUS,
                 DESCRIPTION
				 };
	}
}
