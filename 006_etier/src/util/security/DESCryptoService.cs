using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace etier.util.security
{
	/// <summary>
	/// 有关到DES加密算法操作的帮助类。
	/// 从Visual Studio .NET MSDN拷贝。
	/// </summary>
	public class DESCryptoService
	{
		public static void EncryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			FileStream fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
			FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			// DES needs an 8-byte key, so sKey must be exactly 8 ASCII characters. The same bytes
			// also serve as the IV.
			DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
			ICryptoTransform desencrypt = DES.CreateEncryptor();
			CryptoStream cryptostream = new CryptoStream(fsEncrypted, desencrypt, CryptoStreamMode.Write);
			// The whole input file is read into one buffer.
			byte[] bytearrayinput = new byte[fsInput.Length];
			fsInput.Read(bytearrayinput, 0, bytearrayinput.Length);
			cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
			// Closing the crypto stream writes the final padded block, which must happen before
			// the output is complete.
			cryptostream.Close();
			fsInput.Close();
			fsEncrypted.Close();
		}

		public static void DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			//A 64 bit key and IV is required for this provider.
			//Set secret key For DES algorithm.
			DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			//Set initialization vector.
			DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey); 

			//Create a file stream to read the encrypted file back.
			FileStream fsread = new FileStream(sInputFilename,FileMode.Open,FileAccess.Read);
			//Create a DES decryptor from the DES instance.
			ICryptoTransform desdecrypt = DES.CreateDecryptor();
			//Create crypto stream set to read and do a 
			//DES decryption transform on incoming bytes.
			CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);
			//Write the contents of the decrypted file.
			StreamWriter fsDecrypted = new StreamWriter(sOutputFilename);
			// Plaintext is read back as text, so this suits only text files; the output is written
			// through StreamWriter's default encoding.
			StreamReader srDecr = new StreamReader(cryptostreamDecr);
			fsDecrypted.Write(srDecr.ReadToEnd());
			fsDecrypted.Flush();
			fsDecrypted.Close();
			srDecr.Close();
			fsread.Close();
		}

		public static string Decode(string userLicense)
		{
			try
			{
				//转换成基数为64的数字
				byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
				byte[] iv = { 1, 2, 3, 4, 5, 6, 7, 8 };
				byte[] inputByteArray;
				try
				{
					// Input that is not Base64 returns null, and any decryption failure below also
					// returns null.
					inputByteArray = Convert.FromBase64String(userLicense);
				}
				catch
				{
					return null;
				}
				DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
				MemoryStream ms = new MemoryStream(inputByteArray);
				CryptoStream cs = new CryptoStream(ms,DES.CreateDecryptor(key,iv),CryptoStreamMode.Read);

				StreamReader sr = new StreamReader(cs);

				return sr.ReadToEnd();
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Encrypts the text with the fixed key and IV and returns Base64. Decode reverses it with
		/// the same bytes.
		/// </summary>
		public static string Encode(string strInfo)
		{
			byte [] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
			byte [] iv = { 1, 2, 3, 4, 5, 6, 7, 8 };
			//转换成基数为64的数字
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			MemoryStream ms = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms,DES.CreateEncryptor(key,iv),CryptoStreamMode.Write);

			StreamWriter sw = new StreamWriter(cs);
			sw.Write(strInfo);
			sw.Flush();
			// The writer is flushed first so all text reaches the cipher before the padding block
			// is written.
			cs.FlushFinalBlock();
			sw.Flush();
			// GetBuffer can be longer than the data, so only ms.Length bytes are encoded.
			return Convert.ToBase64String(ms.GetBuffer(),0,(int)ms.Length);
		}
	}

	public class HardwareInfo
	{
		public HardwareInfo()
		{
		}

	}
}
