/*
 * Declares two COM class wrappers whose members have no managed bodies. Each extern member marked
 * InternalCall is forwarded by the runtime to the COM object created from the class's Guid,
 * through the interface the class implements. _DSDataTableClass gives read access to values
 * addressed by two indices, either as a VARIANT or directly as a double. _DSDelaminationAutoClass
 * exposes one object's settings as properties, plus text tags, lookups that take a dispatch id,
 * and methods that return further COM objects as IDispatch. The attributes are the whole contract:
 * DispId, MarshalAs and In decide what the runtime sends, so they must stay consistent with the
 * implemented interfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop
{
    namespace DSObjectsAuto {
        /// <summary>
        /// ComImport makes new _DSDataTableClass() create the COM object registered under the Guid
        /// below instead of a managed instance. TypeLibType value 2 is TypeLibTypeFlags.FCanCreate.
        /// ClassInterface value 0 is ClassInterfaceType.None, so no extra class interface is
        /// generated and callers reach the object only through IDSDataTable.
        /// </summary>
        [ComImport()]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        [Guid("33E7F875-32D0-42A0-AF6F-C93254EC6EA1")]
        public class _DSDataTableClass : IDSDataTable {
            /// <summary>
            /// Count is declared as object because its getter returns a VARIANT
            /// (UnmanagedType.Struct), so its managed type depends on what the server places in the
            /// VARIANT; converting with Convert.ToInt32 works for any integral variant type, where
            /// a direct cast to int throws if the box holds, say, a short.
            /// </summary>
            [DispId(0x00000001)]
            public virtual extern object Count {
                // The accessor repeats the property's DispId, and the two values are kept equal
                // throughout this file; a change to one needs the same change to the other.
                [DispId(0x00000001)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
            }
            /// <summary>
            /// Returns the value at the two indices as a VARIANT unpacked to object. The managed
            /// side does no bounds check, so index ranges are enforced only by the server, and a
            /// failing HRESULT from it reaches the caller as a COMException.
            /// </summary>
            [DispId(0x00000002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            public virtual extern object get_Value(int index1, int index2);
            /// <summary>
            /// Takes the same two indices as get_Value but returns a blittable double with no
            /// VARIANT conversion, which avoids one boxed object per value when reading many
            /// numeric entries.
            /// </summary>
            [DispId(0x00000003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern double get_ValueDbl(int index1, int index2);
        }
        
        /// <summary>
        /// Created in the same way as _DSDataTableClass, from its own Guid, and every member below
        /// forwards to IDSDelaminationAuto.
        /// </summary>
        [ComImport()]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        [Guid("CE33B98B-A186-44DE-9F90-8BB2EF493BEE")]
        public class _DSDelaminationAutoClass : IDSDelaminationAuto {
            /// <summary>
            /// Name crosses as a BSTR in both directions; the interop marshaller allocates and
            /// frees the BSTR on each call, and a null string is passed as a null BSTR.
            /// </summary>
            [DispId(0x00000001)]
            public virtual extern string Name 
            {
                // Getter and setter both use DispId 1, the same id as the property, which is how a
                // COM dispatch property pairs its get and put.
                [DispId(0x00000001)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [DispId(0x00000001)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }
            /// <summary>
            /// ID, Class and State have only getters, so assigning them through this wrapper does
            /// not compile.
            /// </summary>
            [DispId(0x00000002)]
            public virtual extern int ID {
                [DispId(0x00000002)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }
            [DispId(0x00000003)]
            public virtual extern int Class {
                [DispId(0x00000003)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }
            /// <summary>
            /// Parent is returned as an IDispatch pointer wrapped in a runtime callable wrapper; no
            /// concrete type is declared, so callers cast it to a known interface or use late
            /// binding.
            /// </summary>
            [DispId(0x00000004)]
            public virtual extern object Parent {
                [DispId(0x00000004)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }
            /// <summary>
            /// Children is declared the same way as Parent, as a getter-only IDispatch returned as
            /// object.
            /// </summary>
            [DispId(0x00000005)]
            public virtual extern object Children {
                [DispId(0x00000005)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }
            /// <summary>
            /// An enum crosses as its underlying integer, so the numbering in
            /// DSObjectTypes.eObjectState has to match the values the server returns.
            /// </summary>
            [DispId(0x00000007)]
            public virtual extern DSObjectTypes.eObjectState State {
                [DispId(0x00000007)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }
            /// <summary>
            /// get_Tag and set_Tag share DispId 0x2716, forming one indexed property with a getter
            /// and a setter; both take the position as a uint, and any out-of-range index is
            /// rejected only by the server.
            /// </summary>
            [DispId(0x00002716)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string get_Tag([In] uint index);
            /// <summary>
            /// The new tag text goes in as a BSTR marked In, so nothing is copied back to the
            /// caller.
            /// </summary>
            [DispId(0x00002716)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
            /// <summary>
            /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its text rather than by
            /// position; how duplicate or unknown text is treated is decided by the server, and a
            /// failing HRESULT surfaces as an exception.
            /// </summary>
            [DispId(0x00002713)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
            [DispId(0x00002714)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
            /// <summary>
            /// The bool return has no MarshalAs, so COM interop uses its default VARIANT_BOOL for
            /// it.
            /// </summary>
            [DispId(0x00002715)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
            /// <summary>
            /// TagCount is unsigned like the index of get_Tag and set_Tag, so comparing an index
            /// with it needs no cast; each read is a separate COM call, so keeping it in a local
            /// saves calls while no tags are added or removed.
            /// </summary>
            [DispId(0x00002712)]
            public virtual extern uint TagCount {
                [DispId(0x00002712)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }
            /// <summary>
            /// DelaminationType and the other enum-typed properties below cross as their underlying
            /// integers; [param: In] on the setter marks the value as input only.
            /// </summary>
            [DispId(0x0000000B)]
            public virtual extern DSObjectTypes.DSDelaminationType DelaminationType 
            {
                [DispId(0x0000000B)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000000B)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x0000000C)]
            public virtual extern DSObjectTypes.DSDelaminationMethod DelaminationMethod 
            {
                [DispId(0x0000000C)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000000C)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x0000000D)]
            public virtual extern DSObjectTypes.DSDelaminationFailureCriteriaOption FailureCriteriaOption 
            {
                [DispId(0x0000000D)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000000D)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// Doubles are blittable and pass unchanged; the wrapper performs no range check, so
            /// any limit on FailureCriteriaCriticalRate is applied by the server.
            /// </summary>
            [DispId(0x0000000E)]
            public virtual extern double FailureCriteriaCriticalRate 
            {
                [DispId(0x0000000E)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000000E)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// MaterialId and MaterialName are separate properties with separate dispatch ids, and
            /// the wrapper keeps no link between them; each assignment is its own call.
            /// </summary>
            [DispId(0x00000025)]
            public virtual extern int MaterialId 
            {
                [DispId(0x00000025)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000025)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// MaterialName marshals as a BSTR in both directions, like Name.
            /// </summary>
            [DispId(0x0000000F)]
            public virtual extern string MaterialName 
            {
                [DispId(0x0000000F)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [DispId(0x0000000F)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }
            /// <summary>
            /// GenerationMethod and GeometryDefineBy are enum properties that take effect only
            /// through the server when they are set.
            /// </summary>
            [DispId(0x00000022)]
            public virtual extern DSObjectTypes.DSDelaminationGenerationMethod GenerationMethod 
            {
                [DispId(0x00000022)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000022)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000010)]
            public virtual extern DSObjectTypes.DSGeometryDefineByType GeometryDefineBy 
            {
                [DispId(0x00000010)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000010)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// SourceGeometry has a setter only, so the geometry cannot be read back through this
            /// class. The value must be a COM object exposing IDispatch, because the setter
            /// marshals it as UnmanagedType.IDispatch.
            /// </summary>
            [DispId(0x00000011)]
            public virtual extern object SourceGeometry 
            {
                [DispId(0x00000011)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.IDispatch)]
                set;
            }
            /// <summary>
            /// TargetGeometry is write-only in the same way as SourceGeometry and marshals its
            /// value as IDispatch.
            /// </summary>
            [DispId(0x00000012)]
            public virtual extern object TargetGeometry 
            {
                [DispId(0x00000012)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.IDispatch)]
                set;
            }
            /// <summary>
            /// SourceComponentId, TargetComponentId, ContactRegionId and InitialCrackId are plain
            /// ints that can be both read and written, unlike the write-only geometry properties
            /// above.
            /// </summary>
            [DispId(0x00000013)]
            public virtual extern int SourceComponentId 
            {
                [DispId(0x00000013)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000013)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000014)]
            public virtual extern int TargetComponentId 
            {
                [DispId(0x00000014)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000014)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000015)]
            public virtual extern int ContactRegionId 
            {
                [DispId(0x00000015)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000015)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000016)]
            public virtual extern int InitialCrackId 
            {
                [DispId(0x00000016)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000016)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000017)]
            public virtual extern DSObjectTypes.DSAutoTimeSteppingType AutoTimeStepping 
            {
                [DispId(0x00000017)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000017)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// InitialTimeStep, MinimumTimeStep and MaximumTimeStep are set by independent calls;
            /// the wrapper does not compare them, so any ordering between minimum, initial and
            /// maximum is checked only by the server.
            /// </summary>
            [DispId(0x00000018)]
            public virtual extern double InitialTimeStep 
            {
                [DispId(0x00000018)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000018)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000019)]
            public virtual extern double MinimumTimeStep 
            {
                [DispId(0x00000019)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000019)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x0000001A)]
            public virtual extern double MaximumTimeStep 
            {
                [DispId(0x0000001A)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000001A)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// ToleranceType is an enum and DistanceTolerance a double; setting them is two
            /// separate COM calls.
            /// </summary>
            [DispId(0x0000001B)]
            public virtual extern DSObjectTypes.DSToleranceType ToleranceType 
            {
                [DispId(0x0000001B)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000001B)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x0000002D)]
            public virtual extern double DistanceTolerance 
            {
                [DispId(0x0000002D)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000002D)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000030)]
            public virtual extern DSObjectTypes.DSCrackGrowthOption CrackGrowthOption 
            {
                [DispId(0x00000030)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000030)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000031)]
            public virtual extern DSObjectTypes.DSCrackGrowthMethodology CrackGrowthMethodology 
            {
                [DispId(0x00000031)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000031)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// MaxIncrementType and MinIncrementType share the DSCrackGrowthIncrementType enum, and
            /// each sits beside a double of matching name; a type and its value reach the server as
            /// two separate calls.
            /// </summary>
            [DispId(0x00000032)]
            public virtual extern DSObjectTypes.DSCrackGrowthIncrementType MaxIncrementType 
            {
                [DispId(0x00000032)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000032)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000036)]
            public virtual extern double MaxIncrementValue 
            {
                [DispId(0x00000036)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000036)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000033)]
            public virtual extern DSObjectTypes.DSCrackGrowthIncrementType MinIncrementType 
            {
                [DispId(0x00000033)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000033)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000037)]
            public virtual extern double MinIncrementValue 
            {
                [DispId(0x00000037)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000037)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// StressToLoadRatio is a double and NumberOfCycles an int; neither is range-checked on
            /// the managed side.
            /// </summary>
            [DispId(0x00000034)]
            public virtual extern double StressToLoadRatio 
            {
                [DispId(0x00000034)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000034)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000035)]
            public virtual extern int NumberOfCycles 
            {
                [DispId(0x00000035)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000035)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x00000038)]
            public virtual extern DSObjectTypes.DSCrackGrowthLaw CrackGrowthLaw 
            {
                [DispId(0x00000038)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000038)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// StopCriteriaType and StopCriteriaValue form another enum and double pair that is set
            /// by two calls.
            /// </summary>
            [DispId(0x00000039)]
            public virtual extern DSObjectTypes.DSCrackGrowthStopCriteriaType StopCriteriaType 
            {
                [DispId(0x00000039)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000039)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [DispId(0x0000003A)]
            public virtual extern double StopCriteriaValue 
            {
                [DispId(0x0000003A)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x0000003A)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// get_UnitTypeByDispid, get_UnitStringByDispid and get_ParamNameByDispid each take a
            /// plain int argument and return an int, a BSTR and a BSTR. Which arguments are
            /// accepted, and the result for an unknown one, are decided by the server.
            /// </summary>
            [DispId(0x0000001E)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern int get_UnitTypeByDispid([In] int dispid);
            [DispId(0x0000001F)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string get_UnitStringByDispid([In] int dispid);
            [DispId(0x00000020)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string get_ParamNameByDispid([In] int dispid);
            /// <summary>
            /// MatchControlId is a readable and writable int like the component ids.
            /// </summary>
            [DispId(0x00000023)]
            public virtual extern int MatchControlId 
            {
                [DispId(0x00000023)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000023)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// Suppressed has no MarshalAs, so its value crosses as the default VARIANT_BOOL in
            /// both directions.
            /// </summary>
            [DispId(0x00000024)]
            public virtual extern bool Suppressed 
            {
                [DispId(0x00000024)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(0x00000024)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// AddComment returns its result as an IDispatch runtime callable wrapper. The wrapper
            /// holds the COM reference until garbage collection or Marshal.ReleaseComObject, so
            /// code that creates many of these objects can release them explicitly.
            /// </summary>
            [DispId(0x00000026)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddComment();
            /// <summary>
            /// Comments is getter-only and, like Parent, comes back as an untyped IDispatch object.
            /// </summary>
            [DispId(0x00000027)]
            public virtual extern object Comments {
                [DispId(0x00000027)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }
            /// <summary>
            /// AddFigure and the Figures getter follow the same IDispatch pattern as AddComment and
            /// Comments.
            /// </summary>
            [DispId(0x00000028)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddFigure();
            [DispId(0x00000029)]
            public virtual extern object Figures {
                [DispId(0x00000029)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }
            /// <summary>
            /// AddImage and the Images getter follow the same pattern again.
            /// </summary>
            [DispId(0x0000002A)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddImage();
            [DispId(0x0000002B)]
            public virtual extern object Images {
                [DispId(0x0000002B)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
            }
            /// <summary>
            /// EDAMaterialTransferId has only a getter and returns a BSTR, so it cannot be assigned
            /// through this wrapper.
            /// </summary>
            [DispId(0x0000002C)]
            public virtual extern string EDAMaterialTransferId {
                [DispId(0x0000002C)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
            }
            /// <summary>
            /// AddCommandEditor has no matching getter on this class, so the returned IDispatch
            /// object is reachable only through its return value.
            /// </summary>
            [DispId(0x0000002E)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object AddCommandEditor();
            /// <summary>
            /// PregeneratedInterface is a read-write string marshalled as a BSTR, like Name and
            /// MaterialName.
            /// </summary>
            [DispId(0x0000002F)]
            public virtual extern string PregeneratedInterface 
            {
                [DispId(0x0000002F)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [DispId(0x0000002F)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }
        }
    }
}
