/*
 * Attaches an unmanaged creation step to fifteen managed classes, each derived from its matching
 * base class in this namespace. For every class, the static constructor registers a private
 * callback with ExtensibleClassFactory. Constructing an instance first runs that constructor, and
 * then the runtime calls the callback to obtain the COM object that backs the instance. Each
 * callback calls MiniCom.AnsCoCreateInstance with its own type and IntPtr.Zero and returns the
 * result unchanged. The GUID attribute on each class fixes its Type.GUID, and no class depends on
 * another.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each GUID in this file is distinct; the Type passed by the callback below exposes this one
    /// through Type.GUID.
    /// </summary>
    [Guid("f113a120-c83c-47b5-847c-179b339c42b7")]
    public class WBGraph : Melmedex.Common.Interop.WBGraphUtility._WBGraphClass
    {
        /// <summary>
        /// The runtime accepts RegisterObjectCreationCallback only inside a class's type
        /// initializer, so this is the one place the registration can go.
        /// </summary>
        static WBGraph()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The runtime supplies aggr as the outer IUnknown when the object is aggregated and uses
        /// the returned pointer as the COM object under the managed WBGraph. aggr is not read.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Traced: new WBGraph() runs the static constructor once. Base construction then calls
            // this method, which returns the pointer from AnsCoCreateInstance(typeof(WBGraph),
            // IntPtr.Zero).
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGraph), IntPtr.Zero);
		}
    }

    [Guid("a3239125-3668-4c5f-88b3-3958dd19f30c")]
    public class WBGAxis : Melmedex.Common.Interop.WBGraphUtility._WBGAxisClass
    {
        static WBGAxis()
        {
            // The static constructor runs once even under concurrent first use, and other threads
            // wait for it, so no WBGAxis instance is constructed before the callback is
            // registered.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGAxis), IntPtr.Zero);
		}
    }

    [Guid("5c2a17a2-1ea1-4f95-9783-381063fdc1b4")]
    public class WBGLegend : Melmedex.Common.Interop.WBGraphUtility._WBGLegendClass
    {
        static WBGLegend()
        {
            // An exception here surfaces as TypeInitializationException, and WBGLegend stays
            // unusable for the rest of the application domain.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGLegend), IntPtr.Zero);
		}
    }

    [Guid("3ddc5cc9-ec6c-43bf-b677-64c3099031b1")]
    public class WBGDataAttribute : Melmedex.Common.Interop.WBGraphUtility._WBGDataAttributeClass
    {
        static WBGDataAttribute()
        {
            // ObjectCreationDelegate wants a method taking and returning one IntPtr, which is the
            // exact shape of the private method below.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDataAttribute), IntPtr.Zero);
		}
    }

    [Guid("018efd4d-4258-4b7f-aad0-277184146f70")]
    public class WBGNumList : Melmedex.Common.Interop.WBGraphUtility._WBGNumListClass
    {
        /// <summary>
        /// Declaring this static constructor explicitly removes beforefieldinit, which pins
        /// registration to the first use of WBGNumList.
        /// </summary>
        static WBGNumList()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The literal names WBGNumList itself; a type copied from a neighbouring class would
            // send AnsCoCreateInstance the wrong type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGNumList), IntPtr.Zero);
		}
    }

    [Guid("fdba1b8d-aa71-4e5f-8464-941210651863")]
    public class WBDataset : Melmedex.Common.Interop.WBGraphUtility._WBDatasetClass
    {
        static WBDataset()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // WBDataset and WBDatasets differ by one letter; this literal must stay the singular
            // form to match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDataset), IntPtr.Zero);
		}
    }

    [Guid("eb56a9ca-0878-4cde-aa6d-54f811d98916")]
    public class WBDatasets : Melmedex.Common.Interop.WBGraphUtility._WBDatasetsClass
    {
        static WBDatasets()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Here the literal is the plural WBDatasets, matching this class rather than WBDataset
            // above.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDatasets), IntPtr.Zero);
		}
    }

    [Guid("fd000104-63e4-48aa-b0a4-d812fed7460d")]
    public class WBGRadar : Melmedex.Common.Interop.WBGraphUtility._WBGRadarClass
    {
        static WBGRadar()
        {
            // The registration below happens once, but the callback it installs runs for every
            // WBGRadar constructed.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGRadar), IntPtr.Zero);
		}
    }

    [Guid("49f1d041-013e-4b0a-bb41-52752b7543d4")]
    public class WBGDiagram : Melmedex.Common.Interop.WBGraphUtility._WBGDiagramClass
    {
        static WBGDiagram()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// This method is private but still reachable by the runtime through the delegate created
        /// in the static constructor; no other code calls it.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDiagram), IntPtr.Zero);
		}
    }

    [Guid("b61e61e5-a0a3-437f-9248-6359247bf19b")]
    public class WBGSequencer : Melmedex.Common.Interop.WBGraphUtility._WBGSequencerClass
    {
        static WBGSequencer()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer is handed back as is; this method neither inspects nor wraps it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGSequencer), IntPtr.Zero);
		}
    }

    [Guid("0926582e-6993-4b05-be36-5a9f94997abb")]
    public class WBGMarkers : Melmedex.Common.Interop.WBGraphUtility._WBGMarkersClass
    {
        static WBGMarkers()
        {
            // This callback belongs to WBGMarkers only; registration is per class, and each class
            // here installs its own.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMarkers), IntPtr.Zero);
		}
    }

    [Guid("5d6699a8-2cbe-4797-9189-241c1d93d70e")]
    public class WBGBeamSection : Melmedex.Common.Interop.WBGraphUtility._WBGBeamSectionClass
    {
        static WBGBeamSection()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The second argument is always the constant IntPtr.Zero, whatever aggr the runtime
            // passes in for WBGBeamSection.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGBeamSection), IntPtr.Zero);
		}
    }

    [Guid("267df215-f934-4685-88ea-0ddd1904074e")]
    public class WBGTransformValuesTest : Melmedex.Common.Interop.WBGraphUtility._WBGTransformValuesTestClass
    {
        static WBGTransformValuesTest()
        {
            // No condition surrounds this registration, so WBGTransformValuesTest installs its
            // callback whenever the type is first used, just like the other classes.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGTransformValuesTest), IntPtr.Zero);
		}
    }

    [Guid("865ee4a4-e59b-422c-8f7b-f3cd05b94102")]
    public class WBGParallelCoord : Melmedex.Common.Interop.WBGraphUtility._WBGParallelCoordClass
    {
        static WBGParallelCoord()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The method is static and reads no state, so the type literal below is all it depends on.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGParallelCoord), IntPtr.Zero);
		}
    }

    [Guid("b6d617bd-8902-4ab5-ba9d-a45eb0285f29")]
    public class WBGMultiAxis : Melmedex.Common.Interop.WBGraphUtility._WBGMultiAxisClass
    {
        static WBGMultiAxis()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // This is the final callback in the file; its return value reaches the runtime
            // directly as the COM object behind each new WBGMultiAxis.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMultiAxis), IntPtr.Zero);
		}
    }
}
