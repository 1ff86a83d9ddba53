/*
 * Routes the creation of thirty managed wrapper classes through MiniCom.AnsCoCreateInstance. Every
 * class repeats one pattern: a GuidAttribute with its own GUID, a static constructor that
 * registers a private callback with ExtensibleClassFactory, and a public constructor with no body.
 * When code calls new on one of them, the runtime first runs the static constructor if it has not
 * yet run. It then calls the registered callback to get the unmanaged object and uses the returned
 * pointer for the new instance. Many classes come paired with a matching Coll class, but the pairs
 * share no state and each registers and creates on its own.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
   /// <summary>
   /// The attribute sets the GUID of WBConfigurationMgr alone, not of its base class. The runtime
   /// reports it through Type.GUID.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("a436a9af-15ae-4669-8055-d066cf7474bb")]
   public class WBConfigurationMgr : _WBConfigurationMgrClass
   {
      static WBConfigurationMgr()
      {
         // If this static constructor throws, for instance because the registration is refused,
         // the type stays unusable for the life of the application domain. Every later use then
         // raises TypeInitializationException.
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBConfigurationMgr.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // Passing typeof(WBConfigurationMgr) keeps the callback tied to this class. The runtime
         // takes the returned IntPtr as the IUnknown of the unmanaged object.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfigurationMgr), System.IntPtr.Zero);
      }

      public WBConfigurationMgr()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("a77fdd62-3b07-4a5a-824f-1a292b1fcddb")]
   public class WBConfiguration : _WBConfigurationClass
   {
      /// <summary>
      /// The runtime runs this once for WBConfiguration, on the first new or the first static
      /// member access, so registration is in place before any instance needs its unmanaged object.
      /// </summary>
      static WBConfiguration()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBConfiguration.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfiguration), System.IntPtr.Zero);
      }

      /// <summary>
      /// The constructor is public and parameterless so a WBConfiguration can be made with new or
      /// Activator.CreateInstance. Its body is empty because the callback does the creating.
      /// </summary>
      public WBConfiguration()
      {
      }
   }
   /// <summary>
   /// WBConfigurationComponent and WBConfigurationComponentColl are separate types with separate
   /// GUIDs and callbacks, and creating one never registers or runs the other's.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("17ec9a4a-3705-4f51-9969-88775457a104")]
   public class WBConfigurationComponent : _WBConfigurationComponentClass
   {
      static WBConfigurationComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBConfigurationComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // The callback is private and static, so the runtime reaches it only through the delegate
         // built in the static constructor, and no other managed code calls it.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfigurationComponent), System.IntPtr.Zero);
      }

      public WBConfigurationComponent()
      {
      }
   }
   /// <summary>
   /// WBConfigurationColl has a GUID distinct from WBConfiguration's. Giving both the same one
   /// would make the two types indistinguishable to anything that looks them up by GUID.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("97e35628-f423-4b3a-a545-1c7f35ca12c6")]
   public class WBConfigurationColl : _WBConfigurationCollClass
   {
      static WBConfigurationColl()
      {
         // The static constructor does nothing else, so this registration is the only type-wide
         // setup for WBConfigurationColl.
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBConfigurationColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // The pointer from AnsCoCreateInstance is returned as is, with nothing done to it in
         // between.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfigurationColl), System.IntPtr.Zero);
      }

      public WBConfigurationColl()
      {
      }
   }
   /// <summary>
   /// WBConfigurationComponentColl follows the naming of the other Coll types but, in this code,
   /// shares no state with WBConfigurationComponent.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("4e35a763-2aa0-41f5-9960-b7574574322a")]
   public class WBConfigurationComponentColl : _WBConfigurationComponentCollClass
   {
      static WBConfigurationComponentColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBConfigurationComponentColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // Changing typeof here to another class would still compile, so any edit must keep it
         // equal to WBConfigurationComponentColl.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfigurationComponentColl), System.IntPtr.Zero);
      }

      public WBConfigurationComponentColl()
      {
      }
   }
   /// <summary>
   /// WBCMParameter declares no members beyond its creation hook, and any other members come from
   /// _WBCMParameterClass.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("7a0a28a4-36eb-4ee9-8c73-80b51b164103")]
   public class WBCMParameter : _WBCMParameterClass
   {
      static WBCMParameter()
      {
         // ObjectCreationDelegate takes the aggregating IUnknown and returns the new unmanaged
         // IUnknown, which matches this callback's IntPtr-to-IntPtr signature.
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBCMParameter.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBCMParameter), System.IntPtr.Zero);
      }

      public WBCMParameter()
      {
      }
   }
   /// <summary>
   /// WBCMParameterColl carries its own GUID and hook, and this code links it to WBCMParameter only
   /// through the shared name.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("273ce6f3-1b8f-471f-add1-a06851314c86")]
   public class WBCMParameterColl : _WBCMParameterCollClass
   {
      static WBCMParameterColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBCMParameterColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBCMParameterColl), System.IntPtr.Zero);
      }

      /// <summary>
      /// Constructing a WBCMParameterColl triggers its static constructor first if this is the
      /// type's first use.
      /// </summary>
      public WBCMParameterColl()
      {
      }
   }
   /// <summary>
   /// CMAttribute and CMAttributeColl follow the same pairing of a single-object wrapper and a
   /// collection wrapper seen for the WB types, each with its own GUID.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("5e72afc7-d59a-496e-b8f2-537976fe6988")]
   public class CMAttribute : _CMAttributeClass
   {
      static CMAttribute()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                CMAttribute.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // Nothing is cached between calls, so each new CMAttribute makes the runtime call this
         // callback again, which calls AnsCoCreateInstance again.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMAttribute), System.IntPtr.Zero);
      }

      public CMAttribute()
      {
      }
   }
   /// <summary>
   /// CMAttributeColl's GUID tells it apart from CMAttribute, even though the two wrappers are
   /// built the same way.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("ea830ea6-6d41-4c98-865b-6c64985ffe44")]
   public class CMAttributeColl : _CMAttributeCollClass
   {
      static CMAttributeColl()
      {
         // Tying the registration to type initialization means no path that creates a
         // CMAttributeColl can skip it.
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                CMAttributeColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMAttributeColl), System.IntPtr.Zero);
      }

      public CMAttributeColl()
      {
      }
   }
   /// <summary>
   /// CMPlane declares no fields, so any state it has lives in the unmanaged object returned by the
   /// callback or in its base.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("6b4f1455-2cd8-48bb-82aa-944f3b2165d2")]
   public class CMPlane : _CMPlaneClass
   {
      static CMPlane()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                CMPlane.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // typeof(CMPlane) yields the same Type object on every call, so the arguments to
         // AnsCoCreateInstance never vary between instances.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMPlane), System.IntPtr.Zero);
      }

      public CMPlane()
      {
      }
   }
   /// <summary>
   /// CMPlaneColl repeats the hook for the collection type, and editing CMPlane's hook has no
   /// effect here.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("d2362998-f8b4-4999-bbcc-81dbac702ae3")]
   public class CMPlaneColl : _CMPlaneCollClass
   {
      static CMPlaneColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                CMPlaneColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMPlaneColl), System.IntPtr.Zero);
      }

      /// <summary>
      /// Nothing needs undoing if construction fails, since this constructor allocates nothing.
      /// </summary>
      public CMPlaneColl()
      {
      }
   }
   /// <summary>
   /// CMSelectionSet and CMSelectionSetColl are independent wrappers that the shown code relates
   /// only by name.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("1798fd42-9411-4619-8b75-e40d2291cbe7")]
   public class CMSelectionSet : _CMSelectionSetClass
   {
      static CMSelectionSet()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                CMSelectionSet.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMSelectionSet), System.IntPtr.Zero);
      }

      public CMSelectionSet()
      {
      }
   }
   /// <summary>
   /// CMSelectionSetColl's hook works the same way as CMSelectionSet's but registers under its own
   /// type.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("58521edb-3276-4678-832f-dd74b7faac4b")]
   public class CMSelectionSetColl : _CMSelectionSetCollClass
   {
      static CMSelectionSetColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                CMSelectionSetColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMSelectionSetColl), System.IntPtr.Zero);
      }

      public CMSelectionSetColl()
      {
      }
   }
   /// <summary>
   /// CMMeshImport has no collection counterpart in this file and stands alone with its own GUID
   /// and hook.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("99759ba2-0f8c-4d13-97c4-14f0532b9070")]
   public class CMMeshImport : _CMMeshImportClass
   {
      static CMMeshImport()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                CMMeshImport.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // The runtime needs an IUnknown pointer here, and this method passes on what
         // AnsCoCreateInstance gives without inspecting it.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMMeshImport), System.IntPtr.Zero);
      }

      public CMMeshImport()
      {
      }
   }
   /// <summary>
   /// RegionCatalogData is another standalone wrapper with no Coll partner in this file.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("9c2ce2f1-7450-46b2-b6ee-6b90ee71b025")]
   public class RegionCatalogData : _RegionCatalogDataClass
   {
      static RegionCatalogData()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                RegionCatalogData.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(RegionCatalogData), System.IntPtr.Zero);
      }

      public RegionCatalogData()
      {
      }
   }
   /// <summary>
   /// A new wrapper added to this file would need all three parts to be created the same way: a
   /// GUID, the static registration, and a callback that names its own type.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("e07b5136-3fdb-4e81-b6aa-ded40e450948")]
   public class WBMeshManager : _WBMeshManagerClass
   {
      static WBMeshManager()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBMeshManager.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBMeshManager), System.IntPtr.Zero);
      }

      public WBMeshManager()
      {
      }
   }
   /// <summary>
   /// WBConfigureControlMgr is a separate type from WBConfigurationMgr despite the similar name,
   /// with its own GUID and callback.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("4eae30a7-267d-4afe-9970-b200953c9cc6")]
   public class WBConfigureControlMgr : _WBConfigureControlMgrClass
   {
      static WBConfigureControlMgr()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBConfigureControlMgr.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfigureControlMgr), System.IntPtr.Zero);
      }

      public WBConfigureControlMgr()
      {
      }
   }
   /// <summary>
   /// The suppress, move-rotate, scale and copy wrappers below each come with a matching Coll
   /// class, and every one of them registers its own callback.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("dfb40950-704f-40c4-9921-71dd6b062294")]
   public class WBSuppressComponent : _WBSuppressComponentClass
   {
      static WBSuppressComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBSuppressComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBSuppressComponent), System.IntPtr.Zero);
      }

      public WBSuppressComponent()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("b4b8bb5f-9e65-46ee-840d-fd620c11c254")]
   public class WBSuppressComponentColl : _WBSuppressComponentCollClass
   {
      static WBSuppressComponentColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBSuppressComponentColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBSuppressComponentColl), System.IntPtr.Zero);
      }

      public WBSuppressComponentColl()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("c6cbca73-cd5c-4efa-9363-c1a65e172b89")]
   public class WBMoveRotateComponent : _WBMoveRotateComponentClass
   {
      static WBMoveRotateComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBMoveRotateComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBMoveRotateComponent), System.IntPtr.Zero);
      }

      public WBMoveRotateComponent()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("135c9d1f-5a94-4581-a12f-4abfc578d118")]
   public class WBMoveRotateComponentColl : _WBMoveRotateComponentCollClass
   {
      static WBMoveRotateComponentColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBMoveRotateComponentColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBMoveRotateComponentColl), System.IntPtr.Zero);
      }

      public WBMoveRotateComponentColl()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("b2aa9731-6c28-4bbb-9690-a67d7b070696")]
   public class WBScaleComponent : _WBScaleComponentClass
   {
      static WBScaleComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBScaleComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBScaleComponent), System.IntPtr.Zero);
      }

      public WBScaleComponent()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("429ffeab-62a1-414f-8630-2e9fec7b99e8")]
   public class WBScaleComponentColl : _WBScaleComponentCollClass
   {
      static WBScaleComponentColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBScaleComponentColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBScaleComponentColl), System.IntPtr.Zero);
      }

      public WBScaleComponentColl()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("bcb15b34-9645-4ce2-8806-90da5d350051")]
   public class WBCopyComponent : _WBCopyComponentClass
   {
      static WBCopyComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBCopyComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBCopyComponent), System.IntPtr.Zero);
      }

      public WBCopyComponent()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("f44dc5ae-6377-4015-a3a4-aabf21d39a68")]
   public class WBCopyComponentColl : _WBCopyComponentCollClass
   {
      static WBCopyComponentColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBCopyComponentColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBCopyComponentColl), System.IntPtr.Zero);
      }

      public WBCopyComponentColl()
      {
      }
   }
   /// <summary>
   /// Three pattern wrappers follow, and a single WBPatternComponentColl comes after them instead
   /// of one Coll per pattern. The shown code does not link these types.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("f9d9132e-a70e-4be9-882a-10689748c209")]
   public class WBLinearPatternComponent : _WBLinearPatternComponentClass
   {
      static WBLinearPatternComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBLinearPatternComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBLinearPatternComponent), System.IntPtr.Zero);
      }

      public WBLinearPatternComponent()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("3322b1db-3e46-4324-b8b8-c34b2d81eec8")]
   public class WBRectangularPatternComponent : _WBRectangularPatternComponentClass
   {
      static WBRectangularPatternComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBRectangularPatternComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBRectangularPatternComponent), System.IntPtr.Zero);
      }

      public WBRectangularPatternComponent()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("b439bbe7-4bf1-4719-975d-e6853be09cc2")]
   public class WBCircularPatternComponent : _WBCircularPatternComponentClass
   {
      static WBCircularPatternComponent()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBCircularPatternComponent.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBCircularPatternComponent), System.IntPtr.Zero);
      }

      public WBCircularPatternComponent()
      {
      }
   }
   /// <summary>
   /// WBPatternComponentColl registers and creates independently of the three pattern wrappers
   /// above.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("2f0952d3-9c59-4746-b185-f6fe682d2004")]
   public class WBPatternComponentColl : _WBPatternComponentCollClass
   {
      static WBPatternComponentColl()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBPatternComponentColl.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBPatternComponentColl), System.IntPtr.Zero);
      }

      public WBPatternComponentColl()
      {
      }
   }
   /// <summary>
   /// PersistenceMgr uses the same hook and, like the others, declares no state of its own.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("09a38484-3471-4bd3-9804-b0b0e9284239")]
   public class PersistenceMgr : _PersistenceMgrClass
   {
      static PersistenceMgr()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                PersistenceMgr.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PersistenceMgr), System.IntPtr.Zero);
      }

      public PersistenceMgr()
      {
      }
   }
}
