/*
 * Declares the managed view of a COM dual interface, imported by GUID, through which .NET code
 * drives a composite failure tool object that lives outside the CLR. It has no managed
 * implementation: because the interface is ComImport and every accessor and method is marked
 * InternalCall, the runtime forwards each call through its COM wrapper, either by vtable slot or
 * by the listed DispId. Strings cross the boundary as BSTRs and child objects come back as
 * IDispatch pointers typed as object. Indexed properties appear as get_/set_ method pairs that
 * share one DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.DSObjectsAuto {
    #region IDispatch Interface IDSCompositeFailureToolAuto 

    /// <summary>Dispatch interface IDSCompositeFailureToolAuto </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [SuppressMessage("Microsoft.Interoperability", "CA1403:AutoDualInterfacesMustBeAutoDispatch")]
    [Guid("FEE23C1F-AF32-4CC6-8172-EB24407CD023")]
    [ComImport]
    public interface IDSCompositeFailureToolAuto {
        /// <summary>Dispatch property Name </summary>
        [DispId(1)]
        string Name {
            // The BStr return marshaling makes the runtime turn the BSTR the COM object hands back
            // into a managed string and free it. A null BSTR arrives as null rather than as an
            // empty string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter takes the new name as an In-only BSTR, so the runtime builds a BSTR for
            // the call and nothing is copied back afterwards. Name, like every other property
            // here, keeps the same DispId on the property and on each accessor, so late-bound and
            // early-bound callers reach the same member.
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>Dispatch property ID </summary>
        [DispId(2)]
        int ID {
            // ID is get-only here, so managed code can read it but has no way to assign it through
            // this interface.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property Class </summary>
        [DispId(3)]
        int Class {
            // Class is returned as a raw int with no enum mapping, so callers compare it against
            // their own constants.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property Parent </summary>
        [DispId(4)]
        object Parent {
            // Parent is marshaled as an IDispatch pointer and surfaces as a plain object. Callers
            // must cast it to another imported interface or use late binding to reach its members.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property Children </summary>
        [DispId(5)]
        object Children {
            // Children is an IDispatch collection object. This interface exposes no typed
            // enumeration for it, so iteration goes through whatever that object supports.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property Parameters </summary>
        [DispId(6)]
        object Parameters {
            // Parameters and ParameterSet (DispId 8) are separate dispatch members, and each
            // returns its own IDispatch object.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property State </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            // State is declared with an enum type from the DSObjectTypes namespace. The COM side
            // returns the enum's underlying integer, and the runtime reinterprets it without
            // checking that the value is a defined member.
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property ParameterSet </summary>
        [DispId(8)]
        object ParameterSet {
            // Like the other object-valued getters, ParameterSet gives back a runtime callable
            // wrapper. Its COM reference lasts until the wrapper is collected or explicitly
            // released.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch function get_Tag </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        /// <summary>Dispatch function set_Tag </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>Dispatch function AddTag </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>Dispatch function RemoveTag </summary>
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>Dispatch function get_IsTagInUse </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>Dispatch property TagCount </summary>
        [DispId(10002)]
        uint TagCount {
            // TagCount is read-only and typed uint. Tags are read and written through get_Tag and
            // set_Tag, which share DispId 10006 as the getter and setter of one indexed property,
            // because C# cannot declare a named indexed property. The uint index is passed
            // straight to the COM object with no managed bounds check.
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property Type </summary>
        [DispId(11)]
        int Type {
            // Type has no default marshaling attribute because int maps directly to a 32-bit COM
            // integer in both directions.
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter carries only the In direction on its value, which matches a COM
            // property-put that receives a single by-value argument.
            [param: In]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>Dispatch property Images </summary>
        [DispId(20)]
        object Images {
            // Images is an IDispatch collection. AddImage, declared right after it, takes no
            // arguments and returns the newly created item as an IDispatch object.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch function AddImage </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>Dispatch property Comments </summary>
        [DispId(13)]
        object Comments {
            // Comments pairs with AddComment (DispId 16) and Figures pairs with AddFigure (DispId
            // 15). In each pair the getter yields the collection and the Add method returns the
            // added element, both as IDispatch objects.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property Figures </summary>
        [DispId(14)]
        object Figures {
            // The DispIds in this interface are not sequential in declaration order (for example
            // 14, 16, 15, 25). For a dual interface the vtable slot comes from declaration order,
            // not from DispId. Reordering, inserting or removing members would misroute
            // early-bound calls even when every DispId stays correct.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch function AddComment </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        /// <summary>Dispatch function AddFigure </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        /// <summary>Dispatch function PromoteCompositeFailureCriteria </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PromoteCompositeFailureCriteria();
        /// <summary>Dispatch function AddResult </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddResult(
                        [In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, 
                        [In] uint resType);
        /// <summary>Dispatch function AddSamplingPointResult </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSamplingPointResult(
                        [In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, 
                        [In] uint resType);
        /// <summary>Dispatch function AddResultChart </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddResultChart(
                        [In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, 
                        [In] uint resType, 
                        [In] int responseType);
        /// <summary>Dispatch function AddResultTable </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddResultTable(
                        [In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, 
                        [In] uint resTableType);
        /// <summary>Dispatch function AddGroupedScopedACPResults </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int AddGroupedScopedACPResults(
                        [In] uint iResultType, 
                        [In] [MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTColl);

        /// <summary>Dispatch property DefinedBy </summary>
        [DispId(22)]
        Melmedex.Common.Interop.DSObjectTypes.DSRemoteApplicationType DefinedBy {
            // DefinedBy is typed with an enum from DSObjectTypes that is marshaled as its
            // underlying integer. It comes after the Add methods: AddResult,
            // AddSamplingPointResult, AddResultChart and AddResultTable take an IDispatch
            // selection-manager argument plus uint type codes and return IDispatch objects.
            // AddGroupedScopedACPResults is the only one of them that returns an int instead of an
            // object.
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Assigning DefinedBy sends the enum's integer value, so a value cast from an
            // out-of-range integer still reaches the COM object unchanged.
            [param: In]
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>Dispatch property CompositeFailureCriteriaSelection </summary>
        [DispId(23)]
        uint CompositeFailureCriteriaSelection {
            // CompositeFailureCriteriaSelection is a read-write uint.
            // PromoteCompositeFailureCriteria takes no arguments and returns nothing, so any
            // effect it has can only be seen through later reads of this interface.
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter passes the uint by value with In direction. No validation happens on the
            // managed side before the call.
            [param: In]
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>Dispatch property MaxStrainActive </summary>
        [DispId(51)]
        bool MaxStrainActive {
            // MaxStrainActive, like the other criterion flags below it (DispIds 51 to 63), is
            // declared bool with no MarshalAs. In COM interop such a bool is marshaled as a
            // VARIANT_BOOL, where any non-zero value reads as true.
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property MaxStressActive </summary>
        [DispId(52)]
        bool MaxStressActive {
            // MaxStressActive is get-only. These flags have no setters here, so item activation is
            // changed through set_CriteriaItemActive instead.
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property TsaiWuActive </summary>
        [DispId(53)]
        bool TsaiWuActive {
            // TsaiWuActive has DispId 53, consecutive with the neighbouring flags. This interface
            // does not tie that number to an idCriteria value.
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property TsaiHillActive </summary>
        [DispId(54)]
        bool TsaiHillActive {
            // TsaiHillActive is read-only and uses the same VARIANT_BOOL marshaling as the other
            // flags.
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property HoffmanActive </summary>
        [DispId(55)]
        bool HoffmanActive {
            // HoffmanActive is another get-only dispatch flag. Reading it is a separate COM call
            // each time and is not cached on the managed side.
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property HashinActive </summary>
        [DispId(56)]
        bool HashinActive {
            // HashinActive is read through its own DispId 56 and holds no managed state.
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property PuckActive </summary>
        [DispId(57)]
        bool PuckActive {
            // PuckActive is one of the thirteen read-only boolean flags declared in this block.
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property LaRCActive </summary>
        [DispId(58)]
        bool LaRCActive {
            // LaRCActive keeps the member name exactly as declared. Renaming it would not change
            // the COM binding, but it would break managed callers.
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property CuntzeActive </summary>
        [DispId(59)]
        bool CuntzeActive {
            // CuntzeActive is read-only, with DispId 59.
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property WrinklingActive </summary>
        [DispId(60)]
        bool WrinklingActive {
            // WrinklingActive is read-only, with DispId 60.
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property CoreFailureActive </summary>
        [DispId(61)]
        bool CoreFailureActive {
            // CoreFailureActive is read-only, with DispId 61.
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property VonMisesActive </summary>
        [DispId(62)]
        bool VonMisesActive {
            // VonMisesActive is read-only, with DispId 62.
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch property CrimpingActive </summary>
        [DispId(63)]
        bool CrimpingActive {
            // The criteria methods that follow address an item by a uint idCriteria and, where
            // present, a uint idProperty. The get_/set_CriteriaItemActive pair shares DispId 102
            // and the get_/set_CriteriaItemValue pair shares DispId 104. Each pair is one indexed
            // property with two index arguments, so each setter repeats both keys and takes the
            // new value last.
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>Dispatch function get_NumCriteriaItems </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_NumCriteriaItems([In] uint idCriteria);
        /// <summary>Dispatch function get_CriteriaItemName </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CriteriaItemName(
                        [In] uint idCriteria, 
                        [In] uint idProperty);
        /// <summary>Dispatch function get_CriteriaItemActive </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_CriteriaItemActive(
                        [In] uint idCriteria, 
                        [In] uint idProperty);
        /// <summary>Dispatch function set_CriteriaItemActive </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_CriteriaItemActive(
                        [In] uint idCriteria, 
                        [In] uint idProperty, 
                        [In] bool vbActive);
        /// <summary>Dispatch function get_CriteriaItemValue </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_CriteriaItemValue(
                        [In] uint idCriteria, 
                        [In] uint idProperty);
        /// <summary>Dispatch function set_CriteriaItemValue </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_CriteriaItemValue(
                        [In] uint idCriteria, 
                        [In] uint idProperty, 
                        [In] double dValue);
        /// <summary>Dispatch function ResetCriterionToDefault </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetCriterionToDefault([In] uint idCriteria);

        /// <summary>Dispatch property AuxInfo </summary>
        [DispId(106)]
        string AuxInfo {
            // AuxInfo is a free-form string property at DispId 106. Its getter frees the returned
            // BSTR after converting it, just as Name's getter does.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The AuxInfo setter marshals the managed string to a fresh BSTR for the duration of
            // the call. Passing null sends a null BSTR to the COM object.
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
    #endregion
}
