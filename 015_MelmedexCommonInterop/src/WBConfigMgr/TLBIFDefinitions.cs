/*
 * Gives each COM coclass here a managed class that extends its unmanaged base and controls how
 * that base object is created. Before a class is first used, its static constructor hands
 * ExtensibleClassFactory a private callback. On each later construction, the runtime calls that
 * callback, which passes the class's own type and a zero pointer to MiniCom.AnsCoCreateInstance
 * and returns the result as the instance's unmanaged part. The classes share no fields. The only
 * ordering the code needs, registration before first construction, is ensured by placing the call
 * in the static constructor.
 */
namespace Melmedex.Common.Interop.WBConfigMgr {
    using System.Security.Permissions;
using System.Runtime.InteropServices;
    
    
    #region Coclasses
    
    
    /// <summary>
    ///The class contains a set of <see cref="WBConfiguration" /> objects</summary>
    [Guid("97e35628-f423-4b3a-a545-1c7f35ca12c6")]
    public class WBConfigurationColl : _WBConfigurationCollClass {
        /// <summary>
        /// This runs at most once, on first use of WBConfigurationColl, so by the time its first
        /// instance is constructed the runtime already holds the callback below.
        /// </summary>
        static WBConfigurationColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// aggr is the outer pointer the runtime supplies for aggregation. It is ignored here and
        /// the helper always receives IntPtr.Zero, so the call does not vary with the instance
        /// being built.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBConfigurationColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains a WBConfigurationComponentObject object</summary>
    [Guid("4e35a763-2aa0-41f5-9960-b7574574322a")]
    public class WBConfigurationComponentColl : _WBConfigurationComponentCollClass {
        static WBConfigurationComponentColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// Passes typeof(WBConfigurationComponentColl), the class being constructed, not its base
        /// _WBConfigurationComponentCollClass. The helper is given the managed type itself.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBConfigurationComponentColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains WorkbenchConfigurationManager parameter</summary>
    [Guid("7a0a28a4-36eb-4ee9-8c73-80b51b164103")]
    public class WBCMParameter : _WBCMParameterClass {
        /// <summary>
        /// Without this registration, constructing a WBCMParameter would use the runtime's default
        /// creation of the unmanaged base object and would not go through the MiniCom helper.
        /// </summary>
        static WBCMParameter() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBCMParameter),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains Workbench configuration manager parameter objects</summary>
    [Guid("273ce6f3-1b8f-471f-add1-a06851314c86")]
    public class WBCMParameterColl : _WBCMParameterCollClass {
        /// <summary>
        /// An exception here becomes a TypeInitializationException, and every later attempt to
        /// construct WBCMParameterColl or touch its static members fails the same way.
        /// </summary>
        static WBCMParameterColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// Keeps the exact shape ExtensibleClassFactory expects, one IntPtr in and one IntPtr out,
        /// so the method group converts to ObjectCreationDelegate without a wrapper.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBCMParameterColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains attribute object</summary>
    [Guid("5e72afc7-d59a-496e-b8f2-537976fe6988")]
    public class CMAttribute : _CMAttributeClass {
        /// <summary>
        /// ExtensibleClassFactory requires this call to come from the class's static constructor,
        /// so it cannot be moved into an instance constructor or a shared helper method.
        /// </summary>
        static CMAttribute() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// Invoked once per CMAttribute construction, not once per type: two new CMAttribute
        /// objects mean two calls into AnsCoCreateInstance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.CMAttribute),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains attributes</summary>
    [Guid("ea830ea6-6d41-4c98-865b-6c64985ffe44")]
    public class CMAttributeColl : _CMAttributeCollClass {
        static CMAttributeColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// CMAttributeColl has the same body as CMAttribute, and only the Guid and this typeof
        /// differ. Follow that pattern when adding another coclass.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.CMAttributeColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains plane object</summary>
    [Guid("6b4f1455-2cd8-48bb-82aa-944f3b2165d2")]
    public class CMPlane : _CMPlaneClass {
        /// <summary>
        /// The Guid attribute on CMPlane sets the class's Type.GUID, which COM interop uses as its
        /// class identifier, so it must stay distinct from every sibling's.
        /// </summary>
        static CMPlane() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.CMPlane),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains plane objects</summary>
    [Guid("d2362998-f8b4-4999-bbcc-81dbac702ae3")]
    public class CMPlaneColl : _CMPlaneCollClass {
        static CMPlaneColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// If this typeof were left as CMPlane, for example after copying the block above, the
        /// helper would receive the item type whenever a CMPlaneColl is constructed.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.CMPlaneColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains selection set object</summary>
    [Guid("1798fd42-9411-4619-8b75-e40d2291cbe7")]
    public class CMSelectionSet : _CMSelectionSetClass {
        /// <summary>
        /// The runtime serializes static constructors, so concurrent first constructions of
        /// CMSelectionSet still register the callback exactly once.
        /// </summary>
        static CMSelectionSet() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.CMSelectionSet),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains selection set objects</summary>
    [Guid("58521edb-3276-4678-832f-dd74b7faac4b")]
    public class CMSelectionSetColl : _CMSelectionSetCollClass {
        static CMSelectionSetColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The helper's pointer goes back to the runtime as is, and the runtime uses it as the
        /// unmanaged object backing the new CMSelectionSetColl.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.CMSelectionSetColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class handles meshing parameters</summary>
    [Guid("99759ba2-0f8c-4d13-97c4-14f0532b9070")]
    public class CMMeshImport : _CMMeshImportClass {
        /// <summary>
        /// Static constructors are not inherited, so CMMeshImport needs this one even though its
        /// body matches every other class here.
        /// </summary>
        static CMMeshImport() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.CMMeshImport),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class handles catalog data</summary>
    [Guid("9c2ce2f1-7450-46b2-b6ee-6b90ee71b025")]
    public class RegionCatalogData : _RegionCatalogDataClass {
        static RegionCatalogData() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// Both arguments to the helper are fixed for this class, the RegionCatalogData type and a
        /// zero pointer, so every instance is requested the same way.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.RegionCatalogData),System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///The class handles meshing parameters</summary>
    [Guid("e07b5136-3fdb-4e81-b6aa-ded40e450948")]
    public class WBMeshManager : _WBMeshManagerClass {
        /// <summary>
        /// First use of WBMeshManager, whether a constructor call or static member access, triggers
        /// this registration before any other code in the type runs.
        /// </summary>
        static WBMeshManager() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBMeshManager),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class handles controls for configuration</summary>
    [Guid("4eae30a7-267d-4afe-9970-b200953c9cc6")]
    public class WBConfigureControlMgr : _WBConfigureControlMgrClass
    {
        static WBConfigureControlMgr()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Gives the helper typeof(WBConfigureControlMgr). The Guid above and this type are the
            // only per-class values in the block.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBConfigureControlMgr),System.IntPtr.Zero);
        }

    }
    
    /// <summary>
    ///The class contains suppress component object</summary>
    [Guid("dfb40950-704f-40c4-9921-71dd6b062294")]
    public class WBSuppressComponent : _WBSuppressComponentClass {
        /// <summary>
        /// WBSuppressComponent and WBSuppressComponentColl each register their own callback, and
        /// neither registration covers the other class.
        /// </summary>
        static WBSuppressComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The pointer produced for a WBSuppressComponent is returned to the runtime, which pairs
        /// it with the managed instance under construction.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBSuppressComponent),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains suppress objects</summary>
    [Guid("b4b8bb5f-9e65-46ee-840d-fd620c11c254")]
    public class WBSuppressComponentColl : _WBSuppressComponentCollClass {
        static WBSuppressComponentColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBSuppressComponentColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains move/rotate component object</summary>
    [Guid("c6cbca73-cd5c-4efa-9363-c1a65e172b89")]
    public class WBMoveRotateComponent : _WBMoveRotateComponentClass {
        /// <summary>
        /// The typeof expression in the callback does not by itself run this static constructor;
        /// only construction or static member access does.
        /// </summary>
        static WBMoveRotateComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBMoveRotateComponent),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains move/rotate objects</summary>
    [Guid("135c9d1f-5a94-4581-a12f-4abfc578d118")]
    public class WBMoveRotateComponentColl : _WBMoveRotateComponentCollClass {
        static WBMoveRotateComponentColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// A non-zero aggr would let the unmanaged object aggregate into the managed one. Because
        /// IntPtr.Zero is passed instead, no outer pointer reaches the helper.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBMoveRotateComponentColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains scale component object</summary>
    [Guid("b2aa9731-6c28-4bbb-9690-a67d7b070696")]
    public class WBScaleComponent : _WBScaleComponentClass {
        /// <summary>
        /// Static constructors take no parameters and cannot be called directly, so this
        /// registration cannot be repeated for WBScaleComponent.
        /// </summary>
        static WBScaleComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBScaleComponent),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains scale objects</summary>
    [Guid("429ffeab-62a1-414f-8630-2e9fec7b99e8")]
    public class WBScaleComponentColl : _WBScaleComponentCollClass {
        static WBScaleComponentColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// Example: new WBScaleComponentColl() first runs the static constructor if it has not yet
        /// run. The runtime then calls this method, which calls AnsCoCreateInstance with
        /// typeof(WBScaleComponentColl) and IntPtr.Zero.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBScaleComponentColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains copy component object</summary>
    [Guid("bcb15b34-9645-4ce2-8806-90da5d350051")]
    public class WBCopyComponent : _WBCopyComponentClass {
        static WBCopyComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBCopyComponent),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains copy objects</summary>
    [Guid("f44dc5ae-6377-4015-a3a4-aabf21d39a68")]
    public class WBCopyComponentColl : _WBCopyComponentCollClass {
        static WBCopyComponentColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// For WBCopyComponentColl the helper receives this type, not WBCopyComponent, so the item
        /// and collection classes are created independently.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBCopyComponentColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains linear pattern component object</summary>
    [Guid("f9d9132e-a70e-4be9-882a-10689748c209")]
    public class WBLinearPatternComponent : _WBLinearPatternComponentClass {
        /// <summary>
        /// The linear, rectangular and circular pattern classes each register separately, and
        /// nothing in this block links them to WBPatternComponentColl.
        /// </summary>
        static WBLinearPatternComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBLinearPatternComponent),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains rectangular pattern component object</summary>
    [Guid("3322b1db-3e46-4324-b8b8-c34b2d81eec8")]
    public class WBRectangularPatternComponent : _WBRectangularPatternComponentClass {
        static WBRectangularPatternComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// Being private keeps the callback out of the public surface. The registration above is
        /// the only place that hands it out, as a delegate.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBRectangularPatternComponent),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains circular pattern component object</summary>
    [Guid("b439bbe7-4bf1-4719-975d-e6853be09cc2")]
    public class WBCircularPatternComponent : _WBCircularPatternComponentClass {
        static WBCircularPatternComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBCircularPatternComponent),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class contains pattern objects</summary>
    [Guid("2f0952d3-9c59-4746-b185-f6fe682d2004")]
    public class WBPatternComponentColl : _WBPatternComponentCollClass {
        static WBPatternComponentColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBPatternComponentColl),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages service file and restore files</summary>
    [Guid("09a38484-3471-4bd3-9804-b0b0e9284239")]
    public class PersistenceMgr : _PersistenceMgrClass {
        /// <summary>
        /// Other than these two static members, everything PersistenceMgr exposes is inherited from
        /// _PersistenceMgrClass.
        /// </summary>
        static PersistenceMgr() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// typeof(PersistenceMgr) and IntPtr.Zero go to the helper, and its result becomes the
        /// unmanaged part of the new PersistenceMgr.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.PersistenceMgr),System.IntPtr.Zero);
        }
    }
    #endregion
}
