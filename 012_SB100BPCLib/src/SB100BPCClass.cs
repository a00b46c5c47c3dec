/*
 * Declares a managed wrapper for a COM component: creating this class creates the COM object, and
 * each method call is passed through to it. The class adds no logic of its own. The Read* members
 * take only a machine number and return bool, while the matching Get* and GetAll* members hand
 * back record fields through ref parameters. Nothing in this class enforces an order between such
 * calls, so any sequencing the component expects must be kept by the caller. The members from
 * Open_EXT onward drop the machine-number argument. The "1"-suffixed members replace VARIANT
 * parameters with plain ints or BSTR strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SB100BPCLib
{
    /// <summary>
    /// The Guid is the class identifier the runtime uses to activate the COM object when this class
    /// is constructed. ClassInterface None means no class interface is generated, so members are
    /// reached through the listed interfaces. ComSourceInterfaces names _DSB100BPCEvents as the
    /// outgoing event interface; the string form lists interface names separated by nulls and ends
    /// with a double null. The TypeLibType flags mark the type as creatable and as a control. The
    /// C# compiler requires every method of a ComImport class to be extern, so no managed bodies
    /// can be added here.
    /// </summary>
    [ComImport]
    [Guid("C07E2399-C98D-4765-B330-ECFF265D98F8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SB100BPCLib._DSB100BPCEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class SB100BPCClass : _DSB100BPC, SB100BPC, _DSB100BPCEvents_Event
    {
        /// <summary>
        /// There is no managed body; the runtime supplies the call and forwards it to the COM
        /// object. PreserveSig keeps the native return value as the result instead of turning it
        /// into an exception, so callers must test the bool. UnmanagedType.Struct marshals
        /// dwEnrollData as a VARIANT passed by reference, so the callee can replace the object the
        /// caller's variable holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, [MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData, ref int dwPassWord);

        /// <summary>
        /// dwEnrollData is still a by-reference VARIANT even on this setter, so the caller's
        /// variable may come back changed. The privilege and password values go in by value here,
        /// unlike the ref outputs of GetEnrollData.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, [MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData, int dwPassWord);

        /// <summary>
        /// The record is identified by the same four integers that GetEnrollData and SetEnrollData
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);

        /// <summary>
        /// Takes only a machine number and returns success; no records come back through this
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern bool ReadSuperLogData(int dwMachineNumber);

        /// <summary>
        /// Each field comes back through its own ref int, with the date split into year, month,
        /// day, hour and minute. No seconds field exists, so any timestamp built from these has
        /// minute resolution.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        /// <summary>
        /// Has the same shape as ReadSuperLogData: a machine number in, a bool out, and no record
        /// data.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool ReadGeneralLogData(int dwMachineNumber);

        /// <summary>
        /// dwVerifyMode returns as an int; its meaning is not defined in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool ReadAllSLogData(int dwMachineNumber);

        /// <summary>
        /// The parameter list matches GetSuperLogData exactly, so code that reads one record shape
        /// can fill the same variables from either call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool ReadAllGLogData(int dwMachineNumber);

        /// <summary>
        /// The parameter list matches GetGeneralLogData exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        /// <summary>
        /// dwStatus is a selector that picks which value the component writes into dwValue. The
        /// selector values are not defined here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue);

        /// <summary>
        /// Takes the value by value, while GetDeviceInfo returns it by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue);

        /// <summary>
        /// bFlag is an int, not a bool, so callers pass an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern bool EnableDevice(int dwMachineNumber, int bFlag);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag);

        /// <summary>
        /// No time value crosses this signature, so the component chooses the time it sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool SetDeviceTime(int dwMachineNumber);

        /// <summary>
        /// Returns the date as separate ints plus a day-of-week value, again without seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwDayOfWeek);

        /// <summary>
        /// This is the only member without a machine number or any other argument that returns
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool PowerOnAllDevice();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool PowerOffDevice(int dwMachineNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege);

        /// <summary>
        /// Same pattern as the log readers: a machine number in, success out, and the user entries
        /// come from GetAllUserID.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool ReadAllUserID(int dwMachineNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable);

        /// <summary>
        /// The BStr ref parameter is marshaled both ways, so the callee can return a new string in
        /// lpszSerialNumber.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern bool GetSerialNumber(int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] ref string lpszSerialNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool ClearKeeperData(int dwMachineNumber);

        /// <summary>
        /// Writes the code into dwErrorCode and returns bool. GetLastError_EXT instead returns the
        /// code directly as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern bool GetLastError(ref int dwErrorCode);

        /// <summary>
        /// Returns an int directly rather than a success flag, so there is no bool to test.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern int GetBackupNumber(int dwMachineNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern bool GetProductCode(int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] ref string lpszProductCode);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern bool EmptyEnrollData(int dwMachineNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern bool EmptyGeneralLogData(int dwMachineNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern bool EmptySuperLogData(int dwMachineNumber);

        /// <summary>
        /// DeviceKind comes before the machine number here, and the name travels as a by-reference
        /// VARIANT. GetUserName1 carries the name as a BSTR instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern bool GetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern bool SetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern bool GetCompanyName(int dwMachineNumber, [MarshalAs(UnmanagedType.Struct)] ref object dwCompanyName);

        /// <summary>
        /// vKind is an extra selector that GetCompanyName does not take.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern bool SetCompanyName(int dwMachineNumber, int vKind, [MarshalAs(UnmanagedType.Struct)] ref object dwCompanyName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern bool GetDoorStatus(int dwMachineNumber, ref int dwValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern bool SetDoorStatus(int dwMachineNumber, int dwValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern bool GetBellTime(int dwMachineNumber, ref int dwValue, ref int dwBellInfo);

        /// <summary>
        /// dwBellInfo is by reference even on this setter, so the component receives the address of
        /// the caller's int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern bool SetBellTime(int dwMachineNumber, int dwValue, ref int dwBellInfo);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern bool ConnectSerial(int dwMachineNumber, int dwCommPort, int dwBaudRate);

        /// <summary>
        /// The IP address is a by-reference BSTR, so the caller's string variable may be replaced.
        /// The port and password go in as plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern bool ConnectTcpip(int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] ref string lpszIPAddress, int dwPortNumber, int dwPassWord);

        /// <summary>
        /// Returns nothing, so callers get no signal whether the disconnect succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void Disconnect();

        /// <summary>
        /// dwCommMode and the two lParam values are passed through unchanged. Their meanings are
        /// not defined in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern bool Open_EXT(int dwMachineNumber, int dwCommMode, int dwPassWord, int lParam1, int lParam2);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void Close_EXT();

        /// <summary>
        /// Returns an int rather than a bool, unlike ReadAllUserID. Its meaning is decided by the
        /// component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern int ReadAllUserID_EXT();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern bool GetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern bool SetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData);

        /// <summary>
        /// Both outputs have the same int shape as the dwStartPos and dwCount inputs of
        /// GetSuperLog_EXT and GetGeneralLog_EXT below.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern bool GetLogCount_EXT(int dwLogType, ref int dwCount, ref int dwReadPos);

        /// <summary>
        /// pData is a single ref int, so only one address crosses the boundary; the layout written
        /// there is not declared here. dwMarkReadPos is a plain int passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern int GetSuperLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData);

        /// <summary>
        /// The signature is identical to GetSuperLog_EXT, so both log kinds can be read with the
        /// same calling code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern int GetGeneralLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern bool GetDeviceStatus_EXT(int dwStatus, ref int pData);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern bool GetDeviceInfo_EXT(int dwInfo, ref int pData);

        /// <summary>
        /// Takes the value by reference even though it is a setter, like SetDeviceLongInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern bool SetDeviceInfo_EXT(int dwInfo, ref int pData);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern bool EnableDevice_EXT(int bEnable);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern bool PowerControl_EXT(int dwPowerAction);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern bool EmptyData_EXT(int dwDataKind);

        /// <summary>
        /// nSize travels apart from pData; the signature itself ties no length to the buffer
        /// address.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern bool UpgradeFirmware_EXT(ref int pData, int nSize);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern int GetLastError_EXT();

        /// <summary>
        /// Returns an int and writes through pAllIDInfo. No count parameter is passed alongside the
        /// address.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern int GetAllUserID_EXT(ref int pAllIDInfo);

        /// <summary>
        /// The file name is an input-only BSTR, not ref, so the caller's string is never replaced.
        /// The int result is the component's, not a success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern int GetDataFile_EXT(int dwfiletype, [MarshalAs(UnmanagedType.BStr)] string pfilename, ref int pData, int nSize);

        /// <summary>
        /// Mirrors GetDataFile_EXT but returns bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern bool SetDataFile_EXT(int dwfiletype, [MarshalAs(UnmanagedType.BStr)] string pfilename, ref int pData, int nSize);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern int GetPhotoList_EXT(int dwStartPos, int dwCount, ref int pData);

        /// <summary>
        /// srcIP is a plain int here, whereas ConnectTcpip takes its address as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern bool StartEventCapture_EXT(int srcIP);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void StopEventCapture_EXT();

        /// <summary>
        /// Returns an int rather than a success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern int SearchSerialBaudrate_EXT(int dwPortNumber, int dwMachineNumber, int dwPassWord);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern bool GetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue);

        /// <summary>
        /// Takes the value by reference even as a setter, unlike SetDeviceInfo, which takes it by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern bool SetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern bool ModifyDuressFP(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwDuressSetting);

        /// <summary>
        /// Carries the enroll data as a ref int instead of the VARIANT used by GetEnrollData, and
        /// drops the dwEMachineNumber argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern bool GetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern bool SetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord);

        /// <summary>
        /// Takes the name as a by-reference BSTR instead of the VARIANT used by GetUserName, and
        /// takes no DeviceKind or dwEMachineNumber.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern bool GetUserName1(int dwMachineNumber, int dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] ref string lpszUserName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern bool SetUserName1(int dwMachineNumber, int dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] ref string lpszUserName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern bool GetCompanyName1(int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] ref string dwCompanyName);

        /// <summary>
        /// Keeps the vKind selector of SetCompanyName but passes the name as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern bool SetCompanyName1(int dwMachineNumber, int vKind, [MarshalAs(UnmanagedType.BStr)] ref string dwCompanyName);

        /// <summary>
        /// Takes no arguments and returns nothing, so its effect is entirely inside the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(76)]
        public virtual extern void DotNET();

        /// <summary>
        /// -552 is the standard ActiveX dispatch identifier for the about-box method, so hosts can
        /// find it without the type library's numbering.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }
}
