namespace Melmedex.Common.Interop.WBGraphUtility
{
    /// <summary>
    /// The Guid is the class identity seen from outside. Changing it breaks every caller that
    /// creates this class by that identity.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a3239125-3668-4c5f-88b3-3958dd19f30c")]
    public class WBGAxis : _WBGAxisClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGAxis()
        {
            // Runs once per type, from the static constructor, so the callback is in place before
            // any instance of this class is created.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The aggregating outer object passed in as aggr is not forwarded. Every instance is
        /// created unaggregated, whatever the caller asked for.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // This returns the raw interface pointer from AnsCoCreateInstance as the created
            // object. The result of that call is passed back unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGAxis), System.IntPtr.Zero);
        }
        #endregion

        /// <summary>
        /// An empty public constructor is kept so the type can still be created with new.
        /// </summary>
        public WBGAxis()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("5c2a17a2-1ea1-4f95-9783-381063fdc1b4")]
    public class WBGLegend : _WBGLegendClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGLegend()
        {
            // The registration happens at most once per type, from the static constructor.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is ignored, so this class is never created as part of an aggregate.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must name this class. Copying the block without renaming it
            // would create the wrong component.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGLegend), System.IntPtr.Zero);
        }
        #endregion

        public WBGLegend()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("3ddc5cc9-ec6c-43bf-b677-64c3099031b1")]
    public class WBGDataAttribute : _WBGDataAttributeClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGDataAttribute()
        {
            // The callback is registered here, before any instance exists.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The outer object passed in as aggr is dropped, and IntPtr.Zero is passed on instead.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDataAttribute), System.IntPtr.Zero);
        }
        #endregion

        public WBGDataAttribute()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("018efd4d-4258-4b7f-aad0-277184146f70")]
    public class WBGNumList : _WBGNumListClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGNumList()
        {
            // The callback is registered once per type, from the static constructor.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not used, so every instance is created unaggregated.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGNumList), System.IntPtr.Zero);
        }
        #endregion

        public WBGNumList()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("fdba1b8d-aa71-4e5f-8464-941210651863")]
    public class WBDataset : _WBDatasetClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBDataset()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is ignored, and IntPtr.Zero is passed on.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDataset), System.IntPtr.Zero);
        }
        #endregion

        public WBDataset()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("eb56a9ca-0878-4cde-aa6d-54f811d98916")]
    public class WBDatasets : _WBDatasetsClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBDatasets()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is ignored, so no aggregation takes place.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDatasets), System.IntPtr.Zero);
        }
        #endregion

        public WBDatasets()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("fd000104-63e4-48aa-b0a4-d812fed7460d")]
    public class WBGRadar : _WBGRadarClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGRadar()
        {
            // The callback is registered once per type, from the static constructor.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is ignored, and IntPtr.Zero is passed on.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGRadar), System.IntPtr.Zero);
        }
        #endregion

        public WBGRadar()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("49f1d041-013e-4b0a-bb41-52752b7543d4")]
    public class WBGDiagram : _WBGDiagramClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGDiagram()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDiagram), System.IntPtr.Zero);
        }
        #endregion

        public WBGDiagram()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("b61e61e5-a0a3-437f-9248-6359247bf19b")]
    public class WBGSequencer : _WBGSequencerClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGSequencer()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGSequencer), System.IntPtr.Zero);
        }
        #endregion

        public WBGSequencer()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("0926582e-6993-4b05-be36-5a9f94997abb")]
    public class WBGMarkers : _WBGMarkersClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGMarkers()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMarkers), System.IntPtr.Zero);
        }
        #endregion

        public WBGMarkers()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("5d6699a8-2cbe-4797-9189-241c1d93d70e")]
    public class WBGBeamSection : _WBGBeamSectionClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGBeamSection()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGBeamSection), System.IntPtr.Zero);
        }
        #endregion

        public WBGBeamSection()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("267df215-f934-4685-88ea-0ddd1904074e")]
    public class WBGTransformValuesTest : _WBGTransformValuesTestClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGTransformValuesTest()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGTransformValuesTest), System.IntPtr.Zero);
        }
        #endregion

        public WBGTransformValuesTest()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("865ee4a4-e59b-422c-8f7b-f3cd05b94102")]
    public class WBGParallelCoord : _WBGParallelCoordClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGParallelCoord()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGParallelCoord), System.IntPtr.Zero);
        }
        #endregion

        public WBGParallelCoord()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    [System.Runtime.InteropServices.Guid("b6d617bd-8902-4ab5-ba9d-a45eb0285f29")]
    public class WBGMultiAxis : _WBGMultiAxisClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBGMultiAxis()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMultiAxis), System.IntPtr.Zero);
        }
        #endregion

        public WBGMultiAxis()
        {
        }
    }

}
