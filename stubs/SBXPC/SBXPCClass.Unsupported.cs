// Stand-in for the SBXPC terminal control's coclass: the _DSBXPC members that AxSBXPCLib.AxSBXPC
// forwards but that the stand-in device does not support (the _EXT buffer calls, bells, long
// info, logs of management, XML helpers...): they answer false or 0, leave outputs
// as given, and set the device's last error to 1.
namespace SBXPCLib
{
    public partial class SBXPCClass
    {
        /// <summary>
        /// CommPort and Baudrate only store what is set; nothing in this stub reads them, and
        /// ConnectSerial turns down every port.
        /// </summary>
        public virtual int CommPort { get; set; }
        public virtual int Baudrate { get; set; }
        public virtual bool ReadMark { get; set; }
        /// <summary>
        /// GetEnrollData1 and SetEnrollData1 do not reach the entries that SetEnrollData keeps, so
        /// data written through one family cannot be read through the other, though on the real
        /// control both reach the terminal's enroll data.
        /// </summary>
        public virtual bool GetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord) { lastError = 1; return default(bool); }
        public virtual bool SetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord) { lastError = 1; return default(bool); }
        public virtual bool ReadSuperLogData(int dwMachineNumber) { lastError = 1; return default(bool); }
        public virtual bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond) { lastError = 1; return default(bool); }
        public virtual bool ReadAllSLogData(int dwMachineNumber) { lastError = 1; return default(bool); }
        public virtual bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond) { lastError = 1; return default(bool); }
        public virtual bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag) { lastError = 1; return default(bool); }
        public virtual bool PowerOnAllDevice() { lastError = 1; return default(bool); }
        public virtual int GetBackupNumber(int dwMachineNumber) { lastError = 1; return default(int); }
        public virtual bool EmptyEnrollData(int dwMachineNumber) { lastError = 1; return default(bool); }
        public virtual bool EmptySuperLogData(int dwMachineNumber) { lastError = 1; return default(bool); }
        public virtual bool GetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName) { lastError = 1; return default(bool); }
        public virtual bool SetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName) { lastError = 1; return default(bool); }
        public virtual bool GetCompanyName(int dwMachineNumber, ref object dwCompanyName) { lastError = 1; return default(bool); }
        public virtual bool GetCompanyName1(int dwMachineNumber, ref string dwCompanyName) { lastError = 1; return default(bool); }
        public virtual bool SetCompanyName1(int dwMachineNumber, int vKind, ref string dwCompanyName) { lastError = 1; return default(bool); }
        public virtual bool GetBellTime(int dwMachineNumber, ref int dwValue, ref int dwBellInfo) { lastError = 1; return default(bool); }
        public virtual bool SetBellTime(int dwMachineNumber, int dwValue, ref int dwBellInfo) { lastError = 1; return default(bool); }
        public virtual bool SetIPAddress(ref string lpszIPAddress, int dwPortNumber, int dwPassWord) { lastError = 1; return default(bool); }
        public virtual bool OpenCommPort(int dwMachineNumber) { lastError = 1; return default(bool); }
        public virtual void CloseCommPort() { lastError = 1; }
        /// <summary>
        /// dwErrorCode is left as given and the stored error becomes 1, so the code of the call
        /// before cannot be read back here, whereas the real control's GetLastError fills in that
        /// code.
        /// </summary>
        public virtual bool GetLastError(ref int dwErrorCode) { lastError = 1; return default(bool); }
        public virtual bool GeneralOperationXML(ref string lpszReqNResXML) { lastError = 1; return default(bool); }
        public virtual bool GetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue) { lastError = 1; return default(bool); }
        public virtual bool SetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue) { lastError = 1; return default(bool); }
        public virtual bool ModifyDuressFP(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwDuressSetting) { lastError = 1; return default(bool); }
        public virtual bool GetMachineIP(string lpszProduct, int dwMachineNumber, ref string lpszIPBuf) { lastError = 1; return default(bool); }
        public virtual bool GetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName) { lastError = 1; return default(bool); }
        public virtual bool SetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName) { lastError = 1; return default(bool); }
        public virtual bool Open_EXT(int dwMachineNumber, int dwCommMode, int dwPassWord, int lParam1, int lParam2) { lastError = 1; return default(bool); }
        public virtual void Close_EXT() { lastError = 1; }
        public virtual int SearchSerialBaudrate_EXT(int dwPortNumber, int dwMachineNumber, int dwPassWord) { lastError = 1; return default(int); }
        public virtual int ReadAllUserID_EXT() { lastError = 1; return default(int); }
        public virtual int GetAllUserID_EXT(ref int pAllIDInfo) { lastError = 1; return default(int); }
        public virtual bool GetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData) { lastError = 1; return default(bool); }
        public virtual bool SetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData) { lastError = 1; return default(bool); }
        public virtual bool GetLogCount_EXT(int dwLogType, ref int dwCount, ref int dwReadPos) { lastError = 1; return default(bool); }
        public virtual int GetSuperLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData) { lastError = 1; return default(int); }
        public virtual int GetGeneralLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData) { lastError = 1; return default(int); }
        public virtual bool GetDeviceStatus_EXT(int dwStatus, ref int pData) { lastError = 1; return default(bool); }
        public virtual bool GetDeviceInfo_EXT(int dwInfo, ref int pData) { lastError = 1; return default(bool); }
        public virtual bool SetDeviceInfo_EXT(int dwInfo, ref int pData) { lastError = 1; return default(bool); }
        public virtual int GetPhotoList_EXT(int dwStartPos, int dwCount, ref int pData) { lastError = 1; return default(int); }
        public virtual int GetDataFile_EXT(int dwfiletype, string pfilename, ref int pData, int nSize) { lastError = 1; return default(int); }
        public virtual bool SetDataFile_EXT(int dwfiletype, string pfilename, ref int pData, int nSize) { lastError = 1; return default(bool); }
        public virtual bool EnableDevice_EXT(int bEnable) { lastError = 1; return default(bool); }
        public virtual bool PowerControl_EXT(int dwPowerAction) { lastError = 1; return default(bool); }
        public virtual bool EmptyData_EXT(int dwDataKind) { lastError = 1; return default(bool); }
        public virtual bool UpgradeFirmware_EXT(ref int pData, int nSize) { lastError = 1; return default(bool); }
        public virtual int GetLastError_EXT() { lastError = 1; return default(int); }
        public virtual bool StartEventCapture_EXT(int srcIP) { lastError = 1; return default(bool); }
        public virtual void StopEventCapture_EXT() { lastError = 1; }
        public virtual bool StartEventCapture(int dwCommType, int dwParam1, int dwParam2) { lastError = 1; return default(bool); }
        public virtual void StopEventCapture() { lastError = 1; }
        public virtual int XML_ParseInt(ref string lpszXML, string lpszTagname) { lastError = 1; return default(int); }
        public virtual int XML_ParseLong(ref string lpszXML, string lpszTagname) { lastError = 1; return default(int); }
        public virtual bool XML_ParseBoolean(ref string lpszXML, string lpszTagname) { lastError = 1; return default(bool); }
        public virtual bool XML_ParseString(ref string lpszXML, string lpszTagname, ref string lpszValue) { lastError = 1; return default(bool); }
        public virtual bool XML_ParseBinaryByte(ref string lpszXML, string lpszTagname, ref byte pData, int dwLen) { lastError = 1; return default(bool); }
        public virtual bool XML_ParseBinaryWord(ref string lpszXML, string lpszTagname, ref ushort pData, int dwLen) { lastError = 1; return default(bool); }
        public virtual bool XML_ParseBinaryLong(ref string lpszXML, string lpszTagname, ref int pData, int dwLen) { lastError = 1; return default(bool); }
        public virtual bool XML_ParseBinaryUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen) { lastError = 1; return default(bool); }
        public virtual bool XML_AddInt(ref string lpszXML, string lpszTagname, int nValue) { lastError = 1; return default(bool); }
        public virtual bool XML_AddLong(ref string lpszXML, string lpszTagname, int dwValue) { lastError = 1; return default(bool); }
        public virtual bool XML_AddBoolean(ref string lpszXML, string lpszTagname, bool bValue) { lastError = 1; return default(bool); }
        public virtual bool XML_AddString(ref string lpszXML, string lpszTagname, string lpszValue) { lastError = 1; return default(bool); }
        public virtual bool XML_AddBinaryByte(ref string lpszXML, string lpszTagname, ref byte dwData, int dwLen) { lastError = 1; return default(bool); }
        public virtual bool XML_AddBinaryWord(ref string lpszXML, string lpszTagname, ref ushort dwData, int dwLen) { lastError = 1; return default(bool); }
        public virtual bool XML_AddBinaryLong(ref string lpszXML, string lpszTagname, ref int dwData, int dwLen) { lastError = 1; return default(bool); }
        public virtual bool XML_AddBinaryUnicode(ref string lpszXML, string lpszTagname, ref string lpszData) { lastError = 1; return default(bool); }
        public virtual bool XML_AddBinaryGlyph(ref string lpszXML, string lpszMessage, int width, int height, string lpszFontDescriptor) { lastError = 1; return default(bool); }
        public virtual void AboutBox() { lastError = 1; }
        public virtual bool SetMachineType(string lpszMachineType) { lastError = 1; return default(bool); }
    }
}
