/*
 * Declares two notification enums and a sequential sixteen-byte struct of four unsigned integers
 * for unmanaged layout.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public enum GJHNotificationType {
	Simple,
	WithIcon
}

public enum GJHNotificationAnchor {
	TopLeft,
	TopCenter,
	TopRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}

[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
