/*
 * Interop types: an event struct packed on two-byte boundaries and short-based enums.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace etier.windows.scanner
{
	/// <summary>
	/// Pack=2 puts Message straight after the pointer: 6 bytes on 32-bit, 10 on 64-bit.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=2)]
	internal struct TwEvent {
		public IntPtr	EventPtr;
		public short	Message;
	};

	/// <summary>
	/// Flags, so values combine: Control | Image is 3.
	/// </summary>
	[Flags]
	internal enum TwDG : short 
	{
		Control		= 0x0001,
		Image		= 0x0002,
		Audio		= 0x0004
	};

	internal enum TwOn : short 
	{ 
		Array		= 3,
		Enum		= 4,
		One			= 5,
		Range		= 6,
		DontCare	= -1
	};

	internal enum TwCap : short 
	{
		XferCount	= 0x0001,
		ICompression= 0x0100,
		IPixelType	= 0x0101,
		IUnits		= 0x0102,
		IXferMech	= 0x0103
	}
}
