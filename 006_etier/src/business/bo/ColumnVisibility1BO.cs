/*
 * Keeps column settings (visible flag, width and display position) for one table, and optionally
 * one user, in a DataView read through DefaultColumnStatusBO; the view's row number stands for the
 * column number. Load must run after TABLENAME and USERID are set. Until Load succeeds, dv is
 * null, so getters return defaults and setters do nothing. Each setter edits one row, ends the
 * edit and calls Save, which writes the whole view back with UpdateRows.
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
	public class ColumnVisibility1BO:ColumnVisibility1BI
	{
		private string tablename;
		/// <summary>
		/// Null until Load runs with a non-empty table name, and every other method checks it
		/// before use.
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
			// No loaded data, or an index past the last loaded row, counts as visible.
			if(dv == null || dv.Count <= nIndex)
			{
				return true;
			}

			if(dv[nIndex]["columnstatus"].Equals(0))
			{
				return false;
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
				// Single quotes are doubled so the names stay inside the quoted literals of the
				// filter.
				strCondition="tablename='"+tablename.Replace("'","''")+"'";
			}
			else
			{
				strCondition="tablename='"+tablename.Replace("'","''")+"' AND userid='"+userid.Replace("'","''")+"'";
			}
			dv=columnStatusBO.QueryByCondition(strCondition);
			// Pads the view up to COLUMNNUM rows. With 10 wanted and 7 found, rows for indexes 7,
			// 8 and 9 are added as visible with DEFAULTWIDTH, then all are written back in one
			// UpdateRows call.
			if(dv.Count<columnnum)
			{
				for(int i = dv.Count; i<columnnum;i++)
				{
					DataRowView drv = dv.AddNew();
					drv["userid"]=userid;
					drv["tablename"]=TABLENAME;
					drv["columnindex"]=i;
					drv["columnstatus"]=1;
					drv["columnwidth"] = defaultWidth;
					drv.EndEdit();
				}
				columnStatusBO.UpdateRows(dv);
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
				dv[i]["columnstatus"]=1;
				dv[i].EndEdit();
			}
			Save();
		}

		public void SetVisible(int nCol, bool bVisible)
		{
			if(dv==null||dv.Count<=nCol)
			{
				return;
			}
			if (bVisible)
			{
				dv[nCol]["columnstatus"]=1;
			}
			else
			{
				dv[nCol]["columnstatus"]=0;
			}
			dv[nCol].EndEdit();
			Save();
		}

		/// <summary>
		/// 获取列宽度
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		public int GetWidth(int nIndex)
		{
			if(dv==null||dv.Count<=nIndex)
			{
				return defaultWidth;
			}
			// An empty cell or a stored zero falls back to DEFAULTWIDTH.
			if(dv[nIndex]["columnwidth"].ToString().Length==0||dv[nIndex]["columnwidth"].Equals(0))
			{
				return defaultWidth;
			}
			return int.Parse(dv[nIndex]["columnwidth"].ToString());
			
		}

		/// <summary>
		/// 设置列宽度
		/// </summary>
		/// <param name="nIndex">列索引</param>
		/// <param name="nWidth">列度度</param>
		public void SetWidth(int nIndex, int nWidth)
		{
			if(dv==null||dv.Count<=nIndex)
			{
				return;
			}
			// A width of zero is ignored, which matches GetWidth treating zero as unset.
			if(nWidth==0)
			{
				return;
			}
			dv[nIndex]["columnwidth"]=nWidth;
			dv[nIndex].EndEdit();
			Save();
		}

		/// <summary>
		/// 取得虚拟位置
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		public int GetPosition(int nIndex)
		{
			if(dv==null||dv.Count<=nIndex)
			{
				return nIndex;
			}
			// With no stored position, the column keeps its own index.
			if(dv[nIndex]["columnindex"].ToString().Length==0)
			{
				return nIndex;
			}
			int columnindex = int.Parse(dv[nIndex]["columnindex"].ToString());
			// Positions beyond the last row are clamped, so with 5 rows a stored 8 becomes 4.
			if(columnindex>=dv.Count)
			{
				columnindex=dv.Count-1;
			}
			return columnindex;
		}

		/// <summary>
		/// 设置虚拟位置
		/// </summary>
		/// <param name="nIndex">列索引</param>
		/// <param name="nPosition">位置</param>
		public void SetPosition(int nIndex, int nPosition)
		{
			if(dv==null||dv.Count<=nIndex)
			{
				return;
			}
			// The position is stored without a range check, and GetPosition clamps it when it is
			// read back.
			dv[nIndex]["columnindex"]=nPosition;
			dv[nIndex].EndEdit();
			Save();
		}





	
	}
}
