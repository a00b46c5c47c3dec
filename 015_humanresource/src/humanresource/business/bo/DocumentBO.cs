/*
 * Extends the generated document business object with two kinds of work: listing documents with
 * one department-name column per organisation level, and keeping each document's file content as
 * bytes in the sourcefile column of t_document. Content goes in through UpdateFromFile, which
 * reads a disk file and writes it through a query parameter. It comes out through OpenFile,
 * SaveFileTo or OpenImge. The associated-item methods look up a row by document type and
 * associated id, store its DOCUMENTID on this object, and then call UpdateFromFile or OpenFile, so
 * those two depend on DOCUMENTID being set first. The reminder methods add, check and delete
 * t_reminder rows keyed by IDValue and a user id.
 */
#region
using System;
using System.IO;
using System.Data;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;
#endregion

namespace humanresource.business.bo
{
	/// <summary>
	///	功能模块：人事管理
	///	类名：DocumentBO
	///
	///	实现业务接口：DocumentBI
	///	继承业务类：DefaultDocumentBO
	/// </summary>
	public class DocumentBO : DefaultDocumentBO, DocumentBI
	{
		/// <summary>
		/// 带条件查询多行
		/// </summary>
		/// <param name="strWhere">条件语句</param>
		/// <returns>数据记录集</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView oDataView = null;

			try
			{
                // The {0} placeholder is filled with the department-name columns before any WHERE
                // is appended. The join is wrapped as derived table a, so strWhere applies to the
                // aliased column names.
                string strSql = "select * from (SELECT documentid,v_document.deptid,{0}employeeid,employeeno,employeename,documentname,documenttype,filename,reminderdate,createdate,changedate,description FROM v_document left join u_parentdepts on v_document.deptid=u_parentdepts.deptid) a";
                etier.business.bi.OrgLevelBI orgLevelBO = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
                DataView dataViewOrgLevel = orgLevelBO.QueryByCondition(null);
                // With no organisation levels defined, a single deptname column is shown under the
                // fixed alias in its place.
                if (dataViewOrgLevel == null || dataViewOrgLevel.Count == 0)
                {
                    strSql = strSql.Replace("{0}", "deptname as 部门名称,");
                }
                else
                {
                    string strOrgLevels = "";
                    for (int i = 0; i < dataViewOrgLevel.Count; i++)
                    {
                        // Each level row adds one aliased column, named from that row's second
                        // field. For example, two rows whose second fields are A and B give
                        // "parent1name as A,parent2name as B,". The trailing comma joins onto
                        // employeeid in the template.
                        strOrgLevels = strOrgLevels + "parent" + (i + 1).ToString() + "name as " + dataViewOrgLevel[i][1] + ",";
                    }
                    strSql = strSql.Replace("{0}", strOrgLevels);
                }

				// The condition is appended as given. Null or empty means no filter.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
					
				// 执行SQL
				oDataView = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "v_document");

				// 以中文列头显示
				if (IsShowChineseColumnName)
				{
					// 表中文列头
					oDataView.Table.Columns["documentid"].Caption = "关联文档编号";
					// These captions name plain columns of the query. The per-level columns keep
					// their alias names as headers.
					oDataView.Table.Columns["deptid"].Caption = "部门编号";
					oDataView.Table.Columns["employeeno"].Caption = "员工工号";
					oDataView.Table.Columns["employeename"].Caption = "员工姓名";
					oDataView.Table.Columns["documentname"].Caption = "关联文档名称";
					oDataView.Table.Columns["documenttype"].Caption = "文档类型";
					oDataView.Table.Columns["filename"].Caption = "文件名";
					oDataView.Table.Columns["createdate"].Caption = "创建日期";
					oDataView.Table.Columns["changedate"].Caption = "修改日期";
					oDataView.Table.Columns["description"].Caption = "备注";
					oDataView.Table.Columns["employeeid"].Caption = "员工编号";
					oDataView.Table.Columns["reminderdate"].Caption = "提醒日期";

				}
			}
			catch(Exception exp)
			{
				// If the query itself failed, null is returned. If a later caption step fails, the
				// filled view is still returned.
				ProcessException("检索数据集失败", exp.Message);
			}
			return oDataView;
		}

		/// <summary>
		/// 根据条件获取满足记录数
		/// </summary>
		/// <param name="strWhere">条件语句</param>
		public override int GetCountByCondition(string strWhere)
		{
			try
			{
				// This counts directly against v_document rather than the wrapped query used by
				// QueryByCondition, so a strWhere that uses the organisation-level aliases works
				// there but not here.
				string strSql = "SELECT COUNT(*) FROM v_document";

				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
					
				// 执行SQL
				Object[] oValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (oValue != null)
				{
					// The count is the first field of the single returned row. When no row comes
					// back, control falls through to -1.
					return Convert.ToInt32(oValue[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件取得记录数失败", exp.Message);
			}

			// -1 marks a failure or missing row, as distinct from a real count of zero.
			return -1;
		}

		/// <summary>
		/// 重写Update()方法：获取真正文件名
		/// </summary>
		public override bool Update()
		{
			// When ISCOPIED is "1", only the name after the last directory separator is saved. For
			// example, on a system whose separator is a backslash, "D:\files\plan.doc" becomes
			// "plan.doc".
			if (ISCOPIED!=null && FILENAME!=null)
				if(ISCOPIED.Equals("1"))
				{
					int iLastDot = FILENAME.LastIndexOf(Path.DirectorySeparatorChar);
					if (iLastDot != -1)
					{
						FILENAME= FILENAME.Substring(iLastDot+1);
					}
				}
			return base.Update();
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's
			// becomes it''s. A null value stays null, and null concatenates into the SQL as an
			// empty string.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 根据文档编号，装载相关文件
		/// </summary>
		/// <param name="strPath">文件路径</param>
		public bool UpdateFromFile(string strPath)
		{
			bool boolResult = false;

			// A document id is required because the update below targets the row by documentid.
			if (DOCUMENTID==null || DOCUMENTID.Length==0)
			{
				ProcessException("更新关联文件失败", "文档编号不能为空！");
				boolResult = false;
			}
			else if (Retrieve())
			{
				// Retrieve has just loaded the record, so a null path falls back to the stored
				// FILENAME and is read from that location.
				if (strPath==null)
				{
					strPath=FILENAME;
				}
				try
				{
					// The database keeps only the bare file name, while the full path is still
					// used to open the file.
					int iLastDot = strPath.LastIndexOf(Path.DirectorySeparatorChar);
					if (iLastDot > -1)
					{
						FILENAME=strPath.Substring(iLastDot+1);
					}
					else
					{
						FILENAME=strPath;
					}
					// The whole file is loaded into memory in one buffer, sized from the stream
					// length.
					FileStream fs = new FileStream(strPath,FileMode.Open,FileAccess.Read);
					byte[] byteArray = new byte[fs.Length];
					fs.Read(byteArray,0,(int)fs.Length);
					fs.Close();
					string connectionString = ABusinessParams.BusinessParams.ConnectionString;
					// The filename and the change date, formatted as yyyy-MM-dd, are placed in the
					// SQL text. The file bytes go in as the @sourcefile parameter because binary
					// content cannot be embedded in the statement.
					string strSQL="update t_document set filename='"+ SqlText(FILENAME) +
						"',changedate='"+DateTime.Now.ToString("yyyy-MM-dd")+
						"', sourcefile=@sourcefile where documentid='"+
						SqlText(DOCUMENTID)+"'";

					IDataParameter param = DBAccessFactory.GetDBAccess(null).CreateParameter(
						0);
					param.ParameterName = "@sourcefile";
					param.Value = byteArray;
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL, new IDataParameter[]{param});

					boolResult = true;
				}
				catch(Exception exp)
				{
					ProcessException("更新关联文件失败", exp.Message);
					boolResult = false;
				}
			}
			else
			{
				ProcessException("更新关联文件失败", "此文档编号不存在，请确认！");
				boolResult = false;
			}
			return boolResult;
		}

		/// <summary>
		/// 通过类型及关联ID保存文档
		/// </summary>
		/// <param name="employeeid"></param>
		/// <param name="strpath"></param>
		public bool UpdateAssociatedFile(string documenttype, string associatedid, string employeeid, string strpath)
		{
			try
			{
				// The lookup uses only the first matching record. If one exists, its file is
				// replaced; otherwise a new document row is inserted first.
				string strSql="SELECT documentid from t_document WHERE documenttype='"+
					SqlText(documenttype) +"' and associatedid='" + SqlText(associatedid) + "'";
				Object[] oValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (oValue != null)
				{
					DOCUMENTID = oValue[0].ToString();
					return UpdateFromFile(strpath);
				}
				else
				{
					// DOCUMENTID is cleared before Insert so the previous id is not carried into
					// the new row. UpdateFromFile then needs a non-empty DOCUMENTID after Insert,
					// or it reports that the id is missing.
					DOCUMENTID=null;
					EMPLOYEEID=employeeid;
					ASSOCIATEDID=associatedid;
					DOCUMENTTYPE=documenttype;
					CREATEDATE=DateTime.Now.ToString("yyyy-MM-dd");
					ISCOPIED="1";
					if (Insert())
					{
						return UpdateFromFile(strpath);
					}
					else
					{
						ProcessException("更新关联文档失败", "插入记录失败！");
						return false;
					}
				}
			}
			catch(Exception exp)
			{
				ProcessException("更新关联文档失败", exp.Message);
				return false;
			}
		}

		/// <summary>
		/// 通过关联项类型及关联项ID打开相关文件
		/// </summary>
		/// <param name="documenttype">关联项类型</param>
		/// <param name="associatedid">关联项ID</param>
		public string OpenAssociatedFile(string documenttype, string associatedid)
		{
			try
			{
				// Same lookup as UpdateAssociatedFile. When a row is found, OpenFile writes its
				// content to the temporary directory and returns that path.
				string strSql="SELECT documentid from t_document WHERE documenttype='"+
					SqlText(documenttype) +"' and associatedid='" + SqlText(associatedid) + "'";
				Object[] oValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (oValue != null)
				{
					DOCUMENTID = oValue[0].ToString();
					return OpenFile();
				}
				else
				{
					ProcessException("打开关联文档失败", "关联文档为空！");
				}
			}
			catch(Exception exp)
			{
				ProcessException("打开关联文档失败", exp.Message);
			}

			return null;
		}

		/// <summary>
		/// 通过关联项类型及关联项ID删除相关记录
		/// </summary>
		/// <param name="documenttype">关联项类型</param>
		/// <param name="associatedid">关联项ID</param>
		public bool DeleteAssociatedFile(string documenttype, string associatedid)
		{
			try
			{
				// Every row matching the type and associated id is removed, while the lookup
				// methods act only on the first match. Success is reported even when no row
				// matched.
				string strSql="delete from t_document WHERE documenttype='"+
					SqlText(documenttype) +"' and associatedid='" + SqlText(associatedid) + "'";
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				return true;
			}
			catch(Exception exp)
			{
				ProcessException("删除关联文档失败", exp.Message);
			}

			return false;
		}

		/// <summary>
		/// 通过关联项类型及关联项ID获取关联文档名称
		/// </summary>
		/// <param name="documenttype">关联项类型</param>
		/// <param name="associatedid">关联项ID</param>
		public string GetAssociatedFileName(string documenttype, string associatedid)
		{
			try
			{
				// Returns documentname when it is non-empty and falls back to filename otherwise.
				// For example, an empty documentname with filename "cv.pdf" returns "cv.pdf".
				string strSql="SELECT filename,documentname from t_document WHERE documenttype='"+
					SqlText(documenttype) +"' and associatedid='" + SqlText(associatedid) + "'";
				Object[] oValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (oValue != null)
				{
					if (oValue[1].ToString().Length>0)
					{
						return oValue[1].ToString();
					}
					else
					{
						return oValue[0].ToString();
					}
				}
			}
			catch(Exception exp)
			{
				ProcessException("获取关联文档失败", exp.Message);
			}

			return null;
		}

		/// <summary>
		/// Copies the stream in chunks of up to 4095 bytes until Read returns 0. Only the count
		/// actually read is written each time.
		/// </summary>
		private void Copy(Stream source, Stream target)
		{
			byte[] w = new byte[4095];
			int got = source.Read(w, 0, w.Length);
			while (got > 0)
			{
				target.Write(w, 0, got);
				got = source.Read(w, 0, w.Length);
			}
		}

		/// <summary>
		/// 打开关联文件到指定目录下
		/// </summary>
		/// <param name="folderpath">目标目录</param>
		public string SaveFileTo(string folderpath)
		{
			try
			{
				if (DOCUMENTID!=null && DOCUMENTID.Length>0)
				{
					// The left join supplies employeeno, which becomes the prefix of the saved
					// file name.
					string strFieldName="select filename,sourcefile,employeeno from t_document left join t_employee on t_document.employeeid=t_employee.employeeid where documentid='"+SqlText(DOCUMENTID)+"'";

					Object[] oValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strFieldName);
					byte[] bytesValue=null;
					if (oValue!=null && oValue.Length>0)
					{
						try
						{
							// A database null converts to an empty string, so this rejects missing
							// content. A byte array's ToString is never empty.
							if (oValue[1]!=null&& oValue[1].ToString().Length>0)
							{
								bytesValue = (byte[])oValue[1];
							}
							else
							{
								ProcessException("打开关联文件失败", "关联文件不存在！");
								return null;
							}
						}
						catch(Exception exp)
						{
							ProcessException("打开关联文件失败", exp.Message);
							return null;
						}
						MemoryStream ms1 = new MemoryStream(bytesValue);

						//构造保存的文件路径
						string strFilePath = oValue[2].ToString()+"."+oValue[0].ToString();
						
						// 检查并删除重名文件
						if (File.Exists(Path.Combine(folderpath, strFilePath)))
						{
							File.Delete(Path.Combine(folderpath, strFilePath));
						}
						// 创建文件
						FileStream fs2 = System.IO.File.Create(Path.Combine(folderpath, strFilePath));
						Copy(ms1, fs2);
						// 文件关闭
						ms1.Close();
						fs2.Close();
						return Path.Combine(folderpath, strFilePath);
					}
					else
					{
						ProcessException("打开关联文件失败", "关联文件不存在！");
						return null;
					}
				}
				else
				{
					ProcessException("打开关联文件失败", "没有设定文档编号！");
					return null;
				}
			}
			catch(Exception exp)
			{
				ProcessException("打开关联文件失败", exp.Message);
				return null;
			}
		}
		/// <summary>
		/// 根据文档编号打开文档
		/// </summary>
		public string OpenFile()
		{
			try
			{
				if (DOCUMENTID!=null && DOCUMENTID.Length>0)
				{
					// Works like SaveFileTo, except the file is written under the configured
					// TempDirectory and named by filename alone, without the employee number.
					string strFieldName="select filename,sourcefile from t_document where documentid='"+SqlText(DOCUMENTID)+"'";

					Object[] oValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strFieldName);
					byte[] bytesValue=null;
					if (oValue!=null && oValue.Length>0)
					{
						try
						{
							if (oValue[1]!=null&& oValue[1].ToString().Length>0)
							{
								bytesValue = (byte[])oValue[1];
							}
							else
							{
								ProcessException("打开关联文件失败", "关联文件不存在！");
								return null;
							}
						}
						catch(Exception exp)
						{
							ProcessException("打开关联文件失败", exp.Message);
							return null;
						}
						MemoryStream ms1 = new MemoryStream(bytesValue);

						//构造保存的文件路径
						string strFilePath = oValue[0].ToString();
						
						// 检查并删除重名文件
						if (File.Exists(Path.Combine(ABusinessParams.BusinessParams.TempDirectory, strFilePath)))
						{
							File.Delete(Path.Combine(ABusinessParams.BusinessParams.TempDirectory, strFilePath));
						}
						// 创建文件
						FileStream fs2 = System.IO.File.Create(Path.Combine(ABusinessParams.BusinessParams.TempDirectory, strFilePath));
						Copy(ms1, fs2);
						// 文件关闭
						ms1.Close();
						fs2.Close();
						return Path.Combine(ABusinessParams.BusinessParams.TempDirectory, strFilePath);
					}
					else
					{
						ProcessException("打开关联文件失败", "关联文件不存在！");
						return null;
					}
				}
				else
				{
					ProcessException("打开关联文件失败", "没有设定文档编号！");
					return null;
				}
			}
			catch(Exception exp)
			{
				ProcessException("打开关联文件失败", exp.Message);
				return null;
			}
		}

		/// <summary>
		/// 打开人员图片
		/// </summary>
		public Byte[] OpenImge()
		{
			try
			{
				// Unlike OpenFile, this does not check DOCUMENTID first.
				string strFieldName="select filename,sourcefile from t_document where documentid='"+SqlText(DOCUMENTID)+"'";

				Object[] oValue = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strFieldName);
				byte[] bytesValue=null;
				if (oValue!=null && oValue.Length>0)
				{
					try
					{
						// Returns the raw stored bytes. A missing row or empty content gives null
						// without any report through ProcessException.
						if (oValue[1]!=null&& oValue[1].ToString().Length>0)
						{
							bytesValue = new byte[oValue[1].ToString().Length];
							bytesValue =(byte[])(oValue[1]);
							return bytesValue;
						}
						else
						{	
							return null;
						}
					}
					catch(Exception exp)
					{
						ProcessException("打开关联文件失败", exp.Message);
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			catch(Exception exp)
			{
				ProcessException("打开关联文件失败", exp.Message);
				return null;
			}
		}


		/// <summary>
		/// 设置人员图片
		/// </summary>
		/// <param name="imgarray"></param>
		public bool SetEmployeeImage(byte[] imgarray)
		{
			bool boolResult=false;

			// 创建保存SQL
			try
			{
				// The image bytes are passed as the @photo parameter.
				string strSQL="update t_document set sourcefile=@photo where documentid='"+SqlText(DOCUMENTID)+"'";
				IDataParameter param = DBAccessFactory.GetDBAccess(null).CreateParameter(0);
				param.ParameterName = "@photo";
				if (imgarray!=null)
				{
					param.Value = imgarray;
				}
				else
				{
					// A null array stores a database null, which clears the stored content.
					param.Value = System.DBNull.Value;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL, new IDataParameter[]{param});
						
				boolResult = true;
			}
			catch(Exception exp)
			{
				ProcessException("设置照片失败", exp.Message);
			}

			return boolResult;
		}


		/// <summary>
		/// 根据员工ID检索文档
		/// </summary>
		/// <param name="employeeid">员工ID号</param>
		/// <returns>检索到的数据库</returns>
		public DataView QueryByEmployeeID(string employeeid)
		{
			if (employeeid==null || employeeid.Length==0)
			{
				return null;
			}

			// This calls the base query, not the override above, so the result has neither the
			// organisation-level columns nor the captions set in this class.
			return base.QueryByCondition("employeeid='"+SqlText(employeeid)+"'");		
		}


		/// <summary>
		/// 设置备忘提醒
		/// </summary>
		public bool SetReminderDateAlert(string userid)
		{
			if (IDValue==null || IDValue.Length==0)
			{
				ProcessException("设置文档提醒失败", "文档编号不能为空！");
				return false;
			}

			// If this user already has a reminder for this document, true is returned without
			// adding another.
			if (this.IsReminderDateAlert(userid))
			{
				return true;
			}

			// Loads REMINDERDATE and DOCUMENTNAME, which build the reminder below.
			this.Retrieve();
			ReminderBO reminderBO = new ReminderBO();
	 
			try
			{
				// REMINDERDATE must parse as a date; otherwise the exception is reported and false
				// is returned. For example, with DefaultCommonAlertDay set to 7, the alert date is
				// seven days before the reminder date and the end date is one day after it.
				DateTime dt = DateTime.Parse(this.REMINDERDATE);
				DateTime dt1=dt.AddDays(-ABusinessParams.BusinessParams.DefaultCommonAlertDay);
				reminderBO.ALERTDATE=dt1.ToString("yyyy-MM-dd");
				reminderBO.ASSOCIATEDID=this.IDValue;
				reminderBO.DESCRIPTION="《"+this.DOCUMENTNAME+"》到期提醒";
				reminderBO.REMINDERDATE=dt.ToString("yyyy-MM-dd");
				reminderBO.REMINDERNAME="《"+this.DOCUMENTNAME+"》到期提醒";
				reminderBO.REMINDERTYPE="文档到期提醒";
				reminderBO.REPEATTYPE="不重复";
				reminderBO.ENDDATE=dt.AddDays(1).ToString("yyyy-MM-dd");
				reminderBO.USERID=userid;
				reminderBO.ISALERT="是";
				return reminderBO.Insert();
			}
			catch(Exception exp)
			{
				ProcessException("设置文档提醒失败", exp.Message);
				return false;
			}
		}

		/// <summary>
		/// 取消备忘提醒
		/// </summary>
		public bool CancelReminderDateAlert(string userid)
		{
			if (IDValue==null || IDValue.Length==0)
			{
				ProcessException("取消文档提醒失败", "文档编号不能为空！");
				return false;
			}
	 
			try
			{
				// Uses the same match as IsReminderDateAlert, so a cancel removes exactly the rows
				// that check finds.
				string strWhere = "remindertype='文档到期提醒' AND associatedid='"+SqlText(this.IDValue)+"' AND userid='"+SqlText(userid)+"'";
				string strSQL = "DELETE FROM t_reminder WHERE "+strWhere;
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				return true;
			}
			catch(Exception exp)
			{
				ProcessException("取消文档提醒失败", exp.Message);
				return false;
			}
		}

		/// <summary>
		/// 是否设置备忘提醒
		/// </summary>
		public bool IsReminderDateAlert(string userid)
		{
			if (IDValue==null || IDValue.Length==0)
			{
				ProcessException("获取文档提醒失败", "文档编号不能为空！");
				return false;
			}
			ReminderBO reminderBO = new ReminderBO();

			// A reminder is identified by its type text, the document's IDValue and the user id
			// together.
			string strWhere = "remindertype='文档到期提醒' AND associatedid='"+SqlText(this.IDValue)+"' AND userid='"+SqlText(userid)+"'";
			DataView dv = reminderBO.QueryByCondition(strWhere);
			if (dv!=null && dv.Count!=0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

	}
}
