/*
 * Declares the managed view of a COM object's dual interface for a catenary joint. It repeats the
 * common item members of IAQWACatenaryData under the same DispIds, and adds Visibility, two
 * lookups keyed by an int, the joint properties from DispId 101 upward, and StateCheck. Each call
 * is forwarded by the runtime to the COM object. Early binding depends on the declaration order,
 * and late binding on the DispIds. Doubles and enums pass by value, strings as BSTRs, and a
 * failing HRESULT from any call is raised as a .NET exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// This IID differs from the one on IAQWACatenaryData, so one COM object may answer to either
    /// interface, to both or to neither. A cast succeeds only if the server accepts this exact
    /// GUID.
    /// </summary>
    [Guid("4d3c0e5d-e2f6-421c-bb77-def3e30664e1")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWACatenaryJoint
    {
        /// <summary>
        /// DispIds 11, 12, 1, 24, 25, 23, 5, 6, 13, 14, 15, 19, 4, 7, 20, 21, 22 and 17 match those
        /// in IAQWACatenaryData for the same names. Late-bound code can therefore read those
        /// members on either kind of item by the same number.
        /// </summary>
        [DispId(11)]
        uint ID
        {
            [DispId(11)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(12)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            [DispId(12)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(24)]
        bool IsPropagated
        {
            [DispId(24)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(25)]
        bool IsLinked
        {
            [DispId(25)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(23)]
        string LinkedItemName
        {
            [DispId(23)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string NameSuffix
        {
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(6)]
        string Hash
        {
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(13)]
        string Image
        {
            [DispId(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(14)]
        string SelectedImage
        {
            [DispId(14)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(15)]
        int ChildrenCount
        {
            [DispId(15)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is the only member with DispId 2, and the data interface has no counterpart. Its
        /// getter is explicitly marshalled as a BSTR, while the setter relies on the default string
        /// marshalling for COM interfaces.
        /// </summary>
        [DispId(2)]
        string Visibility
        {
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// It has the same signature and DispId as ButtonPress on the data interface. The int and
        /// the IDispatch-marshalled object are forwarded to the server unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        [DispId(4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(20)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            [DispId(20)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(21)]
        bool IsAnalysisSpecific
        {
            [DispId(21)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(22)]
        bool IsHiddenFromTree
        {
            [DispId(22)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes an int and returns a BSTR string. It is a plain method, so C# calls it as
        /// get_ParamNameByDispid(n). Whatever the server does with an int it does not recognise
        /// comes back as its return value or as an exception.
        /// </summary>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Takes an int like get_ParamNameByDispid and returns a KAQWAType enum value. That value
        /// is meaningful only while the managed enum's integer values match the server's.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(9)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result is a VARIANT that is unwrapped to object, so the caller must cast it to the
        /// expected interface or value type.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// DispIds from 101 to 106 belong to joint-specific members only; none of them is declared
        /// on IAQWACatenaryData. The KAQWACompJoint value is passed to the server as its underlying
        /// integer.
        /// </summary>
        [DispId(101)]
        Melmedex.Common.Interop.AQWAObjects.KAQWACompJoint JointOptions
        {
            [DispId(101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// StrMass, WaterMass, AddedMass and DragCdArea are plain doubles passed by value in both
        /// directions. The shown code applies no unit conversion or range check, so any limits are
        /// enforced only by the COM object.
        /// </summary>
        [DispId(102)]
        double StrMass
        {
            [DispId(102)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(102)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(103)]
        double WaterMass
        {
            [DispId(103)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(103)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(104)]
        double AddedMass
        {
            [DispId(104)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(104)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is the last settable joint property before StateCheck. Like the three before it,
        /// its getter and setter share a single DispId, here 105.
        /// </summary>
        [DispId(105)]
        double DragCdArea
        {
            [DispId(105)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(105)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This method takes no arguments and returns nothing, so its outcome shows only through
        /// later property reads or through an exception raised from a failing HRESULT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void StateCheck();
    }
}
