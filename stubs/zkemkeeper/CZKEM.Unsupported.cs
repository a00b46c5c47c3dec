// Stand-in for the zkemkeeper SDK's CZKEM coclass: the IZKEM members that Axzkemkeeper.AxCZKEM
// forwards but no program code calls. The stand-in device does not support them: they answer
// false (or nothing), leave outputs empty, and GetLastError then gives -4.
using System;

namespace zkemkeeper
{
	public partial class CZKEM
	{
		public virtual bool ReadMark { get; set; }
		public virtual int CommPort { get; set; }
		public virtual int ConvertBIG5 { get; set; }
		public virtual int BASE64 { get; set; }
		public virtual uint PIN2 { get; set; }
		public virtual int AccGroup { get; set; }
		public virtual int PINWidth { get; }
		public virtual int MachineNumber { get; set; }
		public virtual int SSRPin { get; }
		/// <summary>
		/// Every method from here on ignores its arguments, reaches no device, sets lastError to -4
		/// and returns false (or 0, null or nothing), unlike the SDK, which carries the request out
		/// on the connected device and returns true on success.
		/// </summary>
		public virtual bool SetConsumeTZInfo(int dwMachineNumber, string consumeTimeZone) { lastError = -4; return default(bool); }
		public virtual bool GetConsumeTZInfo(int dwMachineNumber, ref string consumeTimeZone) { lastError = -4; return default(bool); }
		/// <summary>
		/// No template bytes are split or merged here, and the ref counts and sizes are left as
		/// passed in, whereas the SDK works on the template buffers it is given.
		/// </summary>
		public virtual bool SplitTemplate(ref byte template, IntPtr templates, ref int fingerCount, ref int fingerSize) { lastError = -4; return default(bool); }
		public virtual bool MergeTemplate(IntPtr templates, int fingerCount, ref byte templateDest, ref int fingerSize) { lastError = -4; return default(bool); }
		public virtual bool SetUserTmpEx(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int flag, ref byte tmpData) { lastError = -4; return default(bool); }
		/// <summary>
		/// The out parameters come back 0 and nothing is read, unlike the SDK, which fills the
		/// template buffer and its length from the device.
		/// </summary>
		public virtual bool GetUserTmpEx(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int flag, out byte tmpData, out int tmpLength) { flag = default(int); tmpData = default(byte); tmpLength = default(int); lastError = -4; return default(bool); }
		public virtual bool DelUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex) { lastError = -4; return default(bool); }
		public virtual bool SetUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref byte tmpData, int tmpLength) { lastError = -4; return default(bool); }
		public virtual bool GetUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref byte tmpData, ref int tmpLength) { lastError = -4; return default(bool); }
		public virtual bool GetSuperLogData2(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int params4, ref int params1, ref int params2, ref int dwManipulation, ref int params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecs) { lastError = -4; return default(bool); }
		/// <summary>
		/// No USB connection is ever opened here, so a caller that checks the result always sees a
		/// failed connect, unlike the SDK, which connects to a device attached over USB.
		/// </summary>
		public virtual bool Connect_USB(int machineNumber) { lastError = -4; return default(bool); }
		public virtual bool SSR_GetShortkey(int shortKeyID, ref int shortKeyFun, ref int stateCode, ref string stateName, ref int autoChange, ref string autoChangeTime) { lastError = -4; return default(bool); }
		public virtual bool SSR_SetShortkey(int shortKeyID, int shortKeyFun, int stateCode, string stateName, int stateAutoChange, string stateAutoChangeTime) { lastError = -4; return default(bool); }
		/// <summary>
		/// Every out value comes back as 0 or null instead of the next super-log record the SDK
		/// reads from the device.
		/// </summary>
		public virtual bool SSR_GetSuperLogData(int machineNumber, out int number, out string admin, out string user, out int manipulation, out string time, out int params1, out int params2, out int params3) { number = default(int); admin = default(string); user = default(string); manipulation = default(int); time = default(string); params1 = default(int); params2 = default(int); params3 = default(int); lastError = -4; return default(bool); }
		public virtual bool SSR_ClearWorkCode() { lastError = -4; return default(bool); }
		public virtual bool SSR_DeleteWorkCode(int pIN) { lastError = -4; return default(bool); }
		public virtual bool SSR_SetWorkCode(int aWorkCode, string name) { lastError = -4; return default(bool); }
		public virtual bool SSR_GetWorkCode(int aWorkCode, out string name) { name = default(string); lastError = -4; return default(bool); }
		public virtual bool SSR_DeleteEnrollDataExt(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber) { lastError = -4; return default(bool); }
		public virtual bool SSR_DelUserTmpExt(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex) { lastError = -4; return default(bool); }
		public virtual bool SSR_SetUserTmpExt(int dwMachineNumber, int isDeleted, string dwEnrollNumber, int dwFingerIndex, ref byte tmpData) { lastError = -4; return default(bool); }
		public virtual bool StartEnrollEx(string userID, int fingerID, int flag) { lastError = -4; return default(bool); }
		public virtual bool EnableCustomizeVoice(int dwMachineNumber, int voiceID, int enable) { lastError = -4; return default(bool); }
		public virtual bool DelCustomizeVoice(int dwMachineNumber, int voiceID) { lastError = -4; return default(bool); }
		public virtual bool SetCustomizeVoice(int dwMachineNumber, int voiceID, string fileName) { lastError = -4; return default(bool); }
		public virtual bool EnableCustomizeAttState(int dwMachineNumber, int stateID, int enable) { lastError = -4; return default(bool); }
		public virtual bool DelCustomizeAttState(int dwMachineNumber, int stateID) { lastError = -4; return default(bool); }
		public virtual bool SetCustomizeAttState(int dwMachineNumber, int stateID, int newState) { lastError = -4; return default(bool); }
		public virtual bool SetLastCount(int count) { lastError = -4; return default(bool); }
		public virtual bool ReadFile(int dwMachineNumber, string fileName, string filePath) { lastError = -4; return default(bool); }
		public virtual bool SetLanguageByID(int dwMachineNumber, int languageID, string language) { lastError = -4; return default(bool); }
		public virtual bool SendFile(int dwMachineNumber, string fileName) { lastError = -4; return default(bool); }
		public virtual bool SendCMDMsg(int dwMachineNumber, int param1, int param2) { lastError = -4; return default(bool); }
		public virtual bool SSR_EnableUser(int dwMachineNumber, string dwEnrollNumber, bool bFlag) { lastError = -4; return default(bool); }
		public virtual bool IsTFTMachine(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool SSR_DeleteUserSMS(int dwMachineNumber, string dwEnrollNumber, int sMSID) { lastError = -4; return default(bool); }
		public virtual bool GetPlatform(int dwMachineNumber, ref string platform) { lastError = -4; return default(bool); }
		public virtual bool SSR_SetHoliday(int dwMachineNumber, int holidayID, int beginMonth, int beginDay, int endMonth, int endDay, int timeZoneID) { lastError = -4; return default(bool); }
		public virtual bool SSR_GetHoliday(int dwMachineNumber, int holidayID, ref int beginMonth, ref int beginDay, ref int endMonth, ref int endDay, ref int timeZoneID) { lastError = -4; return default(bool); }
		public virtual bool SSR_GetGroupTZ(int dwMachineNumber, int groupNo, ref int tz1, ref int tz2, ref int tz3, ref int vaildHoliday, ref int verifyStyle) { lastError = -4; return default(bool); }
		public virtual bool SSR_SetGroupTZ(int dwMachineNumber, int groupNo, int tz1, int tz2, int tz3, int vaildHoliday, int verifyStyle) { lastError = -4; return default(bool); }
		public virtual bool SSR_GetUnLockGroup(int dwMachineNumber, int combNo, ref int group1, ref int group2, ref int group3, ref int group4, ref int group5) { lastError = -4; return default(bool); }
		public virtual bool SSR_SetUnLockGroup(int dwMachineNumber, int combNo, int group1, int group2, int group3, int group4, int group5) { lastError = -4; return default(bool); }
		public virtual bool GetDaylight(int dwMachineNumber, ref int support, ref string beginTime, ref string endTime) { lastError = -4; return default(bool); }
		public virtual bool SetDaylight(int dwMachineNumber, int support, string beginTime, string endTime) { lastError = -4; return default(bool); }
		public virtual bool GetHoliday(int dwMachineNumber, ref string holiday) { lastError = -4; return default(bool); }
		public virtual bool SetHoliday(int dwMachineNumber, string holiday) { lastError = -4; return default(bool); }
		public virtual bool UseGroupTimeZone() { lastError = -4; return default(bool); }
		public virtual bool Connect_Modem(int comPort, int machineNumber, int baudRate, string telephone) { lastError = -4; return default(bool); }
		public virtual bool SetSysOption(int dwMachineNumber, string option, string value) { lastError = -4; return default(bool); }
		public virtual bool CancelBatchUpdate(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool RegEvent(int dwMachineNumber, int eventMask) { lastError = -4; return default(bool); }
		public virtual bool GetHIDEventCardNumAsStr(out string strHIDEventCardNum) { strHIDEventCardNum = default(string); lastError = -4; return default(bool); }
		public virtual bool GetRTLog(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool ReadRTLog(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool ReadAOptions(string aOption, out string aValue) { aValue = default(string); lastError = -4; return default(bool); }
		public virtual bool SSR_OutPutHTMLRep(int dwMachineNumber, string dwEnrollNumber, string attFile, string userFile, string deptFile, string timeClassFile, string attruleFile, int bYear, int bMonth, int bDay, int bHour, int bMinute, int bSecond, int eYear, int eMonth, int eDay, int eHour, int eMinute, int eSecond, string tempPath, string outFileName, int hTMLFlag, int resv1, string resv2) { lastError = -4; return default(bool); }
		public virtual bool ReadTurnInfo(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool SaveTheDataToFile(int dwMachineNumber, string theFilePath, int fileFlag) { lastError = -4; return default(bool); }
		public virtual bool ReadDPTInfo(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool ReadAttRule(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool ClearWorkCode() { lastError = -4; return default(bool); }
		public virtual bool DeleteWorkCode(int workCodeID) { lastError = -4; return default(bool); }
		public virtual bool GetWorkCode(int workCodeID, out int aWorkCode) { aWorkCode = default(int); lastError = -4; return default(bool); }
		public virtual bool SetWorkCode(int workCodeID, int aWorkCode) { lastError = -4; return default(bool); }
		/// <summary>
		/// The card number passed in is discarded, and the getter below always gives null.
		/// </summary>
		public virtual void set_STR_CardNumber(int index, string pVal) { lastError = -4; }
		public virtual string get_STR_CardNumber(int index) { lastError = -4; return default(string); }
		public virtual bool SSR_DelUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex) { lastError = -4; return default(bool); }
		public virtual bool SSR_SetUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, ref byte tmpData) { lastError = -4; return default(bool); }
		public virtual bool SSR_GetUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out byte tmpData, out int tmpLength) { tmpData = default(byte); tmpLength = default(int); lastError = -4; return default(bool); }
		public virtual bool DeleteUserInfoEx(int dwMachineNumber, int dwEnrollNumber) { lastError = -4; return default(bool); }
		public virtual bool GetUserInfoEx(int dwMachineNumber, int dwEnrollNumber, out int verifyStyle, out byte reserved) { verifyStyle = default(int); reserved = default(byte); lastError = -4; return default(bool); }
		public virtual bool SetUserInfoEx(int dwMachineNumber, int dwEnrollNumber, int verifyStyle, ref byte reserved) { lastError = -4; return default(bool); }
		public virtual bool GetDeviceStrInfo(int dwMachineNumber, int dwInfo, out string value) { value = default(string); lastError = -4; return default(bool); }
		public virtual bool EmptyCard(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool GetGeneralExtLogData(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwWorkCode, ref int dwReserved) { lastError = -4; return default(bool); }
		public virtual bool WriteCard(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex1, ref byte tmpData1, int dwFingerIndex2, ref byte tmpData2, int dwFingerIndex3, ref byte tmpData3, int dwFingerIndex4, ref byte tmpData4) { lastError = -4; return default(bool); }
		public virtual bool GetDataFile(int dwMachineNumber, int dataFlag, string fileName) { lastError = -4; return default(bool); }
		public virtual bool ClearData(int dwMachineNumber, int dataFlag) { lastError = -4; return default(bool); }
		public virtual bool BatchUpdate(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool BeginBatchUpdate(int dwMachineNumber, int updateFlag) { lastError = -4; return default(bool); }
		public virtual bool WriteCustData(int dwMachineNumber, string custData) { lastError = -4; return default(bool); }
		public virtual bool ReadCustData(int dwMachineNumber, ref string custData) { lastError = -4; return default(bool); }
		public virtual bool GetSensorSN(int dwMachineNumber, ref string sensorSN) { lastError = -4; return default(bool); }
		public virtual bool GetVendor(ref string strVendor) { lastError = -4; return default(bool); }
		public virtual bool GetDoorState(int machineNumber, ref int state) { lastError = -4; return default(bool); }
		public virtual bool SetDeviceCommPwd(int dwMachineNumber, int commKey) { lastError = -4; return default(bool); }
		public virtual bool GetCardFun(int dwMachineNumber, ref int cardFun) { lastError = -4; return default(bool); }
		public virtual bool DeleteUserSMS(int dwMachineNumber, int dwEnrollNumber, int sMSID) { lastError = -4; return default(bool); }
		public virtual bool SetWiegandFmt(int dwMachineNumber, string sWiegandFmt) { lastError = -4; return default(bool); }
		public virtual bool GetWiegandFmt(int dwMachineNumber, ref string sWiegandFmt) { lastError = -4; return default(bool); }
		public virtual bool SetDeviceMAC(int dwMachineNumber, string sMAC) { lastError = -4; return default(bool); }
		public virtual bool GetDeviceMAC(int dwMachineNumber, ref string sMAC) { lastError = -4; return default(bool); }
		public virtual bool ClearSLog(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool DisableDeviceWithTimeOut(int dwMachineNumber, int timeOutSec) { lastError = -4; return default(bool); }
		public virtual bool FPTempConvertNewStr(string tmpData1, ref string tmpData2, ref int size) { lastError = -4; return default(bool); }
		public virtual bool FPTempConvertNew(ref byte tmpData1, ref byte tmpData2, ref int size) { lastError = -4; return default(bool); }
		public virtual bool GetPIN2(int userID, ref int pIN2) { lastError = -4; return default(bool); }
		public virtual bool GetUserIDByPIN2(int pIN2, ref int userID) { lastError = -4; return default(bool); }
		public virtual bool EnableClock(int enabled) { lastError = -4; return default(bool); }
		public virtual bool PlayVoiceByIndex(int index) { lastError = -4; return default(bool); }
		public virtual bool PlayVoice(int position, int length) { lastError = -4; return default(bool); }
		public virtual bool Beep(int delayMS) { lastError = -4; return default(bool); }
		public virtual bool ClearLCD() { lastError = -4; return default(bool); }
		public virtual bool WriteLCD(int row, int col, string text) { lastError = -4; return default(bool); }
		public virtual bool RestoreData(string dataFile) { lastError = -4; return default(bool); }
		public virtual bool BackupData(string dataFile) { lastError = -4; return default(bool); }
		public virtual bool QueryState(ref int state) { lastError = -4; return default(bool); }
		public virtual bool CancelOperation() { lastError = -4; return default(bool); }
		public virtual bool StartIdentify() { lastError = -4; return default(bool); }
		public virtual bool StartVerify(int userID, int fingerID) { lastError = -4; return default(bool); }
		public virtual bool StartEnroll(int userID, int fingerID) { lastError = -4; return default(bool); }
		public virtual bool UpdateFirmware(string firmwareFile) { lastError = -4; return default(bool); }
		public virtual bool CaptureImage(bool fullImage, ref int width, ref int height, ref byte image, string imageFile) { lastError = -4; return default(bool); }
		public virtual void set_CardNumber(int index, int pVal) { lastError = -4; }
		public virtual bool GetUserInfoByCard(int dwMachineNumber, ref string name, ref string password, ref int privilege, ref bool enabled) { lastError = -4; return default(bool); }
		public virtual bool GetUserInfoByPIN2(int dwMachineNumber, ref string name, ref string password, ref int privilege, ref bool enabled) { lastError = -4; return default(bool); }
		public virtual void set_AccTimeZones(int index, int pVal) { lastError = -4; }
		public virtual int get_AccTimeZones(int index) { lastError = -4; return default(int); }
		/// <summary>
		/// Returns 0 for any template string, where the SDK reports the template's length.
		/// </summary>
		public virtual int GetFPTempLengthStr(string dwEnrollData) { lastError = -4; return default(int); }
		public virtual bool FPTempConvertStr(string tmpData1, ref string tmpData2, ref int size) { lastError = -4; return default(bool); }
		public virtual bool SetUserTZStr(int dwMachineNumber, int dwEnrollNumber, string tZs) { lastError = -4; return default(bool); }
		public virtual bool GetUserTZStr(int dwMachineNumber, int dwEnrollNumber, ref string tZs) { lastError = -4; return default(bool); }
		public virtual bool SetGroupTZStr(int dwMachineNumber, int groupIndex, string tZs) { lastError = -4; return default(bool); }
		public virtual bool GetGroupTZStr(int dwMachineNumber, int groupIndex, ref string tZs) { lastError = -4; return default(bool); }
		public virtual bool SetEnrollDataStr(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassWord) { lastError = -4; return default(bool); }
		public virtual bool GetEnrollDataStr(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref string dwEnrollData, ref int dwPassWord) { lastError = -4; return default(bool); }
		public virtual bool GetACFun(ref int aCFun) { lastError = -4; return default(bool); }
		public virtual bool ACUnlock(int dwMachineNumber, int delay) { lastError = -4; return default(bool); }
		public virtual bool SetUserTZs(int dwMachineNumber, int dwEnrollNumber, ref int tZs) { lastError = -4; return default(bool); }
		public virtual bool GetUserTZs(int dwMachineNumber, int dwEnrollNumber, ref int tZs) { lastError = -4; return default(bool); }
		public virtual bool SetGroupTZs(int dwMachineNumber, int groupIndex, ref int tZs) { lastError = -4; return default(bool); }
		public virtual bool GetGroupTZs(int dwMachineNumber, int groupIndex, ref int tZs) { lastError = -4; return default(bool); }
		public virtual bool SetUnlockGroups(int dwMachineNumber, string grps) { lastError = -4; return default(bool); }
		public virtual bool GetUnlockGroups(int dwMachineNumber, ref string grps) { lastError = -4; return default(bool); }
		public virtual bool SetTZInfo(int dwMachineNumber, int tZIndex, string tZ) { lastError = -4; return default(bool); }
		public virtual bool GetTZInfo(int dwMachineNumber, int tZIndex, ref string tZ) { lastError = -4; return default(bool); }
		public virtual bool SetUserGroup(int dwMachineNumber, int dwEnrollNumber, int userGrp) { lastError = -4; return default(bool); }
		public virtual bool GetUserGroup(int dwMachineNumber, int dwEnrollNumber, ref int userGrp) { lastError = -4; return default(bool); }
		public virtual bool FPTempConvert(ref byte tmpData1, ref byte tmpData2, ref int size) { lastError = -4; return default(bool); }
		public virtual bool DelUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex) { lastError = -4; return default(bool); }
		public virtual bool SetUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref byte tmpData) { lastError = -4; return default(bool); }
		public virtual bool GetUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref byte tmpData, ref int tmpLength) { lastError = -4; return default(bool); }
		public virtual bool GetDeviceIP(int dwMachineNumber, ref string iPAddr) { lastError = -4; return default(bool); }
		public virtual bool GetUserInfo(int dwMachineNumber, int dwEnrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled) { lastError = -4; return default(bool); }
		/// <summary>
		/// Returns 0 without reading the buffer, where the SDK reports the template's length.
		/// </summary>
		public virtual int GetFPTempLength(ref byte dwEnrollData) { lastError = -4; return default(int); }
		public virtual bool GetSDKVersion(ref string strVersion) { lastError = -4; return default(bool); }
		public virtual bool GetFirmwareVersion(int dwMachineNumber, ref string strVersion) { lastError = -4; return default(bool); }
		public virtual int GetBackupNumber(int dwMachineNumber) { lastError = -4; return default(int); }
		public virtual bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable) { lastError = -4; return default(bool); }
		/// <summary>
		/// dwDestPSW is left as passed in; the SDK writes the converted password into it.
		/// </summary>
		public virtual void ConvertPassword(int dwSrcPSW, ref int dwDestPSW, int dwLength) { lastError = -4; }
		public virtual bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { lastError = -4; return default(bool); }
		public virtual bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int params4, ref int params1, ref int params2, ref int dwManipulation, ref int params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { lastError = -4; return default(bool); }
		public virtual bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int params4, ref int params1, ref int params2, ref int dwManipulation, ref int params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { lastError = -4; return default(bool); }
		public virtual bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute) { lastError = -4; return default(bool); }
		public virtual bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord) { lastError = -4; return default(bool); }
		public virtual bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord) { lastError = -4; return default(bool); }
		public virtual bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege) { lastError = -4; return default(bool); }
		/// <summary>
		/// Nothing is powered on here; the call only sets lastError.
		/// </summary>
		public virtual void PowerOnAllDevice() { lastError = -4; }
		public virtual bool SetDeviceTime(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, bool bFlag) { lastError = -4; return default(bool); }
		public virtual bool ReadAllGLogData(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool ReadAllSLogData(int dwMachineNumber) { lastError = -4; return default(bool); }
		public virtual bool ReadSuperLogData(int dwMachineNumber) { lastError = -4; return default(bool); }
	}
}
