/*
 * Wraps a creatable COM helper object with two read-write values, each forwarded through
 * IWBTreeHelper with no state kept on the managed side.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("CD161A3C-392A-4BB0-A2B1-D5736DC51180")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBTreeHelperClass : IWBTreeHelper
    {
        
        /// <summary>
        /// CancelLabelEdit is a 16-bit short rather than a bool, so callers pass and receive
        /// numbers whose meaning the COM side defines.
        /// </summary>
        [DispId(1)]
        public virtual extern short CancelLabelEdit
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// LabelEditString travels as a BSTR both ways, so the runtime converts between managed and
        /// COM strings on every get and set.
        /// </summary>
        [DispId(2)]
        public virtual extern string LabelEditString
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
