/*
 * Checks a machine's registration number against its serial number: the registration number is
 * Base64-decoded, DES-decrypted with a fixed key and IV, and the resulting text must equal the
 * serial number exactly.
 */
namespace att.business.bo
{
	using System;
    using System.IO;
    using System.Security.Cryptography;
	using att.business.bi;
    using etier.db;
	/// <summary>
	/// ConsumeMachine 的摘要说明。
	/// </summary>
	public class ConsumeMachineBO:DefaultConsumeMachineBO,ConsumeMachineBI
	{
		#region 新增方法
        /// <summary>
        /// Null or empty input on either side gives false, and a failed decode gives null, which
        /// never equals a non-empty serialno.
        /// </summary>
        public bool Vefify(string serialno,string regno)
        {
            if(serialno==null||serialno.Length==0||regno==null||regno.Length==0)
                return false;
            if((this.Decode(regno))==serialno)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Any failure, such as bad Base64 or ciphertext that does not decrypt with valid padding,
        /// yields null instead of an exception.
        /// </summary>
        private string Decode(string userLicense)
        {
            try
            {
                byte[] key={1,2,3,4,5,6,7,8};
                byte[] iv={1,2,3,4,5,6,7,8};
                byte[] inputByte;
                try
                {
                    inputByte = Convert.FromBase64String(userLicense);
                }
                catch(Exception)
                {
                    return null;
                }
                DESCryptoServiceProvider des=new DESCryptoServiceProvider();
                MemoryStream ms=new MemoryStream(inputByte);
                CryptoStream cs=new CryptoStream(ms,des.CreateDecryptor(key,iv),CryptoStreamMode.Read);
                StreamReader sr=new StreamReader(cs);
                // The decrypted bytes are read as text with StreamReader's default UTF-8 decoding.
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
