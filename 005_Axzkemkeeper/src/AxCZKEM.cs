/*
 * Exposes a zkemkeeper device object as a Windows Forms AxHost control. The constructor runs
 * AttachInterfaces, which creates a zkemkeeper.CZKEM and keeps it as an IZKEM in ocx. From then
 * on, each property and device method throws InvalidActiveXStateException if ocx is null;
 * otherwise it forwards its arguments unchanged and returns the device's result. Events go the
 * other way: CreateSink connects an AxCZKEMEventMulticaster, built around this control, to the
 * device's _IZKEMEvents connection point, and DetachSink disconnects it. The internal RaiseOnOn
 * methods pass each event to delegates that the event accessors combine under a lock on this
 * instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Axzkemkeeper
{
	/// <summary>
	/// DefaultEvent names the event a designer wires on double-click, and it must match a declared
	/// event, here OnAttTransaction. The Clsid attribute carries the same identifier string that
	/// the constructor passes to AxHost, so the two must be kept equal.
	/// </summary>
	[DefaultEvent("OnAttTransaction")]
	[AxHost.Clsid("{00853a19-bd51-419b-9269-2dabe57eb61f}")]
	[DesignTimeVisible(true)]
	public class AxCZKEM : AxHost
	{
		/// <summary>
		/// Assigned only in AttachInterfaces, which the constructor calls; all members guard
		/// against a null device.
		/// </summary>
		private zkemkeeper.IZKEM ocx;

		/// <summary>
		/// Sink object created in CreateSink and handed to the connection point together with ocx.
		/// It is assigned before the cookie is built, so it stays set even when building the cookie
		/// throws.
		/// </summary>
		private AxCZKEMEventMulticaster eventMulticaster;

		/// <summary>
		/// Handle on the device connection made in CreateSink and released in DetachSink. It stays
		/// null if CreateSink was never called or threw, and DetachSink does not clear it after
		/// disconnecting.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Backing delegate for OnEnrollFingerEx. Like each handler field below, it is null while
		/// nothing is subscribed, changes only through its event's add and remove accessors, and is
		/// invoked by the matching RaiseOnOn method.
		/// </summary>
		private _IZKEMEvents_OnEnrollFingerExEventHandler enrollFingerExHandler;

		private _IZKEMEvents_OnAttTransactionExEventHandler attTransactionExHandler;

		private _IZKEMEvents_OnDeleteTemplateEventHandler deleteTemplateHandler;

		private _IZKEMEvents_OnEmptyCardEventHandler emptyCardHandler;

		private _IZKEMEvents_OnWriteCardEventHandler writeCardHandler;

		private _IZKEMEvents_OnAlarmEventHandler alarmHandler;

		private _IZKEMEvents_OnDoorEventHandler doorHandler;

		private _IZKEMEvents_OnHIDNumEventHandler hidNumHandler;

		private _IZKEMEvents_OnFingerFeatureEventHandler fingerFeatureHandler;

		private _IZKEMEvents_OnVerifyEventHandler verifyHandler;

		/// <summary>
		/// Typed as plain EventHandler, as are disConnectedHandler and connectedHandler, so these
		/// three events give subscribers EventArgs instead of an event-specific argument object.
		/// </summary>
		private EventHandler fingerHandler;

		private EventHandler disConnectedHandler;

		private EventHandler connectedHandler;

		private _IZKEMEvents_OnEMDataEventHandler emDataHandler;

		private _IZKEMEvents_OnNewUserEventHandler newUserHandler;

		private _IZKEMEvents_OnEnrollFingerEventHandler enrollFingerHandler;

		private _IZKEMEvents_OnKeyPressEventHandler keyPressHandler;

		/// <summary>
		/// Backs OnAttTransaction, the event the class names as its DefaultEvent.
		/// </summary>
		private _IZKEMEvents_OnAttTransactionEventHandler attTransactionHandler;

		/// <summary>
		/// The string handed to AxHost is the class identifier, identical to the Clsid attribute
		/// above. If AttachInterfaces cannot create the device, the constructor still completes and
		/// ocx stays null. The first property or method used afterwards then throws
		/// InvalidActiveXStateException.
		/// </summary>
		public AxCZKEM() : base("00853a19-bd51-419b-9269-2dabe57eb61f")
		{
			// No ActiveX runs under Mono, so AxHost never calls AttachInterfaces: attach the device here.
			this.AttachInterfaces();
		}

		/// <summary>
		/// DispId records the dispatch number of the matching interface member. Hidden keeps the
		/// Windows Forms designer from writing this value into generated initialization code, so
		/// loading a form does not assign it.
		/// </summary>
		[DispId(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ReadMark
		{
			get
			{
				// Every property accessor repeats this check. The exception names the member and
				// uses PropertyGet here and PropertySet in setters, which tells a caller whether a
				// read or a write met the missing device.
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReadMark", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// Nothing is cached, so each read goes to ocx again. Two reads in a row are two
				// device calls and can disagree if the device changes the value between them.
				return this.ocx.ReadMark;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReadMark", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ReadMark = value;
			}
		}

		/// <summary>
		/// The port number passes both ways without any range check, so zero, negative or very
		/// large values reach the device exactly as given.
		/// </summary>
		[DispId(2)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int CommPort
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CommPort;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.CommPort = value;
			}
		}

		/// <summary>
		/// Same pass-through shape as CommPort. A set followed by a get makes two separate calls on
		/// ocx, and the get returns whatever the device holds at that moment, not a value
		/// remembered by this wrapper.
		/// </summary>
		[DispId(64)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ConvertBIG5
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ConvertBIG5", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ConvertBIG5;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ConvertBIG5", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ConvertBIG5 = value;
			}
		}

		/// <summary>
		/// An int setting forwarded unchanged in both directions; the wrapper stores no copy of it.
		/// </summary>
		[DispId(76)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BASE64
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BASE64", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.BASE64;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BASE64", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.BASE64 = value;
			}
		}

		/// <summary>
		/// Typed uint, unlike the int properties around it. A value such as 3000000000 fits here
		/// but exceeds int.MaxValue (2147483647), so it cannot reach the int-typed pIN2 parameters
		/// of GetPIN2 or GetUserIDByPIN2 without a cast that changes its value.
		/// </summary>
		[DispId(78)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual uint PIN2
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PIN2", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PIN2;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PIN2", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.PIN2 = value;
			}
		}

		/// <summary>
		/// An int pass-through: any group number, including zero or a negative one, is forwarded
		/// without checks.
		/// </summary>
		[DispId(79)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AccGroup
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AccGroup", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AccGroup;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AccGroup", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AccGroup = value;
			}
		}

		/// <summary>
		/// Declares only a getter, so an assignment to PINWidth fails at compile time rather than
		/// reaching the device.
		/// </summary>
		[DispId(102)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PINWidth
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PINWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PINWidth;
			}
		}

		/// <summary>
		/// The device methods below each take their own machine number argument and never read this
		/// property. Setting MachineNumber therefore does not change what those calls receive.
		/// </summary>
		[DispId(123)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int MachineNumber
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MachineNumber", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MachineNumber;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MachineNumber", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MachineNumber = value;
			}
		}

		/// <summary>
		/// Read-only like PINWidth, so its guard only ever reports PropertyGet.
		/// </summary>
		[DispId(191)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SSRPin
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SSRPin", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SSRPin;
			}
		}

		/// <summary>
		/// Custom accessors keep subscribers in enrollFingerExHandler instead of a
		/// compiler-generated field. Synchronized on an instance accessor locks this object, so an
		/// add and a remove racing on one control cannot both read the old delegate and lose one
		/// change.
		/// </summary>
		public event _IZKEMEvents_OnEnrollFingerExEventHandler OnEnrollFingerEx
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine with a null field returns value itself, so the first subscriber
				// starts the list. Adding A and then B yields the list [A, B], and the handlers
				// are called in that order.
				this.enrollFingerExHandler = (_IZKEMEvents_OnEnrollFingerExEventHandler)Delegate.Combine(this.enrollFingerExHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove takes out the last matching entry: from [A, B, A], removing A
				// leaves [A, B]. Removing a handler that was never added leaves the field as it
				// was, and removing the only handler sets the field back to null.
				this.enrollFingerExHandler = (_IZKEMEvents_OnEnrollFingerExEventHandler)Delegate.Remove(this.enrollFingerExHandler, value);
			}
		}

		/// <summary>
		/// Same accessor pattern as OnEnrollFingerEx, storing into attTransactionExHandler, a list
		/// separate from the one behind OnAttTransaction.
		/// </summary>
		public event _IZKEMEvents_OnAttTransactionExEventHandler OnAttTransactionEx
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Subscribing the same method twice makes it run twice per event. One removal
				// takes away only one of the two copies.
				this.attTransactionExHandler = (_IZKEMEvents_OnAttTransactionExEventHandler)Delegate.Combine(this.attTransactionExHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.attTransactionExHandler = (_IZKEMEvents_OnAttTransactionExEventHandler)Delegate.Remove(this.attTransactionExHandler, value);
			}
		}

		/// <summary>
		/// Every Synchronized accessor of this control takes the same lock, the instance itself.
		/// Adds and removes on different events therefore wait for one another, and outside code
		/// holding a lock on the control blocks them too.
		/// </summary>
		public event _IZKEMEvents_OnDeleteTemplateEventHandler OnDeleteTemplate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// The cast back from Delegate cannot fail, because both operands have the same
				// handler type; Combine throws ArgumentException only when the delegate types
				// differ.
				this.deleteTemplateHandler = (_IZKEMEvents_OnDeleteTemplateEventHandler)Delegate.Combine(this.deleteTemplateHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.deleteTemplateHandler = (_IZKEMEvents_OnDeleteTemplateEventHandler)Delegate.Remove(this.deleteTemplateHandler, value);
			}
		}

		/// <summary>
		/// The accessors touch only the delegate field, not ocx or the cookie, so a handler can be
		/// added before or after CreateSink has run.
		/// </summary>
		public event _IZKEMEvents_OnEmptyCardEventHandler OnEmptyCard
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.emptyCardHandler = (_IZKEMEvents_OnEmptyCardEventHandler)Delegate.Combine(this.emptyCardHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.emptyCardHandler = (_IZKEMEvents_OnEmptyCardEventHandler)Delegate.Remove(this.emptyCardHandler, value);
			}
		}

		/// <summary>
		/// Stores into writeCardHandler; adding or removing here never calls the device.
		/// </summary>
		public event _IZKEMEvents_OnWriteCardEventHandler OnWriteCard
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.writeCardHandler = (_IZKEMEvents_OnWriteCardEventHandler)Delegate.Combine(this.writeCardHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.writeCardHandler = (_IZKEMEvents_OnWriteCardEventHandler)Delegate.Remove(this.writeCardHandler, value);
			}
		}

		/// <summary>
		/// Handlers added here run only when RaiseOnOnAlarm is called; the accessors themselves
		/// never invoke them.
		/// </summary>
		public event _IZKEMEvents_OnAlarmEventHandler OnAlarm
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.alarmHandler = (_IZKEMEvents_OnAlarmEventHandler)Delegate.Combine(this.alarmHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.alarmHandler = (_IZKEMEvents_OnAlarmEventHandler)Delegate.Remove(this.alarmHandler, value);
			}
		}

		/// <summary>
		/// Stores into doorHandler under the same instance lock as every other accessor.
		/// </summary>
		public event _IZKEMEvents_OnDoorEventHandler OnDoor
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.doorHandler = (_IZKEMEvents_OnDoorEventHandler)Delegate.Combine(this.doorHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.doorHandler = (_IZKEMEvents_OnDoorEventHandler)Delegate.Remove(this.doorHandler, value);
			}
		}

		/// <summary>
		/// Passing null to add leaves the list unchanged, since Delegate.Combine with a null second
		/// operand returns the first one.
		/// </summary>
		public event _IZKEMEvents_OnHIDNumEventHandler OnHIDNum
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.hidNumHandler = (_IZKEMEvents_OnHIDNumEventHandler)Delegate.Combine(this.hidNumHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.hidNumHandler = (_IZKEMEvents_OnHIDNumEventHandler)Delegate.Remove(this.hidNumHandler, value);
			}
		}

		/// <summary>
		/// Stores into fingerFeatureHandler; its argument type is specific to this event, so
		/// handlers for other events cannot be attached here.
		/// </summary>
		public event _IZKEMEvents_OnFingerFeatureEventHandler OnFingerFeature
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.fingerFeatureHandler = (_IZKEMEvents_OnFingerFeatureEventHandler)Delegate.Combine(this.fingerFeatureHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.fingerFeatureHandler = (_IZKEMEvents_OnFingerFeatureEventHandler)Delegate.Remove(this.fingerFeatureHandler, value);
			}
		}

		/// <summary>
		/// Removing null is likewise harmless: Delegate.Remove with a null value returns the
		/// current list unchanged.
		/// </summary>
		public event _IZKEMEvents_OnVerifyEventHandler OnVerify
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.verifyHandler = (_IZKEMEvents_OnVerifyEventHandler)Delegate.Combine(this.verifyHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.verifyHandler = (_IZKEMEvents_OnVerifyEventHandler)Delegate.Remove(this.verifyHandler, value);
			}
		}

		/// <summary>
		/// RaiseOnOnFinger passes on the sender and EventArgs it is given, so a handler should not
		/// assume that sender is this control.
		/// </summary>
		public event EventHandler OnFinger
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.fingerHandler = (EventHandler)Delegate.Combine(this.fingerHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.fingerHandler = (EventHandler)Delegate.Remove(this.fingerHandler, value);
			}
		}

		/// <summary>
		/// Disconnect in this class does not raise this event; it fires only through
		/// RaiseOnOnDisConnected.
		/// </summary>
		public event EventHandler OnDisConnected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.disConnectedHandler = (EventHandler)Delegate.Combine(this.disConnectedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.disConnectedHandler = (EventHandler)Delegate.Remove(this.disConnectedHandler, value);
			}
		}

		/// <summary>
		/// The Connect_ methods report their outcome only through their bool result and do not
		/// raise this event themselves.
		/// </summary>
		public event EventHandler OnConnected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.connectedHandler = (EventHandler)Delegate.Combine(this.connectedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.connectedHandler = (EventHandler)Delegate.Remove(this.connectedHandler, value);
			}
		}

		/// <summary>
		/// Stores into emDataHandler; the list is kept for the life of the control unless handlers
		/// are removed.
		/// </summary>
		public event _IZKEMEvents_OnEMDataEventHandler OnEMData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.emDataHandler = (_IZKEMEvents_OnEMDataEventHandler)Delegate.Combine(this.emDataHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.emDataHandler = (_IZKEMEvents_OnEMDataEventHandler)Delegate.Remove(this.emDataHandler, value);
			}
		}

		/// <summary>
		/// Stores into newUserHandler; subscribers are called in the order they were added.
		/// </summary>
		public event _IZKEMEvents_OnNewUserEventHandler OnNewUser
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.newUserHandler = (_IZKEMEvents_OnNewUserEventHandler)Delegate.Combine(this.newUserHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.newUserHandler = (_IZKEMEvents_OnNewUserEventHandler)Delegate.Remove(this.newUserHandler, value);
			}
		}

		/// <summary>
		/// Separate from OnEnrollFingerEx: each has its own field, list and argument type, so
		/// subscribing to one does not deliver the other.
		/// </summary>
		public event _IZKEMEvents_OnEnrollFingerEventHandler OnEnrollFinger
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.enrollFingerHandler = (_IZKEMEvents_OnEnrollFingerEventHandler)Delegate.Combine(this.enrollFingerHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.enrollFingerHandler = (_IZKEMEvents_OnEnrollFingerEventHandler)Delegate.Remove(this.enrollFingerHandler, value);
			}
		}

		/// <summary>
		/// Stores into keyPressHandler; this is the device event list, not the Control key events
		/// that Windows Forms raises.
		/// </summary>
		public event _IZKEMEvents_OnKeyPressEventHandler OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.keyPressHandler = (_IZKEMEvents_OnKeyPressEventHandler)Delegate.Combine(this.keyPressHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.keyPressHandler = (_IZKEMEvents_OnKeyPressEventHandler)Delegate.Remove(this.keyPressHandler, value);
			}
		}

		/// <summary>
		/// The designer's default event. Its attTransactionHandler list is distinct from the list
		/// behind OnAttTransactionEx.
		/// </summary>
		public event _IZKEMEvents_OnAttTransactionEventHandler OnAttTransaction
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.attTransactionHandler = (_IZKEMEvents_OnAttTransactionEventHandler)Delegate.Combine(this.attTransactionHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.attTransactionHandler = (_IZKEMEvents_OnAttTransactionEventHandler)Delegate.Remove(this.attTransactionHandler, value);
			}
		}

		/// <summary>
		/// Shape shared by every device method below: guard ocx, then return the device's bool
		/// unchanged. Arguments are not checked here, so a null consumeTimeZone or any machine
		/// number reaches the device as given.
		/// </summary>
		public virtual bool SetConsumeTZInfo(int dwMachineNumber, string consumeTimeZone)
		{
			if (this.ocx == null)
			{
				// The exception carries the method's own name and MethodInvoke. When adding a
				// member, keep that string equal to the member's name so the message points at the
				// right call.
				throw new AxHost.InvalidActiveXStateException("SetConsumeTZInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetConsumeTZInfo(dwMachineNumber, consumeTimeZone);
		}

		/// <summary>
		/// consumeTimeZone is ref, so the caller must assign it before calling, even just to null.
		/// The caller then sees whatever the device leaves in it; if the device does not assign it,
		/// the caller's own value comes back.
		/// </summary>
		public virtual bool GetConsumeTZInfo(int dwMachineNumber, ref string consumeTimeZone)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetConsumeTZInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetConsumeTZInfo(dwMachineNumber, ref consumeTimeZone);
		}

		/// <summary>
		/// ref byte hands over the caller's variable, not a copy, typically the first element of a
		/// byte array written as ref buffer[0]. templates is a raw IntPtr that this wrapper neither
		/// allocates nor frees, so the memory behind it stays the caller's to manage.
		/// </summary>
		public virtual bool SplitTemplate(ref byte template, IntPtr templates, ref int fingerCount, ref int fingerSize)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SplitTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SplitTemplate(ref template, templates, ref fingerCount, ref fingerSize);
		}

		/// <summary>
		/// Counterpart of SplitTemplate, with the opposite flow. fingerCount goes in by value,
		/// templateDest is passed by reference, and fingerSize is ref so that a size can come back
		/// in it.
		/// </summary>
		public virtual bool MergeTemplate(IntPtr templates, int fingerCount, ref byte templateDest, ref int fingerSize)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("MergeTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.MergeTemplate(templates, fingerCount, ref templateDest, ref fingerSize);
		}

		/// <summary>
		/// Text form of SetUserTmpEx: the template travels as a string instead of a byte reference.
		/// Machine number, enroll number, finger index and flag are forwarded in the same order as
		/// there.
		/// </summary>
		public virtual bool SetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int flag, string tmpData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserTmpExStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserTmpExStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, flag, tmpData);
		}

		/// <summary>
		/// The enroll number is a string here, as in the SSR_ members, while older members such as
		/// SetUserTmp take it as int. The two families are not interchangeable by argument type.
		/// </summary>
		public virtual bool SetUserTmpEx(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int flag, ref byte tmpData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserTmpEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserTmpEx(dwMachineNumber, dwEnrollNumber, dwFingerIndex, flag, ref tmpData);
		}

		/// <summary>
		/// out parameters need no initial value. After a normal return, flag, tmpData and tmpLength
		/// each hold what the device assigned, because C# requires a method to set every out
		/// argument before returning.
		/// </summary>
		public virtual bool GetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int flag, out string tmpData, out int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserTmpExStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserTmpExStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, out flag, out tmpData, out tmpLength);
		}

		/// <summary>
		/// out byte lets a caller pass out buffer[0]. The wrapper adds no size information of its
		/// own; only the values the device assigns to flag and tmpLength come back with the
		/// template.
		/// </summary>
		public virtual bool GetUserTmpEx(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int flag, out byte tmpData, out int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserTmpEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserTmpEx(dwMachineNumber, dwEnrollNumber, dwFingerIndex, out flag, out tmpData, out tmpLength);
		}

		/// <summary>
		/// The length travels separately as tmpLength. The wrapper does not compute it from
		/// tmpData, so a mismatched pair is forwarded as is.
		/// </summary>
		public virtual bool SetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, string tmpData, int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserFaceStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserFaceStr(dwMachineNumber, dwEnrollNumber, dwFaceIndex, tmpData, tmpLength);
		}

		/// <summary>
		/// Both outputs are ref, so tmpData and tmpLength must be initialized before the call,
		/// unlike the out-based GetUserTmpExStr.
		/// </summary>
		public virtual bool GetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref string tmpData, ref int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserFaceStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserFaceStr(dwMachineNumber, dwEnrollNumber, dwFaceIndex, ref tmpData, ref tmpLength);
		}

		/// <summary>
		/// Deletes by string enroll number and face index; the wrapper keeps no user data, so
		/// nothing local needs updating.
		/// </summary>
		public virtual bool DelUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DelUserFace", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DelUserFace(dwMachineNumber, dwEnrollNumber, dwFaceIndex);
		}

		/// <summary>
		/// tmpData goes by reference and tmpLength by value, so the length is input only here. In
		/// GetUserFace the length is ref and can come back changed.
		/// </summary>
		public virtual bool SetUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref byte tmpData, int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserFace", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserFace(dwMachineNumber, dwEnrollNumber, dwFaceIndex, ref tmpData, tmpLength);
		}

		/// <summary>
		/// ref tmpLength goes in with the caller's value and returns with the device's. A value
		/// left over from an earlier call is therefore what the device sees on the next call.
		/// </summary>
		public virtual bool GetUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref byte tmpData, ref int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserFace", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserFace(dwMachineNumber, dwEnrollNumber, dwFaceIndex, ref tmpData, ref tmpLength);
		}

		/// <summary>
		/// Fourteen parameters: the machine number, then thirteen ref outputs in the same order as
		/// GetSuperLogData plus a final dwSecs. The order is irregular (params4 comes before
		/// params1 and params2, and params3 after dwManipulation), so callers must match arguments
		/// by position, not by the digit in the name.
		/// </summary>
		public virtual bool GetSuperLogData2(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int params4, ref int params1, ref int params2, ref int dwManipulation, ref int params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetSuperLogData2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSuperLogData2(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref params4, ref params1, ref params2, ref dwManipulation, ref params3, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecs);
		}

		/// <summary>
		/// One of four connection methods here. This one takes only the machine number, unlike
		/// Connect_Com and Connect_Modem, which take port, machine number and baud rate.
		/// </summary>
		public virtual bool Connect_USB(int machineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Connect_USB", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Connect_USB(machineNumber);
		}

		/// <summary>
		/// Five of the six parameters are ref outputs mixing int and string, so each needs a value
		/// before the call; only shortKeyID goes in by value.
		/// </summary>
		public virtual bool SSR_GetShortkey(int shortKeyID, ref int shortKeyFun, ref int stateCode, ref string stateName, ref int autoChange, ref string autoChangeTime)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetShortkey", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetShortkey(shortKeyID, ref shortKeyFun, ref stateCode, ref stateName, ref autoChange, ref autoChangeTime);
		}

		/// <summary>
		/// Same field order as SSR_GetShortkey, though the last two are named stateAutoChange and
		/// stateAutoChangeTime instead of autoChange and autoChangeTime. Position, not name,
		/// decides which value goes where.
		/// </summary>
		public virtual bool SSR_SetShortkey(int shortKeyID, int shortKeyFun, int stateCode, string stateName, int stateAutoChange, string stateAutoChangeTime)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetShortkey", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetShortkey(shortKeyID, shortKeyFun, stateCode, stateName, stateAutoChange, stateAutoChangeTime);
		}

		/// <summary>
		/// A string-based relative of GetSuperLogData: admin, user and time come back as strings
		/// rather than separate ints. All are out parameters, so none needs a value beforehand.
		/// </summary>
		public virtual bool SSR_GetSuperLogData(int machineNumber, out int number, out string admin, out string user, out int manipulation, out string time, out int params1, out int params2, out int params3)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetSuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetSuperLogData(machineNumber, out number, out admin, out user, out manipulation, out time, out params1, out params2, out params3);
		}

		/// <summary>
		/// Takes no machine number, like ClearWorkCode further down; the whole call is the guard
		/// and the forward.
		/// </summary>
		public virtual bool SSR_ClearWorkCode()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_ClearWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_ClearWorkCode();
		}

		/// <summary>
		/// The single int, named pIN, is forwarded as is.
		/// </summary>
		public virtual bool SSR_DeleteWorkCode(int pIN)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_DeleteWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_DeleteWorkCode(pIN);
		}

		/// <summary>
		/// Here a work code is an int key paired with a string name, while SetWorkCode further down
		/// pairs two ints.
		/// </summary>
		public virtual bool SSR_SetWorkCode(int aWorkCode, string name)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetWorkCode(aWorkCode, name);
		}

		/// <summary>
		/// name is out, so the caller gets whatever string the device assigns for aWorkCode, with
		/// no prior value needed.
		/// </summary>
		public virtual bool SSR_GetWorkCode(int aWorkCode, out string name)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetWorkCode(aWorkCode, out name);
		}

		/// <summary>
		/// Same three arguments, in the same order, as SSR_DeleteEnrollData.
		/// </summary>
		public virtual bool SSR_DeleteEnrollDataExt(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_DeleteEnrollDataExt", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_DeleteEnrollDataExt(dwMachineNumber, dwEnrollNumber, dwBackupNumber);
		}

		/// <summary>
		/// Takes the enroll number as a string and the finger index as an int, like SSR_DelUserTmp.
		/// </summary>
		public virtual bool SSR_DelUserTmpExt(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_DelUserTmpExt", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_DelUserTmpExt(dwMachineNumber, dwEnrollNumber, dwFingerIndex);
		}

		/// <summary>
		/// isDeleted comes second, before the enroll number, unlike the other template setters,
		/// where the enroll number directly follows the machine number.
		/// </summary>
		public virtual bool SSR_SetUserTmpExt(int dwMachineNumber, int isDeleted, string dwEnrollNumber, int dwFingerIndex, ref byte tmpData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetUserTmpExt", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetUserTmpExt(dwMachineNumber, isDeleted, dwEnrollNumber, dwFingerIndex, ref tmpData);
		}

		/// <summary>
		/// Takes a string userID and an extra flag, whereas StartEnroll takes an int userID and no
		/// flag.
		/// </summary>
		public virtual bool StartEnrollEx(string userID, int fingerID, int flag)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("StartEnrollEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.StartEnrollEx(userID, fingerID, flag);
		}

		/// <summary>
		/// enable is an int, not a bool, so any int value is forwarded; nothing maps it to true or
		/// false here.
		/// </summary>
		public virtual bool EnableCustomizeVoice(int dwMachineNumber, int voiceID, int enable)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EnableCustomizeVoice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableCustomizeVoice(dwMachineNumber, voiceID, enable);
		}

		/// <summary>
		/// Takes the same voiceID that EnableCustomizeVoice and SetCustomizeVoice use.
		/// </summary>
		public virtual bool DelCustomizeVoice(int dwMachineNumber, int voiceID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DelCustomizeVoice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DelCustomizeVoice(dwMachineNumber, voiceID);
		}

		/// <summary>
		/// fileName is forwarded as a plain string; this wrapper checks neither that the file
		/// exists nor its format.
		/// </summary>
		public virtual bool SetCustomizeVoice(int dwMachineNumber, int voiceID, string fileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCustomizeVoice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCustomizeVoice(dwMachineNumber, voiceID, fileName);
		}

		/// <summary>
		/// Same int-as-switch shape as EnableCustomizeVoice, keyed by stateID.
		/// </summary>
		public virtual bool EnableCustomizeAttState(int dwMachineNumber, int stateID, int enable)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EnableCustomizeAttState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableCustomizeAttState(dwMachineNumber, stateID, enable);
		}

		public virtual bool DelCustomizeAttState(int dwMachineNumber, int stateID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DelCustomizeAttState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DelCustomizeAttState(dwMachineNumber, stateID);
		}

		/// <summary>
		/// newState is forwarded with stateID, the key shared with EnableCustomizeAttState and
		/// DelCustomizeAttState.
		/// </summary>
		public virtual bool SetCustomizeAttState(int dwMachineNumber, int stateID, int newState)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCustomizeAttState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCustomizeAttState(dwMachineNumber, stateID, newState);
		}

		/// <summary>
		/// count is forwarded unchecked, so zero or negative values are passed on as given.
		/// </summary>
		public virtual bool SetLastCount(int count)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetLastCount", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetLastCount(count);
		}

		/// <summary>
		/// fileName and filePath are two separate strings; nothing here joins, normalizes or
		/// validates them.
		/// </summary>
		public virtual bool ReadFile(int dwMachineNumber, string fileName, string filePath)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadFile(dwMachineNumber, fileName, filePath);
		}

		/// <summary>
		/// languageID and the language string both go to the device unchanged.
		/// </summary>
		public virtual bool SetLanguageByID(int dwMachineNumber, int languageID, string language)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetLanguageByID", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetLanguageByID(dwMachineNumber, languageID, language);
		}

		/// <summary>
		/// Only the file name and machine number are sent; this wrapper does no file access.
		/// </summary>
		public virtual bool SendFile(int dwMachineNumber, string fileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SendFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SendFile(dwMachineNumber, fileName);
		}

		/// <summary>
		/// param1 and param2 are plain ints to this wrapper and are forwarded in order.
		/// </summary>
		public virtual bool SendCMDMsg(int dwMachineNumber, int param1, int param2)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SendCMDMsg", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SendCMDMsg(dwMachineNumber, param1, param2);
		}

		/// <summary>
		/// A bool flag with a string enroll number, whereas EnableUser takes int enroll, machine
		/// and backup numbers.
		/// </summary>
		public virtual bool SSR_EnableUser(int dwMachineNumber, string dwEnrollNumber, bool bFlag)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_EnableUser", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_EnableUser(dwMachineNumber, dwEnrollNumber, bFlag);
		}

		/// <summary>
		/// The result is the device's bool as is; a null ocx throws instead of returning false.
		/// </summary>
		public virtual bool IsTFTMachine(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsTFTMachine", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.IsTFTMachine(dwMachineNumber);
		}

		/// <summary>
		/// The SSR_ variants take the enroll number as a string, while DeleteUserSMS and SetUserSMS
		/// take it as an int.
		/// </summary>
		public virtual bool SSR_DeleteUserSMS(int dwMachineNumber, string dwEnrollNumber, int sMSID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_DeleteUserSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_DeleteUserSMS(dwMachineNumber, dwEnrollNumber, sMSID);
		}

		public virtual bool SSR_SetUserSMS(int dwMachineNumber, string dwEnrollNumber, int sMSID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetUserSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetUserSMS(dwMachineNumber, dwEnrollNumber, sMSID);
		}

		/// <summary>
		/// platform is ref, so it needs an initial value and carries the device's string back.
		/// </summary>
		public virtual bool GetPlatform(int dwMachineNumber, ref string platform)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetPlatform", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetPlatform(dwMachineNumber, ref platform);
		}

		/// <summary>
		/// Begin and end month and day are forwarded without ordering checks. A begin month of 12
		/// with an end month of 1 goes to the device unchanged.
		/// </summary>
		public virtual bool SSR_SetHoliday(int dwMachineNumber, int holidayID, int beginMonth, int beginDay, int endMonth, int endDay, int timeZoneID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetHoliday", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetHoliday(dwMachineNumber, holidayID, beginMonth, beginDay, endMonth, endDay, timeZoneID);
		}

		/// <summary>
		/// All five fields after holidayID are ref, so each must hold a value before the call.
		/// </summary>
		public virtual bool SSR_GetHoliday(int dwMachineNumber, int holidayID, ref int beginMonth, ref int beginDay, ref int endMonth, ref int endDay, ref int timeZoneID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetHoliday", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetHoliday(dwMachineNumber, holidayID, ref beginMonth, ref beginDay, ref endMonth, ref endDay, ref timeZoneID);
		}

		/// <summary>
		/// tz1, tz2 and tz3, plus vaildHoliday and verifyStyle, come back by ref for the given
		/// groupNo.
		/// </summary>
		public virtual bool SSR_GetGroupTZ(int dwMachineNumber, int groupNo, ref int tz1, ref int tz2, ref int tz3, ref int vaildHoliday, ref int verifyStyle)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetGroupTZ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetGroupTZ(dwMachineNumber, groupNo, ref tz1, ref tz2, ref tz3, ref vaildHoliday, ref verifyStyle);
		}

		/// <summary>
		/// Setter counterpart of SSR_GetGroupTZ, taking the same five fields by value in the same
		/// order.
		/// </summary>
		public virtual bool SSR_SetGroupTZ(int dwMachineNumber, int groupNo, int tz1, int tz2, int tz3, int vaildHoliday, int verifyStyle)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetGroupTZ", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetGroupTZ(dwMachineNumber, groupNo, tz1, tz2, tz3, vaildHoliday, verifyStyle);
		}

		/// <summary>
		/// Five group slots for one combNo, returned by ref; the setter below takes them by value
		/// in the same order.
		/// </summary>
		public virtual bool SSR_GetUnLockGroup(int dwMachineNumber, int combNo, ref int group1, ref int group2, ref int group3, ref int group4, ref int group5)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetUnLockGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetUnLockGroup(dwMachineNumber, combNo, ref group1, ref group2, ref group3, ref group4, ref group5);
		}

		public virtual bool SSR_SetUnLockGroup(int dwMachineNumber, int combNo, int group1, int group2, int group3, int group4, int group5)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetUnLockGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetUnLockGroup(dwMachineNumber, combNo, group1, group2, group3, group4, group5);
		}

		/// <summary>
		/// support is an int and the two times are strings, all ref; SetDaylight takes the same
		/// three values by value.
		/// </summary>
		public virtual bool GetDaylight(int dwMachineNumber, ref int support, ref string beginTime, ref string endTime)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDaylight", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDaylight(dwMachineNumber, ref support, ref beginTime, ref endTime);
		}

		public virtual bool SetDaylight(int dwMachineNumber, int support, string beginTime, string endTime)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDaylight", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDaylight(dwMachineNumber, support, beginTime, endTime);
		}

		/// <summary>
		/// String-form holiday getter, separate from SSR_GetHoliday with its per-field ints.
		/// </summary>
		public virtual bool GetHoliday(int dwMachineNumber, ref string holiday)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetHoliday", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetHoliday(dwMachineNumber, ref holiday);
		}

		public virtual bool SetHoliday(int dwMachineNumber, string holiday)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetHoliday", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetHoliday(dwMachineNumber, holiday);
		}

		/// <summary>
		/// Takes no arguments; the device object alone decides what this call acts on.
		/// </summary>
		public virtual bool UseGroupTimeZone()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UseGroupTimeZone", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.UseGroupTimeZone();
		}

		/// <summary>
		/// The same first three arguments as Connect_Com, plus telephone as a string.
		/// </summary>
		public virtual bool Connect_Modem(int comPort, int machineNumber, int baudRate, string telephone)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Connect_Modem", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Connect_Modem(comPort, machineNumber, baudRate, telephone);
		}

		/// <summary>
		/// Counterpart of GetSysOption. Option names and values are plain strings that this wrapper
		/// does not parse.
		/// </summary>
		public virtual bool SetSysOption(int dwMachineNumber, string option, string value)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetSysOption", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetSysOption(dwMachineNumber, option, value);
		}

		/// <summary>
		/// The wrapper keeps no record of an open batch. The order BeginBatchUpdate, then writes,
		/// then BatchUpdate or CancelBatchUpdate has to be kept by the caller.
		/// </summary>
		public virtual bool CancelBatchUpdate(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CancelBatchUpdate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CancelBatchUpdate(dwMachineNumber);
		}

		/// <summary>
		/// eventMask is forwarded as given; this call does not touch the cookie or any handler
		/// field.
		/// </summary>
		public virtual bool RegEvent(int dwMachineNumber, int eventMask)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RegEvent", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.RegEvent(dwMachineNumber, eventMask);
		}

		/// <summary>
		/// Takes no machine number; the card number string is forwarded as given.
		/// </summary>
		public virtual bool SetStrCardNumber(string aCardNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetStrCardNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetStrCardNumber(aCardNumber);
		}

		/// <summary>
		/// out aCardNumber needs no initial value and receives the device's string.
		/// </summary>
		public virtual bool GetStrCardNumber(out string aCardNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetStrCardNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetStrCardNumber(out aCardNumber);
		}

		/// <summary>
		/// Another no-machine-number getter; the string comes back through out.
		/// </summary>
		public virtual bool GetHIDEventCardNumAsStr(out string strHIDEventCardNum)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetHIDEventCardNumAsStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetHIDEventCardNumAsStr(out strHIDEventCardNum);
		}

		/// <summary>
		/// GetRTLog and ReadRTLog both take only the machine number. This class holds no log state
		/// between them.
		/// </summary>
		public virtual bool GetRTLog(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetRTLog", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetRTLog(dwMachineNumber);
		}

		public virtual bool ReadRTLog(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadRTLog", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadRTLog(dwMachineNumber);
		}

		/// <summary>
		/// No machine number; aOption goes in and aValue comes back through out.
		/// </summary>
		public virtual bool ReadAOptions(string aOption, out string aValue)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadAOptions", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadAOptions(aOption, out aValue);
		}

		/// <summary>
		/// Twenty-four parameters forwarded in declaration order: begin time as bYear through
		/// bSecond, end time as eYear through eSecond, then paths and flags. Nothing checks that
		/// begin precedes end or that the fields are in range, so a month of 13 passes through.
		/// </summary>
		public virtual bool SSR_OutPutHTMLRep(int dwMachineNumber, string dwEnrollNumber, string attFile, string userFile, string deptFile, string timeClassFile, string attruleFile, int bYear, int bMonth, int bDay, int bHour, int bMinute, int bSecond, int eYear, int eMonth, int eDay, int eHour, int eMinute, int eSecond, string tempPath, string outFileName, int hTMLFlag, int resv1, string resv2)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_OutPutHTMLRep", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_OutPutHTMLRep(dwMachineNumber, dwEnrollNumber, attFile, userFile, deptFile, timeClassFile, attruleFile, bYear, bMonth, bDay, bHour, bMinute, bSecond, eYear, eMonth, eDay, eHour, eMinute, eSecond, tempPath, outFileName, hTMLFlag, resv1, resv2);
		}

		/// <summary>
		/// Takes only the machine number and returns a bool; no data comes back through this call
		/// itself.
		/// </summary>
		public virtual bool ReadTurnInfo(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadTurnInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadTurnInfo(dwMachineNumber);
		}

		/// <summary>
		/// theFilePath and fileFlag are forwarded unchanged; no file is opened here.
		/// </summary>
		public virtual bool SaveTheDataToFile(int dwMachineNumber, string theFilePath, int fileFlag)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SaveTheDataToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SaveTheDataToFile(dwMachineNumber, theFilePath, fileFlag);
		}

		/// <summary>
		/// Same machine-number-only shape as ReadTurnInfo.
		/// </summary>
		public virtual bool ReadDPTInfo(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadDPTInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadDPTInfo(dwMachineNumber);
		}

		/// <summary>
		/// Same machine-number-only shape; rules are not returned by this call.
		/// </summary>
		public virtual bool ReadAttRule(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadAttRule", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadAttRule(dwMachineNumber);
		}

		/// <summary>
		/// No arguments, in contrast to the machine-number-first style of most members.
		/// </summary>
		public virtual bool ClearWorkCode()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearWorkCode();
		}

		/// <summary>
		/// workCodeID is forwarded unchecked.
		/// </summary>
		public virtual bool DeleteWorkCode(int workCodeID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DeleteWorkCode(workCodeID);
		}

		/// <summary>
		/// aWorkCode is out, returned for the given workCodeID.
		/// </summary>
		public virtual bool GetWorkCode(int workCodeID, out int aWorkCode)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetWorkCode(workCodeID, out aWorkCode);
		}

		/// <summary>
		/// Two ints, ID and value, unlike SSR_SetWorkCode, which pairs an int with a string name.
		/// </summary>
		public virtual bool SetWorkCode(int workCodeID, int aWorkCode)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetWorkCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetWorkCode(workCodeID, aWorkCode);
		}

		/// <summary>
		/// C# cannot declare named indexed properties, so the device's indexed property appears as
		/// a set_ and get_ method pair. This setter returns nothing.
		/// </summary>
		public virtual void set_STR_CardNumber(int index, string pVal)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("set_STR_CardNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.set_STR_CardNumber(index, pVal);
		}

		/// <summary>
		/// Returns the string itself rather than a bool, the same shape as get_CardNumber, which
		/// returns an int.
		/// </summary>
		public virtual string get_STR_CardNumber(int index)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("get_STR_CardNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.get_STR_CardNumber(index);
		}

		/// <summary>
		/// Takes a string enroll number, while DelUserTmp takes an int.
		/// </summary>
		public virtual bool SSR_DelUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_DelUserTmp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_DelUserTmp(dwMachineNumber, dwEnrollNumber, dwFingerIndex);
		}

		/// <summary>
		/// The template goes as a string, with no length argument.
		/// </summary>
		public virtual bool SSR_SetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, string tmpData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetUserTmpStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetUserTmpStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, tmpData);
		}

		/// <summary>
		/// tmpData is a byte reference, usually the first element of the caller's buffer.
		/// </summary>
		public virtual bool SSR_SetUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, ref byte tmpData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetUserTmp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetUserTmp(dwMachineNumber, dwEnrollNumber, dwFingerIndex, ref tmpData);
		}

		/// <summary>
		/// privilege (an int) and enabled (a bool) are forwarded by value; password travels as a
		/// plain string through this wrapper.
		/// </summary>
		public virtual bool SSR_SetUserInfo(int dwMachineNumber, string dwEnrollNumber, string name, string password, int privilege, bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_SetUserInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_SetUserInfo(dwMachineNumber, dwEnrollNumber, name, password, privilege, enabled);
		}

		/// <summary>
		/// dwBackupNumber is forwarded unchecked alongside the string enroll number.
		/// </summary>
		public virtual bool SSR_DeleteEnrollData(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_DeleteEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_DeleteEnrollData(dwMachineNumber, dwEnrollNumber, dwBackupNumber);
		}

		/// <summary>
		/// Both outputs are out, so no initial values are needed.
		/// </summary>
		public virtual bool SSR_GetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out string tmpData, out int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetUserTmpStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetUserTmpStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, out tmpData, out tmpLength);
		}

		/// <summary>
		/// out byte and out length; the wrapper supplies no buffer size.
		/// </summary>
		public virtual bool SSR_GetUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out byte tmpData, out int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetUserTmp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetUserTmp(dwMachineNumber, dwEnrollNumber, dwFingerIndex, out tmpData, out tmpLength);
		}

		/// <summary>
		/// All four user fields come back through out parameters for the given enroll number.
		/// </summary>
		public virtual bool SSR_GetUserInfo(int dwMachineNumber, string dwEnrollNumber, out string name, out string password, out int privilege, out bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetUserInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetUserInfo(dwMachineNumber, dwEnrollNumber, out name, out password, out privilege, out enabled);
		}

		/// <summary>
		/// Unlike SSR_GetUserInfo, the enroll number is an output here, so the caller does not
		/// choose which user comes back. Each call is an independent forward, and this wrapper
		/// keeps no cursor.
		/// </summary>
		public virtual bool SSR_GetAllUserInfo(int dwMachineNumber, out string dwEnrollNumber, out string name, out string password, out int privilege, out bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetAllUserInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetAllUserInfo(dwMachineNumber, out dwEnrollNumber, out name, out password, out privilege, out enabled);
		}

		/// <summary>
		/// Every output except dwWorkCode is out. dwWorkCode is ref, so it alone must be assigned
		/// before the call, for example int workCode = 0.
		/// </summary>
		public virtual bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SSR_GetGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SSR_GetGeneralLogData(dwMachineNumber, out dwEnrollNumber, out dwVerifyMode, out dwInOutMode, out dwYear, out dwMonth, out dwDay, out dwHour, out dwMinute, out dwSecond, ref dwWorkCode);
		}

		/// <summary>
		/// Takes an int enroll number, in the older style.
		/// </summary>
		public virtual bool DeleteUserInfoEx(int dwMachineNumber, int dwEnrollNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteUserInfoEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DeleteUserInfoEx(dwMachineNumber, dwEnrollNumber);
		}

		/// <summary>
		/// reserved is an out byte; verifyStyle comes back as an int.
		/// </summary>
		public virtual bool GetUserInfoEx(int dwMachineNumber, int dwEnrollNumber, out int verifyStyle, out byte reserved)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserInfoEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserInfoEx(dwMachineNumber, dwEnrollNumber, out verifyStyle, out reserved);
		}

		/// <summary>
		/// reserved is passed by reference here but is out in GetUserInfoEx, so the setter needs a
		/// value in it first.
		/// </summary>
		public virtual bool SetUserInfoEx(int dwMachineNumber, int dwEnrollNumber, int verifyStyle, ref byte reserved)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserInfoEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserInfoEx(dwMachineNumber, dwEnrollNumber, verifyStyle, ref reserved);
		}

		/// <summary>
		/// value is out; option is forwarded as given.
		/// </summary>
		public virtual bool GetSysOption(int dwMachineNumber, string option, out string value)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetSysOption", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSysOption(dwMachineNumber, option, out value);
		}

		/// <summary>
		/// Returns a string through out, while GetDeviceInfo returns an int through ref for an info
		/// number.
		/// </summary>
		public virtual bool GetDeviceStrInfo(int dwMachineNumber, int dwInfo, out string value)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDeviceStrInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDeviceStrInfo(dwMachineNumber, dwInfo, out value);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool EmptyCard(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EmptyCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EmptyCard(dwMachineNumber);
		}

		/// <summary>
		/// All eleven outputs are ref, including seconds, work code and dwReserved, so each needs a
		/// value first. The enroll number is an int here, unlike in SSR_GetGeneralLogData.
		/// </summary>
		public virtual bool GetGeneralExtLogData(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwWorkCode, ref int dwReserved)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetGeneralExtLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetGeneralExtLogData(dwMachineNumber, ref dwEnrollNumber, ref dwVerifyMode, ref dwInOutMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond, ref dwWorkCode, ref dwReserved);
		}

		/// <summary>
		/// Four finger index and template pairs. Each template is passed by reference separately,
		/// so four distinct variables or array elements can be handed over in one call.
		/// </summary>
		public virtual bool WriteCard(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex1, ref byte tmpData1, int dwFingerIndex2, ref byte tmpData2, int dwFingerIndex3, ref byte tmpData3, int dwFingerIndex4, ref byte tmpData4)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("WriteCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.WriteCard(dwMachineNumber, dwEnrollNumber, dwFingerIndex1, ref tmpData1, dwFingerIndex2, ref tmpData2, dwFingerIndex3, ref tmpData3, dwFingerIndex4, ref tmpData4);
		}

		/// <summary>
		/// dataFlag and fileName are forwarded unchanged.
		/// </summary>
		public virtual bool GetDataFile(int dwMachineNumber, int dataFlag, string fileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDataFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDataFile(dwMachineNumber, dataFlag, fileName);
		}

		/// <summary>
		/// dataFlag is forwarded unchecked; which data it selects is up to the device object.
		/// </summary>
		public virtual bool ClearData(int dwMachineNumber, int dataFlag)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearData(dwMachineNumber, dataFlag);
		}

		/// <summary>
		/// Takes only the machine number; see CancelBatchUpdate for the call order the caller must
		/// keep.
		/// </summary>
		public virtual bool BatchUpdate(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("BatchUpdate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.BatchUpdate(dwMachineNumber);
		}

		/// <summary>
		/// updateFlag is forwarded as given.
		/// </summary>
		public virtual bool BeginBatchUpdate(int dwMachineNumber, int updateFlag)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("BeginBatchUpdate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.BeginBatchUpdate(dwMachineNumber, updateFlag);
		}

		/// <summary>
		/// custData goes out as a plain string.
		/// </summary>
		public virtual bool WriteCustData(int dwMachineNumber, string custData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("WriteCustData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.WriteCustData(dwMachineNumber, custData);
		}

		/// <summary>
		/// custData is ref, so it needs a value before the call.
		/// </summary>
		public virtual bool ReadCustData(int dwMachineNumber, ref string custData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadCustData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadCustData(dwMachineNumber, ref custData);
		}

		/// <summary>
		/// sensorSN is ref and needs an initial value.
		/// </summary>
		public virtual bool GetSensorSN(int dwMachineNumber, ref string sensorSN)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetSensorSN", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSensorSN(dwMachineNumber, ref sensorSN);
		}

		/// <summary>
		/// No machine number; strVendor is ref.
		/// </summary>
		public virtual bool GetVendor(ref string strVendor)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetVendor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetVendor(ref strVendor);
		}

		/// <summary>
		/// The parameter is named machineNumber rather than dwMachineNumber but plays the same
		/// part; state is ref.
		/// </summary>
		public virtual bool GetDoorState(int machineNumber, ref int state)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDoorState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDoorState(machineNumber, ref state);
		}

		/// <summary>
		/// Takes a machine number and commKey, whereas SetCommPassword further down takes commKey
		/// alone.
		/// </summary>
		public virtual bool SetDeviceCommPwd(int dwMachineNumber, int commKey)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDeviceCommPwd", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDeviceCommPwd(dwMachineNumber, commKey);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool ClearUserSMS(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearUserSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearUserSMS(dwMachineNumber);
		}

		/// <summary>
		/// cardFun is ref and comes back with the device's value.
		/// </summary>
		public virtual bool GetCardFun(int dwMachineNumber, ref int cardFun)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetCardFun", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetCardFun(dwMachineNumber, ref cardFun);
		}

		/// <summary>
		/// The enroll number is an int here, unlike SSR_DeleteUserSMS.
		/// </summary>
		public virtual bool DeleteUserSMS(int dwMachineNumber, int dwEnrollNumber, int sMSID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteUserSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DeleteUserSMS(dwMachineNumber, dwEnrollNumber, sMSID);
		}

		/// <summary>
		/// int enroll number and sMSID, forwarded in order.
		/// </summary>
		public virtual bool SetUserSMS(int dwMachineNumber, int dwEnrollNumber, int sMSID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserSMS(dwMachineNumber, dwEnrollNumber, sMSID);
		}

		/// <summary>
		/// Deletes by machine number and iD.
		/// </summary>
		public virtual bool DeleteSMS(int dwMachineNumber, int iD)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DeleteSMS(dwMachineNumber, iD);
		}

		/// <summary>
		/// startTime and content are strings forwarded as given. validMinutes is an int with no
		/// range check, so zero or negative values pass through.
		/// </summary>
		public virtual bool SetSMS(int dwMachineNumber, int iD, int tag, int validMinutes, string startTime, string content)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetSMS(dwMachineNumber, iD, tag, validMinutes, startTime, content);
		}

		/// <summary>
		/// tag, validMinutes, startTime and content are all ref and need values before the call.
		/// </summary>
		public virtual bool GetSMS(int dwMachineNumber, int iD, ref int tag, ref int validMinutes, ref string startTime, ref string content)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSMS(dwMachineNumber, iD, ref tag, ref validMinutes, ref startTime, ref content);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool ClearSMS(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearSMS", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearSMS(dwMachineNumber);
		}

		/// <summary>
		/// sWiegandFmt is forwarded as a plain string, without format checks here.
		/// </summary>
		public virtual bool SetWiegandFmt(int dwMachineNumber, string sWiegandFmt)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetWiegandFmt", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetWiegandFmt(dwMachineNumber, sWiegandFmt);
		}

		/// <summary>
		/// ref string that carries the device's format back.
		/// </summary>
		public virtual bool GetWiegandFmt(int dwMachineNumber, ref string sWiegandFmt)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetWiegandFmt", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetWiegandFmt(dwMachineNumber, ref sWiegandFmt);
		}

		/// <summary>
		/// sMAC is not parsed or validated here.
		/// </summary>
		public virtual bool SetDeviceMAC(int dwMachineNumber, string sMAC)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDeviceMAC", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDeviceMAC(dwMachineNumber, sMAC);
		}

		/// <summary>
		/// sMAC is ref and needs an initial value.
		/// </summary>
		public virtual bool GetDeviceMAC(int dwMachineNumber, ref string sMAC)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDeviceMAC", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDeviceMAC(dwMachineNumber, ref sMAC);
		}

		/// <summary>
		/// Takes only the machine number; the bool is the device's.
		/// </summary>
		public virtual bool RestartDevice(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RestartDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.RestartDevice(dwMachineNumber);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool ClearSLog(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearSLog", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearSLog(dwMachineNumber);
		}

		/// <summary>
		/// Six explicit fields, year first and second last. There is no validation, so an hour of
		/// 24 or a month of 0 still reaches the device.
		/// </summary>
		public virtual bool SetDeviceTime2(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDeviceTime2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDeviceTime2(dwMachineNumber, dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond);
		}

		/// <summary>
		/// timeOutSec is forwarded unchecked, including zero or negative values.
		/// </summary>
		public virtual bool DisableDeviceWithTimeOut(int dwMachineNumber, int timeOutSec)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DisableDeviceWithTimeOut", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DisableDeviceWithTimeOut(dwMachineNumber, timeOutSec);
		}

		/// <summary>
		/// Takes only the machine number; templates are not returned by this call.
		/// </summary>
		public virtual bool ReadAllTemplate(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadAllTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadAllTemplate(dwMachineNumber);
		}

		/// <summary>
		/// tmpData1 goes in by value, and tmpData2 and size are ref, so both need values first.
		/// </summary>
		public virtual bool FPTempConvertNewStr(string tmpData1, ref string tmpData2, ref int size)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FPTempConvertNewStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.FPTempConvertNewStr(tmpData1, ref tmpData2, ref size);
		}

		/// <summary>
		/// All three parameters are ref, with the two templates passed as byte references.
		/// </summary>
		public virtual bool FPTempConvertNew(ref byte tmpData1, ref byte tmpData2, ref int size)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FPTempConvertNew", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.FPTempConvertNew(ref tmpData1, ref tmpData2, ref size);
		}

		/// <summary>
		/// pIN2 is a ref int here, while the PIN2 property is a uint.
		/// </summary>
		public virtual bool GetPIN2(int userID, ref int pIN2)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetPIN2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetPIN2(userID, ref pIN2);
		}

		/// <summary>
		/// The reverse lookup: pIN2 goes in by value and userID comes back by ref.
		/// </summary>
		public virtual bool GetUserIDByPIN2(int pIN2, ref int userID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserIDByPIN2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserIDByPIN2(pIN2, ref userID);
		}

		/// <summary>
		/// enabled is an int, not a bool, and is forwarded as given.
		/// </summary>
		public virtual bool EnableClock(int enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EnableClock", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableClock(enabled);
		}

		/// <summary>
		/// index is forwarded unchecked.
		/// </summary>
		public virtual bool PlayVoiceByIndex(int index)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PlayVoiceByIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.PlayVoiceByIndex(index);
		}

		/// <summary>
		/// position and length are plain ints.
		/// </summary>
		public virtual bool PlayVoice(int position, int length)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PlayVoice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.PlayVoice(position, length);
		}

		/// <summary>
		/// delayMS is forwarded unchecked.
		/// </summary>
		public virtual bool Beep(int delayMS)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Beep", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Beep(delayMS);
		}

		/// <summary>
		/// No arguments.
		/// </summary>
		public virtual bool ClearLCD()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearLCD", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearLCD();
		}

		/// <summary>
		/// row, col and text are forwarded without bounds checks.
		/// </summary>
		public virtual bool WriteLCD(int row, int col, string text)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("WriteLCD", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.WriteLCD(row, col, text);
		}

		/// <summary>
		/// Takes only a file path, with no machine number.
		/// </summary>
		public virtual bool RestoreData(string dataFile)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RestoreData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.RestoreData(dataFile);
		}

		/// <summary>
		/// Same single-path shape as RestoreData.
		/// </summary>
		public virtual bool BackupData(string dataFile)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("BackupData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.BackupData(dataFile);
		}

		/// <summary>
		/// state is ref and needs an initial value.
		/// </summary>
		public virtual bool QueryState(ref int state)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("QueryState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.QueryState(ref state);
		}

		/// <summary>
		/// No arguments.
		/// </summary>
		public virtual bool CancelOperation()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CancelOperation", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CancelOperation();
		}

		/// <summary>
		/// No arguments.
		/// </summary>
		public virtual bool StartIdentify()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("StartIdentify", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.StartIdentify();
		}

		/// <summary>
		/// userID and fingerID are forwarded as ints.
		/// </summary>
		public virtual bool StartVerify(int userID, int fingerID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("StartVerify", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.StartVerify(userID, fingerID);
		}

		/// <summary>
		/// int userID, whereas StartEnrollEx takes a string userID and a flag.
		/// </summary>
		public virtual bool StartEnroll(int userID, int fingerID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("StartEnroll", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.StartEnroll(userID, fingerID);
		}

		/// <summary>
		/// firmwareFile is only a path string to this wrapper.
		/// </summary>
		public virtual bool UpdateFirmware(string firmwareFile)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UpdateFirmware", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.UpdateFirmware(firmwareFile);
		}

		/// <summary>
		/// fullImage goes by value, width and height by ref, image by reference and imageFile as a
		/// string, in that order. The wrapper does not size any buffer.
		/// </summary>
		public virtual bool CaptureImage(bool fullImage, ref int width, ref int height, ref byte image, string imageFile)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CaptureImage", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CaptureImage(fullImage, ref width, ref height, ref image, imageFile);
		}

		/// <summary>
		/// Indexed setter for the int card number; see set_STR_CardNumber for the string form.
		/// </summary>
		public virtual void set_CardNumber(int index, int pVal)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("set_CardNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.set_CardNumber(index, pVal);
		}

		/// <summary>
		/// Returns the int directly.
		/// </summary>
		public virtual int get_CardNumber(int index)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("get_CardNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.get_CardNumber(index);
		}

		/// <summary>
		/// The only input is the machine number; name, password, privilege and enabled are ref
		/// outputs, so which user they describe is up to the device object.
		/// </summary>
		public virtual bool GetUserInfoByCard(int dwMachineNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserInfoByCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserInfoByCard(dwMachineNumber, ref name, ref password, ref privilege, ref enabled);
		}

		/// <summary>
		/// Same parameter shape as GetUserInfoByCard.
		/// </summary>
		public virtual bool GetUserInfoByPIN2(int dwMachineNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserInfoByPIN2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserInfoByPIN2(dwMachineNumber, ref name, ref password, ref privilege, ref enabled);
		}

		/// <summary>
		/// Indexed setter: index and value are both ints.
		/// </summary>
		public virtual void set_AccTimeZones(int index, int pVal)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("set_AccTimeZones", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.set_AccTimeZones(index, pVal);
		}

		/// <summary>
		/// Returns the int directly.
		/// </summary>
		public virtual int get_AccTimeZones(int index)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("get_AccTimeZones", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.get_AccTimeZones(index);
		}

		/// <summary>
		/// Returns an int directly rather than a bool.
		/// </summary>
		public virtual int GetFPTempLengthStr(string dwEnrollData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFPTempLengthStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetFPTempLengthStr(dwEnrollData);
		}

		/// <summary>
		/// tmpData1 goes in by value; tmpData2 and size are ref.
		/// </summary>
		public virtual bool FPTempConvertStr(string tmpData1, ref string tmpData2, ref int size)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FPTempConvertStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.FPTempConvertStr(tmpData1, ref tmpData2, ref size);
		}

		/// <summary>
		/// tZs is a string; SetUserTZs takes an int reference instead.
		/// </summary>
		public virtual bool SetUserTZStr(int dwMachineNumber, int dwEnrollNumber, string tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserTZStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserTZStr(dwMachineNumber, dwEnrollNumber, tZs);
		}

		/// <summary>
		/// tZs is ref string.
		/// </summary>
		public virtual bool GetUserTZStr(int dwMachineNumber, int dwEnrollNumber, ref string tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserTZStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserTZStr(dwMachineNumber, dwEnrollNumber, ref tZs);
		}

		/// <summary>
		/// Keyed by groupIndex instead of an enroll number.
		/// </summary>
		public virtual bool SetGroupTZStr(int dwMachineNumber, int groupIndex, string tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetGroupTZStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetGroupTZStr(dwMachineNumber, groupIndex, tZs);
		}

		/// <summary>
		/// tZs is ref string.
		/// </summary>
		public virtual bool GetGroupTZStr(int dwMachineNumber, int groupIndex, ref string tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetGroupTZStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetGroupTZStr(dwMachineNumber, groupIndex, ref tZs);
		}

		/// <summary>
		/// Seven arguments forwarded in order; dwEnrollData is a string here and dwPassWord an int.
		/// </summary>
		public virtual bool SetEnrollDataStr(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassWord)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetEnrollDataStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetEnrollDataStr(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege, dwEnrollData, dwPassWord);
		}

		/// <summary>
		/// dwMachinePrivilege, dwEnrollData and dwPassWord are ref and need values first.
		/// </summary>
		public virtual bool GetEnrollDataStr(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref string dwEnrollData, ref int dwPassWord)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetEnrollDataStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetEnrollDataStr(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, ref dwMachinePrivilege, ref dwEnrollData, ref dwPassWord);
		}

		/// <summary>
		/// int enroll number, unlike SSR_SetUserTmpStr.
		/// </summary>
		public virtual bool SetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, string tmpData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserTmpStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserTmpStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, tmpData);
		}

		/// <summary>
		/// tmpData and tmpLength are ref.
		/// </summary>
		public virtual bool GetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref string tmpData, ref int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserTmpStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserTmpStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, ref tmpData, ref tmpLength);
		}

		/// <summary>
		/// The time comes back as one ref string rather than separate fields.
		/// </summary>
		public virtual bool GetGeneralLogDataStr(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref string timeStr)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetGeneralLogDataStr", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetGeneralLogDataStr(dwMachineNumber, ref dwEnrollNumber, ref dwVerifyMode, ref dwInOutMode, ref timeStr);
		}

		/// <summary>
		/// No machine number; aCFun is ref.
		/// </summary>
		public virtual bool GetACFun(ref int aCFun)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetACFun", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetACFun(ref aCFun);
		}

		/// <summary>
		/// delay is forwarded unchecked.
		/// </summary>
		public virtual bool ACUnlock(int dwMachineNumber, int delay)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ACUnlock", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ACUnlock(dwMachineNumber, delay);
		}

		/// <summary>
		/// ref int lets the caller pass ref tzArray[0]; the wrapper forwards the reference without
		/// knowing how many ints follow it.
		/// </summary>
		public virtual bool SetUserTZs(int dwMachineNumber, int dwEnrollNumber, ref int tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserTZs", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserTZs(dwMachineNumber, dwEnrollNumber, ref tZs);
		}

		/// <summary>
		/// Same reference shape as SetUserTZs.
		/// </summary>
		public virtual bool GetUserTZs(int dwMachineNumber, int dwEnrollNumber, ref int tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserTZs", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserTZs(dwMachineNumber, dwEnrollNumber, ref tZs);
		}

		/// <summary>
		/// Keyed by groupIndex; tZs is a reference to the caller's int.
		/// </summary>
		public virtual bool SetGroupTZs(int dwMachineNumber, int groupIndex, ref int tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetGroupTZs", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetGroupTZs(dwMachineNumber, groupIndex, ref tZs);
		}

		/// <summary>
		/// Same shape as SetGroupTZs.
		/// </summary>
		public virtual bool GetGroupTZs(int dwMachineNumber, int groupIndex, ref int tZs)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetGroupTZs", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetGroupTZs(dwMachineNumber, groupIndex, ref tZs);
		}

		/// <summary>
		/// grps is a plain string.
		/// </summary>
		public virtual bool SetUnlockGroups(int dwMachineNumber, string grps)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUnlockGroups", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUnlockGroups(dwMachineNumber, grps);
		}

		/// <summary>
		/// grps is ref string.
		/// </summary>
		public virtual bool GetUnlockGroups(int dwMachineNumber, ref string grps)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUnlockGroups", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUnlockGroups(dwMachineNumber, ref grps);
		}

		/// <summary>
		/// tZIndex selects the entry and tZ is a string.
		/// </summary>
		public virtual bool SetTZInfo(int dwMachineNumber, int tZIndex, string tZ)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetTZInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetTZInfo(dwMachineNumber, tZIndex, tZ);
		}

		/// <summary>
		/// tZ is ref and needs a value before the call.
		/// </summary>
		public virtual bool GetTZInfo(int dwMachineNumber, int tZIndex, ref string tZ)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetTZInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetTZInfo(dwMachineNumber, tZIndex, ref tZ);
		}

		/// <summary>
		/// userGrp is forwarded unchecked.
		/// </summary>
		public virtual bool SetUserGroup(int dwMachineNumber, int dwEnrollNumber, int userGrp)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserGroup(dwMachineNumber, dwEnrollNumber, userGrp);
		}

		/// <summary>
		/// userGrp is ref.
		/// </summary>
		public virtual bool GetUserGroup(int dwMachineNumber, int dwEnrollNumber, ref int userGrp)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserGroup(dwMachineNumber, dwEnrollNumber, ref userGrp);
		}

		/// <summary>
		/// Takes only commKey, with no machine number.
		/// </summary>
		public virtual bool SetCommPassword(int commKey)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCommPassword", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCommPassword(commKey);
		}

		/// <summary>
		/// Both templates are byte references and size is ref.
		/// </summary>
		public virtual bool FPTempConvert(ref byte tmpData1, ref byte tmpData2, ref int size)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FPTempConvert", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.FPTempConvert(ref tmpData1, ref tmpData2, ref size);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool RefreshData(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RefreshData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.RefreshData(dwMachineNumber);
		}

		/// <summary>
		/// int enroll number, unlike SSR_DelUserTmp.
		/// </summary>
		public virtual bool DelUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DelUserTmp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DelUserTmp(dwMachineNumber, dwEnrollNumber, dwFingerIndex);
		}

		/// <summary>
		/// The enroll number is a ref output here, like SSR_GetAllUserInfo but int and ref instead
		/// of string and out.
		/// </summary>
		public virtual bool GetAllUserInfo(int dwMachineNumber, ref int dwEnrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAllUserInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetAllUserInfo(dwMachineNumber, ref dwEnrollNumber, ref name, ref password, ref privilege, ref enabled);
		}

		/// <summary>
		/// tmpData is a byte reference.
		/// </summary>
		public virtual bool SetUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref byte tmpData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserTmp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserTmp(dwMachineNumber, dwEnrollNumber, dwFingerIndex, ref tmpData);
		}

		/// <summary>
		/// tmpData and tmpLength are both ref.
		/// </summary>
		public virtual bool GetUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref byte tmpData, ref int tmpLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserTmp", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserTmp(dwMachineNumber, dwEnrollNumber, dwFingerIndex, ref tmpData, ref tmpLength);
		}

		/// <summary>
		/// iPAddr is ref string.
		/// </summary>
		public virtual bool GetDeviceIP(int dwMachineNumber, ref string iPAddr)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDeviceIP", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDeviceIP(dwMachineNumber, ref iPAddr);
		}

		/// <summary>
		/// The address string is not parsed here.
		/// </summary>
		public virtual bool SetDeviceIP(int dwMachineNumber, string iPAddr)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDeviceIP", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDeviceIP(dwMachineNumber, iPAddr);
		}

		/// <summary>
		/// int enroll number; the four user fields are ref.
		/// </summary>
		public virtual bool GetUserInfo(int dwMachineNumber, int dwEnrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetUserInfo(dwMachineNumber, dwEnrollNumber, ref name, ref password, ref privilege, ref enabled);
		}

		/// <summary>
		/// Fields are forwarded by value in the same order as GetUserInfo returns them.
		/// </summary>
		public virtual bool SetUserInfo(int dwMachineNumber, int dwEnrollNumber, string name, string password, int privilege, bool enabled)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetUserInfo(dwMachineNumber, dwEnrollNumber, name, password, privilege, enabled);
		}

		/// <summary>
		/// Returns void, so nothing is reported back, though a null ocx still throws. The cookie
		/// and handler lists are left as they are.
		/// </summary>
		public virtual void Disconnect()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Disconnect();
		}

		/// <summary>
		/// The address string and port go through unchecked. Because port is an int, a value
		/// outside 0 to 65535, such as 70000, is still forwarded.
		/// </summary>
		public virtual bool Connect_Net(string iPAdd, int port)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Connect_Net", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Connect_Net(iPAdd, port);
		}

		/// <summary>
		/// comPort, machineNumber and baudRate are forwarded as ints.
		/// </summary>
		public virtual bool Connect_Com(int comPort, int machineNumber, int baudRate)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Connect_Com", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Connect_Com(comPort, machineNumber, baudRate);
		}

		/// <summary>
		/// Returns the device's int directly; dwEnrollData is by reference, typically ref
		/// buffer[0].
		/// </summary>
		public virtual int GetFPTempLength(ref byte dwEnrollData)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFPTempLength", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetFPTempLength(ref dwEnrollData);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool ClearGLog(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearGLog", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearGLog(dwMachineNumber);
		}

		/// <summary>
		/// No machine number; strVersion is ref.
		/// </summary>
		public virtual bool GetSDKVersion(ref string strVersion)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetSDKVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSDKVersion(ref strVersion);
		}

		/// <summary>
		/// strVersion is ref and needs a value first.
		/// </summary>
		public virtual bool GetFirmwareVersion(int dwMachineNumber, ref string strVersion)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFirmwareVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetFirmwareVersion(dwMachineNumber, ref strVersion);
		}

		/// <summary>
		/// lpszProductCode is out, so no initial value is needed.
		/// </summary>
		public virtual bool GetProductCode(int dwMachineNumber, out string lpszProductCode)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetProductCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetProductCode(dwMachineNumber, out lpszProductCode);
		}

		/// <summary>
		/// Returns the int directly.
		/// </summary>
		public virtual int GetBackupNumber(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetBackupNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetBackupNumber(dwMachineNumber);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool ClearKeeperData(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearKeeperData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearKeeperData(dwMachineNumber);
		}

		/// <summary>
		/// The parameter named dwSerialNumber is an out string.
		/// </summary>
		public virtual bool GetSerialNumber(int dwMachineNumber, out string dwSerialNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetSerialNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSerialNumber(dwMachineNumber, out dwSerialNumber);
		}

		/// <summary>
		/// All five outputs are ref ints.
		/// </summary>
		public virtual bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAllUserID", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetAllUserID(dwMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwBackupNumber, ref dwMachinePrivilege, ref dwEnable);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool ReadAllUserID(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadAllUserID", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadAllUserID(dwMachineNumber);
		}

		/// <summary>
		/// Returns void; the result comes only through ref dwDestPSW, while dwSrcPSW and dwLength
		/// go in by value.
		/// </summary>
		public virtual void ConvertPassword(int dwSrcPSW, ref int dwDestPSW, int dwLength)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ConvertPassword", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ConvertPassword(dwSrcPSW, ref dwDestPSW, dwLength);
		}

		/// <summary>
		/// Same parameter list as GetGeneralLogData, ending at dwMinute with no seconds field. Both
		/// forward eleven arguments in identical order.
		/// </summary>
		public virtual bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAllGLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetAllGLogData(dwMachineNumber, ref dwTMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwVerifyMode, ref dwInOutMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute);
		}

		/// <summary>
		/// Same thirteen parameters, in the same irregular order, as GetSuperLogData.
		/// </summary>
		public virtual bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int params4, ref int params1, ref int params2, ref int dwManipulation, ref int params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAllSLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetAllSLogData(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref params4, ref params1, ref params2, ref dwManipulation, ref params3, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute);
		}

		/// <summary>
		/// See GetSuperLogData2 for the parameter order, which differs only by the missing dwSecs.
		/// </summary>
		public virtual bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int params4, ref int params1, ref int params2, ref int dwManipulation, ref int params3, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetSuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSuperLogData(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref params4, ref params1, ref params2, ref dwManipulation, ref params3, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute);
		}

		/// <summary>
		/// Ten ref outputs after the machine number, with no seconds field.
		/// </summary>
		public virtual bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetGeneralLogData(dwMachineNumber, ref dwTMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwVerifyMode, ref dwInOutMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute);
		}

		/// <summary>
		/// Six ref fields, year through second.
		/// </summary>
		public virtual bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDeviceTime", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDeviceTime(dwMachineNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
		}

		/// <summary>
		/// dwEnrollData is a ref int here, while SetEnrollDataStr takes a string.
		/// </summary>
		public virtual bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege, ref dwEnrollData, dwPassWord);
		}

		/// <summary>
		/// Three ref outputs follow the four input numbers.
		/// </summary>
		public virtual bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, ref dwMachinePrivilege, ref dwEnrollData, ref dwPassWord);
		}

		/// <summary>
		/// Returns void; the code comes back only through the ref parameter. If the device does not
		/// assign one, the caller reads its own initial value.
		/// </summary>
		public virtual void GetLastError(ref int dwErrorCode)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.GetLastError(ref dwErrorCode);
		}

		/// <summary>
		/// Five ints forwarded in order.
		/// </summary>
		public virtual bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ModifyPrivilege", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ModifyPrivilege(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool PowerOffDevice(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PowerOffDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.PowerOffDevice(dwMachineNumber);
		}

		/// <summary>
		/// Takes no machine number and returns void.
		/// </summary>
		public virtual void PowerOnAllDevice()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PowerOnAllDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PowerOnAllDevice();
		}

		/// <summary>
		/// Takes only the machine number, so no time value is supplied from this side;
		/// SetDeviceTime2 is the member that forwards explicit fields.
		/// </summary>
		public virtual bool SetDeviceTime(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDeviceTime", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDeviceTime(dwMachineNumber);
		}

		/// <summary>
		/// dwInfo selects the item, and dwValue is forwarded unchecked.
		/// </summary>
		public virtual bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDeviceInfo(dwMachineNumber, dwInfo, dwValue);
		}

		/// <summary>
		/// dwValue is ref and needs an initial value.
		/// </summary>
		public virtual bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDeviceInfo(dwMachineNumber, dwInfo, ref dwValue);
		}

		/// <summary>
		/// Same shape as GetDeviceInfo, with dwStatus as the selector.
		/// </summary>
		public virtual bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDeviceStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDeviceStatus(dwMachineNumber, dwStatus, ref dwValue);
		}

		/// <summary>
		/// bFlag is a real bool here, unlike the int switches elsewhere.
		/// </summary>
		public virtual bool EnableDevice(int dwMachineNumber, bool bFlag)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EnableDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableDevice(dwMachineNumber, bFlag);
		}

		/// <summary>
		/// Four ints plus the flag, in the older int-keyed style.
		/// </summary>
		public virtual bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, bool bFlag)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EnableUser", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableUser(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, bFlag);
		}

		/// <summary>
		/// Takes only the machine number; no log records come back through this call.
		/// </summary>
		public virtual bool ReadAllGLogData(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadAllGLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadAllGLogData(dwMachineNumber);
		}

		/// <summary>
		/// Same machine-number-only shape.
		/// </summary>
		public virtual bool ReadGeneralLogData(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadGeneralLogData(dwMachineNumber);
		}

		/// <summary>
		/// Same machine-number-only shape.
		/// </summary>
		public virtual bool ReadAllSLogData(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadAllSLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadAllSLogData(dwMachineNumber);
		}

		/// <summary>
		/// Same machine-number-only shape.
		/// </summary>
		public virtual bool ReadSuperLogData(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReadSuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ReadSuperLogData(dwMachineNumber);
		}

		/// <summary>
		/// Four int keys, where the SSR_ form takes a string enroll number and no dwEMachineNumber.
		/// </summary>
		public virtual bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DeleteEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber);
		}

		/// <summary>
		/// Takes only the machine number.
		/// </summary>
		public virtual bool ClearAdministrators(int dwMachineNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearAdministrators", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ClearAdministrators(dwMachineNumber);
		}

		/// <summary>
		/// Mono's AxHost throws on making or showing an ActiveX window; the stand-in device has none.
		/// </summary>
		protected override void CreateHandle()
		{
		}

		/// <summary>
		/// The value is dropped and the base is not called, so the control's visible state is left
		/// as it was.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
		}

		/// <summary>
		/// Runs only when called, and AxHost decides when that is. Any exception inside is
		/// swallowed, so a failed connection leaves the control usable but with no event delivery
		/// through the cookie.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				// Built first and kept in a field, so the sink stays referenced for as long as the
				// control holds it.
				this.eventMulticaster = new AxCZKEMEventMulticaster(this);
				// ConnectionPointCookie ties the multicaster to the device's _IZKEMEvents
				// connection point. If it throws, the catch below leaves cookie null while
				// eventMulticaster stays assigned.
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(zkemkeeper._IZKEMEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Mirror of CreateSink, with every exception swallowed.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				// If CreateSink never produced a cookie, the resulting NullReferenceException is
				// absorbed by the catch. A second DetachSink calls Disconnect on the same cookie
				// again, since the field is not cleared.
				this.cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			// A failed construction is swallowed, leaving ocx as it was, which is null on the
			// first call. Each call replaces ocx with a new object, and a cookie made earlier
			// stays bound to the previous object.
			try
			{
				// The device is the zkemkeeper stand-in, created directly (AxHost has no ActiveX
				// under Mono). This wrapper works only through the IZKEM interface.
				this.ocx = new zkemkeeper.CZKEM();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// internal, so other types in this assembly can raise the event; both sender and e pass
		/// through unchanged.
		/// </summary>
		internal void RaiseOnOnEnrollFingerEx(object sender, _IZKEMEvents_OnEnrollFingerExEvent e)
		{
			// This null check covers the no-subscriber case; invoking a null delegate would throw
			// NullReferenceException.
			if (this.enrollFingerExHandler != null)
			{
				// Subscribers run in list order on the calling thread. An exception from one stops
				// the rest and propagates to whoever called this method.
				this.enrollFingerExHandler(sender, e);
			}
		}

		/// <summary>
		/// Does not take the accessor lock, so a handler may subscribe or unsubscribe during the
		/// event without waiting on it.
		/// </summary>
		internal void RaiseOnOnAttTransactionEx(object sender, _IZKEMEvents_OnAttTransactionExEvent e)
		{
			if (this.attTransactionExHandler != null)
			{
				this.attTransactionExHandler(sender, e);
			}
		}

		/// <summary>
		/// Same check-then-invoke shape as the other RaiseOnOn methods.
		/// </summary>
		internal void RaiseOnOnDeleteTemplate(object sender, _IZKEMEvents_OnDeleteTemplateEvent e)
		{
			if (this.deleteTemplateHandler != null)
			{
				this.deleteTemplateHandler(sender, e);
			}
		}

		/// <summary>
		/// Hands e to every subscriber unchanged, so a handler that alters e affects the ones after
		/// it.
		/// </summary>
		internal void RaiseOnOnEmptyCard(object sender, _IZKEMEvents_OnEmptyCardEvent e)
		{
			if (this.emptyCardHandler != null)
			{
				this.emptyCardHandler(sender, e);
			}
		}

		/// <summary>
		/// Returns nothing; handler results and failures reach the caller only as exceptions.
		/// </summary>
		internal void RaiseOnOnWriteCard(object sender, _IZKEMEvents_OnWriteCardEvent e)
		{
			if (this.writeCardHandler != null)
			{
				this.writeCardHandler(sender, e);
			}
		}

		/// <summary>
		/// Passes on the sender it is given rather than substituting this control.
		/// </summary>
		internal void RaiseOnOnAlarm(object sender, _IZKEMEvents_OnAlarmEvent e)
		{
			if (this.alarmHandler != null)
			{
				this.alarmHandler(sender, e);
			}
		}

		/// <summary>
		/// Nothing happens when no handler is attached.
		/// </summary>
		internal void RaiseOnOnDoor(object sender, _IZKEMEvents_OnDoorEvent e)
		{
			if (this.doorHandler != null)
			{
				this.doorHandler(sender, e);
			}
		}

		/// <summary>
		/// Invokes hidNumHandler only; OnHIDNum subscribers are unaffected by other events.
		/// </summary>
		internal void RaiseOnOnHIDNum(object sender, _IZKEMEvents_OnHIDNumEvent e)
		{
			if (this.hidNumHandler != null)
			{
				this.hidNumHandler(sender, e);
			}
		}

		/// <summary>
		/// Same pattern, for fingerFeatureHandler.
		/// </summary>
		internal void RaiseOnOnFingerFeature(object sender, _IZKEMEvents_OnFingerFeatureEvent e)
		{
			if (this.fingerFeatureHandler != null)
			{
				this.fingerFeatureHandler(sender, e);
			}
		}

		/// <summary>
		/// Same pattern, for verifyHandler.
		/// </summary>
		internal void RaiseOnOnVerify(object sender, _IZKEMEvents_OnVerifyEvent e)
		{
			if (this.verifyHandler != null)
			{
				this.verifyHandler(sender, e);
			}
		}

		/// <summary>
		/// EventArgs is passed on as received.
		/// </summary>
		internal void RaiseOnOnFinger(object sender, EventArgs e)
		{
			if (this.fingerHandler != null)
			{
				this.fingerHandler(sender, e);
			}
		}

		/// <summary>
		/// The only place OnDisConnected subscribers are invoked.
		/// </summary>
		internal void RaiseOnOnDisConnected(object sender, EventArgs e)
		{
			if (this.disConnectedHandler != null)
			{
				this.disConnectedHandler(sender, e);
			}
		}

		/// <summary>
		/// The only place OnConnected subscribers are invoked.
		/// </summary>
		internal void RaiseOnOnConnected(object sender, EventArgs e)
		{
			if (this.connectedHandler != null)
			{
				this.connectedHandler(sender, e);
			}
		}

		/// <summary>
		/// Same pattern, for emDataHandler.
		/// </summary>
		internal void RaiseOnOnEMData(object sender, _IZKEMEvents_OnEMDataEvent e)
		{
			if (this.emDataHandler != null)
			{
				this.emDataHandler(sender, e);
			}
		}

		/// <summary>
		/// Same pattern, for newUserHandler.
		/// </summary>
		internal void RaiseOnOnNewUser(object sender, _IZKEMEvents_OnNewUserEvent e)
		{
			if (this.newUserHandler != null)
			{
				this.newUserHandler(sender, e);
			}
		}

		/// <summary>
		/// Invokes enrollFingerHandler, not enrollFingerExHandler.
		/// </summary>
		internal void RaiseOnOnEnrollFinger(object sender, _IZKEMEvents_OnEnrollFingerEvent e)
		{
			if (this.enrollFingerHandler != null)
			{
				this.enrollFingerHandler(sender, e);
			}
		}

		/// <summary>
		/// Invokes the device key event list, separate from Control's own key events.
		/// </summary>
		internal void RaiseOnOnKeyPress(object sender, _IZKEMEvents_OnKeyPressEvent e)
		{
			if (this.keyPressHandler != null)
			{
				this.keyPressHandler(sender, e);
			}
		}

		/// <summary>
		/// Raises the DefaultEvent's subscribers, in the order they were added.
		/// </summary>
		internal void RaiseOnOnAttTransaction(object sender, _IZKEMEvents_OnAttTransactionEvent e)
		{
			if (this.attTransactionHandler != null)
			{
				this.attTransactionHandler(sender, e);
			}
		}
	}
}
