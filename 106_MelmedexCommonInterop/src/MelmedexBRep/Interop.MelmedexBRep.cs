/*
 * Gives each of twelve managed classes, every one derived from its matching base class in this
 * namespace, its own way of creating the unmanaged object behind it. Each class carries a fixed
 * GUID and, in its static constructor, registers a private callback with ExtensibleClassFactory.
 * The first construction of an instance runs that static constructor; from then on the runtime
 * calls the callback for every new instance in place of the default COM activation. Every callback
 * ignores the aggregation pointer it receives and returns what MiniCom.AnsCoCreateInstance yields
 * for the class's own type and IntPtr.Zero. The classes hold no fields and never call one another.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID attribute fixes the value Type.GUID reports for this class, and that Type object is
    /// what the callback below passes to AnsCoCreateInstance, so the GUID travels with that
    /// argument.
    /// </summary>
    [Guid("f75811e1-4042-4ed8-9f5d-c0e12540b87d")]
    public class MelmedexBRep : Melmedex.Common.Interop.MelmedexBRep._MelmedexBRepClass
    {
        /// <summary>
        /// The runtime accepts a creation callback only from a class's type initializer, which is
        /// why registration sits here. C# runs this constructor once, before the first instance is
        /// built or any static member is used.
        /// </summary>
        static MelmedexBRep()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The runtime calls this for each new instance, passing the outer IUnknown for aggregation
        /// in aggr, and uses the returned pointer as the unmanaged object under the managed one.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Traced: new MelmedexBRep() runs the static constructor. Constructing the base then
            // calls this method, and the pointer from AnsCoCreateInstance(typeof(MelmedexBRep),
            // IntPtr.Zero) becomes the instance's COM object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRep), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("bda081a1-36e5-4c94-b20e-1d40af998189")]
    public class MelmedexNurbsCurveData : Melmedex.Common.Interop.MelmedexBRep._MelmedexNurbsCurveDataClass
    {
        static MelmedexNurbsCurveData()
        {
            // If this registration throws, the type initializer fails, and every later use of
            // MelmedexNurbsCurveData in the same application domain raises
            // TypeInitializationException.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// This method is private, yet the runtime still reaches it through the delegate built in
        /// the static constructor; nothing else in the class calls it.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsCurveData), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("d660bf71-14a8-40c3-8441-ce3e1e87adff")]
    public class MelmedexNurbsSurfaceData : Melmedex.Common.Interop.MelmedexBRep._MelmedexNurbsSurfaceDataClass
    {
        static MelmedexNurbsSurfaceData()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The type argument is this enclosing class, not MelmedexBRep, so AnsCoCreateInstance
            // is asked about MelmedexNurbsSurfaceData's own type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsSurfaceData), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("2f94d903-ff32-4adf-b14f-4a7c27e3dccd")]
    public class OrphanGeometry : Melmedex.Common.Interop.MelmedexBRep._OrphanGeometryClass
    {
        static OrphanGeometry()
        {
            // Only this registration is one-time; the callback it installs runs again for every
            // OrphanGeometry created.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrphanGeometry), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("476bb0f5-5f9a-4ce2-9552-15a40cfd6c82")]
    public class MelmedexBRepCache : Melmedex.Common.Interop.MelmedexBRep._MelmedexBRepCacheClass
    {
        static MelmedexBRepCache()
        {
            // ObjectCreationDelegate takes one IntPtr and returns one, which is why
            // ClassFactoryCreateObjectDelegate has exactly that signature. The delegate instance
            // built here is the one the runtime keeps and invokes.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRepCache), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("686f172b-b40e-47ca-812f-912d151a29b3")]
    public class BRepVT : Melmedex.Common.Interop.MelmedexBRep._BRepVTClass
    {
        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so
        /// registration happens exactly at the first use of BRepVT and never at an earlier point
        /// the runtime picks.
        /// </summary>
        static BRepVT()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BRepVT), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("81acd7c6-6b6e-4cfc-90cf-4d5f92d7f98b")]
    public class MelmedexBodyColl : Melmedex.Common.Interop.MelmedexBRep._MelmedexBodyCollClass
    {
        static MelmedexBodyColl()
        {
            // This registration covers MelmedexBodyColl alone; each other class in this namespace
            // installs its own callback, and none is shared.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBodyColl), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("7f1b034c-5bb5-4bbb-abe4-a7211b16bf08")]
    public class MelmedexFaceColl : Melmedex.Common.Interop.MelmedexBRep._MelmedexFaceCollClass
    {
        static MelmedexFaceColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer is passed straight through as AnsCoCreateInstance returns it, with no
            // wrapping or check in this method.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexFaceColl), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("6b1cca5f-bc20-424e-b506-3e1106af8cdc")]
    public class MelmedexEdgeColl : Melmedex.Common.Interop.MelmedexBRep._MelmedexEdgeCollClass
    {
        static MelmedexEdgeColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The method is static with no state to consult, so its whole input is the type literal on
        /// the next line.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexEdgeColl), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("e0ce029d-09aa-4095-92ff-e568d33c80d9")]
    public class MelmedexVertexColl : Melmedex.Common.Interop.MelmedexBRep._MelmedexVertexCollClass
    {
        static MelmedexVertexColl()
        {
            // The CLR runs the static constructor only once, even when several threads touch
            // MelmedexVertexColl at the same moment, and blocks them until registration completes.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexVertexColl), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("87b75100-0f44-4e4a-9acb-b1d7201731e4")]
    public class TopoCellColl : Melmedex.Common.Interop.MelmedexBRep._TopoCellCollClass
    {
        static TopoCellColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // On a second new TopoCellColl(), the static constructor does not run again, but this
            // line does, calling AnsCoCreateInstance once more.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TopoCellColl), IntPtr.Zero);
		}
    }

    /// <summary>
    /// Same pattern as MelmedexBRep; keep the GUID, the base class and the type argument in step.
    /// </summary>
    [Guid("3bd3b8ab-0abf-4d3e-9aa8-4ecb92f0a064")]
    public class OrientedCellColl : Melmedex.Common.Interop.MelmedexBRep._OrientedCellCollClass
    {
        /// <summary>
        /// Registration comes first, so the callback is in place before any OrientedCellColl
        /// instance can exist.
        /// </summary>
        static OrientedCellColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrientedCellColl), IntPtr.Zero);
		}
    }
}
