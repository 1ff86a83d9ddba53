/*
 * Each class here ties one COM-backed type to a managed class with its own GUID and controls how
 * the unmanaged object behind every instance is created. Every class derives from the base named
 * after it with a leading underscore and a Class suffix. Its static constructor registers a
 * private callback with ExtensibleClassFactory. Because the runtime runs that constructor once,
 * before the first instance, the callback is always present when construction starts. The callback
 * passes the class's own type and IntPtr.Zero to MiniCom.AnsCoCreateInstance and returns the
 * resulting pointer. No state is shared, so the classes can be changed one at a time.
 */
using Melmedex.Common.Interop.FEControllerObjects;
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// Type.GUID on FEElementType returns this value rather than its base class's GUID.
    /// </summary>
    [Guid("c52173fa-6ee4-4520-9763-0b341a1f3cf4")]
    public class FEElementType : _FEElementTypeClass
    {
        /// <summary>
        /// Having an explicit static constructor means it runs just before the first instance or
        /// static access, not at some earlier point the runtime chooses.
        /// </summary>
        static FEElementType()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The runtime calls this each time new FEElementType() runs, and the pointer it returns
        /// becomes the wrapped unmanaged object.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEElementType), System.IntPtr.Zero);
        }
    }
    [Guid("d3240faa-cb8f-42e9-86b6-f3008c2e226c")]
    public class FEForce : _FEForceClass
    {
        static FEForce()
        {
            // ExtensibleClassFactory accepts this call only from a static constructor and only
            // once per class; moving it into an instance method or helper would throw.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The typeof must name FEForce itself; left pointing at a sibling class, FEForce
           // instances would be created through that sibling's type.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEForce), System.IntPtr.Zero);
        }
    }
    [Guid("2f6869c6-719e-45ea-93ab-e14a5893e665")]
    public class FEMaterial : _FEMaterialClass
    {
        static FEMaterial()
        {
            // An exception from this registration becomes a TypeInitializationException, and every
            // later use of FEMaterial in the same domain fails the same way.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The aggr pointer the runtime passes in goes unused; IntPtr.Zero is what reaches
           // AnsCoCreateInstance.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEMaterial), System.IntPtr.Zero);
        }
    }
    [Guid("4501740a-ab0a-45c0-b342-041e0e23fe7f")]
    public class FEPressure : _FEPressureClass
    {
        /// <summary>
        /// The runtime runs this at most once even when several threads create the first FEPressure
        /// at the same moment, so the registration never happens twice.
        /// </summary>
        static FEPressure()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The IntPtr returned is handed straight back to the runtime as the new instance's
           // unmanaged object, without any check here.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEPressure), System.IntPtr.Zero);
        }
    }
    [Guid("defbb811-b404-4f3a-9e63-8dda5080bb92")]
    public class FEThickness : _FEThicknessClass
    {
        static FEThickness()
        {
            // The callback is bound to FEThickness alone; each sibling class registers its own, so
            // none of them affect the others.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEThickness), System.IntPtr.Zero);
        }
    }
    [Guid("49785a38-a8ad-4db4-bcf8-c0e96336a303")]
    public class FEImportedStress : _FEImportedStressClass
    {
        /// <summary>
        /// Only static setup happens here; the class adds no fields or instance members to its
        /// base.
        /// </summary>
        static FEImportedStress()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The type passed carries the GUID declared on FEImportedStress above.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEImportedStress), System.IntPtr.Zero);
        }
    }
    [Guid("a71995d4-e3ff-4dc1-83a4-c7635bfe4cee")]
    public class FEStiffnessBehavior : _FEStiffnessBehaviorClass
    {
        static FEStiffnessBehavior()
        {
            // The method must match ObjectCreationDelegate, taking one IntPtr and returning one,
            // or this line will not compile.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // Construction of FEStiffnessBehavior goes through this call, so a change to its
           // arguments changes how every instance is created.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEStiffnessBehavior), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Changing this GUID changes what Type.GUID reports for FEBarProperties, and any code that
    /// matches on it sees a different value.
    /// </summary>
    [Guid("d529898e-42bc-4cf5-9d28-56abe4c7a1a3")]
    public class FEBarProperties : _FEBarPropertiesClass
    {
        static FEBarProperties()
        {
            // Registration precedes the first new FEBarProperties() because the static constructor
            // finishes before the instance constructor starts.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEBarProperties), System.IntPtr.Zero);
        }
    }
    [Guid("59d4005c-13d4-4c49-bad8-bae86632a50e")]
    public class FEBeamProperties : _FEBeamPropertiesClass
    {
        static FEBeamProperties()
        {
            // As in the classes above, this callback serves only FEBeamProperties.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // aggr is not forwarded; the second argument is fixed at IntPtr.Zero.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEBeamProperties), System.IntPtr.Zero);
        }
    }
    [Guid("e650aa3a-468c-46e3-b344-73dd47eeeb77")]
    public class FEBeamSection : _FEBeamSectionClass
    {
        static FEBeamSection()
        {
            // The delegate is created once, here, and stays with ExtensibleClassFactory for this
            // class from then on.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // typeof(FEBeamSection) is written with its full namespace, so the using directive at
           // the top is not needed for this call.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEBeamSection), System.IntPtr.Zero);
        }
    }
    [Guid("019fdf57-9e2d-4469-a375-e86cd11ebf7f")]
    public class FEContactProperties : _FEContactPropertiesClass
    {
        static FEContactProperties()
        {
            // A second registration for FEContactProperties would throw, so the class must not
            // call this from anywhere else.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEContactProperties), System.IntPtr.Zero);
        }
    }
    [Guid("38a35678-74c6-4c1d-953a-b1801b14d319")]
    public class FEMassProperties : _FEMassPropertiesClass
    {
        static FEMassProperties()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // This runs each time an FEMassProperties is constructed, so its cost is paid once per
           // instance.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEMassProperties), System.IntPtr.Zero);
        }
    }
    [Guid("9c8e7277-503c-4e25-9214-aab8098531d3")]
    public class FERodProperties : _FERodPropertiesClass
    {
        static FERodProperties()
        {
            // The static constructor of FERodProperties runs separately from those of its
            // siblings, so using one class does not register the others.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // Returns what AnsCoCreateInstance gives for FERodProperties unchanged.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FERodProperties), System.IntPtr.Zero);
        }
    }
    [Guid("36afeaac-964a-4d94-bbfe-7d089a8248c0")]
    public class FESimulationStep : _FESimulationStepClass
    {
        static FESimulationStep()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The typeof must stay FESimulationStep; this is the only place that ties the class to
           // what gets created.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FESimulationStep), System.IntPtr.Zero);
        }
    }
    [Guid("9308b843-e014-46cf-af40-d42aae1e3f1c")]
    public class FESpotWeldProperties : _FESpotWeldPropertiesClass
    {
        static FESpotWeldProperties()
        {
            // Until this line runs, FESpotWeldProperties has no callback registered, and this
            // constructor is the only place that registers one.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FESpotWeldProperties), System.IntPtr.Zero);
        }
    }
    [Guid("b8b1b02a-7cce-4370-a469-c35efbcff0ac")]
    public class FESpringProperties : _FESpringPropertiesClass
    {
        static FESpringProperties()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // aggr is dropped here as in every class in this file; the call always receives
           // IntPtr.Zero.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FESpringProperties), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// FEABAQUSElementType keeps its name exactly as written and has its own GUID, separate from
    /// FEElementType.
    /// </summary>
    [Guid("74ab7abc-11f3-40cb-836e-ee06e84933c3")]
    public class FEABAQUSElementType : _FEABAQUSElementTypeClass
    {
        static FEABAQUSElementType()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // Only the type argument differs from FEElementType's callback; everything else in the
           // creation path is the same.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEABAQUSElementType), System.IntPtr.Zero);
        }
    }
    [Guid("f11ca9cc-2279-4171-bda0-826ee34a1ff5")]
    public class FESTLElementType : _FESTLElementTypeClass
    {
        static FESTLElementType()
        {
            // If this throws, new FESTLElementType() fails with TypeInitializationException from
            // then on.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FESTLElementType), System.IntPtr.Zero);
        }
    }
    [Guid("e7501ecc-e29e-4cd4-8f25-c7a087309eea")]
    public class FEBendProperties : _FEBendPropertiesClass
    {
        static FEBendProperties()
        {
            // FEBendProperties and FEBendPropertiesSet register separately, so each has its own
            // creation path despite the similar names.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEBendProperties), System.IntPtr.Zero);
        }
    }
    [Guid("b6b6c90c-4455-4fa3-84db-99f889753313")]
    public class FEBendPropertiesSet : _FEBendPropertiesSetClass
    {
        static FEBendPropertiesSet()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The set class passes its own type, not FEBendProperties, so each gets the object for
           // its own type.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEBendPropertiesSet), System.IntPtr.Zero);
        }
    }
    [Guid("334ab8f2-4de8-4194-a755-a62646241463")]
    public class FEJointProperties : _FEJointPropertiesClass
    {
        static FEJointProperties()
        {
            // FEJointProperties and FEJointSection each register their own callback, as with the
            // bend classes above.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEJointProperties), System.IntPtr.Zero);
        }
    }
    [Guid("5c128f46-c9f3-43a8-be8b-9ea41227dd8c")]
    public class FEJointSection : _FEJointSectionClass
    {
        static FEJointSection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // typeof must stay FEJointSection for this class.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEJointSection), System.IntPtr.Zero);
        }
    }
    [Guid("fad60ede-0c01-4009-9b95-9def2c1413ee")]
    public class FETables : _FETablesClass
    {
        static FETables()
        {
            // FETables and FETable are separate classes with separate registrations; renaming
            // either means updating its own typeof as well.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FETables), System.IntPtr.Zero);
        }
    }
    [Guid("c60a7069-019a-41e2-a20e-1befe3e14a58")]
    public class FETable : _FETableClass
    {
        static FETable()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The singular FETable passes its own type here, not FETables.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FETable), System.IntPtr.Zero);
        }
    }
    [Guid("ca664211-780e-4e02-8fa7-44e6ba5b36de")]
    public class FEServices : _FEServicesClass
    {
        static FEServices()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // Every FEServices instance is created through this call.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEServices), System.IntPtr.Zero);
        }
    }
    [Guid("d357aa99-e1c6-4cef-aa40-e87f6c8ca931")]
    public class EDMaterialHelper : _EDMaterialHelperClass
    {
        static EDMaterialHelper()
        {
            // EDMaterialHelper keeps its name as written and follows the same registration as the
            // FE classes in this namespace.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.EDMaterialHelper), System.IntPtr.Zero);
        }
    }
    [Guid("788054d8-0b0c-4295-b3ee-36073cf3a9d2")]
    public class FEControllerPluginSettings : _FEControllerPluginSettingsClass
    {
        static FEControllerPluginSettings()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The type argument must stay FEControllerPluginSettings so its instances come from its
           // own type.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEControllerPluginSettings), System.IntPtr.Zero);
        }
    }
    [Guid("f3999409-4850-437c-82ff-52c97978e3ac")]
    public class FECInputMeshImportInfo : _FECInputMeshImportInfoClass
    {
        static FECInputMeshImportInfo()
        {
            // Runs once, before the first FECInputMeshImportInfo is created.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FECInputMeshImportInfo), System.IntPtr.Zero);
        }
    }
    [Guid("648cdf33-8548-4bf2-9c8c-8d3d123db7d9")]
    public class FEConverter : _FEConverterClass
    {
        static FEConverter()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // aggr unused; IntPtr.Zero is passed as the second argument.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEConverter), System.IntPtr.Zero);
        }
    }
    [Guid("b9558895-9e47-4667-a085-2680c6a969fb")]
    public class FEErrorHelper : _FEErrorHelperClass
    {
        static FEErrorHelper()
        {
            // Registering from the static constructor means FEErrorHelper is covered from its
            // first use onward.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEErrorHelper), System.IntPtr.Zero);
        }
    }
    [Guid("3b8858ef-2ab4-434d-9f47-c622e3e35a83")]
    public class FEProgressArg : _FEProgressArgClass
    {
        static FEProgressArg()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The pointer returned becomes the unmanaged object behind each FEProgressArg.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEProgressArg), System.IntPtr.Zero);
        }
    }
    [Guid("60dbd401-5dc6-4e75-b19e-c134b5287a22")]
    public class FEStatusArg : _FEStatusArgClass
    {
        static FEStatusArg()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The last class follows the same pattern: its own type, IntPtr.Zero, and the result
           // returned unchanged.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEControllerObjects.FEStatusArg), System.IntPtr.Zero);
        }
    }
}
