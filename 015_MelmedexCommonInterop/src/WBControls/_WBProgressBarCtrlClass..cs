/*
 * Declares a managed wrapper for a COM progress bar control. Creating _WBProgressBarCtrlClass with
 * new creates the COM object registered under the class Guid. Every member is an extern
 * InternalCall stub with no managed body, so the runtime forwards each get, set or call to that
 * COM object through IWBProgressBarCtrl. The DispId values are the dispatch IDs used when the
 * object is reached late-bound through IDispatch. No state is kept on the managed side; a failing
 * HRESULT from the control surfaces as an exception.
 */
namespace Melmedex.Common.Interop.WBControls {

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// TypeLibType flag 2 is TypeLibTypeFlags.FCanCreate, marking the coclass as creatable.
    /// ClassInterfaceType.None means no class interface is generated, so clients reach these
    /// members through IWBProgressBarCtrl.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("96e5b33f-b3c8-4557-9d18-839dde08910a")]
    [ComImport()]
    public class _WBProgressBarCtrlClass : IWBProgressBarCtrl {
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes ControlDefault the default member that late-bound
        /// code reads or writes when it uses the object itself as a value.
        /// </summary>
        [DispId(0)]
        public virtual extern float ControlDefault { 
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In()] marshals the new value one way, into the control; nothing is copied
            // back.
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Max, Min and Value are all floats. This wrapper does no range checking, so the control
        /// alone decides what happens when Value falls outside Min..Max or Min exceeds Max.
        /// </summary>
        [DispId(1)]
        public virtual extern float Max { 
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern float Min { 
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        public virtual extern MousePointerConstants MousePointer { 
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// MouseIcon travels as a raw IntPtr rather than as a wrapped interface. EditorBrowsable
        /// Never hides it, and Let_MouseIcon, from IntelliSense.
        /// </summary>
        [DispId(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr MouseIcon { 
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Let_MouseIcon();
        
        [DispId(5)]
        public virtual extern float Value { 
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The negative IDs are standard OLE stock dispatch IDs: -520 Appearance, -504 BorderStyle,
        /// -514 Enabled, -515 hWnd and -550 Refresh. Containers that know the stock properties bind
        /// to them by these IDs.
        /// </summary>
        [DispId(-520)]
        public virtual extern AppearanceConstants Appearance { 
            [DispId(-520)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(-520)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(-504)]
        public virtual extern BorderStyleConstants BorderStyle { 
            [DispId(-504)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(-504)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(-514)]
        public virtual extern bool Enabled { 
            [DispId(-514)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(-514)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// hWnd has only a getter, so the window handle can be read but never assigned through this
        /// wrapper.
        /// </summary>
        [DispId(-515)]
        public virtual extern IntPtr hWnd { 
            [DispId(-515)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        public virtual extern OrientationConstants Orientation { 
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(7)]
        public virtual extern ScrollingConstants Scrolling { 
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-550)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// ClientRect and WindowRect are read-only and come back as COM interface pointers wrapped
        /// as IWBRect. Reading the rectangle's own members therefore means further COM calls.
        /// </summary>
        [DispId(8)]
        public virtual extern IWBRect ClientRect { 
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(9)]
        public virtual extern IWBRect WindowRect { 
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
