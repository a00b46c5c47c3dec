// Stand-in for the zkemkeeper SDK's CZKEM coclass (a ZK time clock): a plain in-memory device.
// It connects only to an address on this machine (127.0.0.0/8 or localhost) and keeps what is
// uploaded to it (users, cards, fingerprint/face templates, messages, punch records, its clock)
// for the run, shared by every CZKEM connected to the same address and port. People punch at it
// through the devices' file (README): when the program reads its records, the clock takes the lines
// "<address>:<port> <enroll number> <yyyy-MM-dd> <HH:mm:ss>" addressed to it out of that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace zkemkeeper
{
	public partial class CZKEM : IZKEM
	{
		class User { public string EnrollNumber, Name, Password, Card = ""; public int Privilege; public bool Enabled; }
		class Record { public string EnrollNumber; public int VerifyMode, InOutMode, WorkCode; public DateTime Time; }
		class Sms { public int Tag, ValidMinutes; public string StartTime, Content; }
		class Device
		{
			public List<User> Users = new List<User>();
			public Dictionary<string, string> Templates = new Dictionary<string, string>();
			public List<Record> Records = new List<Record>();
			public Dictionary<int, Sms> Messages = new Dictionary<int, Sms>();
			public Dictionary<string, int> UserMessages = new Dictionary<string, int>();
			public Dictionary<int, int> Info = new Dictionary<int, int> { { 2, 1 }, { 8, 0 } };
			public TimeSpan ClockOffset = TimeSpan.Zero;
			public string Key, IPAddress;
		}

		static readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();

		Device device;
		int lastError;
		string pendingCard = "";
		string lastCard = "";
		List<User> userCursor = new List<User>();
		List<Record> recordCursor = new List<Record>();

		/// <summary>
		/// A person punching at the clock at ipAddress:port (the device must be on this machine):
		/// the record is kept until the program reads and clears it.
		/// </summary>
		public static bool Punch(string ipAddress, int port, string enrollNumber, DateTime time, int verifyMode)
		{
			Device d = Find(ipAddress, port);
			if (d == null) return false;
			lock (d) d.Records.Add(new Record { EnrollNumber = enrollNumber, VerifyMode = verifyMode, InOutMode = 0, Time = time });
			return true;
		}

		/// <summary>The devices' file, shared with the SBXPC and BeldeVia stand-ins: one punch or swipe a line.</summary>
		static readonly string DevicesFile = Path.Combine(Path.GetTempPath(), "hr-devices.txt");

		/// <summary>Moves the punches of the devices' file that are addressed to this clock into its records.</summary>
		static void TakePunches(Device d)
		{
			lock (devices)
			{
				if (!File.Exists(DevicesFile)) return;
				string[] lines = File.ReadAllLines(DevicesFile);
				List<string> rest = new List<string>();
				foreach (string line in lines)
				{
					string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
					DateTime time;
					if (f.Length >= 4 && f[0].ToLowerInvariant().Replace("localhost", "127.0.0.1") == d.Key
						&& DateTime.TryParse(f[2] + " " + f[3], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
						lock (d) d.Records.Add(new Record { EnrollNumber = f[1], VerifyMode = 1, Time = time });
					else rest.Add(line);
				}
				if (rest.Count < lines.Length) File.WriteAllLines(DevicesFile, rest.ToArray());
			}
		}

		static Device Find(string ipAddress, int port)
		{
			string host = (ipAddress ?? "").Trim().ToLowerInvariant();
			IPAddress ip;
			if (host == "localhost") host = "127.0.0.1";
			else if (!System.Net.IPAddress.TryParse(host, out ip) || ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork || ip.GetAddressBytes()[0] != 127) return null;
			string key = host + ":" + port;
			lock (devices)
			{
				Device d;
				if (!devices.TryGetValue(key, out d)) devices[key] = d = new Device { Key = key, IPAddress = host };
				return d;
			}
		}

		bool Ready()
		{
			if (device == null) lastError = -7;
			return device != null;
		}

		User FindUser(string enrollNumber)
		{
			return device.Users.Find(u => u.EnrollNumber == enrollNumber);
		}

		static string TemplateKey(string enrollNumber, int index) { return enrollNumber + "/" + index; }

		public virtual bool Connect_Net(string iPAdd, int port)
		{
			device = Find(iPAdd, port);
			lastError = device == null ? -7 : 0;
			return device != null;
		}

		/// <summary>The stand-in is reached over the network only; there is no device on a serial port.</summary>
		public virtual bool Connect_Com(int comPort, int machineNumber, int baudRate)
		{
			device = null;
			lastError = -7;
			return false;
		}

		/// <summary>The key the next connection presents: the stand-in clocks are set with no key, so any key connects.</summary>
		public virtual bool SetCommPassword(int commKey) { return true; }

		public virtual void Disconnect() { device = null; }

		public virtual void GetLastError(ref int dwErrorCode) { dwErrorCode = lastError; }

		/// <summary>
		/// EnableDevice only checks the connection and ignores bFlag, while the SDK's call locks or
		/// unlocks the clock's own keypad and verification.
		/// </summary>
		public virtual bool EnableDevice(int dwMachineNumber, bool bFlag) { return Ready(); }

		public virtual bool RefreshData(int dwMachineNumber) { return Ready(); }

		/// <summary>
		/// Only checks the connection, because templates are read straight from the stored table
		/// here. The SDK's ReadAllTemplate first loads them into its buffer.
		/// </summary>
		public virtual bool ReadAllTemplate(int dwMachineNumber) { return Ready(); }

		public virtual bool RestartDevice(int dwMachineNumber) { bool ok = Ready(); device = null; return ok; }

		public virtual bool PowerOffDevice(int dwMachineNumber) { bool ok = Ready(); device = null; return ok; }

		public virtual bool GetSerialNumber(int dwMachineNumber, out string dwSerialNumber)
		{
			// A fixed text built from the address and port, where the SDK reads the clock's own
			// serial number.
			dwSerialNumber = Ready() ? "STANDIN-" + device.Key : null;
			return device != null;
		}

		public virtual bool GetProductCode(int dwMachineNumber, out string lpszProductCode)
		{
			lpszProductCode = Ready() ? "STANDIN" : null;
			return device != null;
		}

		public virtual bool GetSysOption(int dwMachineNumber, string option, out string value)
		{
			value = null;
			if (!Ready()) return false;
			// Only these two options give a value here. The SDK asks the clock for any option
			// name.
			if (option == "~ZKFPVersion") value = "10";
			else if (option == "FaceFunOn") value = "1";
			return value != null;
		}

		public virtual bool SetDeviceIP(int dwMachineNumber, string iPAddr)
		{
			if (!Ready()) return false;
			// Only the stored address changes, and the device stays keyed by the address and port
			// it was found under. The SDK's call sets a new network address on the clock.
			device.IPAddress = iPAddr;
			return true;
		}

		public virtual bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
		{
			if (!Ready()) return false;
			DateTime now = DateTime.Now + device.ClockOffset;
			dwYear = now.Year; dwMonth = now.Month; dwDay = now.Day; dwHour = now.Hour; dwMinute = now.Minute; dwSecond = now.Second;
			return true;
		}

		public virtual bool SetDeviceTime2(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond)
		{
			if (!Ready()) return false;
			device.ClockOffset = new DateTime(dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond) - DateTime.Now;
			return true;
		}

		public virtual bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
		{
			if (!Ready()) return false;
			int v;
			dwValue = device.Info.TryGetValue(dwInfo, out v) ? v : 0;
			return true;
		}

		public virtual bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue)
		{
			if (!Ready()) return false;
			device.Info[dwInfo] = dwValue;
			return true;
		}

		/// <summary>1 administrators, 2 users, 3 fingerprints, 4 passwords, 5 management records,
		/// 6 punch records, 7 to 9 fingerprint, user and record capacity.</summary>
		public virtual bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
		{
			if (!Ready()) return false;
			int fingers = 0;
			foreach (string k in device.Templates.Keys) if (int.Parse(k.Substring(k.IndexOf('/') + 1)) < 10) fingers++;
			switch (dwStatus)
			{
				case 1: dwValue = device.Users.FindAll(u => u.Privilege == 3).Count; break;
				case 2: dwValue = device.Users.Count; break;
				case 3: dwValue = fingers; break;
				case 4: dwValue = device.Users.FindAll(u => !string.IsNullOrEmpty(u.Password)).Count; break;
				// Management records are always 0 here, and the capacities for 7 to 9 are fixed
				// numbers. The SDK reports the clock's own counts and capacities.
				case 5: dwValue = 0; break;
				case 6: TakePunches(device); dwValue = device.Records.Count; break;
				case 7: dwValue = 8000; break;
				case 8: dwValue = 10000; break;
				case 9: dwValue = 100000; break;
				default: return false;
			}
			return true;
		}

		public virtual bool ClearKeeperData(int dwMachineNumber)
		{
			if (!Ready()) return false;
			device.Users.Clear(); device.Templates.Clear(); device.Records.Clear(); device.Messages.Clear(); device.UserMessages.Clear();
			return true;
		}

		public virtual bool ClearAdministrators(int dwMachineNumber)
		{
			if (!Ready()) return false;
			foreach (User u in device.Users) if (u.Privilege == 3) u.Privilege = 0;
			return true;
		}

		// Punch records
		public virtual bool ReadGeneralLogData(int dwMachineNumber)
		{
			if (!Ready()) return false;
			TakePunches(device);
			lock (device) recordCursor = new List<Record>(device.Records);
			return true;
		}

		Record NextRecord()
		{
			if (recordCursor.Count == 0) return null;
			Record r = recordCursor[0];
			recordCursor.RemoveAt(0);
			return r;
		}

		public virtual bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
		{
			Record r = NextRecord();
			dwEnrollNumber = r == null ? null : r.EnrollNumber;
			dwVerifyMode = r == null ? 0 : r.VerifyMode; dwInOutMode = r == null ? 0 : r.InOutMode;
			DateTime t = r == null ? DateTime.MinValue : r.Time;
			dwYear = t.Year; dwMonth = t.Month; dwDay = t.Day; dwHour = t.Hour; dwMinute = t.Minute; dwSecond = t.Second;
			if (r != null) dwWorkCode = r.WorkCode;
			return r != null;
		}

		public virtual bool GetGeneralLogDataStr(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref string timeStr)
		{
			Record r = NextRecord();
			while (r != null && !int.TryParse(r.EnrollNumber, out dwEnrollNumber)) r = NextRecord();
			if (r == null) return false;
			dwVerifyMode = r.VerifyMode; dwInOutMode = r.InOutMode;
			timeStr = r.Time.ToString("yyyy-MM-dd HH:mm:ss");
			return true;
		}

		public virtual bool ClearGLog(int dwMachineNumber)
		{
			if (!Ready()) return false;
			lock (device) device.Records.Clear();
			return true;
		}

		// Users and cards
		public virtual bool ReadAllUserID(int dwMachineNumber)
		{
			if (!Ready()) return false;
			userCursor = new List<User>(device.Users);
			return true;
		}

		User NextUser()
		{
			if (userCursor.Count == 0) return null;
			User u = userCursor[0];
			userCursor.RemoveAt(0);
			lastCard = u.Card;
			return u;
		}

		public virtual bool SSR_GetAllUserInfo(int dwMachineNumber, out string dwEnrollNumber, out string name, out string password, out int privilege, out bool enabled)
		{
			User u = NextUser();
			dwEnrollNumber = u == null ? null : u.EnrollNumber; name = u == null ? null : u.Name; password = u == null ? null : u.Password;
			privilege = u == null ? 0 : u.Privilege; enabled = u != null && u.Enabled;
			return u != null;
		}

		public virtual bool GetAllUserInfo(int dwMachineNumber, ref int dwEnrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
		{
			User u = NextUser();
			while (u != null && !int.TryParse(u.EnrollNumber, out dwEnrollNumber)) u = NextUser();
			if (u == null) return false;
			name = u.Name; password = u.Password; privilege = u.Privilege; enabled = u.Enabled;
			return true;
		}

		/// <summary>One user by enroll number; like the user cursor it leaves the user's card for GetStrCardNumber.</summary>
		public virtual bool SSR_GetUserInfo(int dwMachineNumber, string dwEnrollNumber, out string name, out string password, out int privilege, out bool enabled)
		{
			User u = Ready() ? FindUser(dwEnrollNumber) : null;
			name = u == null ? null : u.Name; password = u == null ? null : u.Password;
			privilege = u == null ? 0 : u.Privilege; enabled = u != null && u.Enabled;
			if (u != null) lastCard = u.Card;
			return u != null;
		}

		public virtual bool GetStrCardNumber(out string aCardNumber)
		{
			aCardNumber = lastCard;
			return true;
		}

		public virtual int get_CardNumber(int index)
		{
			long card;
			return long.TryParse(lastCard, out card) ? unchecked((int)card) : 0;
		}

		public virtual bool SetStrCardNumber(string aCardNumber)
		{
			pendingCard = aCardNumber ?? "";
			return true;
		}

		public virtual bool SSR_SetUserInfo(int dwMachineNumber, string dwEnrollNumber, string name, string password, int privilege, bool enabled)
		{
			if (!Ready() || string.IsNullOrEmpty(dwEnrollNumber)) return false;
			User u = FindUser(dwEnrollNumber);
			if (u == null) device.Users.Add(u = new User { EnrollNumber = dwEnrollNumber });
			u.Name = name; u.Password = password; u.Privilege = privilege; u.Enabled = enabled; u.Card = pendingCard;
			return true;
		}

		public virtual bool SetUserInfo(int dwMachineNumber, int dwEnrollNumber, string name, string password, int privilege, bool enabled)
		{
			return SSR_SetUserInfo(dwMachineNumber, dwEnrollNumber.ToString(), name, password, privilege, enabled);
		}

		/// <summary>Backup number 0-9 a fingerprint, 10 the password, 11 every fingerprint,
		/// 12 the user with all its data; other numbers a template kept under that index.</summary>
		public virtual bool SSR_DeleteEnrollData(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber)
		{
			if (!Ready()) return false;
			User u = FindUser(dwEnrollNumber);
			if (dwBackupNumber == 10)
			{
				if (u == null) return false;
				u.Password = "";
				return true;
			}
			if (dwBackupNumber == 11 || dwBackupNumber == 12)
			{
				bool found = false;
				for (int i = 0; i < 10; i++) found |= device.Templates.Remove(TemplateKey(dwEnrollNumber, i));
				if (dwBackupNumber == 11) return found;
				device.Templates.Remove(TemplateKey(dwEnrollNumber, 50));
				device.UserMessages.Remove(dwEnrollNumber);
				return device.Users.Remove(u);
			}
			return device.Templates.Remove(TemplateKey(dwEnrollNumber, dwBackupNumber));
		}

		public virtual bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
		{
			return SSR_DeleteEnrollData(dwMachineNumber, dwEnrollNumber.ToString(), dwBackupNumber);
		}

		// Fingerprint and face templates
		bool SetTemplate(string enrollNumber, int index, string tmpData)
		{
			if (!Ready() || string.IsNullOrEmpty(tmpData)) return false;
			device.Templates[TemplateKey(enrollNumber, index)] = tmpData;
			return true;
		}

		bool GetTemplate(string enrollNumber, int index, out string tmpData)
		{
			tmpData = null;
			return Ready() && device.Templates.TryGetValue(TemplateKey(enrollNumber, index), out tmpData);
		}

		public virtual bool SSR_SetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, string tmpData) { return SetTemplate(dwEnrollNumber, dwFingerIndex, tmpData); }

		public virtual bool SetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int flag, string tmpData) { return SetTemplate(dwEnrollNumber, dwFingerIndex, tmpData); }

		public virtual bool SetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, string tmpData) { return SetTemplate(dwEnrollNumber.ToString(), dwFingerIndex, tmpData); }

		public virtual bool SetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, string tmpData, int tmpLength) { return SetTemplate(dwEnrollNumber, dwFaceIndex, tmpData); }

		public virtual bool SSR_GetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out string tmpData, out int tmpLength)
		{
			bool ok = GetTemplate(dwEnrollNumber, dwFingerIndex, out tmpData);
			tmpLength = ok ? tmpData.Length : 0;
			return ok;
		}

		public virtual bool GetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int flag, out string tmpData, out int tmpLength)
		{
			bool ok = GetTemplate(dwEnrollNumber, dwFingerIndex, out tmpData);
			flag = ok ? 1 : 0;
			tmpLength = ok ? tmpData.Length : 0;
			return ok;
		}

		public virtual bool GetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref string tmpData, ref int tmpLength)
		{
			string s;
			if (!GetTemplate(dwEnrollNumber.ToString(), dwFingerIndex, out s)) return false;
			tmpData = s; tmpLength = s.Length;
			return true;
		}

		public virtual bool GetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref string tmpData, ref int tmpLength)
		{
			string s;
			if (!GetTemplate(dwEnrollNumber, dwFaceIndex, out s)) return false;
			tmpData = s; tmpLength = s.Length;
			return true;
		}

		// Short messages
		public virtual bool SetSMS(int dwMachineNumber, int iD, int tag, int validMinutes, string startTime, string content)
		{
			if (!Ready()) return false;
			device.Messages[iD] = new Sms { Tag = tag, ValidMinutes = validMinutes, StartTime = startTime, Content = content };
			return true;
		}

		public virtual bool GetSMS(int dwMachineNumber, int iD, ref int tag, ref int validMinutes, ref string startTime, ref string content)
		{
			Sms m;
			if (!Ready() || !device.Messages.TryGetValue(iD, out m)) return false;
			tag = m.Tag; validMinutes = m.ValidMinutes; startTime = m.StartTime; content = m.Content;
			return true;
		}

		public virtual bool DeleteSMS(int dwMachineNumber, int iD) { return Ready() && device.Messages.Remove(iD); }

		public virtual bool ClearSMS(int dwMachineNumber)
		{
			if (!Ready()) return false;
			device.Messages.Clear();
			return true;
		}

		public virtual bool SSR_SetUserSMS(int dwMachineNumber, string dwEnrollNumber, int sMSID)
		{
			if (!Ready() || !device.Messages.ContainsKey(sMSID)) return false;
			device.UserMessages[dwEnrollNumber] = sMSID;
			return true;
		}

		public virtual bool SetUserSMS(int dwMachineNumber, int dwEnrollNumber, int sMSID) { return SSR_SetUserSMS(dwMachineNumber, dwEnrollNumber.ToString(), sMSID); }

		public virtual bool ClearUserSMS(int dwMachineNumber)
		{
			if (!Ready()) return false;
			device.UserMessages.Clear();
			return true;
		}
	}
}
