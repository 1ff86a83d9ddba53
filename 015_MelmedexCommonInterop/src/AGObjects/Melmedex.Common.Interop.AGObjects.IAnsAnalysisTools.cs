/*
 * Declares the managed view of a native COM dual interface so that .NET code can drive an analysis
 * tool over geometry entities through a runtime-callable wrapper. The read-write properties hold
 * inputs such as the tool kind, entity type, check flags, thresholds, body filter and clash type.
 * The get-only properties expose numeric results such as distances, areas, lengths, coordinates,
 * centroids and counts. The methods start operations and return per-index strings. All state lives
 * in the native object, since these declarations keep none and enforce no call order.
 */
#pragma warning disable 108    // Disable "CS0108 '{derived}.Equals(object)' hides inherited member 'Object.Equals(object)'. Use the new keyword if hiding was intended." when an extern method is declared and named Equals.

namespace Melmedex.Common.Interop.AGObjects
{
    #region IAnsAnalysisTools

    /// <summary>
    /// ComImport marks this interface as implemented by the COM object behind a runtime-callable
    /// wrapper, with no managed class behind it, so casting an instance to it queries the native
    /// object for this GUID and throws InvalidCastException if the object lacks it. Because the
    /// interface is dual, early-bound calls use vtable slots that follow declaration order after
    /// the IDispatch methods. Late-bound calls use the DispIds instead, which must match the type
    /// library. Reordering, inserting or removing members therefore misroutes calls. Every string
    /// crosses the boundary as a BSTR through the MarshalAs attributes.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("dbac64ec-5150-4c71-846a-90d5df73043b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsAnalysisTools
    {
        // 1
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.agmTypes.ansAnalysisToolsType ToolName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1)] [param: System.Runtime.InteropServices.In] set; }
        // 2
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int EntitySet1 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(2)] get; }
        // 3
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int EntitySet2 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(3)] get; }
        // 4
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double Distance { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(4)] get; }
        // 5
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int Geometry { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(5)] get; }
        // 6
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        Melmedex.Common.Interop.agmTypes.ansEntityType EntityType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(6)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(6)] [param: System.Runtime.InteropServices.In] set; }
        // 7
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.agmTypes.ansSurfaceType SurfaceType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(7)] get; }
        // 8
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        double SurfaceArea { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(8)] get; }
        // 9
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        Melmedex.Common.Interop.agmTypes.ansEdgeType CurveType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(9)] get; }
        // 10
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        double CurveLength { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(10)] get; }
        // 11
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        double Radius { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(11)] get; }
        // 12
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.agmTypes.ansBodyType BodyType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(12)] get; }
        // 13
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        double BodyVolume { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(13)] get; }
        // 14
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        double BodyArea { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(14)] get; }
        // 15
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        double BodyLength { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(15)] get; }
        // 16
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        double Coordinate_x { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(16)] get; }
        // 17
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        double Coordinate_y { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(17)] get; }
        // 18
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        double Coordinate_z { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(18)] get; }
        // 19
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int EntitySet { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(19)] get; }
        // 20
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        double Length_x { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(20)] get; }
        // 21
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        double Length_y { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(21)] get; }
        // 22
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        double Length_z { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(22)] get; }
        // 23
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        int NumFaults { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(23)] get; }
        // 24
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        Melmedex.Common.Interop.agmTypes.melvirenYN CheckFaces { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(24)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(24)] [param: System.Runtime.InteropServices.In] set; }
        // 25
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        double FaceThreshold { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(25)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(25)] [param: System.Runtime.InteropServices.In] set; }
        // 26
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        Melmedex.Common.Interop.agmTypes.melvirenYN CheckEdges { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(26)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(26)] [param: System.Runtime.InteropServices.In] set; }
        // 27
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        Melmedex.Common.Interop.agmTypes.ansSmallEntityType SmallEdgeType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(27)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(27)] [param: System.Runtime.InteropServices.In] set; }
        // 28
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        double EdgeThreshold { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(28)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(28)] [param: System.Runtime.InteropServices.In] set; }
        // 29
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        Melmedex.Common.Interop.agmTypes.melvirenYN CheckSlivers { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(29)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(29)] [param: System.Runtime.InteropServices.In] set; }
        // 30
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        double SliverThreshold { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(30)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(30)] [param: System.Runtime.InteropServices.In] set; }
        // 31
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        Melmedex.Common.Interop.agmTypes.melvirenYN CheckSpikes { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(31)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(31)] [param: System.Runtime.InteropServices.In] set; }
        // 32
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        double SpikeThreshold { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(32)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(32)] [param: System.Runtime.InteropServices.In] set; }
        // 33
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        Melmedex.Common.Interop.agmTypes.melvirenYN CheckVoids { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(33)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(33)] [param: System.Runtime.InteropServices.In] set; }
        // 34
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        Melmedex.Common.Interop.agmTypes.BodyFilterOption BodiesToSearch { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(34)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(34)] [param: System.Runtime.InteropServices.In] set; }
        // 35
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        int Bodies { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(35)] get; }
        // 36
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        Melmedex.Common.Interop.agmTypes.ClashType TypeOfClash { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(36)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(36)] [param: System.Runtime.InteropServices.In] set; }
        // 37
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Go { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(37)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(37)] [param: System.Runtime.InteropServices.In] set; }
        // 38
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        int NumFaces { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(38)] get; }
        // 39
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        int NumEdges { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(39)] get; }
        // 40
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        int NumSlivers { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(40)] get; }
        // 41
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        int NumSpikes { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(41)] get; }
        // 42
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        int NumVoids { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(42)] get; }
        // 43
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        double Centroid_x { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(43)] get; }
        // 44
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        double Centroid_y { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(44)] get; }
        // 45
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        double Centroid_z { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(45)] get; }
        // 46
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        int NumBodyClashes { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(46)] get; }
        // 47
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        double gXComp { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(47)] get; }
        // 48
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        double gYComp { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(48)] get; }
        // 49
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        double gZComp { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(49)] get; }
        // 50
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        string LocalPlane { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.DispIdAttribute(50)] get; }
        // 51
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        double lXComp { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(51)] get; }
        // 52
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        double lYComp { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(52)] get; }
        // 53
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        double lZComp { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(53)] get; }
        // 54
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        int NumOverlappingEntitySets { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(54)] get; }
        // 55
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        int get_NumOverlappingEntitiesInCluster([System.Runtime.InteropServices.In] int idx);
        // 101
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        int getChange();
        // 102
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void setChange([System.Runtime.InteropServices.In] int change);
        // 103
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void SetToolType([System.Runtime.InteropServices.In] int tType);
        // 104
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        void ProcessSelection([System.Runtime.InteropServices.In] int listSel);
        // 105
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        void PutEntityToPostSelection();
        // 107
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        void DistanceFinder();
        // 108
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        int isApplyCancel([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);
        // 109
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        void GetToolType([System.Runtime.InteropServices.In] ref int tType);
        // 110
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        void GetEntityInfo();
        // 111
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        void GetBoundingBox();
        // 112
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        void GetGeometryToSelection(int selProp);
        // 113
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        void Clear();
        // 114
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        void FaultDetect();
        // 115
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        string FaultReason([System.Runtime.InteropServices.In] int index);
        // 116
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        void PropertySelection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propertyName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string itemName);
        // 117
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        void GroupSelection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string groupName);
        // 118
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        void SearchSmallEntity();
        // 119
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        string FaceArea([System.Runtime.InteropServices.In] int index);
        // 120
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        string EdgeLength([System.Runtime.InteropServices.In] int index);
        // 121
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        string SpikeWidth([System.Runtime.InteropServices.In] int index);
        // 122
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        void GetMassProperties();
        // 123
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        string SliversWidth([System.Runtime.InteropServices.In] int index);
        // 124
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        void SearchBodyClashes();
        // 125
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        string BodyClashReason([System.Runtime.InteropServices.In] int index);
        // 126
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        void BodyClashRegion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string itemName, [System.Runtime.InteropServices.In] ref double volume, [System.Runtime.InteropServices.In] ref double area, [System.Runtime.InteropServices.In] ref double length);
        // 127
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        void GetLastSelectionType1(out Melmedex.Common.Interop.agmTypes.ansEntityType type);
        // 128
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        void GetLastSelectionType2(out Melmedex.Common.Interop.agmTypes.ansEntityType type);
        // 129
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        void PutBasePlane([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object bObj);
        // 130
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        void SearchOverlappingFaces();
    }

    #endregion
}
