/*
 * Static helpers that create the raw record table, the server employee table and the getnewid
 * procedure. Each statement uses IF NOT EXISTS, so calling a helper again leaves an existing
 * object as it is.
 */
using System;
using etier.business;
using etier.db;

namespace att.tools.common
{
	/// <summary>
	/// 采集工具启动时建立它要用的表和过程（已存在则不动）：原始打卡记录表 t_attrawrecord、
	/// 服务器员工编号表 t_serveremployee、取新编号过程 getnewid（按 s_idgenerator 取下一个编号）。
	/// Written from AttRetrieveForm's calls.
	/// </summary>
	public class CreateTable
	{
		public static void CreateAttrawrecordTable()
		{
			Exec("CREATE TABLE IF NOT EXISTS t_attrawrecord (attrawrecordid int NOT NULL, attmachineid varchar(255) NULL, cardno varchar(255) NULL, checkdate varchar(255) NULL, checktime varchar(255) NULL, checktype varchar(255) NULL, description text NULL, PRIMARY KEY (attrawrecordid))");
		}

		public static void CreateServerEmployeeIdTable()
		{
			Exec("CREATE TABLE IF NOT EXISTS t_serveremployee (serveremployeeid varchar(255) NOT NULL, employeeno varchar(255) NULL, PRIMARY KEY (serveremployeeid))");
		}

		public static void CreateGetNewIdProcedure()
		{
			// getnewid reads shortname, length and currentcount for the table from s_idgenerator,
			// stores currentcount + 1, and returns the old count with the prefix. For example,
			// 'E', length 4 and count 7 yield 'E0007' and leave 8 stored. With a null or zero
			// length the count is not padded.
			Exec("CREATE PROCEDURE IF NOT EXISTS getnewid(IN p_tablename varchar(255), OUT p_newid varchar(255)) "
				+ "BEGIN "
				+ "DECLARE v_shortname varchar(255); DECLARE v_length int; DECLARE v_count int; "
				+ "SELECT shortname, length, currentcount INTO v_shortname, v_length, v_count FROM s_idgenerator WHERE tablename = p_tablename; "
				+ "UPDATE s_idgenerator SET currentcount = v_count + 1 WHERE tablename = p_tablename; "
				+ "SET p_newid = concat(ifnull(v_shortname, ''), if(ifnull(v_length, 0) > 0, lpad(v_count, v_length, '0'), cast(v_count as char))); "
				+ "END");
		}

		/// <summary>
		/// Any exception is only logged and swallowed, so callers cannot tell whether a create
		/// failed.
		/// </summary>
		private static void Exec(string sql)
		{
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
			}
			catch (Exception e)
			{
				Log.AddLog(e.Message);
			}
		}
	}
}
