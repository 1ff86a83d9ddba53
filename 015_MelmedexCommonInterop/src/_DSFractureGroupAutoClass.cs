/*
 * Declares a runtime-callable wrapper for a COM fracture-group object. There are no managed bodies
 * here: every member is extern with InternalCall, so the runtime forwards each call to the
 * underlying COM object. Callers create one with new and use it through IDSFractureGroupAuto,
 * because no class interface is generated. Strings cross as BSTRs. Most object results come back
 * as IDispatch-based wrappers, so callers cast them or use late binding. Tags are read by a uint
 * index that pairs with TagCount, and are changed through AddTag, RemoveTag and set_Tag.
 */
namespace Melmedex.Common.Interop
{
    namespace DSObjectsAuto
    {
        using System.Runtime.CompilerServices;
        using System.Runtime.InteropServices;

        /// <summary>
        /// FCanCreate marks the coclass as creatable. ClassInterfaceType.None suppresses a
        /// generated class interface. With ComImport and the Guid below, new activates the COM
        /// class with that CLSID instead of running managed code.
        /// </summary>
        [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
        [Guid("624870ed-5682-4fdf-b044-3ab08e0d3673")]
        [ComImport]
        public class _DSFractureGroupAutoClass
            : IDSFractureGroupAuto
        {
            /// <summary>
            /// Both accessors carry DispId 1, so late-bound COM sees them as the get and put of one
            /// property; the string is marshalled as a BSTR in both directions.
            /// </summary>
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

            /// <summary>
            /// ID and Class below have only getters, so assigning either is a compile error.
            /// </summary>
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

            /// <summary>
            /// The parent arrives as an IDispatch pointer wrapped in a plain object; no concrete
            /// type is declared, so callers cast it or bind late.
            /// </summary>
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

            [DispId(7)]
            public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(7)]
                get;
            }

            /// <summary>
            /// piSelectMgr must be exposable through IDispatch. vbIsNative crosses as a COM
            /// VARIANT_BOOL by default, and the shape enum as its underlying integer. The created
            /// crack is returned as an IDispatch object.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddCrack(
                [In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr,
                [In] bool vbIsNative,
                [In] Melmedex.Common.Interop.DSObjectTypes.DSCrackShapeType eDSCrackShapeType);

            /// <summary>
            /// crackId is uint while the ID property is int, so an int must be converted
            /// explicitly; unchecked, -1 becomes 4294967295.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddDelamination(
                [In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr,
                [In] uint crackId);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddDebonding(
                [In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr,
                [In] uint contactId);

            /// <summary>
            /// The progress object is passed through its own COM interface, not IDispatch. Nothing
            /// is returned, so a failing HRESULT surfaces only as a COMException.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            public virtual extern void GenerateCrackMesh(
                [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddCrackGrowth(
                [In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr,
                [In] uint crackId);

            /// <summary>
            /// get_Tag and set_Tag share DispId 10006, forming the getter and setter of one indexed
            /// Tag property in COM; C# exposes them as plain methods since it cannot declare a
            /// named indexed property.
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

            /// <summary>
            /// Images, Comments and Figures are the collections, and AddImage, AddComment and
            /// AddFigure take no arguments and return the created item as an IDispatch object.
            /// </summary>
            [DispId(12)]
            public virtual extern object Images
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(12)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddImage();

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddComment();

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddFigure();

            [DispId(16)]
            public virtual extern object Comments
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(16)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [DispId(17)]
            public virtual extern object Figures
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(17)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10004)]
            public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

            /// <summary>
            /// Looks a tag up by its string value, not by index, and returns the answer as a COM
            /// boolean.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10005)]
            public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

            /// <summary>
            /// Upper bound for the uint index taken by get_Tag and set_Tag.
            /// </summary>
            [DispId(10002)]
            public virtual extern uint TagCount
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(10002)]
                get;
            }

            /// <summary>
            /// Read-only; new cracks are made through AddCrack, not through this collection.
            /// </summary>
            [DispId(18)]
            public virtual extern object Cracks
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(18)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            public virtual extern bool hasNativeCracks();

            /// <summary>
            /// Read-write; both accessors share DispId 24 and the bool crosses as VARIANT_BOOL.
            /// </summary>
            [DispId(24)]
            public virtual extern bool RemeshHexToTet
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(24)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(24)]
                [param: In]
                set;
            }
        }
    }
}
