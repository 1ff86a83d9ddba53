/*
 * Gives each wrapper class a creation hook: its static constructor registers a callback with
 * ExtensibleClassFactory, so when the runtime needs the unmanaged object behind a new managed
 * instance, it calls the class's private delegate instead of its default COM activation. Every
 * delegate asks MiniCom.AnsCoCreateInstance for that object, passing the class's own type and a
 * zero outer pointer, and returns the raw pointer it gets back. The classes share no state. Each
 * one's identity is fixed by its Guid attribute, and its static constructor must run before the
 * first instance is created, which the runtime ensures.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsStdContainerWrapperCOM
{
    /// <summary>
    /// The fixed Guid is the identity COM sees for this class. The delegate below hands typeof of
    /// this same class to MiniCom, so attribute and type travel together. Copying a class without
    /// giving it a new Guid would leave two types with one identity.
    /// </summary>
    [Guid("9d094442-247e-42d7-a567-58b3b86abc4b")]
    public class AnsStdMultiMapUIntToWStringCOM : _AnsStdMultiMapUIntToWStringCOMClass {
        /// <summary>
        /// A static constructor runs once, before the first instance is made or any static member
        /// is used. That places the callback registration ahead of the first `new`; registering
        /// from an instance constructor would come after that first object is already built.
        /// </summary>
        static AnsStdMultiMapUIntToWStringCOM()
        {
            // ExtensibleClassFactory takes one callback per type, and the one-time static
            // constructor keeps this call from repeating. If it throws, the type fails to
            // initialize, and every later use of it throws TypeInitializationException.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this each time a managed instance of this class needs its unmanaged
        /// object, and the returned pointer becomes that object. aggr carries the outer object
        /// offered for aggregation.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // aggr is not forwarded. IntPtr.Zero goes in its place, so MiniCom gets no outer
            // object, and the managed type alone tells it what to build.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStdMultiMapUIntToWStringCOM), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsBoostWrapperCOM
{
    /// <summary>
    /// Follows the same creation pattern with its own Guid. For the pairing to hold, the Guid and
    /// the typeof in the delegate must both refer to this class.
    /// </summary>
    [Guid("2792acf5-35e0-495e-a922-5ee89d96a3ec")]
    public class AnsBoostUnMapUIntToUIntCOM : _AnsBoostUnMapUIntToUIntCOMClass {
        /// <summary>
        /// Registers before the type is first used, so even the first instance of this map wrapper
        /// is built through the callback below.
        /// </summary>
        static AnsBoostUnMapUIntToUIntCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Returns whatever pointer MiniCom produces for this type. As in every wrapper here, the
        /// incoming aggr is dropped in favor of IntPtr.Zero.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMapUIntToUIntCOM), System.IntPtr.Zero);
        }
    }

   /// <summary>
   /// A separate class with its own Guid rather than a shared generic one, so each map variant has
   /// a distinct COM identity.
   /// </summary>
   [Guid("30f2efef-dca0-46a5-a621-fcbe91112f53")]
    public class AnsBoostUnMapStringToUIntCOM : _AnsBoostUnMapStringToUIntCOMClass {
        static AnsBoostUnMapStringToUIntCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class. A copied line that still names a
            // sibling type would build the wrong object behind this wrapper.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMapStringToUIntCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Same pattern for the WString-keyed variant. Only the Guid and the type passed to MiniCom set
    /// it apart from its neighbours.
    /// </summary>
    [Guid("5b1f3a00-d46b-408d-84b0-dfbe735e3eef")]
    public class AnsBoostUnMapWStringToUIntCOM : _AnsBoostUnMapWStringToUIntCOMClass {
        static AnsBoostUnMapWStringToUIntCOM()
        {
            // Runs once for this type, so the registration can't collide with an earlier callback
            // for the same class.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMapWStringToUIntCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Wrapper whose Guid must stay unique among the classes here; two classes sharing one would
    /// make their COM identities ambiguous.
    /// </summary>
    [Guid("c0b9d7c0-0dff-4c03-90ad-3be84ace64ea")]
    public class AnsBoostUnMapUIntToStringCOM : _AnsBoostUnMapUIntToStringCOMClass {
        static AnsBoostUnMapUIntToStringCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The returned pointer is handed straight back to the runtime, with no check here for
            // IntPtr.Zero or other failure results from MiniCom.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMapUIntToStringCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Same pattern for the WString-valued map variant, registered independently of the
    /// String-valued one above.
    /// </summary>
    [Guid("fbb5364b-0fd8-44ee-beda-c64b4d97f1ba")]
    public class AnsBoostUnMapUIntToWStringCOM : _AnsBoostUnMapUIntToWStringCOMClass {
        static AnsBoostUnMapUIntToWStringCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Builds the unmanaged object from this class's type. The aggr the runtime supplies is
            // not consulted.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMapUIntToWStringCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// First of the multimap wrappers. Creation works exactly as for the map wrappers, under a Guid
    /// of its own.
    /// </summary>
    [Guid("da9bae36-6bda-415a-98ad-6f7b5b64bc22")]
    public class AnsBoostUnMultiMapUIntToUIntCOM : _AnsBoostUnMultiMapUIntToUIntCOMClass {
        static AnsBoostUnMultiMapUIntToUIntCOM()
        {
            // The registration is per class: the callback of a sibling type never serves instances
            // of this one, even though every delegate has the same body.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMultiMapUIntToUIntCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Multimap wrapper for String keys, created through its own callback and Guid.
    /// </summary>
    [Guid("a331de6f-e4e5-4077-a35d-c914a0dc88b1")]
    public class AnsBoostUnMultiMapStringToUIntCOM : _AnsBoostUnMultiMapStringToUIntCOMClass {
        static AnsBoostUnMultiMapStringToUIntCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes its own type and a zero outer pointer. Nothing else reaches MiniCom, so any
            // setup the object needs must happen after creation.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMultiMapStringToUIntCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Multimap wrapper for WString keys, with the same registration and creation steps as its
    /// neighbours.
    /// </summary>
    [Guid("2ad5aade-7b52-4466-9f4f-cad9846c5b46")]
    public class AnsBoostUnMultiMapWStringToUIntCOM : _AnsBoostUnMultiMapWStringToUIntCOMClass {
        static AnsBoostUnMultiMapWStringToUIntCOM()
        {
            // Must stay in the static constructor. Moving it elsewhere would allow an instance to
            // be created before the callback exists.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMultiMapWStringToUIntCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Multimap wrapper with String values. Its distinct Guid separates it from the map wrapper of
    /// the same key and value types.
    /// </summary>
    [Guid("9a01cacd-ce3d-434b-9b1d-84039266e0e8")]
    public class AnsBoostUnMultiMapUIntToStringCOM : _AnsBoostUnMultiMapUIntToStringCOMClass {
        static AnsBoostUnMultiMapUIntToStringCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The enclosing type is the only argument that varies, and that is what selects which
            // object comes back.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMultiMapUIntToStringCOM), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Last of the container wrappers in this namespace, following the identical creation pattern.
    /// </summary>
    [Guid("d1b17734-7ba5-408a-946c-c3ed2fd9111b")]
    public class AnsBoostUnMultiMapUIntToWStringCOM : _AnsBoostUnMultiMapUIntToWStringCOMClass {
        static AnsBoostUnMultiMapUIntToWStringCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the raw pointer unchanged; neither interface nor reference count is touched
            // here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoostUnMultiMapUIntToWStringCOM), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AGGfx
{
    /// <summary>
    /// Graphics-namespace wrapper created through the same callback mechanism as the container
    /// wrappers.
    /// </summary>
    [Guid("44454b2d-ab70-4d21-b317-29f193c58fb2")]
    public class AGGfxService : _AGGfxServiceClass {
        static AGGfxService()
        {
            // Puts this class's delegate in place once, before any code creates an instance of it.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Every instance this wrapper creates is backed by an object from MiniCom, built for
            // this type and with no outer object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AGGfxService), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// A second graphics wrapper with its own Guid, registered apart from the one above.
    /// </summary>
    [Guid("b152d950-7195-436e-ba3f-9107c1a9067a")]
    public class AGRedrawTracker : _AGRedrawTrackerClass {
        static AGRedrawTracker()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof must name this class and not the neighbouring graphics wrapper, or the
            // wrong object would stand behind it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AGRedrawTracker), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.WBUtils
{
#pragma warning disable 1591

    /// <summary>
    /// Opens the WBUtils wrappers. Each follows the same pattern: a Guid, a static constructor that
    /// registers, and a delegate that creates.
    /// </summary>
    [Guid("1be73520-f35b-4fc4-a867-b9f34d28d9ed")]
    public class TableAccessor : _TableAccessorClass
    {
        static TableAccessor()
        {
            // Registers this class's callback. Each type in this namespace registers its own, and
            // none shares a delegate instance.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creates the object for this wrapper from its type; aggr goes unused.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TableAccessor), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Script-host wrapper whose creation runs through the registered callback instead of the
    /// default activation.
    /// </summary>
    [Guid("27cb8139-ed4d-432b-ba4f-92e9e8783315")]
    public class WBScriptHost : _WBScriptHostClass
    {
        static WBScriptHost()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The pointer MiniCom returns is the object every instance of this wrapper is built
            // over.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBScriptHost), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// String-table wrapper with its own Guid, which must stay distinct from the others in this
    /// namespace.
    /// </summary>
    [Guid("3f210698-9fed-4c18-bf4a-3f7088c0e165")]
    public class WBStringTable : _WBStringTableClass
    {
        static WBStringTable()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes this type so MiniCom can build the matching object; no outer pointer is
            // given.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBStringTable), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Same pattern for the unit assistant wrapper.
    /// </summary>
    [Guid("e1515e19-c7a2-4425-aeef-a9c63fb63f74")]
    public class WBUnitAssistant : _WBUnitAssistantClass
    {
        static WBUnitAssistant()
        {
            // The one-time static constructor ensures this registration happens before the first
            // instance and never repeats.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBUnitAssistant), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// The singular and plural unit-system wrappers are separate types with separate Guids and
    /// separate callbacks.
    /// </summary>
    [Guid("778afa51-0b3c-4c34-a29e-bff81d644024")]
    public class WBUnitSystem : _WBUnitSystemClass
    {
        static WBUnitSystem()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Builds the object for the singular wrapper; the plural one below names its own type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBUnitSystem), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Collection-style wrapper, registered the same way as its singular counterpart.
    /// </summary>
    [Guid("1a08ec57-9f5c-438a-913e-0d69fb2e3d58")]
    public class WBUnitSystems : _WBUnitSystemsClass
    {
        static WBUnitSystems()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The type must stay WBUnitSystems here. A singular type by mistake would give this
            // wrapper the wrong object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBUnitSystems), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unit-category wrapper following the shared creation pattern.
    /// </summary>
    [Guid("450ca429-45e7-4663-8599-5d53e5ba6c16")]
    public class WBUnitCategory : _WBUnitCategoryClass
    {
        static WBUnitCategory()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns MiniCom's result for this type without inspecting it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBUnitCategory), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Plural category wrapper with its own identity and callback.
    /// </summary>
    [Guid("e4d3bbe4-bb9b-4876-82c3-3a2a72657dda")]
    public class WBUnitCategories : _WBUnitCategoriesClass
    {
        static WBUnitCategories()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBUnitCategories), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Script wrapper, distinct from the script host above, with its own Guid and callback.
    /// </summary>
    [Guid("227aee43-45c8-431d-8894-471bdc97548a")]
    public class WBScript : _WBScriptClass
    {
        static WBScript()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creates the object for this type only, regardless of what other wrappers already
            // exist.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBScript), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Helper wrapper created the same way as its neighbours.
    /// </summary>
    [Guid("875d43fc-e05a-4484-8699-99ad695b51ae")]
    public class WBUtilsHelper : _WBUtilsHelperClass
    {
        static WBUtilsHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBUtilsHelper), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Control-panel wrapper whose first instance already relies on the callback from its static
    /// constructor.
    /// </summary>
    [Guid("f4f705c9-be75-4dcb-b395-66d5ef5b305a")]
    public class WBControlPanel : _WBControlPanelClass
    {
        static WBControlPanel()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBControlPanel), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Informer wrapper; it and the packet wrapper below register independently.
    /// </summary>
    [Guid("6a9d4660-59fd-4d64-b128-beca329f63c9")]
    public class WBInformer : _WBInformerClass
    {
        static WBInformer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBInformer), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Packet wrapper with its own Guid and creation delegate.
    /// </summary>
    [Guid("b3ace4c7-6357-4e2c-88f2-391181d8db4b")]
    public class WBInformerPacket : _WBInformerPacketClass
    {
        static WBInformerPacket()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The zero outer pointer means the created object is not aggregated into the managed
            // instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBInformerPacket), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// System-information wrapper, created through the same mechanism.
    /// </summary>
    [Guid("5b8e0494-aab6-4815-a65b-065cb842e6dd")]
    public class SystemInfo : _SystemInfoClass
    {
        static SystemInfo()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(SystemInfo), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// First of the preference wrappers: singular, plural, group, category and manager types, each
    /// with its own Guid.
    /// </summary>
    [Guid("59d65a38-687a-4762-bc3e-d6ebf5487ced")]
    public class WBPreference : _WBPreferenceClass
    {
        static WBPreference()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPreference), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Plural preferences wrapper, kept apart from the singular type by Guid and callback.
    /// </summary>
    [Guid("df67ca24-2971-49ad-86f6-8a18424f6be6")]
    public class WBPreferences : _WBPreferencesClass
    {
        static WBPreferences()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Must name WBPreferences, not WBPreference, to build the collection object and not a
            // single one.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPreferences), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Group wrapper in the preference family.
    /// </summary>
    [Guid("55f58a19-c2bf-4f57-ae83-154032db9dc4")]
    public class WBPreferencesGroup : _WBPreferencesGroupClass
    {
        static WBPreferencesGroup()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPreferencesGroup), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Plural group wrapper with its own registration.
    /// </summary>
    [Guid("e58d06ee-dda2-4ae4-a50f-ff52ca514470")]
    public class WBPreferencesGroups : _WBPreferencesGroupsClass
    {
        static WBPreferencesGroups()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPreferencesGroups), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Category wrapper in the preference family.
    /// </summary>
    [Guid("ded38f16-ed65-44dd-b9a2-db73f62c49aa")]
    public class WBPreferencesCategory : _WBPreferencesCategoryClass
    {
        static WBPreferencesCategory()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPreferencesCategory), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Plural category wrapper; the same rules on Guid uniqueness and matching typeof apply.
    /// </summary>
    [Guid("6bbaa2c9-b72c-40fc-94ff-95f585d65bd7")]
    public class WBPreferencesCategories : _WBPreferencesCategoriesClass
    {
        static WBPreferencesCategories()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPreferencesCategories), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Cache wrapper created through the registered callback like the rest.
    /// </summary>
    [Guid("65c1122f-33e9-443c-9a30-f3f1a8d49f10")]
    public class URLtoCache : _URLtoCacheClass
    {
        static URLtoCache()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(URLtoCache), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Preference-manager wrapper, registered separately from the preference data wrappers above.
    /// </summary>
    [Guid("fa47bcbf-7340-4dc5-8206-a5707d99c084")]
    public class WBPreferenceManager : _WBPreferenceManagerClass
    {
        static WBPreferenceManager()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPreferenceManager), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Locale wrapper following the shared pattern.
    /// </summary>
    [Guid("93c4e01e-1245-47e5-82df-c4ce6f73c1c5")]
    public class WBLocale : _WBLocaleClass
    {
        static WBLocale()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBLocale), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Helper and error wrappers with separate Guids, each creating its own object.
    /// </summary>
    [Guid("34b7fe4b-8122-494d-95ff-6a87c8c21dcb")]
    public class WBTryCatchHelper : _WBTryCatchHelperClass
    {
        static WBTryCatchHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBTryCatchHelper), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Error wrapper, created through its own callback.
    /// </summary>
    [Guid("933cf917-52c6-41f3-9756-24761d5cd2e5")]
    public class WBTryCatchError : _WBTryCatchErrorClass
    {
        static WBTryCatchError()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBTryCatchError), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Help-connection wrapper with the same registration and creation steps.
    /// </summary>
    [Guid("643e871c-8b5a-4995-9849-28d9dacb8775")]
    public class WBHelpSystemConnection : _WBHelpSystemConnectionClass
    {
        static WBHelpSystemConnection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBHelpSystemConnection), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Profile-file helper wrapper, registered once in its static constructor.
    /// </summary>
    [Guid("ce1f4356-61f1-47c1-a75b-f8cdeff5a6a2")]
    public class WBProfileFileHelper : _WBProfileFileHelperClass
    {
        static WBProfileFileHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBProfileFileHelper), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// File-organizer wrapper. It and the list and item wrappers below are independent types.
    /// </summary>
    [Guid("a29fe306-66b6-465e-8539-b199e74fa751")]
    public class WBFileOrganizer : _WBFileOrganizerClass
    {
        static WBFileOrganizer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBFileOrganizer), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// File-list wrapper with its own Guid and creation delegate.
    /// </summary>
    [Guid("9938d1b4-9a48-4e57-b49a-c0cc8863f473")]
    public class WBFileList : _WBFileListClass
    {
        static WBFileList()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBFileList), System.IntPtr.Zero);
        }
    }

    /// <summary>
    /// Last wrapper in this namespace, the file item, built over the object MiniCom returns for its
    /// type.
    /// </summary>
    [Guid("1f1884bd-4f0d-40a8-85ea-8004d8f4230c")]
    public class WBFileItem : _WBFileItemClass
    {
        static WBFileItem()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // As everywhere here, the type of the enclosing class and a zero outer pointer are the
            // only inputs to creation.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBFileItem), System.IntPtr.Zero);
        }
    }

#pragma warning restore 1591 // Missing XML comment for publicly visible type or member
}
