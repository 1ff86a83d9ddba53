/*
 * Declares a managed wrapper for a COM property group that holds IWBPropertyItem entries under a
 * Name. Creating it with new creates the COM object by the class Guid, and each extern member is
 * forwarded through IWBPropertyGroup. Items are created with AddItem, counted with Count, fetched
 * with get_Item and removed with RemoveItem. Select, SetFocus and EnsureVisible act on the group
 * itself. Any failing HRESULT from the object is thrown as an exception.
 */
namespace Melmedex.Common.Interop.WBControls {

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e26d8e30-0a37-443d-8fb5-09fe1db473ba")]
    [ComImport()]
    public class _WBPropertyGroupClass : IWBPropertyGroup {
        
        [DispId(1)]
        public virtual extern string Name { 
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Three strings are marshalled as BSTRs and dwStyle is passed as a plain int. The result
        /// is returned as an IWBPropertyItem interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        public virtual extern IWBPropertyItem AddItem([In()] [MarshalAs(UnmanagedType.BStr)] string bstrDisplayName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrPropertyName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrValue, [In()] int dwStyle);
        
        /// <summary>
        /// Count is read-only and reflects whatever the COM object currently holds, so it changes
        /// after AddItem or RemoveItem without any managed bookkeeping.
        /// </summary>
        [DispId(3)]
        public virtual extern int Count { 
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        public virtual extern int Expand { 
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// get_Item takes a plain int index. Out-of-range values are judged by the COM object, and
        /// a failure it reports becomes an exception here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern IWBPropertyItem get_Item([In()] int iIndexZeroBased);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetFocus();
        
        /// <summary>
        /// Unlike get_Item, RemoveItem takes its index as a VARIANT (UnmanagedType.Struct), passed
        /// by reference. The caller can therefore supply any value the object accepts as a key, not
        /// only an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RemoveItem([In()] [MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        
        [DispId(8)]
        public virtual extern int UserDefined { 
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Tag is marshalled as a VARIANT, so any value convertible to a VARIANT can be stored on
        /// the group and read back later.
        /// </summary>
        [DispId(9)]
        public virtual extern object Tag { 
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Select();
        
        /// <summary>
        /// EnsureVisible takes a single bool flag, marshalled with the default COM conversion for
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void EnsureVisible([In()] bool vntbPartiallyOK);
    }
}
