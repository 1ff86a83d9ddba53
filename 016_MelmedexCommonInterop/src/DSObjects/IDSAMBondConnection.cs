/*
 * Declares an IUnknown COM interface for a bond connection. It gets and sets how the geometry is
 * defined, takes the source and target selections, and reads the suppression state and the layer
 * height.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("babe656d-8ce8-4d76-85c8-ee752e2daab6")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMBondConnection
    {
		/// <summary>
		/// Takes ref, not out, so the caller must assign pDefineBy before the call.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(ref DSGeometryDefineByType pDefineBy);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setGeometryDefineBy(DSGeometryDefineByType defineBy);
        
		/// <summary>
		/// The selection manager is passed as a bare IUnknown, so its type is not checked on the
		/// managed side.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setSourceGeometry([MarshalAs(UnmanagedType.IUnknown)] object selMgr);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setTargetGeometry([MarshalAs(UnmanagedType.IUnknown)] object selMgr);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getLayerHeight();
    }
}
