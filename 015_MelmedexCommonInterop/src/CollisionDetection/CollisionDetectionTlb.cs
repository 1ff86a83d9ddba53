/*
 * Declares COM interop interfaces for an unmanaged collision-detection engine. ICDM is the entry
 * point: it takes a model or part objects, hands out ICDMSet objects for parts, runs collision,
 * contact and closest-approach computations, and exposes the results as late-bound IDispatch
 * objects or as ICDMContactPair values. ICDMContactPairColl presents contact pairs as an indexable
 * collection that foreach can walk. ICDMSet_U and IEnumCDMContactPairs are IUnknown-only
 * companions that pass raw 16-double transform arrays and enumerate pairs.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Melmedex.Common.Interop.CollisionDetection
{
	/// <summary>
	/// Because the interface is ComImport, its member order must match the native vtable slot
	/// order, so members cannot be reordered or inserted. Being dual, each DispId must also match
	/// the engine's dispatch ids for late-bound callers.
	/// </summary>
	[ComImport, GuidAttribute("A753B92E-190D-4101-BF1D-82E41227113E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICDM
	{
        /// <summary>
        /// The part manager crosses as an IDispatch pointer, so any object passed must expose
        /// IDispatch or marshaling fails.
        /// </summary>
        [DispId(1)]
        void Initialize([MarshalAs(UnmanagedType.IDispatch)] object piPartMgr);
        [DispId(2)]
        void SetResolution([In] double resLinear, [In] double size);
        [DispId(3)]
        void UseOnlyFacets([In] int useFacets);
        [DispId(11)]
        void SetModel([In, MarshalAs(UnmanagedType.IDispatch)] object piAssembly);
        [DispId(12)]
        void ModelFromAssembly([In, MarshalAs(UnmanagedType.IDispatch)] object piAsm);
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]ICDMSet SetFromPart([In, MarshalAs(UnmanagedType.IDispatch)] object piPart);
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]ICDMSet SetFromPart2([In] uint partId);
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]ICDMSet SetFromPartFaces([In, MarshalAs(UnmanagedType.IDispatch)] object piPart, [In, MarshalAs(UnmanagedType.IDispatch)] object piFaces);
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]ICDMSet get_Set([In] uint setId);
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]ICDMSet get_SetForPartId([In] uint pId);
        [DispId(21)]
        void DeleteSet([In, MarshalAs(UnmanagedType.Interface)] ICDMSet piSet);
        [DispId(22)]
        void SetNewPosition(uint pId, [MarshalAs(UnmanagedType.IDispatch)] object piTrans);
        [DispId(23)]
        void Clear();
        [DispId(41)]
        int ComputeCollisions([In] cdmCollisionType cType);
        [DispId(42)]
        int ComputeMovingCollisions([In] cdmCollisionType cType);
        [DispId(43)]
        void ResetMovingCollisions();
        [DispId(44)]
        int ComputePossibleCollisions([In] cdmCollisionType cType);
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.Interface)]ICDMContactPair ComputeClosestApproach([In] uint p1Id, [In] uint p2Id);
        [DispId(46)]
        int ComputeContacts();
        [DispId(47)]
        void InitTouchingSolution([In] int solMethod, [In] double alphaNo, [In] double alphaYes);
        [DispId(48)]
        int FindTouchingSolution([In] double alphaCurr);
        [DispId(49)]
        void FinishTouchingSolution();
        [DispId(60)]
        double AlphaCurrent
        {
            // The accessor repeats the property's DispId so the get maps to the same dispatch
            // member.
            [DispId(60)]
            get;
        }
        /// <summary>
        /// Result properties come back as plain object wrapping an IDispatch pointer, so callers
        /// must cast the value or use late binding.
        /// </summary>
        [DispId(61)]
        object PartsInCollision
        {
            [DispId(61)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(62)]
        object CollidingPartPairs
        {
            [DispId(62)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(63)]
        object FacesInCollision
        {
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// A method rather than a property, since it needs the part id argument that a
        /// parameterless property getter cannot take.
        /// </summary>
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.IDispatch)]object get_PartFacesInCollision([In]uint pId);
        [DispId(71)]
        object PartsInContact
        {
            [DispId(71)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(72)]
        object FacesInContact
        {
            [DispId(72)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(73)]
        object ContactPairs
        {
            [DispId(73)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(101)]
        void Initialize2();
        [DispId(102)]
        void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)]string fileName);
        [DispId(103)]
        void ModelFromAssyId([In]uint aId);
	}

	[ComImport, GuidAttribute("A0191E57-38EF-42FB-945F-13E3EF4D2FAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICDMContactPair
	{
		/// <summary>
		/// Each side of the pair has its own dimension, entity, point and part values, grouped by
		/// DispIds 11–14 for side 1 and 21–24 for side 2.
		/// </summary>
		[DispId(1)]
		double Distance
		{
			[DispId(1)]
			get;
		}
		[DispId(11)]
		uint Dimension1
		{
			[DispId(11)]
			get;
		}
		[DispId(12)]
		uint EntityId1
		{
			[DispId(12)]
			get;
		}
		[DispId(13)]
		object Point1
		{
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(14)]
		uint PartId1
		{
			[DispId(14)]
			get;
		}
		[DispId(21)]
		uint Dimension2
		{
			[DispId(21)]
			get;
		}
		[DispId(22)]
		uint EntityId2
		{
			[DispId(22)]
			get;
		}
		[DispId(23)]
		object Point2
		{
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(24)]
		uint PartId2
		{
			[DispId(24)]
			get;
		}
	}

	[ComImport, GuidAttribute("A40A3B44-C544-45FA-B713-49AEC452F49E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICDMContactPairColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[DispId(1)]
			get;
		}
		/// <summary>
		/// DispId 0 is the COM default member, so late-bound callers can index the collection
		/// directly; the index is unsigned.
		/// </summary>
		[DispId(0)]
		ICDMContactPair this[[In] uint lNum]
		{
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// DispId -4 is the standard COM new-enumerator id; the custom marshaler wraps the returned
		/// IEnumVARIANT as a .NET IEnumerator so foreach works, and new hides
		/// IEnumerable.GetEnumerator.
		/// </summary>
		[DispId(-4)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		[DispId(2)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] ICDMContactPair piPair);
		[DispId(3)]
		void Remove([In, MarshalAs(UnmanagedType.Interface)] ICDMContactPair piPair);
		[DispId(4)]
		void Clear();
		[DispId(5)]
		void AddColl([In, MarshalAs(UnmanagedType.Interface)] ICDMContactPairColl piParts);
	}

	[ComImport, GuidAttribute("0551593D-EC31-4B1A-85DC-A52B0A800200")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICDMSet
	{
		[DispId(1)]
		uint Id
		{
			[DispId(1)]
			get;
		}
		[DispId(2)]
		object Transform
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(3)]
		object Part
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(10)]
		void MarkChanged([MarshalAs(UnmanagedType.IDispatch)] object pTrans);
		[DispId(12)]
		void ExcludeFaces([MarshalAs(UnmanagedType.IDispatch)] object piFaces);
	}




    /// <summary>
    /// IUnknown-only, so calls bind purely by vtable order and the DispIds have no effect on
    /// dispatch.
    /// </summary>
    [ComImport, GuidAttribute("F5AA006B-A63A-4BA7-A412-F0D8635A8A4B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICDMSet_U
    {
        /// <summary>
        /// Each array is passed as a native pointer; callers should supply at least 16 elements.
        /// </summary>
        [DispId(1)]
        void MarkChanged([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] trMat);
        [DispId(2)]
        void SetNewPosition([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] trMat);
        /// <summary>
        /// In and Out make the marshaler copy the values written by the native side back into the
        /// caller's 16-element buffer.
        /// </summary>
        [DispId(3)]
        void GetTransform([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] trMat);
    }

    [ComImport, GuidAttribute("9A7F2474-8AE9-483A-AAD1-3B1BBFA6AA8B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumCDMContactPairs
    {
        /// <summary>
        /// pcFetch receives how many pairs the call actually returned, while piPair receives a
        /// single pair.
        /// </summary>
        [DispId(1)]
        void Next(
            [In] uint ulNum,
            [Out, MarshalAs(UnmanagedType.Interface)]out ICDMContactPair piPair,
            out uint pcFetch);

        [DispId(2)]
        void Skip([In] uint ulNum);

        [DispId(3)]
        void Reset();

        /// <summary>
        /// Yields a second enumerator object through the out parameter.
        /// </summary>
        [DispId(4)]
        void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IEnumCDMContactPairs pEnumPairs);
    }
}
