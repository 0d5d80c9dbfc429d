/*
 * Declares the IDispatch-based browser interfaces that let managed code drive a browser COM
 * object: read its application, document, URL, window handle, busy and ready state, show or hide
 * it, navigate and quit. Each call is bound by its DispId through IDispatch rather than by vtable
 * slot, so DispId values, not member order, must match the object. IWebBrowser2 extends
 * IWebBrowserApp, and both redeclare Name at DispId 0, the default member. TypeIdentifier makes
 * them match by Guid for type equivalence.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace SHDocVw
{
	[TypeIdentifier]
	[Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
	[DefaultMember("Name")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IWebBrowser2 : IWebBrowserApp
	{

		/// <summary>
		/// Typed dynamic, so members of the returned object are resolved at run time through
		/// IDispatch.
		/// </summary>
		[DispId(200)]
		dynamic Application
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(200)]
			get;
		}

		[DispId(203)]
		dynamic Document
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(203)]
			get;
		}

		[DispId(211)]
		string LocationURL
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(211)]
			get;
		}

		[DispId(212)]
		bool Busy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(212)]
			get;
		}

		[DispId(300)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Quit();

		[DispId(0)]
		new string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0)]
			get;
		}

		/// <summary>
		/// The handle arrives as a 32-bit int, so it must be widened when converted to an IntPtr.
		/// </summary>
		[DispId(-515)]
		int HWND
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-515)]
			get;
		}

		[DispId(402)]
		bool Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(402)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(402)]
			[param: In]
			set;
		}

		/// <summary>
		/// URL is the only required argument; every argument travels by ref as a VARIANT.
		/// </summary>
		[DispId(500)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Navigate2([In][MarshalAs(UnmanagedType.Struct)] ref object URL, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object Flags, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object TargetFrameName, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object PostData, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object Headers);


		[DispId(-525)]
		tagREADYSTATE ReadyState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-525)]
			get;
		}
	}
	[TypeIdentifier]
	[DefaultMember("Name")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	[Guid("0002DF05-0000-0000-C000-000000000046")]
	public interface IWebBrowserApp : IWebBrowser
	{
		[DispId(0)]
		new string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0)]
			get;
		}
	}

}
