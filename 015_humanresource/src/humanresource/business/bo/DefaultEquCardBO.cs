/*
 * Maps one row of the equcard table onto string properties and builds SQL text to read, count,
 * insert, update and delete rows, running each statement through the shared
 * BusinessParams.BeldeViaDBAccess object. The single-row methods work from the properties and use
 * CardNO as the key. The condition methods append the caller's text after WHERE. The DataView
 * methods write a whole view's pending changes inside one transaction. Exceptions from running the
 * SQL are caught and passed to ProcessException, which raises FireBusinessError, so callers see
 * only a false, -1 or null result. New keys come from NewID.
 */
namespace humanresource.business.bo
{
 using System;

	/**
	  * 考勤卡表实体类。
	  * 主要负责考勤卡的实体属性定义，以及对考勤卡的Insert、Update、Delete、Retrieve等封装操作。
	  * <p>本类由工具自动生成，不推荐直接修改源码，建议通过继承后完成实体类自定义功能</p>
	  * 目标数据层：MS SQLServer
	  * @version 1.0
	  */
	public class DefaultEquCardBO : humanresource.business.bi.DefaultEquCardBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// Every column is held as a string, including the INT ones, and values are written into
		/// SQL as quoted literals.
		/// </summary>
		private string cardno;
		private string emplid;
		private string emplname;
		private string cardtype;
		private string cardstatus;
		private string chgtypeno;
		private string balancevaliddate;
		private string validdate;
		private string pws;
		private string operdate;
		private string operid;
		private string drcardtype;
		private string drteamid;
		private string enddate;

		/// <summary>
		/// One-shot key set through NewID; it is cleared the first time NewID is read.
		/// </summary>
		private string newid;	// 新的ID号
		/// <summary>
		/// Read by QueryByCondition through IsShowChineseColumnName; it defaults to true, so
		/// captions are set unless a caller turns this off.
		/// </summary>
		private bool bChinese =true;

		/// <summary>
		/// 对象错误消息事件处理
		/// </summary>
		public event  etier.business.BusinessErrorEventHandler FireBusinessError;


		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultEquCardBO()
		{
			// Subscribing here means ProcessException always has at least one handler, so raising
			// the event does not hit a null delegate.
			FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}


		/// <summary>
		/// 异常错误处理
		/// </summary>
		/// <param name="strOperateInfo"></param>
		/// <param name="strErrMsg"></param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The event args take the message first and the operation text second; the logging
			// handler below records only the message.
			this.FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 系统异常错误事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			// Only the exception message is logged; the operation description passed to
			// ProcessException is not written.
			etier.business.Log.AddLog(e.ErrMsg );
		}


		/// <summary>
		/// 考勤卡
		/// NVARCHAR(20)
		/// </summary>		
		public string CARDNO
		{
			get { return this.cardno; }
			set { this.cardno = value; }
		}
		
		/// <summary>
		/// 职员编号
		/// CHAR(6)
		/// </summary>		
		public string EMPLID
		{
			get { return this.emplid; }
			set { this.emplid = value; }
		}
		
		/// <summary>
		/// 职员名称
		/// NVARCHAR(50)
		/// </summary>		
		public string EMPLNAME
		{
			get { return this.emplname; }
			set { this.emplname = value; }
		}
		
		/// <summary>
		/// 卡type
		/// NVARCHAR(10)
		/// </summary>		
		public string CARDTYPE
		{
			get { return this.cardtype; }
			set { this.cardtype = value; }
		}
		
		/// <summary>
		/// 卡状态
		/// INT
		/// </summary>		
		public string CARDSTATUS
		{
			get { return this.cardstatus; }
			set { this.cardstatus = value; }
		}
		
		/// <summary>
		/// 处理类型编号
		/// INT
		/// </summary>		
		public string CHGTYPENO
		{
			get { return this.chgtypeno; }
			set { this.chgtypeno = value; }
		}
		
		/// <summary>
		/// 余额有效期
		/// NVARCHAR(8)
		/// </summary>		
		public string BALANCEVALIDDATE
		{
			get { return this.balancevaliddate; }
			set { this.balancevaliddate = value; }
		}
		
		/// <summary>
		/// 有效期
		/// NVARCHAR(8)
		/// </summary>		
		public string VALIDDATE
		{
			get { return this.validdate; }
			set { this.validdate = value; }
		}
		
		/// <summary>
		/// 密码
		/// NVARCHAR(50)
		/// </summary>		
		public string PWS
		{
			get { return this.pws; }
			set { this.pws = value; }
		}
		
		/// <summary>
		/// 操作日期
		/// NVARCHAR(8)
		/// </summary>		
		public string OPERDATE
		{
			get { return this.operdate; }
			set { this.operdate = value; }
		}
		
		/// <summary>
		/// 操作员编号
		/// NVARCHAR(6)
		/// </summary>		
		public string OPERID
		{
			get { return this.operid; }
			set { this.operid = value; }
		}
		
		/// <summary>
		/// 副卡Type
		/// INT
		/// </summary>		
		public string DRCARDTYPE
		{
			get { return this.drcardtype; }
			set { this.drcardtype = value; }
		}
		
		/// <summary>
		/// 副班组编号
		/// INT
		/// </summary>		
		public string DRTEAMID
		{
			get { return this.drteamid; }
			set { this.drteamid = value; }
		}
		
		/// <summary>
		/// 截至日期
		/// NVARCHAR(8)
		/// </summary>		
		public string ENDDATE
		{
			get { return this.enddate; }
			set { this.enddate = value; }
		}
		
		/// <summary>
		/// 返回的DataView中列名是否用中文
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}

		/// <summary>
		/// 获取/设置表的主键值
		/// </summary>
		public string IDValue
		{
			// Aliases CARDNO; UpdateRows sets this before calling Delete for each removed row,
			// which overwrites this object's CARDNO.
			get{return cardno;}
			set{cardno = value;}
		}

		/// <summary>
		/// 获取新的ID值
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// With no preset value, a fresh key is requested from the database for the
				// "equcard" table on every read. For example, after NewID = "A1", the first read
				// returns "A1" and the second read goes to the database.
				if(newid==null)
					return ABusinessParams.BusinessParams.BeldeViaDBAccess.GetNewId("equcard");
				else
				{
					// The preset is returned once and then cleared, so a value set by a caller is
					// not reused for a second row.
					string str = newid;
					newid =null;
					return str;
				}
			}
			set{newid = value;} 
		}
		
		/// <summary>
		/// 根据此对象在数据库中的存储状态，返回一个查询结果对象集
		/// </summary>
		/// <param name="strWhere">查询条件</param>
        /// <returns>System.Data.DataView对象；如果为null，说明系统异常导致</returns>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query or caption step throws, which is how callers detect failure.
			System.Data.DataView dv = null;
			try 
			{
				string strSql = "SELECT CardNO,EmplID,EmplName,CardType,CardStatus,ChgTypeNo,BalanceValidDate,ValidDate,Pws,OperDate,OperId,DrCardType,DrTeamId,EndDate FROM equcard" ;
				// A null or empty condition leaves the SELECT unfiltered, returning every row.
				if(strWhere != null && strWhere.Length != 0) 
				{
					strSql += " WHERE " + strWhere;
				}
				dv = (System.Data.DataView)ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryDataView(strSql,"equcard");
				// Each caption is set to the same text as its column name.
				if(IsShowChineseColumnName) {
					dv.Table.Columns["CardNO"].Caption= "CardNO";
					dv.Table.Columns["EmplID"].Caption= "EmplID";
					dv.Table.Columns["EmplName"].Caption= "EmplName";
					dv.Table.Columns["CardType"].Caption= "CardType";
					dv.Table.Columns["CardStatus"].Caption= "CardStatus";
					dv.Table.Columns["ChgTypeNo"].Caption= "ChgTypeNo";
					dv.Table.Columns["BalanceValidDate"].Caption= "BalanceValidDate";
					dv.Table.Columns["ValidDate"].Caption= "ValidDate";
					dv.Table.Columns["Pws"].Caption= "Pws";
					dv.Table.Columns["OperDate"].Caption= "OperDate";
					dv.Table.Columns["OperId"].Caption= "OperId";
					dv.Table.Columns["DrCardType"].Caption= "DrCardType";
					dv.Table.Columns["DrTeamId"].Caption= "DrTeamId";
					dv.Table.Columns["EndDate"].Caption= "EndDate";
				}

			} 
			catch (Exception e) 
			{ 
				ProcessException("检索数据集失败",e.Message); 
			}
			return dv;
		}

		/// <summary>
		/// 根据此对象的属性值来设置当前对象的各属性。
		/// 对象各值被赋值后，可直接调用其他方法（如Insert、Update、Delete等）。
		/// 主关键字属性值由客户端程序员赋值。  
		/// 进入此方法后，对象目前的所有属性值将被丢失而被重新赋值。
        /// <p>建议：最好通过主关键字进行检索。</p>  
		/// </summary>
		/// <returns>检索成功返回true，否则返回false</returns>
		public virtual bool Retrieve()
		{
            bool bRetrieve = false;
			try 
			{
				// The column order here fixes the array indexes read below: 0 is CardNO and 13 is
				// EndDate.
				string strSql = "SELECT CardNO,EmplID,EmplName,CardType,CardStatus,ChgTypeNo,BalanceValidDate,ValidDate,Pws,OperDate,OperId,DrCardType,DrTeamId,EndDate FROM equcard WHERE CardNO='" + etier.util.StringConvert.ToSqlString(this.CARDNO)  + "'";			
				object[] oneRecord = (object[])ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				// A null record means no match. In that case the properties keep their earlier
				// values and the method returns false.
				if (oneRecord != null)
				{
			     	// ToString turns database nulls into empty strings, so after a retrieve the
			     	// properties are non-null. Update and Insert then include every column that
			     	// checks only for null.
			     	this.CARDNO = oneRecord[0].ToString();
					this.EMPLID = oneRecord[1].ToString();
					this.EMPLNAME = oneRecord[2].ToString();
					this.CARDTYPE = oneRecord[3].ToString();
					this.CARDSTATUS = oneRecord[4].ToString();
					this.CHGTYPENO = oneRecord[5].ToString();
					this.BALANCEVALIDDATE = oneRecord[6].ToString();
					this.VALIDDATE = oneRecord[7].ToString();
					this.PWS = oneRecord[8].ToString();
					this.OPERDATE = oneRecord[9].ToString();
					this.OPERID = oneRecord[10].ToString();
					this.DRCARDTYPE = oneRecord[11].ToString();
					this.DRTEAMID = oneRecord[12].ToString();
					this.ENDDATE = oneRecord[13].ToString();
					bRetrieve = true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bRetrieve;
		}
		
		/// <summary>
		/// 根据条件查询数据的记录数
		/// </summary>
		/// <param name="strWhere">条件,注意里面的相应的表名的属性名的使用</param>
		/// <returns>数据记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try 
			{
				// Without a condition this counts the whole table.
				string strSql = "SELECT COUNT(*) FROM equcard" ;
				if(strWhere != null && strWhere.Length != 0) 
				{
					strSql += " WHERE " + strWhere;
				}
				object[] oneRecord = (object[])ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
	 			if(oneRecord!= null)
				{
					// The single COUNT(*) value is read from the first column of the returned
					// record.
					return Convert.ToInt32(oneRecord[0].ToString());
				}
			} catch (Exception e) { ProcessException("根据条件删除记录失败",e.Message); }
			// -1 is returned both when no record comes back and when the query throws, keeping it
			// distinct from a real count of zero.
			return -1;
		}
		
		/// <summary>
		/// 删除一条记录
		/// 主关键字作为删除条件
		/// </summary>
		/// <returns>删除成功返回true,否则返回false</returns>
		public virtual bool Delete()
		{
			bool bDelete = false;
			// A null or empty key skips the statement entirely and returns false, so nothing is
			// deleted without a key.
			if (this.CARDNO != null && this.CARDNO.Length != 0)
			{
				try 
				{
					string strSql = "DELETE FROM equcard WHERE CardNO='" + etier.util.StringConvert.ToSqlString(this.CARDNO)  + "'" ;
					// Success means only that the statement ran; a key matching no row still
					// returns true.
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					bDelete = true;
				} catch (Exception e) { ProcessException("删除记录失败",e.Message); }
			}
			return bDelete;
		}
		
		/// <summary>
		/// 按照传入条件删除一条或多条数据
		/// </summary>
		/// <param name="strWhere">条件,注意里面的相应的表名的属性名的使用</param>
		/// <returns>删除成功返回true,否则返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bDelete = false;
			try 
			{
				string strSql = "DELETE FROM equcard" ;
				// An empty or null condition produces DELETE with no WHERE, removing every row of
				// equcard.
				if(strWhere != null && strWhere.Length != 0) 
				{
					strSql += " WHERE " + strWhere;
				}
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				bDelete = true;
			} catch (Exception e) { ProcessException("根据条件删除记录失败",e.Message); }
			return bDelete;
		}


		/// <summary>
		/// 修改一条记录
		/// 主关键字作为修改条件
		/// </summary>
		/// <returns>修改成功返回true,否则返回false</returns>
		public virtual bool Update()
		{
			bool bUpdate = false;
			// A blank key, including whitespace only, sends the call to Insert, which assigns a
			// key from NewID instead of updating.
			if (this.CARDNO != null && this.CARDNO.Trim().Length != 0)
			{
				// CardNO is always appended first because the key is known to be non-null here, so
				// each later column can simply prefix a comma.
				string strSql = "UPDATE equcard SET " ;
				if (this.CARDNO != null )
				{
					strSql += "CardNO='" + etier.util.StringConvert.ToSqlString(this.CARDNO) + "'";
				}
				// Null properties are left out of the SET list, so their columns keep their stored
				// values. Empty strings are written as ''.
				if (this.EMPLID != null )
				{
					strSql += ",";
					strSql += "EmplID='" + etier.util.StringConvert.ToSqlString(this.EMPLID) + "'";
				}
				if (this.EMPLNAME != null )
				{
					strSql += ",";
					strSql += "EmplName='" + etier.util.StringConvert.ToSqlString(this.EMPLNAME) + "'";
				}
				if (this.CARDTYPE != null )
				{
					strSql += ",";
					strSql += "CardType='" + etier.util.StringConvert.ToSqlString(this.CARDTYPE) + "'";
				}
				// The columns documented as INT (CardStatus, ChgTypeNo, DrCardType, DrTeamId) are
				// also skipped when blank or whitespace, not only when null.
				if (this.CARDSTATUS != null && this.CARDSTATUS.Trim().Length != 0)
				{
					strSql += ",";
					strSql += "CardStatus='" + etier.util.StringConvert.ToSqlString(this.CARDSTATUS) + "'";
				}
				if (this.CHGTYPENO != null && this.CHGTYPENO.Trim().Length != 0)
				{
					strSql += ",";
					strSql += "ChgTypeNo='" + etier.util.StringConvert.ToSqlString(this.CHGTYPENO) + "'";
				}
				if (this.BALANCEVALIDDATE != null )
				{
					strSql += ",";
					strSql += "BalanceValidDate='" + etier.util.StringConvert.ToSqlString(this.BALANCEVALIDDATE) + "'";
				}
				if (this.VALIDDATE != null )
				{
					strSql += ",";
					strSql += "ValidDate='" + etier.util.StringConvert.ToSqlString(this.VALIDDATE) + "'";
				}
				if (this.PWS != null )
				{
					strSql += ",";
					strSql += "Pws='" + etier.util.StringConvert.ToSqlString(this.PWS) + "'";
				}
				if (this.OPERDATE != null )
				{
					strSql += ",";
					strSql += "OperDate='" + etier.util.StringConvert.ToSqlString(this.OPERDATE) + "'";
				}
				if (this.OPERID != null )
				{
					strSql += ",";
					strSql += "OperId='" + etier.util.StringConvert.ToSqlString(this.OPERID) + "'";
				}
				if (this.DRCARDTYPE != null && this.DRCARDTYPE.Trim().Length != 0)
				{
					strSql += ",";
					strSql += "DrCardType='" + etier.util.StringConvert.ToSqlString(this.DRCARDTYPE) + "'";
				}
				if (this.DRTEAMID != null && this.DRTEAMID.Trim().Length != 0)
				{
					strSql += ",";
					strSql += "DrTeamId='" + etier.util.StringConvert.ToSqlString(this.DRTEAMID) + "'";
				}
				if (this.ENDDATE != null )
				{
					strSql += ",";
					strSql += "EndDate='" + etier.util.StringConvert.ToSqlString(this.ENDDATE) + "'";
				}
				// The key is used both in SET and in WHERE, so this statement cannot move a row to
				// a different card number.
				strSql += " WHERE CardNO='" + etier.util.StringConvert.ToSqlString(this.CARDNO)  + "'";
				try 
				{
				    // Success means only that the statement ran; a CardNO matching no row still
				    // returns true.
				    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					bUpdate = true;
				} 
				catch (Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
				bUpdate = Insert();
			return bUpdate;

		}
		
		/// <summary>
		/// 根据DataView修改多条记录
		/// </summary>
		/// <param name="dv">需检查的保存内容</param>
		/// <returns>修改成功返回true,否则返回false</returns>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bUpdateRows = false;
			try
			{
				// Only columns in both EquCardEnColumn.Columns and the view are written, so extra
				// view columns are ignored and absent table columns are left untouched.
				System.Collections.ArrayList Cols = new System.Collections.ArrayList();
				for(int iLoop=0;iLoop<humanresource.business.bi.EquCardEnColumn.Columns.Length;iLoop++)
				{
					if(dv.Table.Columns[humanresource.business.bi.EquCardEnColumn.Columns[iLoop]]!=null)
					{
						Cols.Add(humanresource.business.bi.EquCardEnColumn.Columns[iLoop]);
					}
				}

				// Updates, inserts and deletes share this transaction, so any exception below
				// rolls all of them back in the catch block.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
			    //修改的记录集
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped rather than updated.
					if(dv[i]["CardNO"].ToString().Trim().Length!=0)
					{
						strSql = "UPDATE equcard SET ";
						for(int j=0;j<Cols.Count;j++)
						{
							if(j>0)
							{
								strSql += ",";
							}
							// Blank or whitespace values become SQL null. Other values are trimmed
							// before quoting, unlike the insert pass below.
							if(dv[i][Cols[j].ToString()].ToString().Trim().Length == 0)
								strSql  += Cols[j] + "=null";
							else 
								strSql  += Cols[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][Cols[j].ToString()].ToString().Trim()) + "'";
						}
						// The key comes from the row's current value, so a row whose CardNO was
						// edited is matched against the new value.
						strSql += " WHERE CardNO='" + etier.util.StringConvert.ToSqlString(dv[i]["CardNO"].ToString()) + "'";
						ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					}
				}
				//增加的记录集
			    dv.RowStateFilter = System.Data.DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					// This pass sees only rows in Added state, because of the row-state filter set
					// just before it.
					strSql = "INSERT INTO equcard (";
					for(int j=0;j<Cols.Count;j++)
					{
						if(j>0)
						{
							strSql += ",";
						}
						strSql  += Cols[j];
					}
					strSql += ") VALUES (";
					// A generated key is written back into the row, so the view holds the stored
					// key once the changes are accepted.
					if(dv[i]["CardNO"].ToString().Length == 0)
						dv[i]["CardNO"] = this.NewID;
					for(int j=0;j<Cols.Count;j++)
					{
						if(j>0)
						{
							strSql += ",";
						}
						// Blank values insert null, and non-blank values keep their surrounding
						// spaces because the quoted value is not trimmed.
						if(dv[i][Cols[j].ToString()].ToString().Trim().Length == 0)
							strSql  += "null";
						else
							strSql  += "'"+etier.util.StringConvert.ToSqlString(dv[i][Cols[j].ToString()].ToString()) + "'";
					}
					strSql += ")";
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				}
				//删除的记录集
				dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
				// With the Deleted filter, the view returns each removed row's original values, so
				// the key read below is the key stored before deletion.
				for(int i=0;i<dv.Count;i++)
				{
					IDValue = dv[i]["CardNO"].ToString();
					// Delete catches its own errors and returns false, so this throw is what
					// forces the rollback for a failed delete.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				// AcceptChanges runs only after the commit, so a rolled-back save leaves the row
				// states pending for a retry.
				dv.Table.AcceptChanges();
				bUpdateRows = true;
				
			} 
			catch (Exception e) 
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			//恢复修改前的状态
			dv.RowStateFilter = System.Data.DataViewRowState.Unchanged|System.Data.DataViewRowState.Added|System.Data.DataViewRowState.ModifiedCurrent;

			// The filter line above runs on both success and failure, restoring the default view
			// of unchanged, added and current modified rows.
			return bUpdateRows;
		}

		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <returns>插入成功返回true,否则返回false</returns>
		public virtual bool Insert()
		{
			bool bInsert = false;
			// Any existing CARDNO is replaced by NewID, either the one-shot preset or a new
			// database key.
			this.CARDNO = this.NewID;
			string strSql = "INSERT INTO equcard(";
			string strsql = ") VALUES (";
			// CardNO comes first in both the column list and the value list, so each later field
			// prefixes a comma to both.
			if(this.CARDNO != null )
			{
					strSql += "CardNO";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.CARDNO) + "'";
			}
			if(this.EMPLID != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "EmplID";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.EMPLID) + "'";
			}
			if(this.EMPLNAME != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "EmplName";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.EMPLNAME) + "'";
			}
			if(this.CARDTYPE != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "CardType";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.CARDTYPE) + "'";
			}
			// As in Update, the INT-typed columns are omitted when blank, which leaves them to the
			// database default or null.
			if(this.CARDSTATUS != null && this.CARDSTATUS.Trim().Length != 0)
			{
					strSql += ",";
					strsql += ",";
					strSql += "CardStatus";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.CARDSTATUS) + "'";
			}
			if(this.CHGTYPENO != null && this.CHGTYPENO.Trim().Length != 0)
			{
					strSql += ",";
					strsql += ",";
					strSql += "ChgTypeNo";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.CHGTYPENO) + "'";
			}
			if(this.BALANCEVALIDDATE != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "BalanceValidDate";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.BALANCEVALIDDATE) + "'";
			}
			if(this.VALIDDATE != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "ValidDate";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.VALIDDATE) + "'";
			}
			if(this.PWS != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "Pws";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.PWS) + "'";
			}
			if(this.OPERDATE != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "OperDate";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.OPERDATE) + "'";
			}
			if(this.OPERID != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "OperId";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.OPERID) + "'";
			}
			if(this.DRCARDTYPE != null && this.DRCARDTYPE.Trim().Length != 0)
			{
					strSql += ",";
					strsql += ",";
					strSql += "DrCardType";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.DRCARDTYPE) + "'";
			}
			if(this.DRTEAMID != null && this.DRTEAMID.Trim().Length != 0)
			{
					strSql += ",";
					strsql += ",";
					strSql += "DrTeamId";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.DRTEAMID) + "'";
			}
			if(this.ENDDATE != null )
			{
					strSql += ",";
					strsql += ",";
					strSql += "EndDate";
					strsql +=  "'" + etier.util.StringConvert.ToSqlString(this.ENDDATE) + "'";
			}
			// The column list and value list are built in step, so both lists are joined here into
			// one statement.
			strSql = strSql + strsql +")";
			try 
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				bInsert = true;
			} 
			catch (Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bInsert;
		}

		/// <summary>
		///  根据DataView插入多条新的记录，注意DataView中与表属性对应的列的名称必须与表属性同名（表属性，即表的字段名）。
		/// </summary>
		/// <param name="dv">dataview形势的数据集，将检索结果保存成DataView形式，可参考示例代码。</param>
		/// <returns>插入成功返回true,否则返回false</returns>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bInsertRows = false;
			try
			{
				// Columns are chosen the same way as in UpdateRows, as those in both
				// EquCardEnColumn.Columns and the view.
				System.Collections.ArrayList Cols = new System.Collections.ArrayList();
				for(int iLoop=0;iLoop<humanresource.business.bi.EquCardEnColumn.Columns.Length;iLoop++)
				{
					if(dv.Table.Columns[humanresource.business.bi.EquCardEnColumn.Columns[iLoop]]!=null)
					{
						Cols.Add(humanresource.business.bi.EquCardEnColumn.Columns[iLoop]);
					}
				}

				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				{
					string strSql;
					// Every row visible under the view's current filter is inserted, whatever its
					// row state.
					for(int i=0;i<dv.Count;i++)
					{
						strSql = "INSERT INTO equcard (";
						for(int j=0;j<Cols.Count;j++)
						{
							if(j>0)
							{
								strSql += ",";
							}
							strSql  += Cols[j];
						}
						strSql += ") VALUES (";
						// A missing or empty key is filled from NewID and written back into the
						// row before its values are read.
						if(dv[i]["CardNO"] == null ||dv[i]["CardNO"].ToString().Length == 0)
							dv[i]["CardNO"] = this.NewID;
						for(int j=0;j<Cols.Count;j++)
						{
							if(j>0)
							{
								strSql += ",";
							}
							// Blank or whitespace values insert null; other values are quoted
							// without trimming.
							if(dv[i][Cols[j].ToString()].ToString().Trim().Length == 0)
								strSql  += "null";
							else
								strSql  += "'"+etier.util.StringConvert.ToSqlString(dv[i][Cols[j].ToString()].ToString()) + "'";
						}
						strSql += ")";
						ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					}
				}
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				// After the commit, the inserted rows are marked unchanged so a later UpdateRows
				// call does not insert them again.
				dv.Table.AcceptChanges();
				bInsertRows = true;
			} 
			catch (Exception e) 
			{
				// Rolling back here undoes every row already inserted in this call, so the table
				// gets all of the view's rows or none.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bInsertRows;
		}

	}
}
