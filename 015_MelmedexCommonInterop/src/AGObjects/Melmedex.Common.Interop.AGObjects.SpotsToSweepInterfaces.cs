/*
 * Declares managed views of existing dual COM interfaces so .NET code can call an unmanaged
 * component: a spot collection, a single spot, a sweep feature, and a tools interface that returns
 * a count, a string and a double. Each interface is bound to its native counterpart by the GUID in
 * its attributes, and the runtime supplies every method body, so these declarations contain no
 * logic. IAnsSpots hands out spots either as VARIANTs, through its indexer and enumerator, or
 * typed, through get_ItemInterface. Each IAnsSpot in turn returns face, edge, body and vertex
 * interfaces. Because the interfaces are dual, early-bound calls go through the vtable in
 * declaration order, while late-bound calls use the DispId values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// Member order here must match the native vtable after the IDispatch slots. Moving, inserting
    /// or removing a declaration shifts every later slot and sends early-bound calls to the wrong
    /// native method, while the DispId values keep late-bound calls independent of order.
    /// </summary>
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("068e1e8c-e841-43a8-b0f5-d2d3dbc29380")]
    public interface IAnsSpots : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum member. The custom marshaler wraps the returned
        /// IEnumVARIANT in a managed IEnumerator, which is what lets foreach walk the collection.
        /// The new modifier hides the inherited IEnumerable method so that this declaration gets
        /// its own slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly. Each element arrives as a VARIANT converted to object, and callers must cast
        /// it themselves.
        /// </summary>
        [DispId(0)]
        object this[[In] uint Index]
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        /// <summary>
        /// Count is unsigned, so loop counters compared against it should be uint as well. When the
        /// count is zero, Count - 1 in unchecked code wraps to 4294967295 instead of going to -1,
        /// so a countdown loop written that way never stops at the right place.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        /// <summary>
        /// Returns the element as a typed IAnsSpot, which avoids the cast the indexer needs. It has
        /// its own DispId and vtable slot, so it and the indexer are separate native calls.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsSpot get_ItemInterface([In] uint i);
    }
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("d698bb0b-eff2-442c-ab1f-982c85cc49bf")]
    public interface IAnsTestbenchTools
    {
        /// <summary>
        /// All three members take no arguments and return plain values, so they can be called in
        /// any order. The declaration gives no units for the returned count or time.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        uint GetFacetMemoryUsage();
        /// <summary>
        /// The BStr marshaling copies the returned native string into a managed string and frees
        /// the native copy.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PrintFeatureTimingResults();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        double GetFeatureGenerateTime();
    }


    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("7fd901ab-0355-4508-a344-d5a5ccd61ab7")]
    public interface IAnsSpot
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        int getId();
        /// <summary>
        /// The three coordinates come back through out parameters in a single native call rather
        /// than three.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void getXYZ(out double x, out double y, out double z);
        /// <summary>
        /// Interface results are wrapped in runtime callable wrappers. A null native pointer comes
        /// back as null, so the returned face can need a null check, and the same applies to
        /// getGuideEdge and getMate.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFace getFace();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsEdge3d getGuideEdge();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        int getGuideEdgeOnFaceFlag();
        /// <summary>
        /// Enum results cross the boundary as their underlying integer, so a value with no named
        /// member still arrives unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(6)]
        agmTypes.ansFPointType getSpotType();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsSpot getMate();
        /// <summary>
        /// isExpired and isValid return raw ints rather than bool. No conversion happens in this
        /// declaration, so callers compare the result against zero themselves.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(8)]
        int isExpired();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(9)]
        int isValid();
        /// <summary>
        /// Name and Label declare only getters, so code that tries to assign them does not compile.
        /// </summary>
        [DispId(10)]
        string Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(11)]
        string Label
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(12)]
        uint SeqNumber
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        [DispId(13)]
        uint OwnerBodyTag
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }
        /// <summary>
        /// Returns, in one native call, the spot id and type, the related body, face, edge and
        /// vertex interfaces, the on-edge, edge-on-face and on-vertex flags, and a mate id.
        /// Interface outputs arrive as wrappers or null. X and guessParams are raw pointers passed
        /// in both directions: the caller supplies a value and receives the callee's value back.
        /// Only the pointer itself is marshaled, so nothing here determines who allocates or frees
        /// the memory behind it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void getInfoToCreateagSpotIUO(out uint spotId, out agmTypes.ansFPointType spotType, [MarshalAs(UnmanagedType.Interface)] out IAnsBody body, [MarshalAs(UnmanagedType.Interface)] out IAnsFace face, [MarshalAs(UnmanagedType.Interface)] out IAnsEdge3d edge, out int isOnEdge, out int edgeOnFace, [MarshalAs(UnmanagedType.Interface)] out IAnsVertex vertex, out int isOnVertex, [In, Out] ref IntPtr X, [In, Out] ref IntPtr guessParams, out uint iMateId);
    }



    /// <summary>
    /// Properties use DispIds 1 to 26, methods start at 101, and a further group starts at 201.
    /// Each getter and each setter occupies its own vtable slot, in the order written.
    /// </summary>
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("b551565a-c3d9-411e-9350-5de0d24e6b51")]
    public interface IAnsSweep
    {
        [DispId(1)]
        string Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // With [param: In], the value travels only into the native side. The marshaler builds
            // a native BSTR for the duration of the call.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        int NumChildren
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        string SweepProfile
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(4)]
        string SweepPath
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Enum-typed properties are passed as their underlying integer, so a cast value outside
        /// the defined members reaches the native side unchanged, and no managed check rejects it.
        /// </summary>
        [DispId(5)]
        agmTypes.valteFenType Operation
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }
        [DispId(6)]
        agmTypes.ansSweepAlignment Alignment
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }
        [DispId(7)]
        double Scale
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }
        [DispId(8)]
        agmTypes.ansSweepTwistSpecification TwistSpecification
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }
        [DispId(9)]
        double Turns
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }
        [DispId(10)]
        double Pitch
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
        [DispId(11)]
        agmTypes.melvirenYN Walled
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }
        [DispId(12)]
        double Thin1
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }
        [DispId(13)]
        double Thin2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }
        /// <summary>
        /// SweepTargets and GeometrySelection are plain ints with setters, so any integer value
        /// compiles and is passed through as is.
        /// </summary>
        [DispId(14)]
        int SweepTargets
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }
        [DispId(15)]
        int NumBodies
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }
        [DispId(16)]
        agmTypes.ansMergeType MergeTopology
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }
        /// <summary>
        /// State has no setter, unlike the neighbouring enum properties, so managed code can read
        /// it but not assign it.
        /// </summary>
        [DispId(17)]
        agmTypes.ansFeatureState State
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }
        [DispId(18)]
        int GeometrySelection
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }
        [DispId(19)]
        int NumNamedSelFeatures
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }
        [DispId(20)]
        int NumPointFeatures
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }
        [DispId(21)]
        int NumSketchFeatures
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }
        [DispId(22)]
        int NumPlaneFeatures
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }
        [DispId(23)]
        int NumFaces
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }
        [DispId(24)]
        int NumEdges
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }
        [DispId(25)]
        int NumVertices
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }
        [DispId(26)]
        int NumPoints
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }
        /// <summary>
        /// These status queries also return int rather than bool, so callers test for zero or
        /// nonzero themselves.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(102)]
        int FeatureType();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int isDeleteable();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isSuppressible();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int isSuppressed();
        /// <summary>
        /// The profile and path are passed as IDispatch, so the argument must be an object the
        /// marshaler can expose through IDispatch. The SweepProfile and SweepPath getters return
        /// strings, not the objects passed in here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void PutSweepProfile([In, MarshalAs(UnmanagedType.IDispatch)] object profile);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void PutSweepPath([In, MarshalAs(UnmanagedType.IDispatch)] object path);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(108)]
        int getChange();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void setChange([In] int change);
        /// <summary>
        /// Child returns an IDispatch wrapped as object, which callers cast to the interface they
        /// expect. NumChildren is the count to check it against.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(111)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int IsActive();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(113)]
        int ModelState();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(114)]
        void ProcessSelectionForProfile();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(115)]
        void ProcessSelectionForSweepPath();
        /// <summary>
        /// AddBody takes one body interface per call, and ClearBodies takes no arguments. NumBodies
        /// is the read-only property for checking how many bodies are held.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(116)]
        void AddBody([In, MarshalAs(UnmanagedType.Interface)] IAnsBody pBody);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(117)]
        void ClearBodies();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(118)]
        int isEditable();
        /// <summary>
        /// The name is passed by reference but marked In, so it is marshaled only into the call.
        /// Any change the native side makes is not copied back into the managed string, and the
        /// same holds for isCheckable.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(119)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(120)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(121)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(122)]
        int getNumBaseBodies();
        /// <summary>
        /// GetNamedSelFeatures and GetPointFeatures each take an index, and their names match the
        /// NumNamedSelFeatures and NumPointFeatures counts. Results come back as IDispatch objects
        /// that callers cast to the interface they expect.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(123)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetNamedSelFeatures([In] int index);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetPointFeatures([In] int index);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(125)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetSketchOrPlane([In] int nSkOrPlane);
        /// <summary>
        /// Takes the property name by value, unlike isApplyCancel and isCheckable, and returns a
        /// managed copy of the native string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(201)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// Takes eight strings and one int, in this exact order. Because the marshaler checks only
        /// types, swapping two string arguments compiles without warning and sends the wrong
        /// values.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(202)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(203)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// As the last declaration, this member holds the final vtable slot. Any member declared
        /// after it must correspond to a native slot that follows this one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(204)]
        int probGeomPresent();
    }
}
