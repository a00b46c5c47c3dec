/*
 * Handles attendance machines. Query results come back sorted by machine name. Vefify checks a
 * registration code by decrypting it with DES and comparing the text to the machine's serial
 * number.
 */
using System;
using System.Data;

namespace att.business.bo
{
	/// <summary>
	/// 考勤机操作的业务实现类
	/// </summary>
	public class AttMachineBO : att.business.bo.DefaultAttMachineBO, att.business.bi.AttMachineBI
	{
		public AttMachineBO()
		{
		}
		/// <summary>
		/// 根据查询条件检索数据
		/// </summary>
		/// <param name="strWhere"> 查询条件</param>
		/// <returns>根据查询条件返回的数据集,如果操作失败或者没有数据返回null.</returns>
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			DataView dv = base.QueryByCondition(strWhere);
			if(dv!=null)
			{
				// Only the view is sorted; the row order of the underlying table is unchanged. A
				// null result from the base query is passed through unchanged.
				dv.Sort="machinename";
			}
			return dv;
		}
		#region 验证考勤机ID
		public bool Vefify(string serialno,string regno)
		{
			// If either value is missing, verification fails before any decoding is tried.
			if((serialno==null)||(serialno.Length==0)||(regno==null)||(regno.Length==0)) return false;
			else
			{
				// Decode returns null for any input it can't process, and null never equals a
				// non-empty serial, so malformed codes fail.
				if(this.Decode(regno)==serialno)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		private string Decode(string userLicense)
		{
			try
			{
				// The key and IV are fixed, so a given code always decodes to the same text.
				byte[] rgbKey= {0,0,0,0,0,0,0,0};
				byte[] rgbIV= {0,0,0,0,0,0,0,0};
				byte[] inputByteArray;
				try
				{
					// Input that is not valid Base64 returns null here and never reaches the
					// decryptor.
					inputByteArray=Convert.FromBase64String(userLicense);
				}
				catch(Exception)
				{
					return null;
				}
				System.Security.Cryptography.DESCryptoServiceProvider des=new System.Security.Cryptography.DESCryptoServiceProvider();
				System.IO.MemoryStream ms=new System.IO.MemoryStream(inputByteArray);
				System.Security.Cryptography.CryptoStream cs=new System.Security.Cryptography.CryptoStream
					(ms, des.CreateDecryptor(rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Read);
				System.IO.StreamReader sr=new System.IO.StreamReader(cs);
				// The decrypted bytes are read as text. A padding error from a wrong code is
				// caught by the outer catch, which also returns null.
				return sr.ReadToEnd();
			}
			catch
			{
				return null;
			}
		}
		#endregion
	}
}
