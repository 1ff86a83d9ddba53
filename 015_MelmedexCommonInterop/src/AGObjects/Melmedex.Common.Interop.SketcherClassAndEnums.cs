/*
 * Declares managed bindings for a COM sketcher object and two enumerations used by the interop
 * layer. Every call on the class goes through the runtime into the COM implementation, with no
 * managed logic in between. Each DispId ties a method to its entry in the type library.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the class is ComImport and has no class interface, constructing it with new
    /// activates the COM class registered under this Guid, and only the IAGSketcher members are
    /// exposed.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("3a88d67f-b567-48f3-9a32-3d6eac1ec2a1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _ansSketcherClass : Melmedex.Common.Interop.AGSketcher.IAGSketcher
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void StartData([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void EndData([In] int x, [In] int y);
        [DispId(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawData([In] int endX, [In] int endY);
        /// <summary>
        /// The cursor value comes back through the out parameter, not a return value. A failing
        /// HRESULT is raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void GetCursor(out int pCursor);
        /// <summary>
        /// The stream is marshalled as a raw IUnknown pointer, so any COM object can be passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetGStream3d([In, MarshalAs(UnmanagedType.IUnknown)] object pGStream);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnContext([In] int x, [In] int y);
    }

    public enum eCrossSectionType
    {
        /// <summary>
        /// This member is 0, so it is the value of any field of this type that was never set.
        /// </summary>
        kCSUnknown,
        kCSC,
        kCSCircular,
        kCSI,
        kCSL,
        kCSRectangular,
        kCST,
    }

    public enum eProductTypeString
    {
        /// <summary>
        /// Numbering starts at 1, so kBeta is 2, kRelease 3 and kServicePack 4, and 0 has no name.
        /// </summary>
        kInternal = 1,
        kBeta,
        kRelease,
        kServicePack,
    }
}
