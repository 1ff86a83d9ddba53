/*
 * Thirty-five COM classes get managed subclasses whose unmanaged object is produced by
 * MiniCom.AnsCoCreateInstance instead of default COM activation. Every class repeats one pattern:
 * a Guid attribute for the subclass, a static constructor that registers a creation callback with
 * ExtensibleClassFactory, and that private callback. The runtime calls the callback during each
 * construction. The callback ignores the aggregation pointer and requests an instance of its own
 * enclosing type with a zero outer pointer. No state is shared between the classes, and each
 * registration belongs only to its own type.
 */
namespace Melmedex.Common.Interop.ValteFen {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Type.GUID for ModelProperties comes from this attribute. The values in this namespace all
    /// differ, and a new class needs a value of its own, because two classes reporting one GUID
    /// could not be told apart by it.
    /// </summary>
    [Guid("a6ec6ce1-e0ca-4f11-b418-d36e2f8365e4")]
    public class ModelProperties : _ModelPropertiesClass {
        /// <summary>
        /// The registration sits in the static constructor because the runtime accepts a creation
        /// callback only from the class's own static constructor. Running it there also ensures it
        /// happens before the first new ModelProperties().
        /// </summary>
        static ModelProperties() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        /// <summary>
        /// aggr carries the outer IUnknown the runtime would use to aggregate the native object.
        /// Because it is dropped here, aggregation is never requested for ModelProperties.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelProperties), System.IntPtr.Zero);
        }
    }
    
    [Guid("3af6aba1-ea31-441d-b569-7a5482880bbd")]
    public class Models : _ModelsClass {
        static Models() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Passing typeof(Models) gives the creation routine the managed subclass itself, not
            // its _ModelsClass base. This argument must always name the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Models), System.IntPtr.Zero);
        }
    }
    
    [Guid("99c7b8cf-a5c6-451f-8ab5-20ba997ac343")]
    public class EDPlugin : _EDPluginClass {
        /// <summary>
        /// This runs at most once per application domain for EDPlugin. A throw from
        /// RegisterObjectCreationCallback would leave the type unusable for the rest of that domain
        /// and would surface as TypeInitializationException on first use.
        /// </summary>
        static EDPlugin() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(EDPlugin), System.IntPtr.Zero);
        }
    }
    
    [Guid("f41b03d6-2fb9-4d68-9295-3d2faa58dfbd")]
    public class Units : _UnitsClass {
        static Units() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        /// <summary>
        /// This is invoked once per construction. Creating two Units objects runs the static
        /// constructor once and this method twice, each time returning whatever AnsCoCreateInstance
        /// yields.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Units), System.IntPtr.Zero);
        }
    }
    
    [Guid("3fdf22bd-7c74-4380-a1fc-f4ef324111a0")]
    public class MaterialEnums : _MaterialEnumsClass {
        static MaterialEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The pointer returned here becomes the unmanaged object behind the
            // _MaterialEnumsClass base. With a callback registered, the runtime uses it in place
            // of default COM activation for the base.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MaterialEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("765c3a52-0a96-4985-8307-bd9f67bd76aa")]
    public class PropertyEnums : _PropertyEnumsClass {
        static PropertyEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PropertyEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("5b5c20f8-eefd-4c53-9449-c762ed4225e0")]
    public class MaterialVariableEnums : _MaterialVariableEnumsClass {
        static MaterialVariableEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MaterialVariableEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("93314260-05de-48c5-82c0-0ddb55963f33")]
    public class UniqueSet : _UniqueSetClass {
        static UniqueSet() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // UniqueSet and UniqueSets each register a separate callback that passes only its own
            // type. Constructing a UniqueSets therefore never runs this method.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(UniqueSet), System.IntPtr.Zero);
        }
    }
    
    [Guid("d6105f8b-3e5f-451f-8055-b66e26b38fcb")]
    public class UniqueSets : _UniqueSetsClass {
        static UniqueSets() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(UniqueSets), System.IntPtr.Zero);
        }
    }
    
    [Guid("4d7ef427-ca96-47ab-8c0c-fde243d43dff")]
    public class LoadVariationSubOptions : _LoadVariationSubOptionsClass {
        /// <summary>
        /// The ObjectCreationDelegate built here wraps this class's own private callback. The
        /// runtime keeps the registration for LoadVariationSubOptions alone, and subclasses or
        /// sibling classes do not share it.
        /// </summary>
        static LoadVariationSubOptions() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationSubOptions), System.IntPtr.Zero);
        }
    }
    
    [Guid("f36644f2-dcb8-44ff-a00d-68e17e1b595e")]
    public class LoadVariationOption : _LoadVariationOptionClass {
        static LoadVariationOption() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Tracing new LoadVariationOption(): on first use only, the static constructor
            // registers this method. The runtime then calls it with an outer pointer,
            // AnsCoCreateInstance(typeof(LoadVariationOption), IntPtr.Zero) yields the native
            // object, and the _LoadVariationOptionClass base uses that object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationOption), System.IntPtr.Zero);
        }
    }
    
    [Guid("f64c20b0-b6a7-482d-ac42-16224b822df2")]
    public class LoadVariationSubOption : _LoadVariationSubOptionClass {
        static LoadVariationSubOption() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationSubOption), System.IntPtr.Zero);
        }
    }
    
    [Guid("ef028192-211d-4e1f-b365-e91cc871df1f")]
    public class LoadVariationOptions : _LoadVariationOptionsClass {
        static LoadVariationOptions() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationOptions), System.IntPtr.Zero);
        }
    }
    
    [Guid("a17f92ab-5ec3-438f-9f0c-7a9943147cd4")]
    public class LoadVariationVariableId : _LoadVariationVariableIdClass {
        static LoadVariationVariableId() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The typeof argument must match the enclosing LoadVariationVariableId. The similarly
            // named LoadVariationVariable, LoadVariationVariables and LoadVariationVariableEnums
            // each pass their own type in their own callbacks.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationVariableId), System.IntPtr.Zero);
        }
    }
    
    [Guid("8c3052c4-4b4e-4c48-8e0a-4b7697b3cb15")]
    public class LoadVariation : _LoadVariationClass {
        static LoadVariation() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariation), System.IntPtr.Zero);
        }
    }
    
    [Guid("0a0c071e-debc-4e96-9d1e-f0026994fc4e")]
    public class LoadVariations : _LoadVariationsClass {
        static LoadVariations() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The zero second argument is the outer pointer, so the LoadVariations native object
            // is created on its own rather than aggregated inside the managed wrapper.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariations), System.IntPtr.Zero);
        }
    }
    
    [Guid("72d994e3-1d4c-478c-96c5-c4314062cc0d")]
    public class LoadVariationEnums : _LoadVariationEnumsClass {
        static LoadVariationEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("4ef36af2-afd7-4423-a85d-4fc2798e14ff")]
    public class LoadVariationVariables : _LoadVariationVariablesClass {
        static LoadVariationVariables() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationVariables), System.IntPtr.Zero);
        }
    }
    
    [Guid("deefa486-5c9d-4871-9de6-33cbcea82dc3")]
    public class LoadVariationVariable : _LoadVariationVariableClass {
        static LoadVariationVariable() {
            // Static constructors run lazily, so this registration happens only when
            // LoadVariationVariable is first touched. Classes that are never used never register.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationVariable), System.IntPtr.Zero);
        }
    }
    
    [Guid("da225b40-0288-43f1-82da-f1583118d176")]
    public class LoadVariationVariableEnums : _LoadVariationVariableEnumsClass {
        static LoadVariationVariableEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LoadVariationVariableEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("734240c1-aca0-467b-8954-e5a9741688fd")]
    public class BeamSubOptions : _BeamSubOptionsClass {
        static BeamSubOptions() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The incoming aggr value is never read, so a change in what the runtime passes has no
            // effect on what this callback creates for BeamSubOptions.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamSubOptions), System.IntPtr.Zero);
        }
    }
    
    [Guid("a3376a66-1f61-4371-b76f-02647efa0cf1")]
    public class BeamOption : _BeamOptionClass {
        static BeamOption() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamOption), System.IntPtr.Zero);
        }
    }
    
    [Guid("abd3c80d-cb54-4523-be94-3a41f505c6b1")]
    public class BeamSubOption : _BeamSubOptionClass {
        static BeamSubOption() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamSubOption), System.IntPtr.Zero);
        }
    }
    
    [Guid("d5744251-e8a3-4dfc-9332-71a5f47c8623")]
    public class BeamOptions : _BeamOptionsClass {
        static BeamOptions() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamOptions), System.IntPtr.Zero);
        }
    }
    
    [Guid("9a8d417c-022a-43b5-90c0-8a454ddac8a3")]
    public class BeamSection : _BeamSectionClass {
        static BeamSection() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // BeamSection and BeamSections look alike but are distinct types with distinct GUIDs.
            // This callback creates only a BeamSection instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamSection), System.IntPtr.Zero);
        }
    }
    
    [Guid("7e5f4ee8-7188-4da0-96a8-b64f35286a04")]
    public class BeamEnums : _BeamEnumsClass {
        static BeamEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("7ce8ccb5-6d46-41e4-af69-d45a09b00310")]
    public class BeamSections : _BeamSectionsClass {
        static BeamSections() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamSections), System.IntPtr.Zero);
        }
    }


    [Guid("02a41983-c6e5-43d6-823a-d1a8466aca52")]
    public class BeamVariables : _BeamVariablesClass {
        static BeamVariables() {
            // Each static constructor here contains only the registration. Any other static setup
            // for BeamVariables added here would run before the first instance exists, alongside
            // the callback registration.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
    
    
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamVariables), System.IntPtr.Zero);
        }
    }
    
    [Guid("3931163d-5afe-4d9f-8a40-37346ef0ac4f")]
    public class BeamVariable : _BeamVariableClass {
        static BeamVariable() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
    
    
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamVariable), System.IntPtr.Zero);
        }
    }
    
    [Guid("6202efd2-bbf5-4a18-aa04-a2715d800a31")]
    public class BeamVariableEnums : _BeamVariableEnumsClass {
        static BeamVariableEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
    
    
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamVariableEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("de55fbd2-194a-4c99-9958-62e9f8e022f1")]
    public class BeamData : _BeamDataClass {
        static BeamData() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
    
    
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Tracing new BeamData(): this method receives the runtime's outer pointer, discards
            // it, and returns AnsCoCreateInstance(typeof(BeamData), IntPtr.Zero) as the native
            // object behind _BeamDataClass.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamData), System.IntPtr.Zero);
        }
    }
    
    [Guid("d5bc6e2c-f55d-4a23-8c8c-adbe20036f76")]
    public class BeamDataEnums : _BeamDataEnumsClass {
        static BeamDataEnums() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
    
    
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BeamDataEnums), System.IntPtr.Zero);
        }
    }
    
    [Guid("e593c713-7be9-4ab7-8ffc-cd3995953969")]
    public class Function : _FunctionClass {
        static Function() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The pointer returned for Function is whatever AnsCoCreateInstance produces. No check
            // is made here, so its result passes straight to the runtime.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Function), System.IntPtr.Zero);
        }
    }
    
    [Guid("5bb5a12d-e0ce-4d45-83f1-41ae5d15cd1c")]
    public class Domains : _DomainsClass {
        static Domains() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
    
    
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Domains), System.IntPtr.Zero);
        }
    }
    
    [Guid("eab97e69-4b97-4c2d-b239-118336da3fe3")]
    public class Domain : _DomainClass {
        static Domain() {
            // Domain registers its callback independently of Domains. Constructing either class
            // triggers only that class's own static constructor and callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
    
    
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // As in every class here, the enclosing type and a zero outer pointer are the only
            // inputs, so each Domain construction asks AnsCoCreateInstance for the same kind of
            // object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Domain), System.IntPtr.Zero);
        }
    }
}
