/*
 * Fifteen interop-derived classes each obtain their unmanaged object through a creation callback.
 * The static constructor registers it with ExtensibleClassFactory once per class. Each later
 * construction makes the runtime call it and receive the pointer that MiniCom.AnsCoCreateInstance
 * returns for typeof of that class. The classes share no state and can be created in any order,
 * and each Guid attribute fixes a distinct identifier.
 */
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [Guid("f113a120-c83c-47b5-847c-179b339c42b7")]
    public class WBGraph : _WBGraphClass
    {
        /// <summary>
        /// Registration runs once, when WBGraph is first used, and the runtime makes other threads
        /// wait until it finishes. No instance can therefore be built before the callback exists.
        /// </summary>
        static WBGraph() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Each new WBGraph costs one AnsCoCreateInstance call, made during its construction
            // and not at registration.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGraph), IntPtr.Zero);
        }
    }
    [Guid("a3239125-3668-4c5f-88b3-3958dd19f30c")]
    public class WBGAxis : _WBGAxisClass
    {
        static WBGAxis() {
            // The private static method converts to the ObjectCreationDelegate the registration
            // takes, so its IntPtr parameter and IntPtr result have to stay.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGAxis), IntPtr.Zero);
        }
    }
    [Guid("5c2a17a2-1ea1-4f95-9783-381063fdc1b4")]
    public class WBGLegend : _WBGLegendClass
    {
        static WBGLegend() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // typeof(WBGLegend) ties the created object to this class; a copy-pasted callback that
            // kept another class's type would silently create that class's object instead.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGLegend), IntPtr.Zero);
        }
    }
    [Guid("3ddc5cc9-ec6c-43bf-b677-64c3099031b1")]
    public class WBGDataAttribute : _WBGDataAttributeClass
    {
        static WBGDataAttribute() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // As in every callback here, aggr is unused and IntPtr.Zero goes to
            // AnsCoCreateInstance instead.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDataAttribute), IntPtr.Zero);
        }
    }
    [Guid("018efd4d-4258-4b7f-aad0-277184146f70")]
    public class WBGNumList : _WBGNumListClass
    {
        static WBGNumList() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGNumList), IntPtr.Zero);
        }
    }
    [Guid("fdba1b8d-aa71-4e5f-8464-941210651863")]
    public class WBDataset : _WBDatasetClass
    {
        static WBDataset() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // WBDataset and WBDatasets differ by one letter. Each typeof must match its own class,
            // or one would be created with the other's object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDataset), IntPtr.Zero);
        }
    }
    [Guid("eb56a9ca-0878-4cde-aa6d-54f811d98916")]
    public class WBDatasets : _WBDatasetsClass
    {
        static WBDatasets() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDatasets), IntPtr.Zero);
        }
    }
    [Guid("fd000104-63e4-48aa-b0a4-d812fed7460d")]
    public class WBGRadar : _WBGRadarClass
    {
        /// <summary>
        /// A throwing static constructor marks WBGRadar unusable from then on, with every use
        /// raising TypeInitializationException.
        /// </summary>
        static WBGRadar() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGRadar), IntPtr.Zero);
        }
    }
    [Guid("49f1d041-013e-4b0a-bb41-52752b7543d4")]
    public class WBGDiagram : _WBGDiagramClass
    {
        static WBGDiagram() {
            // This registration serves WBGDiagram alone; a subclass would need its own static
            // constructor and callback to be covered.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDiagram), IntPtr.Zero);
        }
    }
    [Guid("b61e61e5-a0a3-437f-9248-6359247bf19b")]
    public class WBGSequencer : _WBGSequencerClass
    {
        static WBGSequencer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The returned pointer is handed back to the runtime as is; the callback does no work
            // beyond the single AnsCoCreateInstance call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGSequencer), IntPtr.Zero);
        }
    }
    [Guid("0926582e-6993-4b05-be36-5a9f94997abb")]
    public class WBGMarkers : _WBGMarkersClass
    {
        static WBGMarkers() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMarkers), IntPtr.Zero);
        }
    }
    /// <summary>
    /// The Guid attribute gives WBGBeamSection its fixed COM identifier; changing it changes how
    /// COM identifies the class.
    /// </summary>
    [Guid("5d6699a8-2cbe-4797-9189-241c1d93d70e")]
    public class WBGBeamSection : _WBGBeamSectionClass
    {
        static WBGBeamSection() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGBeamSection), IntPtr.Zero);
        }
    }
    [Guid("267df215-f934-4685-88ea-0ddd1904074e")]
    public class WBGTransformValuesTest : _WBGTransformValuesTestClass
    {
        static WBGTransformValuesTest() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The class is registered and created exactly like the other fourteen; nothing in this
            // file treats it differently.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGTransformValuesTest), IntPtr.Zero);
        }
    }
    [Guid("865ee4a4-e59b-422c-8f7b-f3cd05b94102")]
    public class WBGParallelCoord : _WBGParallelCoordClass
    {
        static WBGParallelCoord() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGParallelCoord), IntPtr.Zero);
        }
    }
    /// <summary>
    /// A class added to this file needs its own Guid, static constructor and callback naming its
    /// own type; none of these is inherited from another class here.
    /// </summary>
    [Guid("b6d617bd-8902-4ab5-ba9d-a45eb0285f29")]
    public class WBGMultiAxis : _WBGMultiAxisClass
    {
        static WBGMultiAxis() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMultiAxis), IntPtr.Zero);
        }
    }
}
