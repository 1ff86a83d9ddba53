/*
 * Declares managed bindings for two COM types. IPostMeshAttributes and IPostMeshIDs are dual
 * interfaces, so callers can reach them through the vtable or late bound through IDispatch by
 * DispId. _PostMeshAttributesClass and _PostMeshIDsClass are coclass wrappers whose extern members
 * the runtime forwards to the underlying COM object. Both interfaces address an element by an
 * itype and index pair, and each can be filled from a mesh object passed to initFromWBMesh.
 * MSAttributeData_ is the record exchanged by get_attribute and set_attribute.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPostMeshAttributes
{
    /// <summary>
    /// A C# struct defaults to sequential layout, so the fields are marshalled in declared order
    /// (uint, double, int); reordering or adding fields changes the layout the COM side reads.
    /// </summary>
    public struct MSAttributeData_
    {
        public uint color;
        public double translucency;
        public int style;
    }

    /// <summary>
    /// With ComImport, the declaration order of members fixes the vtable slot each early-bound call
    /// uses, so inserting, removing or reordering a member shifts every later slot and misroutes
    /// calls.
    /// </summary>
    [ComImport]
    [Guid("98e37696-8372-4b4d-a31a-7aec97e5ffbc")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPostMeshAttributes
    {
        /// <summary>
        /// Sharing DispId 1 with set_numberOfElements makes the pair the getter and setter of one
        /// indexed property when called through IDispatch; the same holds for every get_/set_ pair
        /// below.
        /// </summary>
        [DispId(1)]
        int get_numberOfElements([In] int itype);

        [DispId(1)]
        void set_numberOfElements([In] int itype, [In] int num);

        [DispId(2)]
        int get_elementAttribute([In] int itype, [In] int index);

        [DispId(2)]
        void set_elementAttribute([In] int itype, [In] int index, [In] int iattributeNum);

        [DispId(3)]
        int numberOfAttributes { get; [param: In] set; }

        [DispId(4)]
        MSAttributeData_ get_attribute([In] int iattributeNum);

        /// <summary>
        /// Passed by reference, so the callee receives the address of the caller's struct rather
        /// than a copy on the stack.
        /// </summary>
        [DispId(4)]
        void set_attribute([In] int iattributeNum, [In] ref MSAttributeData_ attrData);

        [DispId(5)]
        uint get_elementColor([In] int itype, [In] int index);

        [DispId(6)]
        double get_elementTranslucency([In] int itype, [In] int index);

        [DispId(7)]
        void reset();

        /// <summary>
        /// The argument is marshalled as an IDispatch pointer, so it must be an object the runtime
        /// can expose through IDispatch.
        /// </summary>
        [DispId(8)]
        void initFromWBMesh([In, MarshalAs(UnmanagedType.IDispatch)] object pIWBMeshDisp);

        /// <summary>
        /// Maps an element ID to the itype and index pair that the other members take.
        /// </summary>
        [DispId(9)]
        void getElementFromElementID([In] int elementID, out int itype, out int index);
    }

    /// <summary>
    /// The same vtable-order rule applies: members must stay in this order.
    /// </summary>
    [ComImport]
    [Guid("c8eae0fd-eb0c-483a-bb28-b3e641472abb")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPostMeshIDs
    {
        [DispId(1)]
        int get_numberOfElements([In] int itype);

        [DispId(1)]
        void set_numberOfElements([In] int itype, [In] int num);

        [DispId(2)]
        int get_elementID([In] int itype, [In] int index);

        [DispId(2)]
        void set_elementID([In] int itype, [In] int index, [In] int eID);

        [DispId(3)]
        void reset();

        [DispId(4)]
        void getElementFromID([In] int eID, out int itype, out int index);

        [DispId(5)]
        int totalNumberOfElements { get; }

        [DispId(6)]
        int get_elementVisibility([In] int itype, [In] int index);

        [DispId(6)]
        void set_elementVisibility([In] int itype, [In] int index, [In] int iVisible);

        [DispId(7)]
        int numberOfElementTypes { get; }

        [DispId(8)]
        int get_elementType([In] int inum);

        /// <summary>
        /// double is blittable, so the ref parameter hands the callee the address of the caller's
        /// variable.
        /// </summary>
        [DispId(9)]
        void setNodalErosion([In] int numN, [In] ref double pErosionN);

        /// <summary>
        /// EditorBrowsableState.Never only hides this from IntelliSense lists; it can still be
        /// called.
        /// </summary>
        [DispId(10)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getNodalErosion(out int pNumN, [Out] System.IntPtr ppErosionN);

        /// <summary>
        /// In COM interop, bool marshals by default as VARIANT_BOOL.
        /// </summary>
        [DispId(11)]
        bool TranslucentVisibility { get; [param: In] set; }

        [DispId(12)]
        int eulerianFlag { get; [param: In] set; }

        [DispId(13)]
        void isElementVisibilityDefined(out bool bVal);

        [DispId(14)]
        void initFromWBMesh([In, MarshalAs(UnmanagedType.IDispatch)] object pIWBMeshDisp);

        [DispId(15)]
        void clearElementVisibility();

        [DispId(16)]
        void setElementalErosion([In] int numE, [In] ref double pErosionE);

        [DispId(17)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getElementalErosion(out int pNumE, [Out] System.IntPtr ppErosionE);
    }

    /// <summary>
    /// For a ComImport class, the Guid is the CLSID, so new activates the COM object and each
    /// extern member is routed to the matching IPostMeshAttributes slot. ClassInterfaceType.None
    /// adds no class interface of its own.
    /// </summary>
    [ComImport]
    [Guid("2307c048-3d27-43d5-8a70-d73400b7ff23")]
    [TypeLibType((short)2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _PostMeshAttributesClass : IPostMeshAttributes
    {
        [DispId(1)]
        public virtual extern int get_numberOfElements([In] int itype);

        [DispId(1)]
        public virtual extern void set_numberOfElements([In] int itype, [In] int num);

        [DispId(2)]
        public virtual extern int get_elementAttribute([In] int itype, [In] int index);

        [DispId(2)]
        public virtual extern void set_elementAttribute([In] int itype, [In] int index, [In] int iattributeNum);

        [DispId(3)]
        public virtual extern int numberOfAttributes { get; [param: In] set; }

        [DispId(4)]
        public virtual extern MSAttributeData_ get_attribute([In] int iattributeNum);

        [DispId(4)]
        public virtual extern void set_attribute([In] int iattributeNum, [In] ref MSAttributeData_ attrData);

        [DispId(5)]
        public virtual extern uint get_elementColor([In] int itype, [In] int index);

        [DispId(6)]
        public virtual extern double get_elementTranslucency([In] int itype, [In] int index);

        [DispId(7)]
        public virtual extern void reset();

        [DispId(8)]
        public virtual extern void initFromWBMesh([In, MarshalAs(UnmanagedType.IDispatch)] object pIWBMeshDisp);

        [DispId(9)]
        public virtual extern void getElementFromElementID([In] int elementID, out int itype, out int index);
    }

    /// <summary>
    /// Works like _PostMeshAttributesClass, with the CLSID given here and its members routed to
    /// IPostMeshIDs; each declaration must match the interface signature exactly.
    /// </summary>
    [ComImport]
    [Guid("73c99c1d-28b9-41ea-833c-83e2f68e2ba1")]
    [TypeLibType((short)2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _PostMeshIDsClass : IPostMeshIDs
    {
        [DispId(1)]
        public virtual extern int get_numberOfElements([In] int itype);

        [DispId(1)]
        public virtual extern void set_numberOfElements([In] int itype, [In] int num);

        [DispId(2)]
        public virtual extern int get_elementID([In] int itype, [In] int index);

        [DispId(2)]
        public virtual extern void set_elementID([In] int itype, [In] int index, [In] int eID);

        [DispId(3)]
        public virtual extern void reset();

        [DispId(4)]
        public virtual extern void getElementFromID([In] int eID, out int itype, out int index);

        [DispId(5)]
        public virtual extern int totalNumberOfElements { get; }

        [DispId(6)]
        public virtual extern int get_elementVisibility([In] int itype, [In] int index);

        [DispId(6)]
        public virtual extern void set_elementVisibility([In] int itype, [In] int index, [In] int iVisible);

        [DispId(7)]
        public virtual extern int numberOfElementTypes { get; }

        [DispId(8)]
        public virtual extern int get_elementType([In] int inum);

        [DispId(9)]
        public virtual extern void setNodalErosion([In] int numN, [In] ref double pErosionN);

        [DispId(10)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getNodalErosion(out int pNumN, [Out] System.IntPtr ppErosionN);

        [DispId(11)]
        public virtual extern bool TranslucentVisibility { get; [param: In] set; }

        [DispId(12)]
        public virtual extern int eulerianFlag { get; [param: In] set; }

        [DispId(13)]
        public virtual extern void isElementVisibilityDefined(out bool bVal);

        [DispId(14)]
        public virtual extern void initFromWBMesh([In, MarshalAs(UnmanagedType.IDispatch)] object pIWBMeshDisp);

        [DispId(15)]
        public virtual extern void clearElementVisibility();

        /// <summary>
        /// As with setNodalErosion, the ref double passes the address of the caller's double
        /// alongside the count.
        /// </summary>
        [DispId(16)]
        public virtual extern void setElementalErosion([In] int numE, [In] ref double pErosionE);

        [DispId(17)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getElementalErosion(out int pNumE, [Out] System.IntPtr ppErosionE);
    }
}
