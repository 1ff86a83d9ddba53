/*
 * Declares runtime-callable wrappers for a collision-detection COM component: four coclasses and
 * the collision-type enum their compute methods take. Each class is marked ComImport, so creating
 * one with new asks COM for the object registered under its Guid. Every extern InternalCall member
 * runs no managed code; the runtime forwards the call to that COM object through the interface the
 * class implements. The main class returns set objects from its SetFrom methods and get_Set
 * accessors, and a contact-pair object from ComputeClosestApproach, and these are typed by
 * interfaces that the other classes implement.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CollisionDetection
{
    /// <summary>
    /// TypeLibType 2 is the FCanCreate flag and ClassInterface 0 is ClassInterfaceType.None, so no
    /// class interface is generated and callers work through ICDM. The DispIds fall in groups (1–3,
    /// 11–17, 21–23, 41–49, 60–73, 101–103) and must keep matching the server's numbers, because
    /// late-bound callers dispatch by them.
    /// </summary>
    [TypeLibType((short) 2), Guid("2c11be1f-cda4-407f-9dcb-274ca36495e9"), ComImport, ClassInterface((short) 0)]
    public class _CDMClass : ICDM
    {
        /// <summary>
        /// The part manager is marshaled as IDispatch, so whatever is passed must expose that
        /// interface to COM.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Initialize([MarshalAs(UnmanagedType.IDispatch)] object piPartMgr);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetResolution([In] double resLinear, [In] double size);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void UseOnlyFacets([In] int useFacets);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetModel([In, MarshalAs(UnmanagedType.IDispatch)] object piAssembly);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ModelFromAssembly([In, MarshalAs(UnmanagedType.IDispatch)] object piAsm);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICDMSet SetFromPart([In, MarshalAs(UnmanagedType.IDispatch)] object piPart);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICDMSet SetFromPart2([In] uint partId);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICDMSet SetFromPartFaces([In, MarshalAs(UnmanagedType.IDispatch)] object piPart, [In, MarshalAs(UnmanagedType.IDispatch)] object piFaces);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICDMSet get_Set([In] uint setId);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICDMSet get_SetForPartId([In] uint pId);
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DeleteSet([In, MarshalAs(UnmanagedType.Interface)] ICDMSet piSet);
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetNewPosition(uint pId, [MarshalAs(UnmanagedType.IDispatch)] object piTrans);
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Clear();
        /// <summary>
        /// The three Compute methods taking a cdmCollisionType send it as its underlying integer,
        /// so the enum values must match what the server expects; the int result is returned as the
        /// server produced it.
        /// </summary>
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int ComputeCollisions([In] cdmCollisionType cType);
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int ComputeMovingCollisions([In] cdmCollisionType cType);
        [DispId(43), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResetMovingCollisions();
        [DispId(44), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int ComputePossibleCollisions([In] cdmCollisionType cType);
        [DispId(45), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICDMContactPair ComputeClosestApproach([In] uint p1Id, [In] uint p2Id);
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int ComputeContacts();
        [DispId(47), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void InitTouchingSolution([In] int solMethod, [In] double alphaNo, [In] double alphaYes);
        [DispId(48), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int FindTouchingSolution([In] double alphaCurr);
        [DispId(49), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void FinishTouchingSolution();
        [DispId(60)]
        public extern virtual double AlphaCurrent { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These result properties come back as plain object marshaled from IDispatch, so callers
        /// must cast to a known interface or late-bind, for example with dynamic, before reading
        /// them; get_PartFacesInCollision is the form keyed by a single uint part id.
        /// </summary>
        [DispId(61)]
        public extern virtual object PartsInCollision { [DispId(61), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(62)]
        public extern virtual object CollidingPartPairs { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(63)]
        public extern virtual object FacesInCollision { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(64), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object get_PartFacesInCollision([In] uint pId);
        [DispId(71)]
        public extern virtual object PartsInContact { [DispId(71), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(72)]
        public extern virtual object FacesInContact { [DispId(72), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(73)]
        public extern virtual object ContactPairs { [DispId(73), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(101), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Initialize2();
        [DispId(102), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string fileName);
        [DispId(103), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ModelFromAssyId([In] uint aId);
    }
    
    /// <summary>
    /// The contact pair is read-only: side one sits at DispIds 11–14 and side two at 21–24 in the
    /// same order, with Distance at 1. Point1 and Point2 arrive as IDispatch objects rather than
    /// arrays of coordinates.
    /// </summary>
    [TypeLibType((short) 2), Guid("32214829-6d05-4a21-8ae7-b19dfc51985d"), ClassInterface((short) 0), ComImport]
    public class _CDMContactPairClass : ICDMContactPair
    {
        [DispId(1)]
        public extern virtual double Distance { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(11)]
        public extern virtual uint Dimension1 { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(12)]
        public extern virtual uint EntityId1 { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(13)]
        public extern virtual object Point1 { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(14)]
        public extern virtual uint PartId1 { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(21)]
        public extern virtual uint Dimension2 { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(22)]
        public extern virtual uint EntityId2 { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(23)]
        public extern virtual object Point2 { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(24)]
        public extern virtual uint PartId2 { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Implementing IEnumerable as well as the COM interface is what lets a foreach loop run over
    /// the collection.
    /// </summary>
    [TypeLibType((short) 2), Guid("14c14547-072b-443f-ace0-efa1fa13e130"), ComImport, ClassInterface((short) 0)]
    public class _CDMContactPairCollClass : ICDMContactPairColl, IEnumerable
    {
        [DispId(1)]
        public extern virtual uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
        /// callers; the index is uint, so a negative index cannot be passed.
        /// </summary>
        [DispId(0)]
        public extern virtual ICDMContactPair this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, and the custom marshaler wraps the server's IEnumVARIANT in
        /// a managed IEnumerator, so foreach uses the server's own enumeration.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public extern virtual IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Add([In, MarshalAs(UnmanagedType.Interface)] ICDMContactPair piPair);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Remove([In, MarshalAs(UnmanagedType.Interface)] ICDMContactPair piPair);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Clear();
        /// <summary>
        /// AddColl takes another collection through its interface rather than single pairs, so one
        /// call can merge a whole result set.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddColl([In, MarshalAs(UnmanagedType.Interface)] ICDMContactPairColl piParts);
    }
    
    /// <summary>
    /// The set exposes two interfaces. The members with DispIds pass transforms as IDispatch
    /// objects, while the three members without DispIds pass raw double arrays and so are not
    /// reachable by DispId-based dispatch.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType((short) 2), Guid("724193bc-319d-4de1-8302-676bbfd53387")]
    public class _CDMSetClass : ICDMSet, ICDMSet_U
    {
        [DispId(1)]
        public extern virtual uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        public extern virtual object Transform { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(3)]
        public extern virtual object Part { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void MarkChanged([MarshalAs(UnmanagedType.IDispatch)] object pTrans);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ExcludeFaces([MarshalAs(UnmanagedType.IDispatch)] object piFaces);
        /// <summary>
        /// This overloads MarkChanged by parameter type: the array is passed as a C-style pointer
        /// whose native length is fixed at sixteen doubles by SizeConst, so the caller should
        /// supply at least that many elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void MarkChanged([In, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] trMat);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetNewPosition([In, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] trMat);
        /// <summary>
        /// With In and Out together the array travels both ways: the caller allocates a
        /// sixteen-element array, the server fills it, and the caller reads the transform from that
        /// same array after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetTransform([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] trMat);
    }
    
    /// <summary>
    /// Values are passed by value to the Compute methods of the main class. With no explicit values
    /// the members are 0 through 3 in declaration order, and those integers are what reaches the
    /// server, so inserting or reordering members changes which mode is requested.
    /// </summary>
    public enum cdmCollisionType
    {
        cmdCollAll,
        cmdCollFirst,
        cmdCollLimited,
        cmdCollFindSets
    }
}
