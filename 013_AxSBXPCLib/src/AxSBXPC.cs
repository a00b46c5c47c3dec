/*
 * Wraps a device object held in one field behind a Windows Forms AxHost control, so a form can
 * host it as a component and call it through ordinary typed members. The constructor registers the
 * about-box delegate and then runs AttachInterfaces, which creates the object and stores it in
 * ocx, while window creation and visibility changes are turned into no-ops. Each property and
 * public method checks ocx for null and throws InvalidActiveXStateException naming itself when it
 * is unset; otherwise it passes its arguments, ref arguments included, to the same-named member of
 * ocx and returns that result unchanged. For events, CreateSink tries to connect a multicaster to
 * ocx through a connection-point cookie, DetachSink disconnects it, and the internal RaiseOn
 * methods fire OnReceiveEventXML and OnReceiveEvent to subscribers.
 */
namespace AxSBXPCLib
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;


    /// <summary>
    /// The GUID in ClsidAttribute is the same string passed to the base constructor, so AxHost and
    /// design tools see one class id. DefaultEvent makes OnReceiveEvent the event a designer opens
    /// on double-click, and DesignTimeVisible lets the control appear in the designer.
    /// </summary>
    [DefaultEvent("OnReceiveEvent")]
    [ClsidAttribute("{2894e36d-6941-48e0-abf9-0d38241884fb}")]
    [DesignTimeVisible(true)]
    public class AxSBXPC : AxHost
    {

        /// <summary>
        /// Holds the device object created in AttachInterfaces and stays null if that creation
        /// throws. Every forwarding member tests it first, so a null here turns each call into
        /// InvalidActiveXStateException rather than a NullReferenceException.
        /// </summary>
        private SBXPCLib._DSBXPC ocx;

        /// <summary>
        /// AxHost keeps the class id string as the control's CLSID. The body then wires the about
        /// box and creates ocx, so ocx is ready as soon as construction returns.
        /// </summary>
        public AxSBXPC() :
                base("2894e36d-6941-48e0-abf9-0d38241884fb")
        {
            // Registers this.AboutBox as AxHost's about-box handler before ocx exists; the
            // delegate only runs later, and AboutBox itself throws while ocx is unset.
            this.SetAboutBoxDelegate(new AboutBoxDelegate(this.AboutBox));
            // No ActiveX runs under Mono, so AxHost never calls AttachInterfaces: attach the device here.
            this.AttachInterfaces();
        }

        /// <summary>
        /// Hidden keeps the designer from writing CommPort into generated form code, so design time
        /// never reads or writes a value that lives only on ocx. DispId gives the dispatch id: 1
        /// here, 2 for Baudrate, 3 for ReadMark.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int CommPort
        {
            get
            {
                // No value is cached in this wrapper, so each read goes to ocx. The exception
                // carries the property name and PropertyGet, which tells a failed read apart from
                // a failed set.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CommPort;
            }
            set
            {
                // A value assigned while ocx is null is not kept for later; the setter throws
                // instead, so assignments only work once construction has created ocx.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The int is handed on exactly as the caller gave it; this wrapper applies no
                // range check to the port number.
                this.ocx.CommPort = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual int Baudrate
        {
            get
            {
                // Same pattern as CommPort: the getter returns the current value from ocx, and a
                // null ocx throws with PropertyGet.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Baudrate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Baudrate;
            }
            set
            {
                // Like the CommPort setter, this throws instead of keeping the value while ocx is
                // unset.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Baudrate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // No check that the value is a valid rate happens here; the int reaches ocx
                // unchanged.
                this.ocx.Baudrate = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual bool ReadMark
        {
            get
            {
                // A bool property handled like CommPort with dispatch id 3; reads go straight to
                // ocx with nothing cached.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReadMark", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReadMark;
            }
            set
            {
                // Writes throw with PropertySet while ocx is null and are otherwise passed on
                // unchanged.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReadMark", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReadMark = value;
            }
        }

        // Event declaration for _DSBXPCEvents_Event
        public event _DSBXPCEvents_OnReceiveEventXMLEventHandler OnReceiveEventXML;
        /// <summary>
        /// Both events start with no subscribers and are null until a handler is attached, which is
        /// why the RaiseOn methods at the end test them first. OnReceiveEvent is the DefaultEvent
        /// named on the class.
        /// </summary>
        public event _DSBXPCEvents_OnReceiveEventEventHandler OnReceiveEvent;

        // Method AboutBox
        public virtual void AboutBox()
        {
            // AboutBox is also the delegate registered in the constructor, so an about-box request
            // routed through AxHost ends here and throws the same exception while ocx is unset.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        // Method XML_AddBinaryGlyph
        public virtual bool XML_AddBinaryGlyph(ref string lpszXML, string lpszMessage, int width, int height, string lpszFontDescriptor)
        {
            // lpszXML is passed by ref, so after the call the caller's variable holds whatever
            // string ocx left in it. The message, sizes and font descriptor go by value, and the
            // bool from ocx is returned as-is.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryGlyph", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddBinaryGlyph(ref lpszXML, lpszMessage, width, height, lpszFontDescriptor);
        }

        // Method XML_AddBinaryUnicode
        public virtual bool XML_AddBinaryUnicode(ref string lpszXML, string lpszTagname, ref string lpszData)
        {
            // Both lpszXML and lpszData are ref, so either of the caller's strings may come back
            // changed; lpszTagname goes by value.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryUnicode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddBinaryUnicode(ref lpszXML, lpszTagname, ref lpszData);
        }

        // Method XML_AddBinaryLong
        public virtual bool XML_AddBinaryLong(ref string lpszXML, string lpszTagname, ref int dwData, int dwLen)
        {
            // dwData goes by ref and dwLen by value, and this wrapper does not check one against
            // the other before forwarding.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddBinaryLong(ref lpszXML, lpszTagname, ref dwData, dwLen);
        }

        // Method XML_AddBinaryWord
        public virtual bool XML_AddBinaryWord(ref string lpszXML, string lpszTagname, ref ushort dwData, int dwLen)
        {
            // Same shape as XML_AddBinaryLong with a ushort in place of the int. dwLen is
            // forwarded unchecked, so a zero or negative length reaches ocx as given.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryWord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddBinaryWord(ref lpszXML, lpszTagname, ref dwData, dwLen);
        }

        // Method XML_AddBinaryByte
        public virtual bool XML_AddBinaryByte(ref string lpszXML, string lpszTagname, ref byte dwData, int dwLen)
        {
            // Byte form of the same call; only the type of the ref dwData differs.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryByte", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddBinaryByte(ref lpszXML, lpszTagname, ref dwData, dwLen);
        }

        // Method XML_AddString
        public virtual bool XML_AddString(ref string lpszXML, string lpszTagname, string lpszValue)
        {
            // lpszValue goes by value while lpszXML goes by ref, so only the XML string can change
            // for the caller.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddString(ref lpszXML, lpszTagname, lpszValue);
        }

        // Method XML_AddBoolean
        public virtual bool XML_AddBoolean(ref string lpszXML, string lpszTagname, bool bValue)
        {
            // bValue is forwarded unchanged; the returned bool is the result from ocx, not the
            // value being added.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBoolean", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddBoolean(ref lpszXML, lpszTagname, bValue);
        }

        // Method XML_AddLong
        public virtual bool XML_AddLong(ref string lpszXML, string lpszTagname, int dwValue)
        {
            // XML_AddLong and XML_AddInt have identical signatures here, both taking an int value,
            // but each forwards to its own member on ocx.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_AddLong(ref lpszXML, lpszTagname, dwValue);
        }

        // Method XML_AddInt
        public virtual bool XML_AddInt(ref string lpszXML, string lpszTagname, int nValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddInt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Calls the Int member of ocx, not the Long one, even though the arguments are the
            // same.
            return this.ocx.XML_AddInt(ref lpszXML, lpszTagname, nValue);
        }

        // Method XML_ParseBinaryUnicode
        public virtual bool XML_ParseBinaryUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen)
        {
            // For the binary parse calls, the output comes back through the ref parameter: pData
            // is passed in and whatever ocx writes replaces the caller's value, while dwLen goes
            // by value.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryUnicode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_ParseBinaryUnicode(ref lpszXML, lpszTagname, ref pData, dwLen);
        }

        // Method XML_ParseBinaryLong
        public virtual bool XML_ParseBinaryLong(ref string lpszXML, string lpszTagname, ref int pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Int form of the ref-output parse; the caller's int variable receives what ocx
            // writes.
            return this.ocx.XML_ParseBinaryLong(ref lpszXML, lpszTagname, ref pData, dwLen);
        }

        // Method XML_ParseBinaryWord
        public virtual bool XML_ParseBinaryWord(ref string lpszXML, string lpszTagname, ref ushort pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryWord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // ushort form of the same ref-output parse.
            return this.ocx.XML_ParseBinaryWord(ref lpszXML, lpszTagname, ref pData, dwLen);
        }

        // Method XML_ParseBinaryByte
        public virtual bool XML_ParseBinaryByte(ref string lpszXML, string lpszTagname, ref byte pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryByte", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // byte form of the same ref-output parse.
            return this.ocx.XML_ParseBinaryByte(ref lpszXML, lpszTagname, ref pData, dwLen);
        }

        // Method XML_ParseString
        public virtual bool XML_ParseString(ref string lpszXML, string lpszTagname, ref string lpszValue)
        {
            // lpszValue is the ref output string. lpszXML is also ref, so the source XML string
            // may come back changed as well.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_ParseString(ref lpszXML, lpszTagname, ref lpszValue);
        }

        // Method XML_ParseBoolean
        public virtual bool XML_ParseBoolean(ref string lpszXML, string lpszTagname)
        {
            // The parsed bool is the return value itself; no ref output and no separate success
            // flag come back from this call.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBoolean", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.XML_ParseBoolean(ref lpszXML, lpszTagname);
        }

        // Method XML_ParseLong
        public virtual int XML_ParseLong(ref string lpszXML, string lpszTagname)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the parsed int directly. As with XML_ParseBoolean, the result has no
            // separate success flag.
            return this.ocx.XML_ParseLong(ref lpszXML, lpszTagname);
        }

        // Method XML_ParseInt
        public virtual int XML_ParseInt(ref string lpszXML, string lpszTagname)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseInt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same as XML_ParseLong, but forwarded to the Int member of ocx.
            return this.ocx.XML_ParseInt(ref lpszXML, lpszTagname);
        }

        // Method StopEventCapture
        public virtual void StopEventCapture()
        {
            // Returns void, so the caller gets no result from ocx; the null check is the only
            // failure this wrapper raises itself.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopEventCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopEventCapture();
        }

        // Method StartEventCapture
        public virtual bool StartEventCapture(int dwCommType, int dwParam1, int dwParam2)
        {
            // The three ints pass through in order and are not interpreted here; the bool from ocx
            // is returned unchanged.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartEventCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.StartEventCapture(dwCommType, dwParam1, dwParam2);
        }

        // Method StopEventCapture_EXT
        public virtual void StopEventCapture_EXT()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopEventCapture_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The _EXT form of the stop call, also void and taking no arguments.
            this.ocx.StopEventCapture_EXT();
        }

        // Method StartEventCapture_EXT
        public virtual bool StartEventCapture_EXT(int srcIP)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartEventCapture_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes a single int srcIP, forwarded unchanged to the _EXT member.
            return this.ocx.StartEventCapture_EXT(srcIP);
        }

        // Method GetLastError_EXT
        public virtual int GetLastError_EXT()
        {
            // GetLastError_EXT returns the int from ocx directly, while GetLastError further down
            // returns a bool and delivers its code through a ref parameter. The two forward to
            // different ocx members.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLastError_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetLastError_EXT();
        }

        // Method UpgradeFirmware_EXT
        public virtual bool UpgradeFirmware_EXT(ref int pData, int nSize)
        {
            // pData goes by ref and nSize by value; nSize is not checked against anything before
            // forwarding.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UpgradeFirmware_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.UpgradeFirmware_EXT(ref pData, nSize);
        }

        // Method EmptyData_EXT
        public virtual bool EmptyData_EXT(int dwDataKind)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EmptyData_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A single int selects what ocx empties; the value is forwarded without validation.
            return this.ocx.EmptyData_EXT(dwDataKind);
        }

        // Method PowerControl_EXT
        public virtual bool PowerControl_EXT(int dwPowerAction)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PowerControl_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The int action code is forwarded unchanged and the bool from ocx returned.
            return this.ocx.PowerControl_EXT(dwPowerAction);
        }

        // Method EnableDevice_EXT
        public virtual bool EnableDevice_EXT(int bEnable)
        {
            // bEnable is an int, not a bool, so any int value reaches ocx; this wrapper does no
            // mapping to 0 or 1.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableDevice_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.EnableDevice_EXT(bEnable);
        }

        // Method SetDataFile_EXT
        public virtual bool SetDataFile_EXT(int dwfiletype, string pfilename, ref int pData, int nSize)
        {
            // dwfiletype and pfilename go by value, and pData goes by ref together with nSize; the
            // bool from ocx is returned.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDataFile_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetDataFile_EXT(dwfiletype, pfilename, ref pData, nSize);
        }

        // Method GetDataFile_EXT
        public virtual int GetDataFile_EXT(int dwfiletype, string pfilename, ref int pData, int nSize)
        {
            // Same arguments as SetDataFile_EXT, but the result from ocx is an int instead of a
            // bool.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDataFile_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetDataFile_EXT(dwfiletype, pfilename, ref pData, nSize);
        }

        // Method GetPhotoList_EXT
        public virtual int GetPhotoList_EXT(int dwStartPos, int dwCount, ref int pData)
        {
            // dwStartPos and dwCount go by value and pData by ref; the int result is returned
            // without interpretation.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetPhotoList_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPhotoList_EXT(dwStartPos, dwCount, ref pData);
        }

        // Method SetDeviceInfo_EXT
        public virtual bool SetDeviceInfo_EXT(int dwInfo, ref int pData)
        {
            // The Set and Get forms share one signature, an int by value plus an int by ref, and
            // differ only in the ocx member they call.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceInfo_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetDeviceInfo_EXT(dwInfo, ref pData);
        }

        // Method GetDeviceInfo_EXT
        public virtual bool GetDeviceInfo_EXT(int dwInfo, ref int pData)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceInfo_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // pData is ref, so the caller's variable holds whatever ocx writes to it.
            return this.ocx.GetDeviceInfo_EXT(dwInfo, ref pData);
        }

        // Method GetDeviceStatus_EXT
        public virtual bool GetDeviceStatus_EXT(int dwStatus, ref int pData)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceStatus_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same signature as GetDeviceInfo_EXT, forwarded to the status member instead.
            return this.ocx.GetDeviceStatus_EXT(dwStatus, ref pData);
        }

        // Method GetGeneralLog_EXT
        public virtual int GetGeneralLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData)
        {
            // Three ints go by value and pData by ref, all reaching ocx in the same order; the int
            // result is returned as-is.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetGeneralLog_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetGeneralLog_EXT(dwStartPos, dwCount, dwMarkReadPos, ref pData);
        }

        // Method GetSuperLog_EXT
        public virtual int GetSuperLog_EXT(int dwStartPos, int dwCount, int dwMarkReadPos, ref int pData)
        {
            // Same argument layout as GetGeneralLog_EXT, forwarded to the super-log member.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSuperLog_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetSuperLog_EXT(dwStartPos, dwCount, dwMarkReadPos, ref pData);
        }

        // Method GetLogCount_EXT
        public virtual bool GetLogCount_EXT(int dwLogType, ref int dwCount, ref int dwReadPos)
        {
            // dwCount and dwReadPos are both ref, so one call can write two of the caller's
            // variables.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLogCount_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetLogCount_EXT(dwLogType, ref dwCount, ref dwReadPos);
        }

        // Method SetUserInfo_EXT
        public virtual bool SetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData)
        {
            // Set and Get share the signature of a user id, an info selector and a ref int; only
            // the called ocx member differs.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetUserInfo_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetUserInfo_EXT(dwUserID, dwInfo, ref pData);
        }

        // Method GetUserInfo_EXT
        public virtual bool GetUserInfo_EXT(int dwUserID, int dwInfo, ref int pData)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetUserInfo_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The caller's pData variable holds whatever ocx writes.
            return this.ocx.GetUserInfo_EXT(dwUserID, dwInfo, ref pData);
        }

        // Method GetAllUserID_EXT
        public virtual int GetAllUserID_EXT(ref int pAllIDInfo)
        {
            // Takes one ref int and returns the int from ocx.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllUserID_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetAllUserID_EXT(ref pAllIDInfo);
        }

        // Method ReadAllUserID_EXT
        public virtual int ReadAllUserID_EXT()
        {
            // Takes no arguments; the int result comes straight from ocx.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadAllUserID_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadAllUserID_EXT();
        }

        // Method SearchSerialBaudrate_EXT
        public virtual int SearchSerialBaudrate_EXT(int dwPortNumber, int dwMachineNumber, int dwPassWord)
        {
            // Three ints by value; the int returned by ocx is passed back unchanged.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SearchSerialBaudrate_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SearchSerialBaudrate_EXT(dwPortNumber, dwMachineNumber, dwPassWord);
        }

        // Method Close_EXT
        public virtual void Close_EXT()
        {
            // Returns void, so nothing from ocx reaches the caller.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Close_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Close_EXT();
        }

        // Method Open_EXT
        public virtual bool Open_EXT(int dwMachineNumber, int dwCommMode, int dwPassWord, int lParam1, int lParam2)
        {
            // Five ints are forwarded in order and the bool from ocx is returned.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Open_EXT", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Open_EXT(dwMachineNumber, dwCommMode, dwPassWord, lParam1, lParam2);
        }

        // Method SetDepartName
        public virtual bool SetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName)
        {
            // The numeric arguments, dwDepartOrDaigong included, go by value, but lpszUserName is
            // ref even in this set call, so the caller's string may come back changed.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDepartName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetDepartName(dwMachineNumber, dwDepartNumber, dwDepartOrDaigong, ref lpszUserName);
        }

        // Method GetDepartName
        public virtual bool GetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDepartName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same signature as SetDepartName; the name comes back through the ref string.
            return this.ocx.GetDepartName(dwMachineNumber, dwDepartNumber, dwDepartOrDaigong, ref lpszUserName);
        }

        // Method GetMachineIP
        public virtual bool GetMachineIP(string lpszProduct, int dwMachineNumber, ref string lpszIPBuf)
        {
            // lpszProduct goes by value and lpszIPBuf by ref, so the result string arrives in the
            // caller's variable.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetMachineIP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetMachineIP(lpszProduct, dwMachineNumber, ref lpszIPBuf);
        }

        // Method ModifyDuressFP
        public virtual bool ModifyDuressFP(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwDuressSetting)
        {
            // Four ints are forwarded in order with no range checks.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ModifyDuressFP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ModifyDuressFP(dwMachineNumber, dwEnrollNumber, dwBackupNumber, dwDuressSetting);
        }

        // Method SetDeviceLongInfo
        public virtual bool SetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            // dwValue is ref even in the setter, so ocx can also write to the caller's variable.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceLongInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetDeviceLongInfo(dwMachineNumber, dwInfo, ref dwValue);
        }

        // Method GetDeviceLongInfo
        public virtual bool GetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceLongInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same signature as SetDeviceLongInfo, forwarded to the Get member.
            return this.ocx.GetDeviceLongInfo(dwMachineNumber, dwInfo, ref dwValue);
        }

        // Method GeneralOperationXML
        public virtual bool GeneralOperationXML(ref string lpszReqNResXML)
        {
            // One ref string is both input and output: the caller's text goes to ocx, and whatever
            // ocx leaves there replaces the caller's value.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GeneralOperationXML", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GeneralOperationXML(ref lpszReqNResXML);
        }

        // Method GetLastError
        public virtual bool GetLastError(ref int dwErrorCode)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The bool is the call result; the error code itself arrives through the ref
            // dwErrorCode.
            return this.ocx.GetLastError(ref dwErrorCode);
        }

        // Method CloseCommPort
        public virtual void CloseCommPort()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CloseCommPort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Void with no arguments; only the null check can throw here.
            this.ocx.CloseCommPort();
        }

        // Method OpenCommPort
        public virtual bool OpenCommPort(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OpenCommPort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes only the machine number and returns the bool from ocx.
            return this.ocx.OpenCommPort(dwMachineNumber);
        }

        // Method SetIPAddress
        public virtual bool SetIPAddress(ref string lpszIPAddress, int dwPortNumber, int dwPassWord)
        {
            // lpszIPAddress is ref even though it is an input, so the caller must pass a string
            // variable, not a literal.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetIPAddress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetIPAddress(ref lpszIPAddress, dwPortNumber, dwPassWord);
        }

        // Method Disconnect
        public virtual void Disconnect()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Void with no arguments; nothing from ocx is returned.
            this.ocx.Disconnect();
        }

        // Method ConnectTcpip
        public virtual bool ConnectTcpip(int dwMachineNumber, ref string lpszIPAddress, int dwPortNumber, int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ConnectTcpip", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The address is again ref and needs a variable; the port number and password go by
            // value.
            return this.ocx.ConnectTcpip(dwMachineNumber, ref lpszIPAddress, dwPortNumber, dwPassWord);
        }

        // Method ConnectSerial
        public virtual bool ConnectSerial(int dwMachineNumber, int dwCommPort, int dwBaudRate)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ConnectSerial", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Three ints go by value. This wrapper neither reads nor changes the CommPort or
            // Baudrate properties during this call.
            return this.ocx.ConnectSerial(dwMachineNumber, dwCommPort, dwBaudRate);
        }

        // Method SetBellTime
        public virtual bool SetBellTime(int dwMachineNumber, int dwValue, ref int dwBellInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetBellTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // SetBellTime passes dwValue by value and dwBellInfo by ref.
            return this.ocx.SetBellTime(dwMachineNumber, dwValue, ref dwBellInfo);
        }

        // Method GetBellTime
        public virtual bool GetBellTime(int dwMachineNumber, ref int dwValue, ref int dwBellInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetBellTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // GetBellTime passes both dwValue and dwBellInfo by ref, so ocx can write to both of
            // the caller's variables.
            return this.ocx.GetBellTime(dwMachineNumber, ref dwValue, ref dwBellInfo);
        }

        // Method SetDoorStatus
        public virtual bool SetDoorStatus(int dwMachineNumber, int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDoorStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Two ints by value; the bool from ocx is returned.
            return this.ocx.SetDoorStatus(dwMachineNumber, dwValue);
        }

        // Method GetDoorStatus
        public virtual bool GetDoorStatus(int dwMachineNumber, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDoorStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The status value comes back through the ref dwValue.
            return this.ocx.GetDoorStatus(dwMachineNumber, ref dwValue);
        }

        // Method SetCompanyName1
        public virtual bool SetCompanyName1(int dwMachineNumber, int vKind, ref string dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCompanyName1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The 1 form takes the name as a ref string.
            return this.ocx.SetCompanyName1(dwMachineNumber, vKind, ref dwCompanyName);
        }

        // Method SetCompanyName
        public virtual bool SetCompanyName(int dwMachineNumber, int vKind, ref object dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCompanyName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The plain form takes a ref object, so the caller passes an object variable and gets
            // back whatever object ocx leaves in it.
            return this.ocx.SetCompanyName(dwMachineNumber, vKind, ref dwCompanyName);
        }

        // Method GetCompanyName1
        public virtual bool GetCompanyName1(int dwMachineNumber, ref string dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCompanyName1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // ref string form of the get call.
            return this.ocx.GetCompanyName1(dwMachineNumber, ref dwCompanyName);
        }

        // Method GetCompanyName
        public virtual bool GetCompanyName(int dwMachineNumber, ref object dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCompanyName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // ref object form of the get call; the caller's object variable receives what ocx
            // writes.
            return this.ocx.GetCompanyName(dwMachineNumber, ref dwCompanyName);
        }

        // Method SetUserName1
        public virtual bool SetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetUserName1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Three arguments plus a ref string, with no deviceKind or dwEMachineNumber.
            return this.ocx.SetUserName1(dwMachineNumber, dwEnrollNumber, ref lpszUserName);
        }

        // Method SetUserName
        public virtual bool SetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetUserName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Five arguments, adding deviceKind and dwEMachineNumber, with the name passed as a
            // ref object.
            return this.ocx.SetUserName(deviceKind, dwMachineNumber, dwEnrollNumber, dwEMachineNumber, ref lpszUserName);
        }

        // Method GetUserName1
        public virtual bool GetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetUserName1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // ref string get form with the same three leading ints as SetUserName1.
            return this.ocx.GetUserName1(dwMachineNumber, dwEnrollNumber, ref lpszUserName);
        }

        // Method GetUserName
        public virtual bool GetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetUserName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // ref object get form with the same five leading ints as SetUserName.
            return this.ocx.GetUserName(deviceKind, dwMachineNumber, dwEnrollNumber, dwEMachineNumber, ref lpszUserName);
        }

        // Method EmptySuperLogData
        public virtual bool EmptySuperLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EmptySuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes only the machine number; the bool from ocx is the whole result.
            return this.ocx.EmptySuperLogData(dwMachineNumber);
        }

        // Method EmptyGeneralLogData
        public virtual bool EmptyGeneralLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EmptyGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same shape as EmptySuperLogData, forwarded to the general-log member.
            return this.ocx.EmptyGeneralLogData(dwMachineNumber);
        }

        // Method EmptyEnrollData
        public virtual bool EmptyEnrollData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EmptyEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same single-argument shape, forwarded to the enroll-data member.
            return this.ocx.EmptyEnrollData(dwMachineNumber);
        }

        // Method ClearKeeperData
        public virtual bool ClearKeeperData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearKeeperData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same single-argument shape again.
            return this.ocx.ClearKeeperData(dwMachineNumber);
        }

        // Method GetProductCode
        public virtual bool GetProductCode(int dwMachineNumber, ref string lpszProductCode)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetProductCode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The product code arrives through the ref string.
            return this.ocx.GetProductCode(dwMachineNumber, ref lpszProductCode);
        }

        // Method GetBackupNumber
        public virtual int GetBackupNumber(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetBackupNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the int from ocx directly rather than a bool with a ref output.
            return this.ocx.GetBackupNumber(dwMachineNumber);
        }

        // Method GetSerialNumber
        public virtual bool GetSerialNumber(int dwMachineNumber, ref string lpszSerialNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSerialNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The serial number arrives through the ref string.
            return this.ocx.GetSerialNumber(dwMachineNumber, ref lpszSerialNumber);
        }

        // Method GetAllUserID
        public virtual bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllUserID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Six arguments, five of them ref, so a single call lets ocx write up to five of the
            // caller's variables.
            return this.ocx.GetAllUserID(dwMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwBackupNumber, ref dwMachinePrivilege, ref dwEnable);
        }

        // Method ReadAllUserID
        public virtual bool ReadAllUserID(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadAllUserID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes only the machine number and returns the bool from ocx.
            return this.ocx.ReadAllUserID(dwMachineNumber);
        }

        // Method ModifyPrivilege
        public virtual bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ModifyPrivilege", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Five ints are forwarded in order with no range checks.
            return this.ocx.ModifyPrivilege(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege);
        }

        // Method PowerOffDevice
        public virtual bool PowerOffDevice(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PowerOffDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Single machine number in, bool out.
            return this.ocx.PowerOffDevice(dwMachineNumber);
        }

        // Method PowerOnAllDevice
        public virtual bool PowerOnAllDevice()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PowerOnAllDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no machine number, unlike PowerOffDevice.
            return this.ocx.PowerOnAllDevice();
        }

        // Method SetDeviceTime
        public virtual bool SetDeviceTime(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Only the machine number is passed; this wrapper sends no time value to ocx.
            return this.ocx.SetDeviceTime(dwMachineNumber);
        }

        // Method GetDeviceTime
        public virtual bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwDayOfWeek)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Seven ref ints follow the machine number and receive the date and time fields named
            // by the parameters.
            return this.ocx.GetDeviceTime(dwMachineNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond, ref dwDayOfWeek);
        }

        // Method EnableUser
        public virtual bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableUser", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // bFlag is an int and is forwarded without mapping to 0 or 1.
            return this.ocx.EnableUser(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, bFlag);
        }

        // Method EnableDevice
        public virtual bool EnableDevice(int dwMachineNumber, int bFlag)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same int flag handling as EnableUser.
            return this.ocx.EnableDevice(dwMachineNumber, bFlag);
        }

        // Method SetDeviceInfo
        public virtual bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // dwValue goes by value here, unlike in SetDeviceLongInfo and GetDeviceInfo, which
            // take it by ref.
            return this.ocx.SetDeviceInfo(dwMachineNumber, dwInfo, dwValue);
        }

        // Method GetDeviceInfo
        public virtual bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The value comes back through the ref dwValue.
            return this.ocx.GetDeviceInfo(dwMachineNumber, dwInfo, ref dwValue);
        }

        // Method GetDeviceStatus
        public virtual bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same shape as GetDeviceInfo, forwarded to the status member.
            return this.ocx.GetDeviceStatus(dwMachineNumber, dwStatus, ref dwValue);
        }

        // Method GetAllGLogData
        public virtual bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllGLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Ten ref ints follow the machine number, and ocx can write each of them in one call.
            return this.ocx.GetAllGLogData(dwMachineNumber, ref dwTMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwVerifyMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        // Method ReadAllGLogData
        public virtual bool ReadAllGLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadAllGLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes only the machine number and returns the bool from ocx.
            return this.ocx.ReadAllGLogData(dwMachineNumber);
        }

        // Method GetAllSLogData
        public virtual bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllSLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Thirteen ref ints follow the machine number; all are passed to ocx in the order
            // given.
            return this.ocx.GetAllSLogData(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref dwSMachineNumber, ref dwGEnrollNumber, ref dwGMachineNumber, ref dwManipulation, ref dwBackupNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        // Method ReadAllSLogData
        public virtual bool ReadAllSLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadAllSLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Single machine number in, bool out.
            return this.ocx.ReadAllSLogData(dwMachineNumber);
        }

        // Method GetGeneralLogData
        public virtual bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same eleven-argument layout as GetAllGLogData, forwarded to a different ocx member.
            return this.ocx.GetGeneralLogData(dwMachineNumber, ref dwTMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwVerifyMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        // Method ReadGeneralLogData
        public virtual bool ReadGeneralLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Single machine number in, bool out.
            return this.ocx.ReadGeneralLogData(dwMachineNumber);
        }

        // Method GetSuperLogData
        public virtual bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same fourteen-argument layout as GetAllSLogData, forwarded to a different ocx
            // member.
            return this.ocx.GetSuperLogData(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref dwSMachineNumber, ref dwGEnrollNumber, ref dwGMachineNumber, ref dwManipulation, ref dwBackupNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        // Method ReadSuperLogData
        public virtual bool ReadSuperLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadSuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Single machine number in, bool out.
            return this.ocx.ReadSuperLogData(dwMachineNumber);
        }

        // Method DeleteEnrollData
        public virtual bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Four ints by value; the bool from ocx is returned.
            return this.ocx.DeleteEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber);
        }

        // Method SetEnrollData1
        public virtual bool SetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetEnrollData1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // SetEnrollData1 has no dwEMachineNumber and passes dwEnrollData as a ref int.
            return this.ocx.SetEnrollData1(dwMachineNumber, dwEnrollNumber, dwBackupNumber, dwMachinePrivilege, ref dwEnrollData, dwPassWord);
        }

        // Method SetEnrollData
        public virtual bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref object dwEnrollData, int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // SetEnrollData adds dwEMachineNumber and passes the data as a ref object.
            return this.ocx.SetEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege, ref dwEnrollData, dwPassWord);
        }

        // Method GetEnrollData1
        public virtual bool GetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEnrollData1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Three ref outputs, privilege, data and password, can all be written by ocx.
            return this.ocx.GetEnrollData1(dwMachineNumber, dwEnrollNumber, dwBackupNumber, ref dwMachinePrivilege, ref dwEnrollData, ref dwPassWord);
        }

        // Method GetEnrollData
        public virtual bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref object dwEnrollData, ref int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Object form of the get call; dwEnrollData is a ref object and the other two outputs
            // are ref ints.
            return this.ocx.GetEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, ref dwMachinePrivilege, ref dwEnrollData, ref dwPassWord);
        }

        // Method DotNET
        public virtual void DotNET()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DotNET", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Void with no arguments; only the null check can throw here.
            this.ocx.DotNET();
        }

        // Method SetMachineType
        public virtual bool SetMachineType(string lpszMachineType)
        {
            // lpszMachineType goes by value and the bool from ocx is returned.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetMachineType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetMachineType(lpszMachineType);
        }

        /// <summary>
        /// Mono's AxHost throws on making or showing an ActiveX window; the stand-in device has none.
        /// </summary>
        protected override void CreateHandle()
        {
        }

        /// <summary>
        /// The body is empty, so a change to Visible never reaches the base implementation and no
        /// window is created or shown for it.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
        }

        // Create the ActiveX control event multicaster.
        AxSBXPCEventMulticaster eventMulticaster;
        /// <summary>
        /// Set by CreateSink and used by DetachSink; it stays null if the cookie constructor
        /// throws.
        /// </summary>
        AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Runs when AxHost asks for the event sink and attempts to connect ocx's events to a
        /// multicaster bound to this control.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is built first so it can be passed as the client sink, and it
                // receives this control.
                eventMulticaster = new AxSBXPCEventMulticaster(this);
                // ConnectionPointCookie finds ocx's connection point for _DSBXPCEvents and advises
                // the multicaster on it. If ocx is null or has no such point, the constructor
                // throws and the catch below handles it.
                cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(SBXPCLib._DSBXPCEvents));
            }
            catch (Exception e)
            {
                // Debug.Fail only reports in builds with DEBUG defined; otherwise the failure
                // passes silently and the control runs without events connected.
                Debug.Fail("Unable to create sink: " + e.ToString());
            }
        }

        // Detach the event sink.
        protected override void DetachSink()
        {
            try
            {
                // Releases the advise made in CreateSink.
                cookie.Disconnect();
            }
            catch (Exception e)
            {
                // If cookie was never set, the dereference throws and is reported the same way
                // instead of escaping from DetachSink.
                Debug.Fail("Couldn't detach Sink: " + e.ToString());
            }
        }

        // Attach the interfaces.
        protected override void AttachInterfaces()
        {
            try
            {
                // Runs from the constructor. The device is the SBXPC stand-in, created directly
                // (AxHost has no ActiveX under Mono). Every member below checks this field for
                // null and throws InvalidActiveXStateException while it is unset.
                ocx = new SBXPCLib.SBXPCClass();
            }
            catch (Exception)
            {
                // The catch keeps a failed creation from escaping the constructor. ocx then stays
                // null, and later calls fail with InvalidActiveXStateException.
                Debug.Fail("Unable to cast from the current value.");
            }
        }

        // _DSBXPCEvents_Event
        internal void RaiseOnOnReceiveEventXML(object sender, _DSBXPCEvents_OnReceiveEventXMLEvent e)
        {
            // With no handlers the event field is null and the call is skipped. The sender passed
            // in reaches handlers unchanged, so it is not necessarily this control.
            if ((this.OnReceiveEventXML != null))
            {
                this.OnReceiveEventXML(sender, e);
            }
        }
        /// <summary>
        /// Only code in this assembly can call this internal method; it works the same way as
        /// RaiseOnOnReceiveEventXML, for OnReceiveEvent and its own argument type.
        /// </summary>
        internal void RaiseOnOnReceiveEvent(object sender, _DSBXPCEvents_OnReceiveEventEvent e)
        {
            // The null test skips the invoke when nothing has subscribed.
            if ((this.OnReceiveEvent != null))
            {
                this.OnReceiveEvent(sender, e);
            }
        }

    }
}
