using Melmedex.Common.Interop.ParameterManager;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Interface for common AQWA Objects
    /// </summary>
    [ComImport]
    [Guid("658141b6-715d-4833-99ec-30d461c930b9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAQWAObjectCommonHelper
    {
        /// <summary>
        /// ID
        /// </summary>
        [DispId(11)]
        uint ID
        {
            // InternalCall with no body means the runtime routes this getter through the COM
            // vtable; the slot order of members in this interface must match the native layout
            // because it is IUnknown-based, not dispatched by DispId.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }
        /// <summary>
        /// Class
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        /// <summary>
        /// Name
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The returned BSTR is converted to a managed string and the native copy freed by the
            // marshaler.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The value is passed as a BSTR owned by the caller for the duration of the call only.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Value indicating whether the current item is updated or not
        /// </summary>
        [DispId(24)]
        bool IsPropagated
        {
            // Reports whether the node has received the latest update; compare with UptoDateState,
            // which is an enum rather than a flag.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            get;
        }
        /// <summary>
        /// Value indicating whether the current node is linked
        /// </summary>
        [DispId(25)]
        bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
        }
        /// <summary>
        /// Name of the item this object is linked to
        /// </summary>
        [DispId(23)]
        string LinkedItemName
        {
            // Only meaningful when IsLinked is true.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Suffix to apped to the model name
        /// </summary>
        [DispId(5)]
        string NameSuffix
        {
            // The suffix is a separate property from Name, so reading Name does not include it.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Calculated has based on child nodes
        /// </summary>
        [DispId(6)]
        string Hash
        {
            // This value is settable from managed code, so a caller can overwrite the hash the
            // native side computes.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Image attached to object
        /// </summary>
        [DispId(13)]
        string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Image that is displayed in tree when node is selected
        /// </summary>
        [DispId(14)]
        string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// No of children nodes
        /// </summary>
        [DispId(15)]
        int ChildrenCount
        {
            // Only a count is exposed here; children are not enumerable through this interface.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
        }
        /// <summary>
        /// Object visibility in tree
        /// </summary>
        [DispId(2)]
        string Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Unlike the other string setters this one carries no BStr attribute, so the default
            // string marshaling for an IUnknown interface applies.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
        /// <summary>
        /// Button press action
        /// </summary>
        /// <param name="dispid"></param>
        /// <param name="pDisp"></param>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);
        /// <summary>
        /// Update type
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            // Getter and setter share DispId 4; they are the same COM property.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
        /// <summary>
        /// Beta wise visibility
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }
        /// <summary>
        /// Up to date state
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState
        {
            // Read-only; state changes come from the native side, not from managed writes.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            get;
        }
        /// <summary>
        /// Value indicating whether the current node is analysis specific
        /// </summary>
        [DispId(21)]
        bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }
        /// <summary>
        /// Value indicating whether the current node is hidden from tree
        /// </summary>
        [DispId(22)]
        bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
        }
        /// <summary>
        /// Parent ID
        /// </summary>
        [DispId(101)]
        uint ParentID
        {
            // DispId 101 sits apart from the other ids in this interface.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
            get;
        }
    }
}
