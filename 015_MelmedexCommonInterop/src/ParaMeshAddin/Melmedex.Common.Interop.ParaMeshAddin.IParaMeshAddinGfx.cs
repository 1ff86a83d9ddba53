/*
 * Declares a dual COM interface implemented by a native object. InitializeFEObjects passes it
 * three IDispatch objects, and write-only properties plus two count-and-reference methods feed it
 * further values. Read-only properties return two three-element double arrays, an enum and a
 * delegate interface, and IsDirty returns a flag. Because several properties have only a setter,
 * managed code cannot read back what it assigned to them. The declaration order fixes the vtable
 * slots and here matches the ascending DispIds 1 to 12.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin {
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("54ecd03d-541a-4913-8618-4ab876963dd6")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IParaMeshAddinGfx {
        /// <summary>
        /// Each of the three arguments crosses as an IDispatch pointer and is input only; a null
        /// argument reaches the native side as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitializeFEObjects([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFEApplet, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFEModel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pFEGfxObjects);

        /// <summary>
        /// Only a setter is declared, so reading ParaMeshActive from C# does not compile; the value
        /// is still marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool ParaMeshActive {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The count and the object are separate arguments. The object travels by reference as an
        /// IUnknown pointer, and the marshaller does not relate lNbParaMeshObjects to it, so the
        /// caller must keep the two consistent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetObjectToDraw([System.Runtime.InteropServices.InAttribute()] int lNbParaMeshObjects, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object pParaMeshObjects);

        /// <summary>
        /// This is declared as a method rather than a property, so C# calls set_CurrentAssemblies
        /// directly; as with SetObjectToDraw, nCount and the by-reference IDispatch argument are
        /// passed independently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_CurrentAssemblies([System.Runtime.InteropServices.InAttribute()] int nCount, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object ppPmAssembly);

        /// <summary>
        /// An enum crosses COM as its underlying integer, so the values of eGraphicsSpecialMode
        /// must equal the native constants.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        eGraphicsSpecialMode GraphicsSpecialMode {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateObject {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsDirty();

        /// <summary>
        /// SizeConst 3 tells the marshaller that the returned C-style array holds exactly three
        /// doubles, since the pointer carries no length; each read yields a managed array of length
        /// 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        double[] Vector {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        double[] Point {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)]
            get;
        }

        /// <summary>
        /// Read-only; the enum is returned as its underlying integer and cast to _eVectorDirection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        Melmedex.Common.Interop.ParaMeshDefines._eVectorDirection DirectionVector {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Uninitialize();

        /// <summary>
        /// Write-only and marshalled as IDispatch, so the value must be exposable through
        /// IDispatch, and null passes as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        object BodiesDisplayed {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
    }
}
