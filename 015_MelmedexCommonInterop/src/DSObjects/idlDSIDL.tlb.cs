/*
 * Declares COM interfaces that managed code uses to call native objects. They cover suppression,
 * surface meshes, symmetry settings and groups, table data, texture surfaces, thermal conditions
 * and thermal mesh values. Each interface is imported and IUnknown-based, so the runtime wraps a
 * native object when it is cast to one of them, and each call goes straight to that object. The
 * interfaces share no state. Each call reaches the native method through its slot number. A
 * failing HRESULT turns into a managed exception, because no method opts out with PreserveSig.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.idlDSLibrary;
    
    
    /// <summary>
    /// Calls on this imported IUnknown-based interface go through the vtable slot that matches each
    /// member's position after the IUnknown slots. Reordering, inserting or removing a member in
    /// any interface here shifts every later slot, and calls then reach the wrong native method.
    /// </summary>
    [Guid("bd5850b2-7e7e-47a1-a51c-f512343dffa8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSSupport
    {
        /// <summary>
        /// Without PreserveSig, the declared return value is the native out-retval parameter and
        /// the runtime checks the HRESULT itself, so a failing call throws instead of returning a
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getType();
        
        /// <summary>
        /// Flags in these interfaces travel as a one-byte signed integer rather than bool, so no
        /// bool conversion happens in either direction and the native side sees exactly the byte
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        /// <summary>
        /// The result comes back through the ref argument, not as a return value. The caller's
        /// variable must be assigned first, because its value is also sent in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
    
    [Guid("81ad242c-e2c8-43ae-8312-a3f1c077ee15")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSSuppressionBehavior
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void suppress();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void unsuppress();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSuppressionDISPID(ref int pVal);
    }
    
    [Guid("54ae1442-7db3-49a8-b1fb-9ae21e32c50d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSSurface
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        /// <summary>
        /// This method is hidden from IntelliSense because the points travel as a raw pointer. The
        /// marshaler passes ppPoints unchanged, copies nothing and checks no length, so NumPoints
        /// and the buffer layout must match what the native side expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void setSurfacePoints([In()] int IsProbe, [In()] int NumPoints, [In()] IntPtr ppPoints);
        
        /// <summary>
        /// pNumPoints is both sent and received, so the caller's count reaches the native side and
        /// the count written back replaces it. Any point data comes back through the ppPoints
        /// address, not through the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSurfacePoints([In()] int IsProbe, [Out(), In()] ref int pNumPoints, [Out()] IntPtr ppPoints);
        
        /// <summary>
        /// Four parallel raw buffers go with NumFacets, and none of them is sized or checked by the
        /// marshaler. IsProbe is a four-byte int in every mesh method of this interface, unlike the
        /// sbyte flags elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void setSurfaceFacets([In()] int IsProbe, [In()] int NumFacets, [In()] IntPtr ppNumVertex, [In()] IntPtr ppFacetPts, [In()] IntPtr ppFacetElementIDs, [In()] IntPtr ppFacetBodyIDs);
        
        /// <summary>
        /// This mirrors setSurfaceFacets. The facet count goes in and comes back through
        /// pNumFacets, and the four buffers are plain addresses the native side writes through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSurfaceFacets([In()] int IsProbe, [Out(), In()] ref int pNumFacets, [Out()] IntPtr ppNumVertex, [Out()] IntPtr ppFacetPts, [Out()] IntPtr ppFacetElementIDs, [Out()] IntPtr ppFacetBodyIDs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearSurfaceMesh([In()] int IsProbe);
        
        /// <summary>
        /// The int result is the native out-retval value, not the HRESULT. A failing HRESULT throws
        /// before any value is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_hasSurfaceMesh([In()] int IsProbe);
        
        /// <summary>
        /// The body id list goes across as an interface pointer to the caller's object. numP and
        /// numFacets are true out parameters, so their prior values are not sent. The IntPtr
        /// arguments are plain addresses the native side writes through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSurfaceData([In()] int IsProbe, [In(), MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListInt_bodyIDs, [In()] int kavg, [Out()] out int numP, [Out()] IntPtr ppPoints, [Out()] out int numFacets, [Out()] IntPtr ppNumVertex, [Out()] IntPtr ppFacetPts, [Out()] IntPtr ppFacetEIDs, [Out()] IntPtr ppFacetBIDs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCylindricalCSysRadius(double radius);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCylindricalCSysRadius(ref double radius);
    }
    
    [Guid("613c7f73-fadc-404d-82b9-30d734f0ac58")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSSymmetryGeneral
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSymmetryType(ref DSSymmetryType symType);
        
        /// <summary>
        /// The array is marshaled as a C-style pointer to doubles and is declared with a fixed size
        /// of three elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setNormalForAttachedPlane([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] normToPlane);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLocalCoordinates(ref uint localCSYS);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLocalCoordinates(uint localCSYS);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalDirection(ref int pVal);
        
        /// <summary>
        /// selMgr is passed as an IDispatch pointer, so the object given must be exposable through
        /// IDispatch. A managed object is wrapped for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSourceGeometry([MarshalAs(UnmanagedType.IDispatch)] object selMgr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTargetGeometry([MarshalAs(UnmanagedType.IDispatch)] object selMgr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPeriodicLinearShift(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSectors(ref int pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setNumSectors(int newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDistanceTolerance(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDistanceTolerance(double newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDOFOrientation(ref DSSymmetryBoundaryDOFOrientation pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDOFOrientation(DSSymmetryBoundaryDOFOrientation newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSymmetryBehavior(ref DSSymmetryBehavior pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSymmetryBehavior(DSSymmetryBehavior newVal);
    }
    
    [Guid("16f752c8-d0ac-47eb-a325-0d9bba28d222")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSSymmetryGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        /// <summary>
        /// One call returns two values, the state and an error code, both written through the ref
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref eObjectState pVal, ref uint error);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVisualExpansion(ref int pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setVisualExpansion(int pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVisualSectors(ref int pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setVisualSectors(int pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void recalculateNodeMap();
        
        /// <summary>
        /// nNodes goes in and comes back. The marshaler neither allocates nor sizes the four IntPtr
        /// buffers, so their length and layout must match what the native side writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getCyclicNodeMaps_BodyMeshIndices(uint envId, ref int nNodes, IntPtr pNodeIdx1, IntPtr pNodeIdx2, IntPtr pPartRefIds, IntPtr pBodyRefIds);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isMultiStage(ref sbyte pbMultiStage);
        
        /// <summary>
        /// Stage ids are stored per protoId. The set, get and remove methods work on that one key,
        /// and getStageCount returns its count through a ref uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeStageForProtoId(uint protoId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStageForProtoId(uint protoId, ref uint stageId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setStageForProtoId(uint protoId, uint stageId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStageCount(ref uint pVal);
    }
    
    [Guid("e337bfd1-3de0-4cbf-bbf8-aa280f19ccb4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSTableData
    {
        /// <summary>
        /// Strings cross as BSTRs. Setters send a BSTR the marshaler builds from the string. The
        /// ref getters receive a native BSTR, which the marshaler converts to a managed string and
        /// then frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFileName([MarshalAs(UnmanagedType.BStr)] string bs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileName([MarshalAs(UnmanagedType.BStr)] ref string bs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTableName([MarshalAs(UnmanagedType.BStr)] string bs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void tableName([MarshalAs(UnmanagedType.BStr)] ref string bs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTableDescription([MarshalAs(UnmanagedType.BStr)] string bs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void tableDescription([MarshalAs(UnmanagedType.BStr)] ref string bs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setIsTabular(sbyte bs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isTabular(ref sbyte bs);
        
        /// <summary>
        /// Each ref double is marshaled as a pointer to a single double, and the array element is
        /// pinned during the call. To hand over a list, pass the first element of each array. For
        /// example, with h = {1, 2} and t = {3, 4}, pass numPairs 2 with ref h[0] and ref t[0].
        /// Both arrays need at least numPairs elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void cacheTableData(int numPairs, ref double list1, ref double list2, int evalType);
        
        /// <summary>
        /// The count, evalType and ret all come back through ref arguments. The two value buffers
        /// are raw addresses the native side writes through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getTableData(ref int numPairs, IntPtr ppHValues, IntPtr ppTValues, ref COEFFICIENT_EVAL_TYPE evalType, ref sbyte ret);
    }
    
    [Guid("7c8cf368-cca4-424a-b674-59080d731a7b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSTextureSurface
    {
        /// <summary>
        /// DispId values have no effect on calls through this IUnknown-based interface; only slot
        /// order matters. Each property below takes one slot per accessor, with the getter before
        /// the setter as declared. Both out doubles are written by the native side, and their prior
        /// values are not sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void get_SurfaceWorldDimensions(out double pXAxisLength, out double pYAxisLength);
        
        [DispId(2)]
        string TextureFilePath
        {
            // The getter receives a native BSTR, which the marshaler converts and frees. The
            // setter sends the string as a new BSTR.
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(3)]
        Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d TextureCoordSystem
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A bool on a COM interface marshals by default as a two-byte VARIANT_BOOL, unlike the
        /// sbyte flags in the other interfaces, so true crosses as -1 and false as 0.
        /// </summary>
        [DispId(4)]
        bool TextureFileValid
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(5)]
        float Translucency
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(6)]
        bool FlipHorizontally
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(7)]
        bool FlipVertically
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(8)]
        Melmedex.Common.Interop.AnsImage2.IImage TextureImage
        {
            // The image comes back as an interface pointer, wrapped in a runtime callable wrapper
            // for managed callers.
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    [Guid("684afd0c-81b8-4d78-b856-df19ec9bcb3e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSThermalCondition
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSystem(ref int pUnitSystem);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        /// <summary>
        /// Each accessor here takes a uint index that selects one entry. getNumSequenceEntries
        /// returns a count through a ref uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUniformTemperature(uint ulIndex, ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUniformTemperature(uint ulIndex, double newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThermalConditionType(uint ulIndex, ref DSThermalConditionType pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setThermalConditionType(uint ulIndex, DSThermalConditionType newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThermalEnvironment(uint ulIndex, ref uint pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setThermalEnvironment(uint ulIndex, uint newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThermalEnvironmentTime(uint ulIndex, ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setThermalEnvironmentTime(uint ulIndex, double newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSequenceEntries(ref uint pulVal);
        
        /// <summary>
        /// The validity answer comes back as a byte through pbIsValid, not as the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isThermalEnvironmentValid(uint newVal, ref sbyte pbIsValid);
    }
    
    [Guid("b9b03b7a-183c-4d8a-95eb-0813b10b4f9f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IDSThermalMeshBC
    {
        /// <summary>
        /// Heat and temperature are keyed by a signed int index, while flux, convection and
        /// radiation are keyed by a uint dsId. The two key types are not interchangeable in these
        /// signatures.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setHeat(int iIndex, double dValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHeat(int iIndex, ref double pdValue);
        
        /// <summary>
        /// firstHeat and nextHeat write an index and a value back through their ref arguments.
        /// nextHeat also sends the index it is given, so a caller can pass back the index returned
        /// by the previous call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void firstHeat(ref int piIndex, ref double pdValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void nextHeat(ref int piIndex, ref double pdValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setHeatFlux(uint dsId, double dValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHeatFlux(uint dsId, ref double pdValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTemperature(int iIndex, double dValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTemperature(int iIndex, ref double pdValue);
        
        /// <summary>
        /// This follows the same first and next pattern as heat, with ref index and value arguments
        /// in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void firstTemperature(ref int piIndex, ref double pdValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void nextTemperature(ref int piIndex, ref double pdValue);
        
        /// <summary>
        /// Both convection values are set together for one dsId, and getElementConvection returns
        /// them through two ref doubles in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setElementConvection(uint dsId, double dHc, double dTbulk);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementConvection(uint dsId, ref double pdHc, ref double pdTbulk);
        
        /// <summary>
        /// Both lists go across as interface pointers to the caller's wrapper objects, together
        /// with an int evaluation type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setConvectionTable(uint dsId, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper htCoefficients, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper htTemperatures, int evalType);
        
        /// <summary>
        /// The lists are passed by value as interfaces, not as out parameters. Any table returned
        /// must therefore be written into wrapper objects the caller has created beforehand, and
        /// only evalType comes back by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConvectionTable(uint dsId, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper htCoefficients, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper htTemperatures, ref int evalType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setThermalRadiation(uint dsId, double dEms, double dTamb);
        
        /// <summary>
        /// Emissivity and ambient values come back through two ref doubles, in the same order that
        /// setThermalRadiation takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThermalRadiation(uint dsId, ref double pdEms, ref double pdTamb);
    }
}
