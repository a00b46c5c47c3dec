/*
 * Declares the COM interop surface for a dispatch-only control. The _DSBXPC interface has members
 * that the runtime forwards through IDispatch by their DispId. Alongside it sit the event dispatch
 * interface and the managed plumbing that lets .NET handlers receive its events. Adding a handler
 * through _DSBXPCEvents_EventProvider lazily finds the container's connection point, creates one
 * _DSBXPCEvents_SinkHelper per handler, registers it with Advise and keeps its cookie in a shared
 * list. Incoming events reach the sink helper, which forwards them to whichever delegate it holds.
 * Removing the last handler unadvises it and releases the connection point, so the next add starts
 * again from Init.
 */
namespace SBXPCLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of InterfaceIsIDispatch, every call is bound late through IDispatch by the DispId on
    /// each member, not by member order or name. Changing a DispId therefore changes which COM
    /// member a call reaches, while reordering the declarations changes nothing. Every method
    /// carries InternalCall with MethodCodeType.Runtime, so the runtime's COM call machinery
    /// supplies the body and none has managed code. Most methods return bool and hand their other
    /// results back through ref parameters.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6C1D3CFC-712A-41B4-A53F-CC10F6412791")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DSBXPC
    {
        /// <summary>
        /// The getter and setter both use DispId 1, so property get and put go through the same
        /// dispatch member and differ only in the Invoke flags the runtime sends.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int CommPort { get; set; }
        /// <summary>
        /// Same get and put pairing as CommPort, under DispId 2; the value crosses as a plain int
        /// with no range check on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int Baudrate { get; set; }
        /// <summary>
        /// Marshalled as a COM boolean rather than an int, so assigning it needs a C# bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool ReadMark { get; set; }

        /// <summary>
        /// The runtime allocates a COM BStr for the call from the managed string; it is not passed
        /// by reference, so the callee cannot hand a changed value back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetMachineType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 string lpszMachineType);

        /// <summary>
        /// Takes no arguments and returns nothing, so the only sign of failure is an exception
        /// raised when the dispatch call fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DotNET();

        /// <summary>
        /// The enroll data crosses as a VARIANT by reference (UnmanagedType.Struct on ref object),
        /// so the callee can replace the caller's object with a value of any type. The privilege
        /// and password come back through the two ref ints. GetEnrollData1 drops dwEMachineNumber
        /// and uses a plain ref int for the data.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
ref object dwEnrollData, ref int dwPassWord);

        /// <summary>
        /// Narrower form of GetEnrollData: it has no dwEMachineNumber argument, and the data
        /// returns through a single ref int instead of a VARIANT, so it carries only what fits in
        /// one 32-bit value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord);

        /// <summary>
        /// Write counterpart of GetEnrollData. Privilege and password go in by value, but the data
        /// VARIANT is still passed by reference, so the caller must hold it in an object variable
        /// even though it is input here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
 ref object dwEnrollData, int dwPassWord);

        /// <summary>
        /// Write counterpart of GetEnrollData1, with the same key minus dwEMachineNumber and a
        /// single ref int for the data.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord);

        /// <summary>
        /// Takes the same four identifying ints that GetEnrollData and SetEnrollData open with, and
        /// returns nothing but the bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);

        /// <summary>
        /// Only the machine number goes in and only the bool comes back; record fields appear in
        /// the signature of members such as GetSuperLogData instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ReadSuperLogData(int dwMachineNumber);

        /// <summary>
        /// Returns one record as thirteen ref ints, from dwTMachineNumber through dwSecond. The
        /// time stamp is split into six separate ints rather than a date value, so a caller that
        /// builds a DateTime should validate the parts first, since DateTime's constructor throws
        /// on out-of-range values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, 
ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);

        /// <summary>
        /// Same one-int-in, bool-out shape as ReadSuperLogData, under DispId 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ReadGeneralLogData(int dwMachineNumber);

        /// <summary>
        /// Returns ten ref ints. Unlike GetSuperLogData it has a single enroll and machine pair
        /// plus dwVerifyMode, and no manipulation or backup number. It uses the same six-part time
        /// stamp layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, 
ref int dwHour, ref int dwMinute, ref int dwSecond);

        /// <summary>
        /// Managed signature identical to ReadSuperLogData, but DispId 15 makes it a separate call
        /// on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ReadAllSLogData(int dwMachineNumber);

        /// <summary>
        /// Parameter list identical to GetSuperLogData, under DispId 16, so the same thirteen
        /// output variables can be reused for either call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, 
ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);

        /// <summary>
        /// Same shape as ReadGeneralLogData, distinguished only by DispId 17.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ReadAllGLogData(int dwMachineNumber);

        /// <summary>
        /// Parameter list identical to GetGeneralLogData, under DispId 18, so one set of ten output
        /// variables serves both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, 
ref int dwHour, ref int dwMinute, ref int dwSecond);

        /// <summary>
        /// The selector dwStatus goes in by value and the single answer comes back through dwValue;
        /// the declaration accepts any int as the selector.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue);

        /// <summary>
        /// Same selector-in, ref-value-out shape as GetDeviceStatus, with the selector named
        /// dwInfo; SetDeviceInfo is the by-value write form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue);

        /// <summary>
        /// Writes one int for the dwInfo selector; nothing is passed by reference, so the call
        /// cannot report back a changed value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue);

        /// <summary>
        /// The flag is an int, not a bool, so any int crosses unchanged; a caller holding a bool
        /// must convert it itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool EnableDevice(int dwMachineNumber, int bFlag);

        /// <summary>
        /// Takes the four-int key used by DeleteEnrollData plus an int flag, with the same
        /// int-instead-of-bool convention as EnableDevice.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag);

        /// <summary>
        /// Returns seven ref ints, the six time parts plus dwDayOfWeek; C# requires each ref
        /// argument to be definitely assigned before the call, so initialise all seven.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwDayOfWeek);

        /// <summary>
        /// The signature carries no time value, only the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetDeviceTime(int dwMachineNumber);

        /// <summary>
        /// This is the only member here that takes no argument at all and still returns a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool PowerOnAllDevice();

        /// <summary>
        /// Targets a single machine number, unlike PowerOnAllDevice, which takes none.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool PowerOffDevice(int dwMachineNumber);

        /// <summary>
        /// Same four-int key as DeleteEnrollData, with the new privilege value appended by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege);

        /// <summary>
        /// Takes only the machine number and returns only the bool; GetAllUserID is the member
        /// whose signature returns user fields.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ReadAllUserID(int dwMachineNumber);

        /// <summary>
        /// Returns five ref ints for one entry, with dwEnable as an int; each call fills only one
        /// set of five values, so collecting several entries takes repeated calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable);

        /// <summary>
        /// The serial number is a BStr by reference: the runtime converts the caller's string in,
        /// and whatever string the callee leaves converts back into the same variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetSerialNumber(int dwMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
ref string  lpszSerialNumber);

        /// <summary>
        /// Unlike most members it returns an int, not a bool, so the result itself is the value and
        /// there is no separate success flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetBackupNumber(int dwMachineNumber);

        /// <summary>
        /// Same BStr-by-reference output pattern as GetSerialNumber.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetProductCode(int dwMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
ref string  lpszProductCode);

        /// <summary>
        /// Takes only the machine number and returns a bool, the same shape as the Empty members
        /// below it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ClearKeeperData(int dwMachineNumber);

        /// <summary>
        /// No enroll key is passed, unlike DeleteEnrollData, so the machine number is the only
        /// argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool EmptyEnrollData(int dwMachineNumber);

        /// <summary>
        /// Same shape as EmptyEnrollData, under DispId 36.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool EmptyGeneralLogData(int dwMachineNumber);

        /// <summary>
        /// Same shape as EmptyEnrollData, under DispId 37.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool EmptySuperLogData(int dwMachineNumber);

        /// <summary>
        /// The name crosses as a VARIANT by reference, so its managed type after the call is
        /// whatever the COM object stores; check it, for example with "as string", before use.
        /// DeviceKind precedes the machine number here and in SetUserName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
ref object  lpszUserName);

        /// <summary>
        /// Narrower form with no DeviceKind or dwEMachineNumber. The name is a BStr by reference,
        /// so it always arrives in managed code as a string or null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetUserName1(int dwMachineNumber, int dwEnrollNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
ref string  lpszUserName);

        /// <summary>
        /// Write counterpart of GetUserName; it still passes the VARIANT by reference even though
        /// the name is input.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
 ref object lpszUserName);

        /// <summary>
        /// Write counterpart of GetUserName1; because the BStr is passed by reference, the callee
        /// can replace the caller's string variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetUserName1(int dwMachineNumber, int dwEnrollNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
ref string  lpszUserName);

        /// <summary>
        /// VARIANT-by-reference output, like GetUserName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetCompanyName(int dwMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
ref object  dwCompanyName);

        /// <summary>
        /// BStr-by-reference form of GetCompanyName, so the result is always a string or null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetCompanyName1(int dwMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
ref string  dwCompanyName);

        /// <summary>
        /// Adds a vKind int before the VARIANT; SetCompanyName1 takes the same arguments with a
        /// BStr instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetCompanyName(int dwMachineNumber, int vKind, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
 ref object dwCompanyName);

        /// <summary>
        /// BStr form of SetCompanyName, with the same vKind argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetCompanyName1(int dwMachineNumber, int vKind, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
ref string  dwCompanyName);

        /// <summary>
        /// One value comes out through dwValue; SetDoorStatus is the by-value write form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDoorStatus(int dwMachineNumber, ref int dwValue);

        /// <summary>
        /// Writes dwValue by value, so the call hands nothing back beyond the bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetDoorStatus(int dwMachineNumber, int dwValue);

        /// <summary>
        /// Both dwValue and dwBellInfo are ref ints, so the callee can write to both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetBellTime(int dwMachineNumber, ref int dwValue, ref int dwBellInfo);

        /// <summary>
        /// dwValue goes in by value, but dwBellInfo stays a ref int that the callee may write.
        /// Through IDispatch a ref int is passed as a single by-reference integer, not as an array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetBellTime(int dwMachineNumber, int dwValue, ref int dwBellInfo);

        /// <summary>
        /// The port and baud rate are passed directly here; the declaration does not link them to
        /// the CommPort and Baudrate properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ConnectSerial(int dwMachineNumber, int dwCommPort, int dwBaudRate);

        /// <summary>
        /// The address is a BStr by reference; the port number and password follow as plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ConnectTcpip(int dwMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
ref string  lpszIPAddress, int dwPortNumber, int dwPassWord);

        /// <summary>
        /// Takes no machine number or other argument and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Disconnect();

        /// <summary>
        /// Same address, port and password triple as ConnectTcpip, but with no machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetIPAddress(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszIPAddress, int dwPortNumber, int dwPassWord);

        /// <summary>
        /// Takes only the machine number; no port or rate is an argument here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool OpenCommPort(int dwMachineNumber);

        /// <summary>
        /// No argument and no result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void CloseCommPort();

        /// <summary>
        /// The code comes back through the ref int while the bool is the call's own result;
        /// GetLastError_EXT instead returns an int code directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetLastError(ref int dwErrorCode);

        /// <summary>
        /// A single BStr by reference carries both directions: the caller's string goes in, and the
        /// string the callee leaves replaces it in the same variable. Keep a copy if the original
        /// text is still needed after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GeneralOperationXML(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszReqNResXML);

        /// <summary>
        /// Same shape as GetDeviceInfo, under DispId 58.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue);

        /// <summary>
        /// Unlike SetDeviceInfo, the value is passed by reference, so the callee can write back
        /// into it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue);

        /// <summary>
        /// Four ints by value, with dwDuressSetting last.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ModifyDuressFP(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwDuressSetting);

        /// <summary>
        /// Mixes a by-value BStr input, lpszProduct, with a by-reference BStr output, lpszIPBuf;
        /// the machine number sits between them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetMachineIP(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 string lpszProduct, int dwMachineNumber, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszIPBuf);

        /// <summary>
        /// dwDepartOrDaigong is a plain int; the name returns as a BStr by reference in a parameter
        /// named lpszUserName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszUserName);

        /// <summary>
        /// Same arguments as GetDepartName, with the BStr still passed by reference although it
        /// carries the name in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszUserName);

        /// <summary>
        /// Five ints by value; lParam1 and lParam2 are plain int slots whose meaning the
        /// declaration does not fix. Of the _EXT members, only this one and
        /// SearchSerialBaudrate_EXT take a machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool Open_EXT(int dwMachineNumber, int dwCommMode, int dwPassWord, int lParam1, int lParam2);

        /// <summary>
        /// No argument and no result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Close_EXT();

        /// <summary>
        /// Returns an int rather than a bool, and takes the port number before the machine number,
        /// the reverse of ConnectTcpip's order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int SearchSerialBaudrate_EXT(int dwPortNumber, int dwMachineNumber, int dwPassWord);

        /// <summary>
        /// No arguments and an int result, unlike ReadAllUserID, which takes a machine number and
        /// returns a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int ReadAllUserID_EXT();

        /// <summary>
        /// pAllIDInfo crosses as one int by reference, the same way every ref int in this interface
        /// does; the int return is a separate result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetAllUserID_EXT(ref int pAllIDInfo);

        /// <summary>
        /// dwUserID and the dwInfo selector go in by value, and the result lands in pData.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData);

        /// <summary>
        /// Same arguments as GetUserInfo_EXT, with pData still by reference on the write side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData);

        /// <summary>
        /// dwLogType is the only input; dwCount and dwReadPos both come back by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetLogCount_EXT(int dwLogType, ref int dwCount, ref int dwReadPos);

        /// <summary>
        /// dwStartPos, dwCount and dwMarkReadPos go in by value, and the int return and pData carry
        /// the results; GetGeneralLog_EXT uses the same parameter list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetSuperLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData);

        /// <summary>
        /// Same parameter list as GetSuperLog_EXT, under DispId 73.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetGeneralLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData);

        /// <summary>
        /// The _EXT form of GetDeviceStatus, without the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDeviceStatus_EXT(int dwStatus, ref int pData);

        /// <summary>
        /// The _EXT form of GetDeviceInfo, without the machine number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetDeviceInfo_EXT(int dwInfo, ref int pData);

        /// <summary>
        /// Unlike SetDeviceInfo, the value travels by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetDeviceInfo_EXT(int dwInfo, ref int pData);

        /// <summary>
        /// Start and count go in, and the int return and pData come out, as in GetSuperLog_EXT but
        /// without the mark argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetPhotoList_EXT(int dwStartPos, int dwCount, ref int pData);

        /// <summary>
        /// dwfiletype and the BStr file name go in by value. pData is one ref int and nSize a
        /// separate by-value length, so the declaration itself does not tie the size to the storage
        /// behind pData.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetDataFile_EXT(int dwfiletype, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  pfilename, ref int pData, int nSize);

        /// <summary>
        /// Same arguments as GetDataFile_EXT, but it returns a bool instead of an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool SetDataFile_EXT(int dwfiletype, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  pfilename, ref int pData, int nSize);

        /// <summary>
        /// bEnable is an int, as are the flags on EnableDevice and EnableUser.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool EnableDevice_EXT(int bEnable);

        /// <summary>
        /// One int action code goes in and a bool comes out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool PowerControl_EXT(int dwPowerAction);

        /// <summary>
        /// One int selector goes in and a bool comes out; the Empty members above take a machine
        /// number instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool EmptyData_EXT(int dwDataKind);

        /// <summary>
        /// pData is a single ref int and nSize a by-value int, the same pairing as SetDataFile_EXT
        /// without the type and name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool UpgradeFirmware_EXT(ref int pData, int nSize);

        /// <summary>
        /// Returns the code as the call's own int result, unlike GetLastError, which uses a ref int
        /// and a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetLastError_EXT();

        /// <summary>
        /// srcIP is passed as an int, not a string, unlike the BStr addresses that ConnectTcpip and
        /// SetIPAddress take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool StartEventCapture_EXT(int srcIP);

        /// <summary>
        /// No argument and no result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void StopEventCapture_EXT();

        /// <summary>
        /// Three ints: dwCommType, then two generic parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool StartEventCapture(int dwCommType, int dwParam1, int dwParam2);

        /// <summary>
        /// No argument and no result; the two start and stop pairs have separate DispIds, 85 and 86
        /// versus 87 and 88.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void StopEventCapture();

        /// <summary>
        /// The XML string is passed by reference while the tag name is by value, so the callee may
        /// replace the caller's XML variable. The parsed value comes back as the int result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int XML_ParseInt(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname);

        /// <summary>
        /// Same arguments as XML_ParseInt, and its result is also a 32-bit int in this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int XML_ParseLong(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname);

        /// <summary>
        /// Same arguments as XML_ParseInt, with the value returned as a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_ParseBoolean(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname);

        /// <summary>
        /// Here the bool is a separate result, and the text comes back through lpszValue, a third
        /// BStr by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_ParseString(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszValue);

        /// <summary>
        /// pData is one ref byte and dwLen a by-value int; the Word and Long forms below differ
        /// only in using ushort and int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_ParseBinaryByte(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, ref byte pData, int dwLen);

        /// <summary>
        /// ushort form of XML_ParseBinaryByte, with the same by-value length.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_ParseBinaryWord(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, ref ushort pData, int dwLen);

        /// <summary>
        /// int form of XML_ParseBinaryByte, with the same by-value length.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_ParseBinaryLong(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, ref int pData, int dwLen);

        /// <summary>
        /// The tag name here is marshalled as LPWStr, a null-terminated wide string, while every
        /// other tag name in this interface uses BStr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_ParseBinaryUnicode(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] 
string  lpszTagname, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string pData, int dwLen);

        /// <summary>
        /// Same ref-XML and by-value tag pattern as the Parse members, with the value passed by
        /// value; any new XML text returns through the same ref variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddInt(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, int nValue);

        /// <summary>
        /// Same arguments as XML_AddInt, and the value is also a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddLong(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, int dwValue);

        /// <summary>
        /// Bool form of XML_AddInt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddBoolean(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, bool bValue);

        /// <summary>
        /// The tag name and the value are both by-value BStrs; only the XML is by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddString(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszValue);

        /// <summary>
        /// dwData is a ref byte with a by-value length, mirroring XML_ParseBinaryByte.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddBinaryByte(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, ref byte dwData, int dwLen);

        /// <summary>
        /// ushort form of XML_AddBinaryByte.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddBinaryWord(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, ref ushort dwData, int dwLen);

        /// <summary>
        /// int form of XML_AddBinaryByte.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddBinaryLong(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, ref int dwData, int dwLen);

        /// <summary>
        /// Unlike XML_ParseBinaryUnicode, it has no length argument and its tag name is a BStr; the
        /// data string is passed by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddBinaryUnicode(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
string  lpszTagname, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszData);

        /// <summary>
        /// A message string, two ints named width and height, and a font descriptor string all go
        /// in by value; only the XML is by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool XML_AddBinaryGlyph(
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 ref string lpszXML, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 string lpszMessage, int width, int height, 
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
 string lpszFontDescriptor);

        /// <summary>
        /// DispId -552 is the standard OLE dispatch id for an About box, so the call reaches this
        /// member by that fixed id rather than by a number in the 1 to 105 sequence above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AboutBox();
    }

    /// <summary>
    /// Outgoing event interface. Managed code implements it rather than calling it:
    /// _DSBXPCEvents_SinkHelper implements it, and the connection point delivers events to its
    /// members by DispId 1 and 2.
    /// </summary>
    [ComImport()]
    [Guid("9FF3A121-0E3D-4C35-A776-C9C766FB14BE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DSBXPCEvents
    {
        /// <summary>
        /// The sink helper forwards the three ints unchanged and in order to its matching delegate.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnReceiveEvent(int M_No, int evType, int evData);
        /// <summary>
        /// The event text arrives as a BStr and reaches managed code as a string.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnReceiveEventXML([MarshalAs(UnmanagedType.BStr)] string lpszEventXML);
    }

    /// <summary>
    /// Hidden from COM because only managed code uses it; its parameter list matches
    /// OnReceiveEvent, so the sink helper can pass arguments straight through.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSBXPCEvents_OnReceiveEventEventHandler(int M_No, int evType, int evData);

    /// <summary>
    /// Managed-only delegate matching OnReceiveEventXML's single string argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSBXPCEvents_OnReceiveEventXMLEventHandler([MarshalAs(UnmanagedType.BStr)] string lpszEventXML);
    
    /// <summary>
    /// ClassInterfaceType 0 is None, so no class interface is generated and COM sees the object
    /// only through _DSBXPCEvents, the interface the connection point calls.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute((System.Runtime.InteropServices.ClassInterfaceType)0)]
    public sealed class _DSBXPCEvents_SinkHelper : _DSBXPCEvents
    {
        
        /// <summary>
        /// add_OnReceiveEventXML sets it; helpers made by add_OnReceiveEvent leave it null.
        /// </summary>
        public _DSBXPCEvents_OnReceiveEventXMLEventHandler m_OnReceiveEventXMLDelegate;
        
        /// <summary>
        /// add_OnReceiveEvent sets it; helpers made for XML handlers leave it null.
        /// </summary>
        public _DSBXPCEvents_OnReceiveEventEventHandler m_OnReceiveEventDelegate;
        
        /// <summary>
        /// The cookie that Advise returned for this helper; Unadvise needs it to cancel exactly
        /// this registration.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Reached through the connection point for event DispId 2; the parameter name differs from
        /// the interface's, but implementation binds by signature, not by name.
        /// </summary>
        public void OnReceiveEventXML(string bstrEventXML)
        {
            // The null check covers helpers registered for the other event, and also the moment
            // between Advise and the delegate being assigned in add_OnReceiveEventXML.
            if ((this.m_OnReceiveEventXMLDelegate != null))
            {
                // An exception thrown by the handler returns to the COM caller as a failed HRESULT
                // rather than reaching the code that added the handler.
                this.m_OnReceiveEventXMLDelegate(bstrEventXML);
            }
        }
        
        /// <summary>
        /// Same forwarding for event DispId 1; the ints pass through by position, so lEventID
        /// receives the value the interface names M_No.
        /// </summary>
        public void OnReceiveEvent(int lEventID, int varEventData1, int varEventData2)
        {
            // Null in helpers created by add_OnReceiveEventXML, so those helpers ignore this
            // event.
            if ((this.m_OnReceiveEventDelegate != null))
            {
                // The arguments go to the delegate in the order they arrived.
                this.m_OnReceiveEventDelegate(lEventID, varEventData1, varEventData2);
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates sink helpers; each add_ method makes a fresh one
        /// per handler.
        /// </summary>
        internal _DSBXPCEvents_SinkHelper()
        {
            // Stays zero until the add_ method copies in the cookie from Advise.
            this.m_dwCookie = 0;
            // Both delegates start null, and the add_ method fills in exactly one of them after
            // Advise returns.
            this.m_OnReceiveEventXMLDelegate = null;
            this.m_OnReceiveEventDelegate = null;
        }
    }
    
    internal sealed partial class _DSBXPCEvents_EventProvider : _DSBXPCEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor; Init asks it for the connection point each time none is
        /// held.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one helper per added handler of either event kind; it is null before the first add
        /// and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Created lazily by Init; both add_ methods treat null here as the signal to call Init.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called under the lock from an add_ method whenever no connection point is held. It
        /// fetches the point that matches a fixed GUID and starts a fresh, empty helper list.
        /// </summary>
        private void Init()
        {
            // Receives the connection point through FindConnectionPoint's out parameter.
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            System.Guid tempGuid;
            // The GUID is built from a fixed sixteen-byte array; the Guid(byte[]) constructor
            // requires exactly sixteen bytes.
            tempGuid = new System.Guid(new byte[] {
                        33,
                        161,
                        243,
                        159,
                        61,
                        14,
                        53,
                        76,
                        167,
                        118,
                        201,
                        199,
                        102,
                        251,
                        20,
                        190});
            // Asks the container for the connection point identified by tempGuid, passed by
            // reference as the interface method requires.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            // Both the point and the list must be set before the add_ method goes on to Advise and
            // Add.
            this.m_ConnectionPoint = tempConnectionPoint;
            // Any earlier list was cleared together with the old connection point, so no
            // registered helper is dropped here.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Registers one XML handler. Each call, even with the same delegate, creates and advises a
        /// separate sink helper, so a handler added twice runs twice per event and needs two
        /// removes.
        /// </summary>
        public void add_OnReceiveEventXML(_DSBXPCEvents_OnReceiveEventXMLEventHandler handler)
        {
            // Locks on the provider itself, serialising adds and removes of both event kinds
            // around the shared list and connection point.
            lock (this)
            {
                // A null connection point means no handler was ever added or the last one was
                // removed, so the point and list must be fetched again.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A fresh helper per handler keeps each registration's cookie separate, so
                // removing one handler cancels only its own Advise.
                _DSBXPCEvents_SinkHelper tempSinkHelper = new _DSBXPCEvents_SinkHelper();
                int tempCookie = 0;
                // Advise hands the helper to the COM object and returns the cookie. The delegate
                // is assigned only afterward, so an event arriving in between finds it null and
                // the helper's null check skips it.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                // Kept on the helper so the remove_ method can pass it to Unadvise.
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnReceiveEventXMLDelegate = handler;
                // Listed only after Advise returns; if Advise throws, the helper never enters the
                // list.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Finds the first helper whose XML delegate equals handler, drops it from the list and
        /// unadvises it. With no match, or if nothing was ever added, the call does nothing.
        /// </summary>
        public void remove_OnReceiveEventXML(_DSBXPCEvents_OnReceiveEventXMLEventHandler handler)
        {
            lock (this)
            {
                // A null list, before any add or after teardown, counts as empty, so the loop is
                // skipped.
                int tempCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int i = 0;
                // Walks helpers of both kinds in list order; tempCount is fixed before the loop,
                // which holds because the loop breaks right after its single removal.
                while ((i < tempCount))
                {
                    _DSBXPCEvents_SinkHelper tempSinkHelper = ((_DSBXPCEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // Delegate.Equals compares target and method, so a new delegate for the same
                    // method and instance still matches. Helpers for the other event have a null
                    // XML delegate and are passed over.
                    if (((tempSinkHelper.m_OnReceiveEventXMLDelegate != null) 
                                && tempSinkHelper.m_OnReceiveEventXMLDelegate.Equals(handler)))
                    {
                        // Removed from the list before Unadvise, so if Unadvise throws, the helper
                        // is already gone from the list.
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        // tempCount is the count before removal, so 1 means this was the last
                        // helper of either kind. For example, with one helper per event kind,
                        // removing the XML one sees 2 here and keeps the point; removing the other
                        // afterward sees 1 and tears down.
                        if ((tempCount == 1))
                        {
                            // Releases the runtime's reference to the connection point; the two
                            // null assignments after it make the next add call Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        // Stops after the first match, so each call cancels at most one
                        // registration.
                        break;
                    }
                    // Advances only when there is no match, because a removal always leaves the
                    // loop by break.
                    i = (i + 1);
                }
            }
        }

        /// <summary>
        /// Same registration steps as add_OnReceiveEventXML, but the handler goes into the helper's
        /// other delegate field; both kinds share one list and one connection point.
        /// </summary>
        public void add_OnReceiveEvent(_DSBXPCEvents_OnReceiveEventEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Like the XML path, a separate helper and Advise per call, so duplicate adds mean
                // duplicate deliveries.
                _DSBXPCEvents_SinkHelper tempSinkHelper = new _DSBXPCEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Assigned after Advise, so the helper's null check covers an event that arrives
                // first.
                tempSinkHelper.m_OnReceiveEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Mirror of remove_OnReceiveEventXML that matches on the OnReceiveEvent delegate, with the
        /// same first-match and last-helper teardown rules.
        /// </summary>
        public void remove_OnReceiveEvent(_DSBXPCEvents_OnReceiveEventEventHandler handler)
        {
            lock (this)
            {
                // A null list counts as zero helpers, so removing before any add is a no-op.
                int tempCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int i = 0;
                while ((i < tempCount))
                {
                    _DSBXPCEvents_SinkHelper tempSinkHelper = ((_DSBXPCEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // Helpers created for XML handlers hold a null delegate here and never match.
                    if (((tempSinkHelper.m_OnReceiveEventDelegate != null) 
                                && tempSinkHelper.m_OnReceiveEventDelegate.Equals(handler)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        // Teardown depends on the total helper count, so an outstanding XML
                        // handler keeps the connection point alive after the last OnReceiveEvent
                        // handler is removed.
                        if ((tempCount == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    i = (i + 1);
                }
            }
        }

        /// <summary>
        /// Only stores the container; no connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public _DSBXPCEvents_EventProvider(object container)
        {
            // The explicit cast throws InvalidCastException if container does not support the
            // connection point container interface, so a wrong argument fails here rather than at
            // the first add.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs the class's Finalize cleanup directly, then tells the garbage collector to skip
        /// finalizing this object so the cleanup does not run a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            // Reached only if Finalize returned without throwing; after a failure, finalization
            // stays scheduled.
            System.GC.SuppressFinalize(this);
        }
    }
}
