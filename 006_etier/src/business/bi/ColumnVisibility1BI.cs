/*
 * Declares per-user, per-table column settings addressed by column index (visibility, width,
 * position and aggregate function), with Reset, Load and Save around them.
 */
namespace etier.business.bi
{
	/// <summary>
	/// ColumnVisiblity 的摘要说明。
	/// </summary>
	public interface ColumnVisibility1BI
	{

		int DEFAULTWIDTH
		{
			get;
			set;
			 
		}
		string TABLENAME
		{
			get;
			set;
		}
		string USERID
		{
			get;
			set;
		}
		int COLUMNNUM
		{
			get;
			set;
		}

		void Reset();
		void Load();
		void SetVisible(int nCol,bool bVisible);
		void Save();
		bool IsVisible(int nIndex);
		int GetWidth(int nIndex);
		void SetWidth(int nIndex,int nWidth);
		int GetPosition(int nIndex);
		void SetPosition(int nIndex,int nPosition);
		System.Data.DataView GetPositionDV();
		string GetAggregateFun(int nIndex);
		void SetAggregateFun(int nIndex,string aggfun);

	}
}
