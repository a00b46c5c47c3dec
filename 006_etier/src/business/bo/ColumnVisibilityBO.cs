/*
 * Keeps column settings for one table, and optionally one user, in a DataView read through
 * DefaultColumnStatusBO. It finds a column's row by matching the stored column index rather than
 * by row position. Cells are read by ordinal: 0 id, 1 table name, 2 user id, 3 column index, 4
 * status, 5 width, which is the order SetVisible copies them back in. SetVisible and SetWidth
 * write only the changed row, through the BO's own fields and Update. Reset only edits the view
 * and needs Save to persist.
 */
using System;
using etier.business.bi;
using etier.db;
using System.Data;


namespace etier.business.bo
{
	/// <summary>
	/// ColumnVisibilityBO 的摘要说明。
	/// </summary>
	public class ColumnVisibilityBO:ColumnVisibilityBI
	{
		private string tablename;
		/// <summary>
		/// Null until Load runs with a non-empty table name; until then getters return defaults and
		/// setters return without writing.
		/// </summary>
		private DataView dv;

		private int defaultWidth = 50;

		private string userid = "";
		private int columnnum = 10;
		private DefaultColumnStatusBO columnStatusBO = new DefaultColumnStatusBO();
		/// <summary>
		/// 表名称
		/// </summary>
		public string TABLENAME
		{
			get
			{
				return this.tablename;
			}
			set
			{
				this.tablename = value;
			}
		}

		/// <summary>
		/// 用户名称
		/// </summary>
		public string USERID
		{
			get
			{
				
				return this.userid;
			}
			set
			{
				this.userid = value;
			}
		}

		/// <summary>
		/// 列数
		/// </summary>
		public int COLUMNNUM
		{
			get
			{
				
				return this.columnnum;
			}
			set
			{
				this.columnnum = value;
			}
		}
		
	 

		/// <summary>
		/// 默认列宽
		/// </summary>
		public int DEFAULTWIDTH
		{
			get
			{
				return defaultWidth;
			}

			set
			{
				defaultWidth = value;
			}
		}


		/// <summary>
		/// 某一列是否可见
		/// </summary>
		/// <param name="nIndex">列索引</param>
		/// <returns>True或者False</returns>
		public bool IsVisible(int nIndex)
		{
			if(dv == null)
			{
				return true;
			}
			
			for(int i=0;i<dv.Count;i++)
			{
				// The first row whose index cell equals nIndex decides the result; with no such
				// row, the column counts as visible.
				if(dv[i][3].Equals(nIndex))
				{
					if(dv[i][4].Equals(0))
					{
						return false;
					}
					return true;
				}
			}

			return true;
		}
		/// <summary>
		/// 加载数据
		/// </summary>
		public void Load()
		{
			if(tablename==null||tablename.Length==0)
			{
				return;
			}
			string strCondition;
			if(userid==null||userid.Length==0)
			{
				strCondition="tablename='"+tablename.Replace("'","''")+"'";
			}
			else
			{
				strCondition="tablename='"+tablename.Replace("'","''")+"' AND userid='"+userid.Replace("'","''")+"'";
			}
			dv=columnStatusBO.QueryByCondition(strCondition);
			if(dv.Count<columnnum)
			{
				// Missing rows are inserted one at a time, with indexes counting up from the
				// current row count. With 7 rows and COLUMNNUM 10, indexes 7, 8 and 9 are added,
				// each visible with the default width.
				for(int i = dv.Count; i<columnnum;i++)
				{
					columnStatusBO.USERID=userid;
					columnStatusBO.TABLENAME=TABLENAME;
					columnStatusBO.COLUMNINDEX=i.ToString();
					columnStatusBO.COLUMNSTATUS="1";
					columnStatusBO.COLUMNWIDTH=defaultWidth.ToString();
					columnStatusBO.Insert();
				}
				// Reloads so the view holds the rows just inserted; once the count reaches
				// COLUMNNUM, the padding branch is skipped.
				Load();
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		public void Save()
		{
			if(dv==null)
			{
				return;
			}
			columnStatusBO.UpdateRows(dv);
		}

		/// <summary>
		/// 恢复默认
		/// </summary>
		public void Reset()
		{
			if(dv==null)
			{
				return;
			}
			for(int i=0;i<dv.Count;i++)
			{
				// Only the view changes here, and nothing reaches the database until Save is
				// called.
				dv[i][4]=1;
			}
		}

		public void SetVisible(int nCol, bool bVisible)
		{
			if(dv==null)
			{
				return;
			}
			int i=0;
			for(;i<dv.Count;i++)
			{
				if(dv[i][3].Equals(nCol))
				{
					if (bVisible)
					{
						dv[i][4]=1;
						break;
						
					}
					else
					{
						dv[i][4]=0;
						break;
					}
				}
			}
			// The loop ran to the end, so no row has this column index and nothing is written.
			if(i==dv.Count)
			{
				return;
			}
			// All six cells are copied into the BO's fields because Update writes the record from
			// those fields.
			columnStatusBO.COLUMNSTATUSID=dv[i][0].ToString();
			columnStatusBO.TABLENAME=dv[i][1].ToString();
			columnStatusBO.USERID=dv[i][2].ToString();
			columnStatusBO.COLUMNINDEX=dv[i][3].ToString();
			columnStatusBO.COLUMNSTATUS=dv[i][4].ToString();
			columnStatusBO.COLUMNWIDTH=dv[i][5].ToString();
			columnStatusBO.Update();
		}

		/// <summary>
		/// 获取列宽度
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		public int GetWidth(int nIndex)
		{
			if(dv==null)
			{
				return defaultWidth;
			}
			for(int i=0;i<dv.Count;i++)
			{
				if(dv[i][3].Equals(nIndex))
				{
					// An empty cell or a stored zero falls back to DEFAULTWIDTH, the same rule
					// ColumnVisibility1BO uses.
					if(dv[i][5].ToString().Length==0||dv[i][5].Equals(0))
					{
						return defaultWidth;
					}
					return int.Parse(dv[i][5].ToString());
				}

			}
			return defaultWidth;
		}

		/// <summary>
		/// 设置列宽度
		/// </summary>
		/// <param name="nIndex">列索引</param>
		/// <param name="nWidth">列度度</param>
		public void SetWidth(int nIndex, int nWidth)
		{
			if(dv==null)
			{
				return;
			}
			if(nWidth==0)
			{
				return;
			}
			int i=0;
			for(;i<dv.Count;i++)
			{
				if(dv[i][3].Equals(nIndex))
				{
					dv[i][5]=nWidth;
					break;
				}
			}
			// No row carries this index, so the changed width is neither stored nor written.
			if(i==dv.Count)
			{
				return;
			}
			columnStatusBO.COLUMNSTATUSID=dv[i][0].ToString();
			columnStatusBO.TABLENAME=dv[i][1].ToString();
			columnStatusBO.USERID=dv[i][2].ToString();
			columnStatusBO.COLUMNINDEX=dv[i][3].ToString();
			columnStatusBO.COLUMNSTATUS=dv[i][4].ToString();
			columnStatusBO.COLUMNWIDTH=dv[i][5].ToString();
			columnStatusBO.Update();
		}

	
	}
}
