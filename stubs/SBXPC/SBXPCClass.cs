// Stand-in for the SBXPC terminal control's coclass (SBXPCLib.SBXPCClass, behind AxSBXPCLib.AxSBXPC):
// a plain in-memory device. It connects only to an address on this machine (127.0.0.0/8 or
// localhost) and keeps what is uploaded to it (enroll data: fingerprints, password, card, time
// zone; names, privileges, punch records, messages, door state, its clock) for the run, shared by
// every SBXPCClass connected to the same address and port. People punch at it through the
// devices' file (README): when the program reads its records, the terminal takes the lines
// "<address>:<port> <enroll number> <yyyy-MM-dd> <HH:mm:ss>" addressed to it out of that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SBXPCLib
{
    public partial class SBXPCClass : _DSBXPC
    {
        class Entry { public object Data; public int Password; }
        class Record { public int EnrollNumber, VerifyMode; public DateTime Time; }
        class Device
        {
            public SortedDictionary<long, Entry> Entries = new SortedDictionary<long, Entry>();
            public Dictionary<int, string> Names = new Dictionary<int, string>();
            public Dictionary<int, int> Privileges = new Dictionary<int, int>();
            public List<Record> Records = new List<Record>();
            public Dictionary<int, int> Info = new Dictionary<int, int> { { 2, 1 }, { 8, 0 } };
            public TimeSpan ClockOffset = TimeSpan.Zero;
            public int DoorStatus = 1;
            public string Key, Message;
        }

        static readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();

        Device device;
        int lastError;
        List<KeyValuePair<long, Entry>> entryCursor = new List<KeyValuePair<long, Entry>>();
        List<Record> recordCursor = new List<Record>();

        /// <summary>
        /// A person punching at the terminal at ipAddress:port (the device must be on this
        /// machine): the record is kept until the program reads and clears it.
        /// </summary>
        public static bool Punch(string ipAddress, int port, int enrollNumber, DateTime time, int verifyMode)
        {
            Device d = Find(ipAddress, port);
            if (d == null) return false;
            lock (d) d.Records.Add(new Record { EnrollNumber = enrollNumber, VerifyMode = verifyMode, Time = time });
            return true;
        }

        /// <summary>The devices' file, shared with the zkemkeeper and BeldeVia stand-ins: one punch or swipe a line.</summary>
        static readonly string DevicesFile = Path.Combine(Path.GetTempPath(), "hr-devices.txt");

        /// <summary>Moves the punches of the devices' file that are addressed to this terminal into its records.</summary>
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
                    int enrollNumber;
                    DateTime time;
                    if (f.Length >= 4 && f[0].ToLowerInvariant().Replace("localhost", "127.0.0.1") == d.Key && int.TryParse(f[1], out enrollNumber)
                        && DateTime.TryParse(f[2] + " " + f[3], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
                        lock (d) d.Records.Add(new Record { EnrollNumber = enrollNumber, VerifyMode = 1, Time = time });
                    else rest.Add(line);
                }
                if (rest.Count < lines.Length) File.WriteAllLines(DevicesFile, rest.ToArray());
            }
        }

        static Device Find(string ipAddress, int port)
        {
            string host = (ipAddress ?? "").Trim().ToLowerInvariant();
            System.Net.IPAddress ip;
            if (host == "localhost") host = "127.0.0.1";
            else if (!System.Net.IPAddress.TryParse(host, out ip) || ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork || ip.GetAddressBytes()[0] != 127) return null;
            string key = host + ":" + port;
            lock (devices)
            {
                Device d;
                if (!devices.TryGetValue(key, out d)) devices[key] = d = new Device { Key = key };
                return d;
            }
        }

        bool Ready()
        {
            if (device == null) lastError = 3;
            return device != null;
        }

        static long EntryKey(int enrollNumber, int backupNumber) { return (long)enrollNumber * 100 + backupNumber; }

        static object Unwrap(object value)
        {
            VariantWrapper w = value as VariantWrapper;
            return w != null ? w.WrappedObject : value;
        }

        public virtual void DotNET() { }

        /// <summary>
        /// Accepts only a loopback address and ignores dwMachineNumber and dwPassWord, while the
        /// real control opens a network connection to a terminal at any address and fails on a
        /// wrong password.
        /// </summary>
        public virtual bool ConnectTcpip(int dwMachineNumber, ref string lpszIPAddress, int dwPortNumber, int dwPassWord)
        {
            device = Find(lpszIPAddress, dwPortNumber);
            lastError = device == null ? 3 : 0;
            return device != null;
        }

        /// <summary>The stand-in is reached over the network only; there is no device on a serial port.</summary>
        public virtual bool ConnectSerial(int dwMachineNumber, int dwCommPort, int dwBaudRate)
        {
            device = null;
            lastError = 3;
            return false;
        }

        public virtual void Disconnect() { device = null; }

        /// <summary>
        /// bFlag is ignored, so the device is never disabled, where the real terminal stops taking
        /// punches while disabled.
        /// </summary>
        public virtual bool EnableDevice(int dwMachineNumber, int bFlag) { return Ready(); }

        /// <summary>
        /// Only this object loses its link; the in-memory device and its data stay for the next
        /// connection, unlike the real terminal, which switches off.
        /// </summary>
        public virtual bool PowerOffDevice(int dwMachineNumber) { bool ok = Ready(); device = null; return ok; }

        public virtual bool GetSerialNumber(int dwMachineNumber, ref string lpszSerialNumber)
        {
            if (!Ready()) return false;
            lpszSerialNumber = "STANDIN-" + device.Key;
            return true;
        }

        public virtual bool GetProductCode(int dwMachineNumber, ref string lpszProductCode)
        {
            if (!Ready()) return false;
            lpszProductCode = "STANDIN";
            return true;
        }

        public virtual bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwDayOfWeek)
        {
            if (!Ready()) return false;
            DateTime now = DateTime.Now + device.ClockOffset;
            dwYear = now.Year; dwMonth = now.Month; dwDay = now.Day; dwHour = now.Hour; dwMinute = now.Minute; dwSecond = now.Second;
            dwDayOfWeek = (int)now.DayOfWeek;
            return true;
        }

        /// <summary>Sets the terminal's clock to this computer's time.</summary>
        public virtual bool SetDeviceTime(int dwMachineNumber)
        {
            if (!Ready()) return false;
            device.ClockOffset = TimeSpan.Zero;
            return true;
        }

        /// <summary>
        /// Indexes never set read 0, except 2 and 8, which start at 1 and 0; the real control reads
        /// the terminal's own settings instead.
        /// </summary>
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

        int CountEntries(Predicate<int> backup)
        {
            int n = 0;
            foreach (long k in device.Entries.Keys) if (backup((int)(k % 100))) n++;
            return n;
        }

        /// <summary>1 administrators, 2 users, 3 fingerprints, 4 passwords, 5 management records,
        /// 6 punch records, 7 cards.</summary>
        public virtual bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
        {
            if (!Ready()) return false;
            List<int> users = new List<int>();
            foreach (long k in device.Entries.Keys) if (k % 100 <= 11 && !users.Contains((int)(k / 100))) users.Add((int)(k / 100));
            switch (dwStatus)
            {
                case 1: dwValue = 0; foreach (int p in device.Privileges.Values) if (p != 0) dwValue++; break;
                case 2: dwValue = users.Count; break;
                case 3: dwValue = CountEntries(b => b < 10); break;
                case 4: dwValue = CountEntries(b => b == 10); break;
                // Management records are never kept in this stub, so their count is always 0.
                case 5: dwValue = 0; break;
                case 6: TakePunches(device); dwValue = device.Records.Count; break;
                case 7: dwValue = CountEntries(b => b == 11); break;
                default: return false;
            }
            return true;
        }

        public virtual bool ClearKeeperData(int dwMachineNumber)
        {
            if (!Ready()) return false;
            device.Entries.Clear(); device.Names.Clear(); device.Privileges.Clear(); device.Records.Clear();
            return true;
        }

        // Enroll data: backup number 0-9 a fingerprint, 10 the password, 11 the card, 14 the time
        // zones; deleting 12 removes the user, 13 every fingerprint.
        public virtual bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref object dwEnrollData, int dwPassWord)
        {
            if (!Ready()) return false;
            device.Entries[EntryKey(dwEnrollNumber, dwBackupNumber)] = new Entry { Data = Unwrap(dwEnrollData), Password = dwPassWord };
            if (dwBackupNumber <= 11) device.Privileges[dwEnrollNumber] = dwMachinePrivilege;
            return true;
        }

        public virtual bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref object dwEnrollData, ref int dwPassWord)
        {
            Entry e;
            if (!Ready() || !device.Entries.TryGetValue(EntryKey(dwEnrollNumber, dwBackupNumber), out e)) return false;
            int p;
            dwMachinePrivilege = device.Privileges.TryGetValue(dwEnrollNumber, out p) ? p : 0;
            dwEnrollData = e.Data;
            dwPassWord = e.Password;
            return true;
        }

        public virtual bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            if (!Ready()) return false;
            if (dwBackupNumber != 12 && dwBackupNumber != 13) return device.Entries.Remove(EntryKey(dwEnrollNumber, dwBackupNumber));
            bool found = false;
            for (int b = 0; b < 100; b++)
                if (b < 10 || dwBackupNumber == 12) found |= device.Entries.Remove(EntryKey(dwEnrollNumber, b));
            if (dwBackupNumber == 12)
            {
                device.Names.Remove(dwEnrollNumber);
                device.Privileges.Remove(dwEnrollNumber);
            }
            return found;
        }

        public virtual bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege)
        {
            if (!Ready() || !device.Privileges.ContainsKey(dwEnrollNumber)) return false;
            device.Privileges[dwEnrollNumber] = dwMachinePrivilege;
            return true;
        }

        public virtual bool ReadAllUserID(int dwMachineNumber)
        {
            if (!Ready()) return false;
            entryCursor = new List<KeyValuePair<long, Entry>>();
            foreach (KeyValuePair<long, Entry> kv in device.Entries) if (kv.Key % 100 <= 11) entryCursor.Add(kv);
            return true;
        }

        /// <summary>One enroll entry (user and backup number) per call.</summary>
        public virtual bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable)
        {
            if (entryCursor.Count == 0) return false;
            long key = entryCursor[0].Key;
            entryCursor.RemoveAt(0);
            int p;
            dwEnrollNumber = (int)(key / 100);
            dwBackupNumber = (int)(key % 100);
            dwMachinePrivilege = device != null && device.Privileges.TryGetValue(dwEnrollNumber, out p) ? p : 0;
            // Every entry is reported enabled, and dwEMachineNumber is left as given.
            dwEnable = 1;
            return true;
        }

        public virtual bool GetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            string name;
            if (!Ready() || !device.Names.TryGetValue(dwEnrollNumber, out name)) return false;
            lpszUserName = name;
            return true;
        }

        public virtual bool SetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            if (!Ready()) return false;
            device.Names[dwEnrollNumber] = lpszUserName;
            return true;
        }

        // Punch records
        bool ReadRecords()
        {
            if (!Ready()) return false;
            TakePunches(device);
            lock (device) recordCursor = new List<Record>(device.Records);
            return true;
        }

        bool NextRecord(ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if (recordCursor.Count == 0) return false;
            Record r = recordCursor[0];
            recordCursor.RemoveAt(0);
            dwEnrollNumber = r.EnrollNumber; dwVerifyMode = r.VerifyMode;
            dwYear = r.Time.Year; dwMonth = r.Time.Month; dwDay = r.Time.Day; dwHour = r.Time.Hour; dwMinute = r.Time.Minute; dwSecond = r.Time.Second;
            return true;
        }

        /// <summary>
        /// Both reads give every stored record, read before or not, where on the real control
        /// ReadGeneralLogData gives only the records not yet read.
        /// </summary>
        public virtual bool ReadGeneralLogData(int dwMachineNumber) { return ReadRecords(); }

        public virtual bool ReadAllGLogData(int dwMachineNumber) { return ReadRecords(); }

        public virtual bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            // dwTMachineNumber and dwEMachineNumber are left as given.
            return NextRecord(ref dwEnrollNumber, ref dwVerifyMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        public virtual bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            return NextRecord(ref dwEnrollNumber, ref dwVerifyMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        public virtual bool EmptyGeneralLogData(int dwMachineNumber)
        {
            if (!Ready()) return false;
            lock (device) device.Records.Clear();
            return true;
        }

        // Message and door
        public virtual bool SetCompanyName(int dwMachineNumber, int vKind, ref object dwCompanyName)
        {
            if (!Ready()) return false;
            device.Message = Convert.ToString(Unwrap(dwCompanyName));
            return true;
        }

        public virtual bool GetDoorStatus(int dwMachineNumber, ref int dwValue)
        {
            if (!Ready()) return false;
            dwValue = device.DoorStatus;
            return true;
        }

        public virtual bool SetDoorStatus(int dwMachineNumber, int dwValue)
        {
            if (!Ready()) return false;
            device.DoorStatus = dwValue;
            return true;
        }
    }
}
