/*
 * Declares a managed view of a COM dual interface for a group of virtual cells, so .NET code can
 * call an existing COM object either through its vtable or through IDispatch. Nothing here runs on
 * its own: the runtime builds a wrapper from these attributes. That wrapper marshals strings as
 * BSTRs and object references as IDispatch pointers, and it turns failing HRESULTs into
 * exceptions. An instance is reached by casting a COM object; the cast queries for this GUID and
 * throws InvalidCastException if the object does not support it.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{

/// <summary>
/// ComImport means the runtime never implements this interface, and the GUID must match the native
/// interface identifier. Because the interface is dual, its vtable slots after IDispatch's follow
/// declaration order here, not DispId order, so adding, removing or reordering members breaks
/// early-bound calls even when every DispId stays the same.
/// </summary>
[ComImport(), 
Guid("0EA9AF11-6B1B-4B13-BF7E-BDD90F07DC7B"), 
InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface IDSVirtualCellGroupAuto
{
	#region Interface properties

	/// <summary>
	/// Getter and setter share DispId 1, as a COM propget/propput pair does; each accessor still
	/// takes its own vtable slot, in get-then-set order.
	/// </summary>
	[ DispId(1) ]
	string Name
	{
		[DispId(1)] 
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(1)] 
		[param : In, MarshalAs(UnmanagedType.BStr)] 
		set;
	}

	/// <summary>
	/// ID and Class declare only a getter, so assigning them does not compile.
	/// </summary>
	[DispId(2)]
	int ID
	{
		[DispId(2)]
		get;
	}
	[DispId(3)]
	int Class
	{
		[DispId(3)]
		get;
	}
	/// <summary>
	/// Parent and Children arrive as IDispatch pointers typed as Object; the runtime wraps them in
	/// runtime callable wrappers, and callers must cast them or use late binding to reach their
	/// members.
	/// </summary>
	[DispId(4)]
	Object Parent
	{
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		get;
	}
	[DispId(5)]
		Object Children
	{
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		get;
	}

    [DispId(6)]
    Object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }    

	/// <summary>
	/// The enum is marshaled as its underlying integer type, so its member values must match the
	/// native enumeration exactly.
	/// </summary>
	[ DispId(7) ]
	Melmedex.Common.Interop.DSObjectTypes.eObjectState State
	{
		[DispId(7)] 
		get;
	}
	#endregion

	#region Interface methods

	/// <summary>
	/// The selection-manager argument crosses as an IDispatch pointer, and the created cell comes
	/// back as an IDispatch object typed as object.
	/// </summary>
	[DispId(12)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object CreateVirtualCell([In, MarshalAs(UnmanagedType.IDispatch)] Object pSelMgr);

	/// <summary>
	/// In a COM interface method, bool marshals as VARIANT_BOOL by default, so the native side sees
	/// -1 for true and 0 for false.
	/// </summary>
	[DispId(14)]
	void SetSuppressedStateAll([In] bool bVal);

	[DispId(15)]
	void InvertSuppressedStateAll();

	[DispId(16)]
	void DeleteAll();

	[DispId(30)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object AddComment();

		[ DispId(31) ]
		Object Comments
	{
		[DispId(31)] 
		[return: MarshalAs(UnmanagedType.IDispatch)]
		get;
	}

	[DispId(32)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object AddFigure();

		[ DispId(33) ]
		Object Figures
	{
		[DispId(33)] 
		[return: MarshalAs(UnmanagedType.IDispatch)]
		get;
	}

	#endregion

	// ARC Stuff
        #region ARC Stuff here
        [DispId(40)]
        int HasError
        {
            // HasError is an int, not a bool, so any value written is handed over unchanged, with
            // no mapping to true or false.
            [DispId(40)] get;
            [DispId(40)] [param: In] set;
        }

        [DispId(41)]
        String ErrorString
        {
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(41)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(42)]
        object VirtualCells
        {
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(43)]
        void AutoGenerateVirtualCells();

        /// <summary>
        /// The uint argument is passed by value, and the uint result is taken from the native
        /// out/retval parameter; a failing HRESULT throws instead of returning a value.
        /// </summary>
        [DispId(44)]
        uint GetCellIdForRefId([In] uint ulRefId);

        [DispId(45)]
        double RegionFlatness
        {
            [DispId(45)]
            get;
            [DispId(45)]
            [param: In]
            set;
        }
        [DispId(46)]
        double SharedBoundary
        {
            [DispId(46)]
            get;
            [DispId(46)]
            [param: In]
            set;
        }
        [DispId(47)]
        double RegionSize
        {
            [DispId(47)]
            get;
            [DispId(47)]
            [param: In]
            set;
        }
        [DispId(49)]
        double SmallEdge
        {
            [DispId(49)]
            get;
            [DispId(49)]
            [param: In]
            set;
        }
        [DispId(50)]
        uint Behavior
        {
            [DispId(50)]
            get;
            [DispId(50)]
            [param: In]
            set;
        }
        /// <summary>
        /// RefreshMode has DispId 48 but is declared after DispIds 49 and 50, so its vtable slot
        /// follows SmallEdge and Behavior.
        /// </summary>
        [DispId(48)]
        int RefreshMode
        {
            [DispId(48)]
            get;
            [DispId(48)]
            [param: In]
            set;
        }
        
        //Parameter Set
        [DispId(8)]
        Object ParameterSet
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(60)]
        void DeleteVCellAndDependents([In] uint cellId);

        [DispId(61)]
        void SuppressVCellAndDependents([In] uint cellId);

        /// <summary>
        /// This is declared as a plain method because it takes arguments, and C# cannot declare a
        /// parameterized property on an interface; the native propget therefore appears under its
        /// accessor name. Both arguments pass by value, and the VARIANT_BOOL result is converted to
        /// bool.
        /// </summary>
        [DispId(62)]
        bool get_NeedsTreeUpdate([In] uint cellId, [In] int dependents);

        [DispId(63)]
        object Images
        {
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(64)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        [DispId(65)]
        void CreateVTFromImportedPM();

        [DispId(66)]
        int MergeFaceEdges
        {
            [DispId(66)] get;
            [DispId(66)] [param: In] set;
        }


        /// <summary>
        /// The C# compiler inserts the defaults 0 and 0.5 at each call site that omits them, so the
        /// COM object always receives all three arguments; changing these defaults affects only
        /// code recompiled against this interface.
        /// </summary>
        [DispId(67)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateVirtualSplitEdge([In, MarshalAs(UnmanagedType.IDispatch)] Object pSelMgr, [In] int iDoSplitAtLocation = 0, [In] double dSplitRatio = 0.5);

        [DispId(68)]
        void DeleteVirtualSplitEdgeAndDependents([In] uint cellId);

        [DispId(69)]
        void DeleteAllVirtualCells();

        [DispId(70)]
        void DeleteAllVirtualSplitEdges();

        [DispId(71)]
        object VirtualSplitEdges
        {
            [DispId(71)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(72)]
        void SuppressVirtualSplitEdgeAndDependents([In] uint cellId);
        
        [DispId(73)]
        uint GetSplitEdgeCellIdForRefId([In] uint ulRefId);

        [DispId(74)]
        uint GetSplitEdgeCellIdForVertexRefId([In] uint ulRefId);

        [DispId(75)]
        int LockChildEdgeSplits
        {
            [DispId(75)]
            get;
            [DispId(75)]
            [param: In]
            set;
        }

        [DispId(76)]
        void DeleteVEntityAndDependents([In] uint cellId);

        [DispId(77)]
        void DeleteAllVirtualEntities();
        
        /// <summary>
        /// The selection manager crosses as IDispatch, and the result comes back as an IDispatch
        /// object typed as object.
        /// </summary>
        [DispId(83)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AutoGenerateVirtualCellsOnSelectEntities([In, MarshalAs(UnmanagedType.IDispatch)] Object pSelMgr);

        [DispId(88)]
        void Update_VirtualEntitiesStatistics();

        [DispId(89)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateVirtualSplitFace([In, MarshalAs(UnmanagedType.IDispatch)]Object pSelMgr);

        [DispId(90)]
        void DeleteVirtualSplitFaceAndDependents([In] uint cellId);

        [DispId(92)]
        void SuppressVirtualSplitFaceAndDependents([In] uint cellId);
        
        [DispId(91)]
        void DeleteAllVirtualSplitFaces();

        [DispId(93)]
        Object VirtualSplitFaces
        {
            [DispId(93)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(95)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateVirtualHardVertex([In, MarshalAs(UnmanagedType.IDispatch)] Object pSelMgr);

        [DispId(96)]
        void DeleteVirtualHardVertexAndDependents([In] uint cellId);

        [DispId(98)]
        void SuppressVirtualHardVertexAndDependents([In] uint cellId);
        
        [DispId(97)]
        void DeleteAllVirtualHardVertex();

        [DispId(99)]
        Object VirtualHardVertex
        {
            [DispId(99)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(101)]
        uint GetHardVertexCellIdForRefId([In] uint ulRefId);

        [DispId(104)]
        void RelinkDatabaseOjbects();

        [DispId(102)]
        void UpdateAfterRefresh();

        /// <summary>
        /// All three arguments are passed by value, with the selection manager marshaled as an
        /// IDispatch pointer.
        /// </summary>
        [DispId(103)]
        void NextPreviousVirtualEntity([In] uint ulDir, [In] uint cellId, [In, MarshalAs(UnmanagedType.IDispatch)] Object pISelMgr);

        #region Tag interface stuff

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put halves of an indexed property
        /// that C# cannot declare on an interface; they take two consecutive vtable slots in this
        /// order, so the pair must stay together.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// As with the other bool returns, the native VARIANT_BOOL result is converted to bool, and
        /// the BSTR argument is passed in only.
        /// </summary>
        [DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// UInt32 is the same type as uint, so TagCount marshals as an unsigned 32-bit value; only
        /// a getter is declared.
        /// </summary>
        [DispId(10002)]
        UInt32 TagCount
        {
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// SimplifyFaces sits inside the tag region, but regions have no effect on layout; its slot
        /// is fixed by its position after TagCount.
        /// </summary>
        [DispId(105)]
        int SimplifyFaces
        {
          [DispId(105)] get;
          [DispId(105)] [param: In] set;
        }

        #endregion
        
        /// <summary>
        /// The count properties are read-only ints. Because they are declared after the tag
        /// members, their slots follow SimplifyFaces even though their DispIds are lower.
        /// </summary>
        [DispId(84)]
        int NumVirtualFaces
        {
            [DispId(84)]
            get;
        }
        
        [DispId(85)]
        int NumVirtualEdges
        {
            [DispId(85)]
            get;
        }

        [DispId(86)]
        int NumVirtualSplitEdges
        {
            [DispId(86)]
            get;
        }
        
        [DispId(94)]
        int NumVirtualSplitFaces
        {
            [DispId(94)]
            get;
        }

        [DispId(100)]
        int NumVirtualHardVertex
        {
            [DispId(100)]
            get;
        }
        
        [DispId(87)]
        int NumVirtualEntities
        {
            [DispId(87)]
            get;
        }
        /// <summary>
        /// Each limit from here on is a double get/put pair under a single DispId, and its setter
        /// passes the value in only.
        /// </summary>
        [DispId(112)]
        double MaxEdgeLength
        {
          [DispId(112)]
          get;
          [DispId(112)]
          [param: In]
          set;
        }
        [DispId(113)]
        double MinEdgeLength
        {
          [DispId(113)]
          get;
          [DispId(113)]
          [param: In]
          set;
        }
        [DispId(114)]
        double MaxFaceArea
        {
          [DispId(114)]
          get;
          [DispId(114)]
          [param: In]
          set;
        }
        [DispId(115)]
        double MinFaceArea
        {
          [DispId(115)]
          get;
          [DispId(115)]
          [param: In]
          set;
        }
        [DispId(116)]
        double MaxSliverWidth
        {
          [DispId(116)]
          get;
          [DispId(116)]
          [param: In]
          set;
        }
        [DispId(117)]
        double MinSliverWidth
        {
          [DispId(117)]
          get;
          [DispId(117)]
          [param: In]
          set;
        }
        /// <summary>
        /// OrthogonalControl is an unsigned 32-bit value, unlike the double settings around it, so
        /// callers must pass a uint.
        /// </summary>
        [DispId(79)]
        uint OrthogonalControl
        {
          [DispId(79)]
          get;
          [DispId(79)]
          [param: In]
          set;
        }
        [DispId(80)]
        double DefeatureSize
        {
          [DispId(80)]
          get;
          [DispId(80)]
          [param: In]
          set;
        }
        [DispId(81)]
        double ElementSize
        {
          [DispId(81)]
          get;
          [DispId(81)]
          [param: In]
          set;
        }
        [DispId(82)]
        double FeatureAngle
        {
          [DispId(82)]
          get;
          [DispId(82)]
          [param: In]
          set;
        }
        [DispId(110)]
        double AspectRatio
        {
          [DispId(110)]
          get;
          [DispId(110)]
          [param: In]
          set;
        }
        [DispId(108)]
        double ContactAngle
        {
          [DispId(108)]
          get;
          [DispId(108)]
          [param: In]
          set;
        }
        [DispId(111)]
        double EdgeAngle
        {
          [DispId(111)]
          get;
          [DispId(111)]
          [param: In]
          set;
        }
        [DispId(107)]
        double SharedBoundaryRatio
        {
          [DispId(107)]
          get;
          [DispId(107)]
          [param: In]
          set;
        }
        /// <summary>
        /// GaussAngle has DispId 106 but sits near the end, so its slot depends on this position
        /// and not on the number.
        /// </summary>
        [DispId(106)]
        double GaussAngle
        {
          [DispId(106)]
          get;
          [DispId(106)]
          [param: In]
          set;
        }
        /// <summary>
        /// DihedralAngle closes the interface; new members must be appended after it to keep every
        /// existing vtable slot in place.
        /// </summary>
        [DispId(109)]
        double DihedralAngle
        {
          [DispId(109)]
          get;
          [DispId(109)]
          [param: In]
          set;
        }

        #endregion ARC Stuff 
}

}
