/*
 * Wraps COM coclasses as managed classes that each extend an unmanaged base class and take over
 * how that base object is made. In each class, the static constructor registers a private callback
 * with ExtensibleClassFactory. The runtime then calls that callback on every construction instead
 * of using its default creation of the base COM object. The callback passes its own type and
 * IntPtr.Zero to MiniCom.AnsCoCreateInstance and returns the resulting pointer as the instance's
 * unmanaged part.
 */
namespace Melmedex.Common.Interop.DSGUIState {
    using System.Security.Permissions;
using System.Runtime.InteropServices;
    
    
    #region Coclasses
    
    
    /// <summary>
    ///The class manages contect menu for the current tree view item</summary>
    [Guid("949ae7c1-d141-495d-9471-6b883c2b3c97")]
    public class DSContextMenu : _DSContextMenuClass {
        /// <summary>
        /// The runtime runs this once per type, before the first instance is built, so the callback
        /// is already in place for the very first construction. ExtensibleClassFactory requires the
        /// registration to be made from the static constructor.
        /// </summary>
        static DSContextMenu() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this on each construction of a DSContextMenu. aggr carries the outer
        /// object offered for aggregation but is not forwarded; IntPtr.Zero goes to the helper in
        /// its place.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSContextMenu),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages GUI State</summary>
    [Guid("89c9b220-d166-4f95-9fa0-3597700a6097")]
    public class DSGUIState : _DSGUIStateClass {
        /// <summary>
        /// If this registration throws, the runtime wraps the error in a
        /// TypeInitializationException, and DSGUIState stays unusable for the rest of the
        /// application domain.
        /// </summary>
        static DSGUIState() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The typeof argument must name this same class. A copy of this block for a new
            // coclass that kept DSGUIState here would hand the helper DSGUIState instead of the
            // new type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSGUIState),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages GUI for the Selection Layer</summary>
    [Guid("e0ab86ae-3817-4b0a-a047-252a880faff3")]
    public class DSSelectionLayer : _DSSelectionLayerClass {
        /// <summary>
        /// The private method is passed as a method group, which the compiler converts to the
        /// ObjectCreationDelegate type the registration API expects.
        /// </summary>
        static DSSelectionLayer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSSelectionLayer),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages GUI for the Database Layer</summary>
    [Guid("e1563d77-ad39-4e70-a5ab-f019658a4a8e")]
    public class DSDatabaseLayer : _DSDatabaseLayerClass {
        static DSDatabaseLayer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// Returns the helper's pointer unchanged. The runtime takes it as the IUnknown of the
        /// unmanaged object behind the new DSDatabaseLayer.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSDatabaseLayer),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///This class controls all the GraphicsLayer related features.
    /// TreeView properties as well as menu, tollbar and toolbox</summary>
    [Guid("34ffea23-c6dd-4db6-837e-a133c426a69e")]
    public class DSGraphicsLayer : _DSGraphicsLayerClass {
        static DSGraphicsLayer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSGraphicsLayer),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages GUI for the Geometry Layer</summary>
    [Guid("0c285e88-c9ab-442e-b62b-4b7ad3dde02b")]
    public class DSGeometryLayer : _DSGeometryLayerClass {
        static DSGeometryLayer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSGeometryLayer),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages GUI for the Mesh Layer</summary>
    [Guid("b6abaa77-3b9a-4577-8c8d-f3ea06d57d7b")]
    public class DSMeshLayer : _DSMeshLayerClass {
        /// <summary>
        /// The runtime guarantees a single run even if several threads construct the first
        /// DSMeshLayer at the same moment.
        /// </summary>
        static DSMeshLayer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSMeshLayer),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages GUI for the Environment Layer</summary>
    [Guid("2fb23cb1-ecef-4a04-ac79-ec999e332b89")]
    public class DSEnvironmentLayer : _DSEnvironmentLayerClass {
        static DSEnvironmentLayer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSEnvironmentLayer),System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    ///The class manages GUI for the AnswerSet Layer</summary>
    [Guid("6a58d606-fe04-4470-a009-fe50ccee73ae")]
    public class DSAnswerSetLayer : _DSAnswerSetLayerClass {
        /// <summary>
        /// Each class in this block registers its own callback in its own static constructor, and
        /// none relies on a sibling's registration.
        /// </summary>
        static DSAnswerSetLayer() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSGUIState.DSAnswerSetLayer),System.IntPtr.Zero);
        }
    }
    #endregion
}
