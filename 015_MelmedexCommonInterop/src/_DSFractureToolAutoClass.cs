/*
 * Declares a runtime-callable wrapper for a COM fracture-tool object, with every member forwarded
 * by the runtime to the COM object because none has a managed body. It shares with the fracture
 * group the Name, ID, Class, Parent, Children, State, tag, comment, figure and image members, but
 * often under different DispIds. It also adds parameter access, result and probe creation, a
 * suppression flag and several crack-selection properties. Results from AddResult and
 * AddResultProbe come back as IUnknown rather than IDispatch, so callers cast them to the
 * interface they need.
 */
namespace Melmedex.Common.Interop
{
    namespace DSObjectsAuto
    {
        using System.Runtime.CompilerServices;
        using System.Runtime.InteropServices;

        /// <summary>
        /// As with the fracture group, new activates the COM class with this GUID as CLSID, and the
        /// class is used through IDSFractureToolAuto since no class interface is generated.
        /// </summary>
        [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
        [Guid("83f8b19e-f632-4a67-9118-6044fb68bf0e")]
        [ComImport]
        public class _DSFractureToolAutoClass
          : IDSFractureToolAuto
        {
            [DispId(1)]
            public virtual extern string Name
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(1)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(1)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }

            [DispId(2)]
            public virtual extern int ID
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(2)]
                get;
            }

            [DispId(3)]
            public virtual extern int Class
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(3)]
                get;
            }

            [DispId(4)]
            public virtual extern object Parent
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(4)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(5)]
            public virtual extern object Children
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(5)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            /// <summary>
            /// Parameters and ParameterSet are separate get-only IDispatch objects, each with its
            /// own DispId.
            /// </summary>
            [DispId(6)]
            public virtual extern object Parameters
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(6)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(7)]
            public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(7)]
                get;
            }

            [DispId(8)]
            public virtual extern object ParameterSet
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(8)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            /// <summary>
            /// Same paired DispId as in the fracture group, so get_Tag and set_Tag act as one
            /// indexed COM property.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string get_Tag([In] uint index);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10006)]
            public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10003)]
            public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10004)]
            public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10005)]
            public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

            [DispId(10002)]
            public virtual extern uint TagCount
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(10002)]
                get;
            }

            /// <summary>
            /// DispIds are per interface: Comments is 10 here but 16 on the fracture group, so
            /// late-bound callers must resolve members by name, not by reusing numbers across the
            /// two types.
            /// </summary>
            [DispId(10)]
            public virtual extern object Comments
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(10)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(11)]
            public virtual extern object Figures
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(11)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddComment();

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddFigure();

            [DispId(14)]
            public virtual extern object Images
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(14)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddImage();

            /// <summary>
            /// The result is marshalled as IUnknown, so the wrapper may not support late binding.
            /// Casting it to the expected interface performs QueryInterface and throws
            /// InvalidCastException if the object lacks that interface. resType is a raw uint with
            /// no range checked here.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            public virtual extern object AddResult([In] uint resType);

            /// <summary>
            /// Get-only, returned as a raw uint with no enum attached.
            /// </summary>
            [DispId(17)]
            public virtual extern uint ScopeType
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(17)]
                get;
            }

            /// <summary>
            /// Set-only: there is no getter, so reading it is a compile error. CracksSelection,
            /// CrackSelectionMode and MultipleCracksSelection are the readable selection members.
            /// </summary>
            [DispId(18)]
            public virtual extern uint CrackSelection
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(18)]
                [param: In]
                set;
            }

            /// <summary>
            /// Read-write with both accessors on DispId 19; the flag crosses as VARIANT_BOOL.
            /// </summary>
            [DispId(19)]
            public virtual extern bool Suppressed
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(19)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(19)]
                [param: In]
                set;
            }

            /// <summary>
            /// Like AddResult, this returns an IUnknown wrapper; the probe kind is passed as the
            /// enum's underlying integer.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            public virtual extern object AddResultProbe([In] Melmedex.Common.Interop.DSObjectTypes.DSProbeResultType newVal);

            /// <summary>
            /// Get-only, so this flag cannot be set through this wrapper.
            /// </summary>
            [DispId(21)]
            public virtual extern bool HasSMARTCrackGrowth
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(21)]
                get;
            }

            /// <summary>
            /// Unlike the members around it, neither the property nor its accessors declare a
            /// DispId. Both directions pass the value as an IDispatch object.
            /// </summary>
            public virtual extern object CracksSelection
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.IDispatch)]
                set;
            }

            /// <summary>
            /// Read-write enum on DispId 22, passed by value as its underlying integer.
            /// </summary>
            [DispId(22)]
            public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSFractureToolCrackSelectionMode CrackSelectionMode
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(22)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(22)]
                [param: In]
                set;
            }

            /// <summary>
            /// Read-write string carried as a BSTR; its content format is not defined in this
            /// declaration.
            /// </summary>
            [DispId(23)]
            public virtual extern string MultipleCracksSelection
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(23)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(23)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }
        }
    }
}
