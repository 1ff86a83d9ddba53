/*
 * Exposes a registered COM object as a managed class in which every member is an extern runtime
 * call, so each property read, property write or method call is forwarded by the CLR's COM interop
 * layer to the native object, with no managed body in between. The public virtual members serve
 * IAQWAFigure. Explicit implementations reuse the same DispIds for IAQWAObjectCommonHelper, so
 * both interface views reach the same native members. Strings cross the boundary as BSTRs, the
 * child accessor returns a VARIANT as object, and ButtonPress hands its object argument over as an
 * IDispatch pointer. The class keeps no managed state of its own.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport makes the runtime create instances through COM activation using the Guid below,
    /// which is why no member may have a managed body. The Guid must match the registered native
    /// class, or creating an instance fails.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("40255e97-7650-4d00-a381-c470db0f4ec3")]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _AQWAFigureClass : IAQWAFigure, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Late-bound callers dispatch by DispId number, not by name, so each number here must stay
        /// equal to the one the native object publishes. The property-level and accessor-level
        /// DispId attributes must be kept in step when edited.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        public virtual extern uint ID
        {
            // The accessor repeats the property's DispId, and this pattern holds for every
            // accessor in the class that carries one.
            [global::System.Runtime.InteropServices.DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(52)]
        public virtual extern KAQWAClassID Class
        {
            [global::System.Runtime.InteropServices.DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Name can be read and written. The getter returns a BSTR converted to a managed string,
        /// and the setter sends one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The [In] on the setter parameter makes marshaling one-way, so nothing is marshaled
            // back into the caller's string.
            [global::System.Runtime.InteropServices.DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName expose only getters, so managed code cannot
        /// assign them through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        public virtual extern bool IsPropagated
        {
            [global::System.Runtime.InteropServices.DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(65)]
        public virtual extern bool IsLinked
        {
            [global::System.Runtime.InteropServices.DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(63)]
        public virtual extern string LinkedItemName
        {
            [global::System.Runtime.InteropServices.DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// NameSuffix and Hash are read/write BSTR properties declared the same way as Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Image has both a getter and a setter here, but the IAQWAObjectCommonHelper view further
        /// down exposes only the getter. Code holding the helper interface therefore cannot assign
        /// it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        public virtual extern string Image
        {
            [global::System.Runtime.InteropServices.DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// SelectedImage is get-only, unlike Image.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        public virtual extern string SelectedImage
        {
            [global::System.Runtime.InteropServices.DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ChildrenCount is the count to pair with get_Children below. The managed side adds no
        /// bounds logic between them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        public virtual extern int ChildrenCount
        {
            [global::System.Runtime.InteropServices.DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// PropertiesCount is a plain read-only int taken straight from the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        public virtual extern int PropertiesCount
        {
            [global::System.Runtime.InteropServices.DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The first argument is an int dispid. The second is marshaled as an IDispatch pointer, so
        /// the passed object must be one that interop can expose as IDispatch. These declarations
        /// do not use PreserveSig, so a failing HRESULT from the native call surfaces as a managed
        /// exception rather than a return code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        /// <summary>
        /// UpdateType is read and written as the KAQWAUpdateType enum, and its setter is one-way
        /// through [In].
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// ShowIfBetaOnly is a read/write bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree are get-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [global::System.Runtime.InteropServices.DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(61)]
        public virtual extern bool IsAnalysisSpecific
        {
            [global::System.Runtime.InteropServices.DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(62)]
        public virtual extern bool IsHiddenFromTree
        {
            [global::System.Runtime.InteropServices.DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The get_ prefix and int argument mirror a COM parameterized property, which C# can
        /// express only as a method. The dispid is passed unchanged, and the name comes back as a
        /// BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Like get_ParamNameByDispid, this takes a dispid rather than an index and returns the
        /// KAQWAType enum value the native object reports for it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The index is passed to the native object as is, with no managed range check, so any
        /// handling of an index outside the ChildrenCount range is up to the COM side. The result
        /// is marshaled as a VARIANT, so callers receive an object and must cast it themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Text uses DispId 101, outside the numbers used by the members that
        /// IAQWAObjectCommonHelper mirrors. It has no explicit counterpart in the section below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public virtual extern string Text
        {
            [global::System.Runtime.InteropServices.DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// StateCheck takes no arguments and returns nothing, and DispId 102 also has no explicit
        /// counterpart below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();

        /// <summary>
        /// From here on, each member is an explicit IAQWAObjectCommonHelper implementation carrying
        /// the same DispId as its public twin. A call through a helper-typed reference and a call
        /// through the class therefore reach the same native member. These members are reachable
        /// only through an IAQWAObjectCommonHelper reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            [global::System.Runtime.InteropServices.DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(52)]
        extern KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            [global::System.Runtime.InteropServices.DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The helper's Name keeps both accessors and the same BSTR marshaling as the public
        /// property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// The explicit IsPropagated, IsLinked and LinkedItemName stay get-only, matching the
        /// public declarations.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            [global::System.Runtime.InteropServices.DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(65)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            [global::System.Runtime.InteropServices.DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(63)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            [global::System.Runtime.InteropServices.DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The explicit NameSuffix and Hash keep getter and setter, matching the public members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a getter is declared for the helper's Image, although the public Image has a setter
        /// on the same DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            [global::System.Runtime.InteropServices.DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The explicit SelectedImage, ChildrenCount and PropertiesCount mirror their public
        /// get-only forms.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            [global::System.Runtime.InteropServices.DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(55)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            [global::System.Runtime.InteropServices.DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(56)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount
        {
            [global::System.Runtime.InteropServices.DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The helper's ButtonPress keeps the same IDispatch marshaling of pDisp as the public
        /// method, so both paths pass the argument identically.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        /// <summary>
        /// The explicit UpdateType and ShowIfBetaOnly keep both accessors, with one-way [In]
        /// setters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        extern KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The explicit UptoDateState, IsAnalysisSpecific and IsHiddenFromTree remain get-only, as
        /// in the public section.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        extern KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            [global::System.Runtime.InteropServices.DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(61)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [global::System.Runtime.InteropServices.DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(62)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [global::System.Runtime.InteropServices.DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Visibility carries no DispId attribute, unlike the other members, and is declared only
        /// with InternalCall and BSTR marshaling on a read/write string.
        /// </summary>
        public virtual extern string Visibility
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// ParentID is a get-only uint declared, like Visibility, without a DispId attribute.
        /// </summary>
        public virtual extern uint ParentID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
