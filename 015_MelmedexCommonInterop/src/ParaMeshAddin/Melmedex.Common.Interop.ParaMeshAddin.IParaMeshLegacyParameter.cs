/*
 * Declares a dual COM interface holding two read-write strings, Id and ParaMeshName, and two
 * read-write doubles, ReferenceValue and CurrentValue, all implemented by the native object.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dual, so both early-bound vtable calls and late-bound IDispatch calls work; the GUID is the
    /// IID used when a COM object is cast to this interface.
    /// </summary>
    [ComImport()]
    [Guid("982d9540-73a1-4ee8-86fc-9e83b643fa0a")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IParaMeshLegacyParameter {
        /// <summary>
        /// The getter and setter share DispId 1. The setter builds a BSTR from the managed string,
        /// and the getter converts the returned BSTR back and frees it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Id {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same BSTR handling as Id, under DispId 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string ParaMeshName {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The DispIds skip from 2 to 4, so late-bound callers must use 4 here. A double crosses
        /// COM unchanged as an 8-byte IEEE value, so no precision is lost in either direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double ReferenceValue {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write like ReferenceValue, under DispId 5. The managed declaration checks no range,
        /// so any limit on CurrentValue relative to ReferenceValue must come from the native
        /// implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double CurrentValue {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
