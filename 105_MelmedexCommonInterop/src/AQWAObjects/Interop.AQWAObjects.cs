/*
 * Wraps a COM object as a .NET class in which every member is an extern stub with no C# body; the
 * runtime supplies each body and turns it into a call on the COM object. The class keeps no
 * fields, so every property read or write is a separate call into COM. Each member carries a
 * DispId. Most members of IAQWAObjectCommonHelper are declared a second time as explicit interface
 * implementations with the same DispId, so code holding the class and code holding that interface
 * see the same dispatch ids. Strings cross the boundary as BSTRs, objects as IDispatch pointers or
 * VARIANTs, and enums and numbers pass by value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Because the class is marked ComImport, the Guid is the class id used when `new
    /// _AQWADiscClass()` runs. The runtime asks COM to create that class and throws a COMException
    /// if it is not registered. FCanCreate marks the type as creatable. ClassInterfaceType.None
    /// means no generated class interface is exposed, so the implemented interfaces are the
    /// COM-facing contract.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e06b916b-0620-4b92-9a41-2be6747b70e6")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWADiscClass : IAQWADisc, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// This property is read-only. The runtime provides the getter (InternalCall with
        /// MethodCodeType.Runtime) and forwards it to the COM object. The explicit
        /// IAQWAObjectCommonHelper.ID further down repeats DispId 51.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// This read-only enum comes back by value from the COM call; there is no setter on either
        /// the class or the helper interface.
        /// </summary>
        [DispId(52)]
        public virtual extern KAQWAClassID Class
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Reading converts the returned BSTR to a .NET string, and setting converts the string to
        /// a BSTR. [In] on the setter means the value travels one way only. DispId 1 is shared with
        /// the explicit helper Name.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName are all getter-only here and in the helper
        /// interface, so nothing in this class can change them.
        /// </summary>
        [DispId(64)]
        public virtual extern bool IsPropagated
        {
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(65)]
        public virtual extern bool IsLinked
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(63)]
        public virtual extern string LinkedItemName
        {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// NameSuffix uses the same two-way BSTR marshalling as Name, under DispId 5.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Hash is read/write and carries DispId 6 on both the class and the helper interface.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Image can be written through the class. The explicit IAQWAObjectCommonHelper.Image below
        /// declares only a getter, so code holding the interface cannot set it. Both declarations
        /// use DispId 53.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(53)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// This property is getter-only, and the value is converted from a BSTR on each read.
        /// </summary>
        [DispId(54)]
        public virtual extern string SelectedImage
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// This count pairs with get_Children(i). It is fetched from COM on every access rather
        /// than cached, and get_Children passes i straight through with no range check in managed
        /// code.
        /// </summary>
        [DispId(55)]
        public virtual extern int ChildrenCount
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// This read-only count is fetched from the COM object each time it is read.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Visibility is a read/write string under DispId 2 and is also exposed through the helper
        /// interface.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// The method takes a dispatch id and an object that is marshalled as an IDispatch pointer;
        /// both parameters are [In] and nothing is returned. The explicit
        /// IAQWAObjectCommonHelper.ButtonPress shares DispId 59.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// This read-only enum has its explicit helper twin further down under the same DispId 60.
        /// </summary>
        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// IsAnalysisSpecific and IsHiddenFromTree are getter-only booleans under DispIds 61 and
        /// 62, each repeated explicitly for the helper interface.
        /// </summary>
        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific
        {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(62)]
        public virtual extern bool IsHiddenFromTree
        {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// X, Y and Z (DispIds 101 to 103) are read/write doubles passed by value. Each get or set
        /// is its own COM call, so assigning all three takes three separate calls.
        /// </summary>
        [DispId(101)]
        public virtual extern double X
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(101)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(102)]
        public virtual extern double Y
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(102)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(103)]
        public virtual extern double Z
        {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(103)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Vertex and NormalVertex are read-only strings, and this class exposes no setter for
        /// either.
        /// </summary>
        [DispId(113)]
        public virtual extern string Vertex
        {
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(112)]
        public virtual extern string NormalVertex
        {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// NX, NY and NZ (DispIds 104 to 106) follow the same read/write double pattern as X, Y and
        /// Z, one COM call per access.
        /// </summary>
        [DispId(104)]
        public virtual extern double NX
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(104)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(105)]
        public virtual extern double NY
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(105)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(106)]
        public virtual extern double NZ
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(106)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Diameter, AddedMass and ViscousDrag (DispIds 107 to 109) are read/write doubles. Any
        /// limits on their values come from the COM side, because no managed check runs before the
        /// call.
        /// </summary>
        [DispId(107)]
        public virtual extern double Diameter
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(107)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(108)]
        public virtual extern double AddedMass
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(108)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(109)]
        public virtual extern double ViscousDrag
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(109)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// This read-only unsigned id is returned by value and cannot be set through this class.
        /// </summary>
        [DispId(110)]
        public virtual extern uint AssociatedPartId
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// CentroidDefinition (DispId 100) and NormalDefinition (DispId 111) are read/write enums
        /// passed by value in both directions.
        /// </summary>
        [DispId(100)]
        public virtual extern KAQWAPointDefinition CentroidDefinition
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(100)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(111)]
        public virtual extern KAQWAPointDefinition NormalDefinition
        {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(111)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// StateCheck takes no arguments and returns nothing. Without PreserveSig, a failing
        /// HRESULT from the COM call is raised as a .NET exception.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void StateCheck();

        /// <summary>
        /// From here on, the IAQWAObjectCommonHelper members are implemented explicitly, each
        /// repeating the DispId of its public twin. These members can only be called through a
        /// reference typed as that interface.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// This is the explicit twin of Name: the same DispId 1 and the same two-way BSTR
        /// marshalling, reached through the helper interface.
        /// </summary>
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Unlike the public Image, this interface view is getter-only, so setting Image requires a
        /// reference typed as the class.
        /// </summary>
        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// This is the interface-side count that pairs with get_Children; it is fetched again from
        /// COM on each read.
        /// </summary>
        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// This is the interface-side Visibility under DispId 2, with both a getter and a setter
        /// like the public property.
        /// </summary>
        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// The method takes an int named dispid and returns a BSTR converted to a .NET string. It
        /// is declared only once, as a public method, unlike the paired members around it.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// This also takes a dispid and returns an enum by value. Like get_ParamNameByDispid, it
        /// has a single public declaration.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// UnmanagedType.Struct on an object return means a COM VARIANT is converted into a .NET
        /// object, so callers get whatever managed type the VARIANT holds and must cast it. The
        /// index i reaches COM without a managed-side range check.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// This explicit twin of the public ButtonPress has the same DispId 59 and the same
        /// IDispatch marshalling for pDisp.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// UpdateType is readable and writable through the helper interface under DispId 4.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// This public twin of the explicit UpdateType above also allows get and set, so both
        /// routes use DispId 4.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// ShowIfBetaOnly is readable and writable through the helper interface under DispId 7.
        /// </summary>
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// This public twin of the explicit ShowIfBetaOnly uses the same DispId 7 with both
        /// accessors.
        /// </summary>
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// This is the interface-side view of UptoDateState: getter-only, DispId 60.
        /// </summary>
        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// This is the last explicit helper member, a getter-only boolean under DispId 62.
        /// </summary>
        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }        
        
        /// <summary>
        /// ParentID is read-only. Like every other member in this class it has no C# body, and the
        /// runtime supplies the getter.
        /// </summary>
        public virtual extern uint ParentID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }
}
