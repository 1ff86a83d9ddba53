/*
 * Binds each of the fifteen managed classes below to an unmanaged object produced by
 * MiniCom.AnsCoCreateInstance. Every class registers a private callback with
 * ExtensibleClassFactory from its static constructor. The runtime calls that callback while the
 * empty public constructor builds the base wrapper, and it uses the returned IntPtr as the wrapped
 * object. Each callback passes the class's own Type and IntPtr.Zero.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.WBGraphUtility;

/// <summary>
/// The GUID is reported as Type.GUID, and no two classes here share one; a new class made from this
/// pattern needs its own value.
/// </summary>
[Guid("f113a120-c83c-47b5-847c-179b339c42b7")]
public class WBGraph : _WBGraphClass
{
    /// <summary>
    /// The runtime guarantees that this runs once, before the first WBGraph is created, which puts
    /// the callback in place before it is needed.
    /// </summary>
    static WBGraph() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// aggr comes from the runtime and is not forwarded; IntPtr.Zero is sent in its place.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGraph), IntPtr.Zero);

    public WBGraph()
    {
    }
}

[Guid("a3239125-3668-4c5f-88b3-3958dd19f30c")]
public class WBGAxis : _WBGAxisClass
{
    static WBGAxis() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGAxis), IntPtr.Zero);

    public WBGAxis()
    {
    }
}

[Guid("5c2a17a2-1ea1-4f95-9783-381063fdc1b4")]
public class WBGLegend : _WBGLegendClass
{
    static WBGLegend() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGLegend), IntPtr.Zero);

    /// <summary>
    /// Constructing a WBGLegend calls the base constructor, which runs the callback registered
    /// above; no other set-up is needed here.
    /// </summary>
    public WBGLegend()
    {
    }
}

[Guid("3ddc5cc9-ec6c-43bf-b677-64c3099031b1")]
public class WBGDataAttribute : _WBGDataAttributeClass
{
    static WBGDataAttribute() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGDataAttribute), IntPtr.Zero);

    public WBGDataAttribute()
    {
    }
}

[Guid("018efd4d-4258-4b7f-aad0-277184146f70")]
public class WBGNumList : _WBGNumListClass
{
    static WBGNumList() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// typeof must name WBGNumList itself, or instances would wrap an object created for another
    /// type.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGNumList), IntPtr.Zero);

    public WBGNumList()
    {
    }
}

[Guid("fdba1b8d-aa71-4e5f-8464-941210651863")]
public class WBDataset : _WBDatasetClass
{
    static WBDataset() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBDataset), IntPtr.Zero);

    public WBDataset()
    {
    }
}

[Guid("eb56a9ca-0878-4cde-aa6d-54f811d98916")]
public class WBDatasets : _WBDatasetsClass
{
    /// <summary>
    /// Registration is per type, so WBDatasets needs its own call even though WBDataset directly
    /// above makes an identical one.
    /// </summary>
    static WBDatasets() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBDatasets), IntPtr.Zero);

    public WBDatasets()
    {
    }
}

[Guid("fd000104-63e4-48aa-b0a4-d812fed7460d")]
public class WBGRadar : _WBGRadarClass
{
    static WBGRadar() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGRadar), IntPtr.Zero);

    public WBGRadar()
    {
    }
}

[Guid("49f1d041-013e-4b0a-bb41-52752b7543d4")]
public class WBGDiagram : _WBGDiagramClass
{
    static WBGDiagram() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// The callback runs once per WBGDiagram constructed, and it returns the pointer from that
    /// call's AnsCoCreateInstance.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGDiagram), IntPtr.Zero);

    public WBGDiagram()
    {
    }
}

[Guid("b61e61e5-a0a3-437f-9248-6359247bf19b")]
public class WBGSequencer : _WBGSequencerClass
{
    static WBGSequencer() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGSequencer), IntPtr.Zero);

    public WBGSequencer()
    {
    }
}

[Guid("0926582e-6993-4b05-be36-5a9f94997abb")]
public class WBGMarkers : _WBGMarkersClass
{
    /// <summary>
    /// If this throws, every later use of WBGMarkers fails with TypeInitializationException,
    /// because a static constructor is not run again.
    /// </summary>
    static WBGMarkers() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGMarkers), IntPtr.Zero);

    public WBGMarkers()
    {
    }
}

[Guid("5d6699a8-2cbe-4797-9189-241c1d93d70e")]
public class WBGBeamSection : _WBGBeamSectionClass
{
    static WBGBeamSection() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGBeamSection), IntPtr.Zero);

    public WBGBeamSection()
    {
    }
}

[Guid("267df215-f934-4685-88ea-0ddd1904074e")]
public class WBGTransformValuesTest : _WBGTransformValuesTestClass
{
    static WBGTransformValuesTest() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// The method is private and static and is reached only through the delegate handed to
    /// ExtensibleClassFactory.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGTransformValuesTest), IntPtr.Zero);

    public WBGTransformValuesTest()
    {
    }
}

[Guid("865ee4a4-e59b-422c-8f7b-f3cd05b94102")]
public class WBGParallelCoord : _WBGParallelCoordClass
{
    static WBGParallelCoord() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGParallelCoord), IntPtr.Zero);

    public WBGParallelCoord()
    {
    }
}

[Guid("b6d617bd-8902-4ab5-ba9d-a45eb0285f29")]
public class WBGMultiAxis : _WBGMultiAxisClass
{
    /// <summary>
    /// Having a static constructor makes the runtime run it at the type's first use, not at an
    /// earlier point of its choosing.
    /// </summary>
    static WBGMultiAxis() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (WBGMultiAxis), IntPtr.Zero);

    /// <summary>
    /// new calls this parameterless constructor, and this is where creation of the wrapped object
    /// is set off.
    /// </summary>
    public WBGMultiAxis()
    {
    }
}
