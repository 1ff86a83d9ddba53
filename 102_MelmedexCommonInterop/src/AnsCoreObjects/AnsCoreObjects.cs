/*
 * Managed wrappers that let .NET code create these COM-backed objects with new. Every class
 * extends a generated base, carries its own GUID, and in its static constructor registers a
 * creation callback with ExtensibleClassFactory. When the base constructor needs the unmanaged
 * object, the runtime calls that callback, which returns the pointer produced by
 * MiniCom.AnsCoCreateInstance for the concrete type. The runtime fixes the order: the static
 * constructor runs before the first instance is built, so the callback is always in place when
 * construction reaches it.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Gives AnsEnumerable a CLSID of its own, distinct from that of _AnsEnumerableClass; GUIDs
    /// must not repeat across the wrappers.
    /// </summary>
    [GuidAttribute("c191fe7d-9c79-480b-acb6-3d3aeb4a34e3")]
    public class AnsEnumerable : _AnsEnumerableClass {
        
        /// <summary>
        /// Runs once per type, before the first AnsEnumerable is created or any static member is
        /// touched; if the registration throws, later uses of the type fail with
        /// TypeInitializationException.
        /// </summary>
        static AnsEnumerable() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The runtime calls this in place of its default activation each time an AnsEnumerable is
        /// constructed, and uses the returned IntPtr as the object's IUnknown. aggr, the outer
        /// object's pointer, is not used; IntPtr.Zero goes to AnsCoCreateInstance instead.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEnumerable), IntPtr.Zero);
        }
        
        public AnsEnumerable() {
        }
    }
    
    [GuidAttribute("63f8c0d8-20a4-4be0-b223-ff068492e7b6")]
    public class AnsWorksheetColumnData : _AnsWorksheetColumnDataClass {
        
        static AnsWorksheetColumnData() {
            // A callback covers only the class that registers it, so each wrapper repeats this
            // call in its own static constructor.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetColumnData), IntPtr.Zero);
        }
        
        public AnsWorksheetColumnData() {
        }
    }
    
    [GuidAttribute("e753a4fd-2361-4cbf-bbb3-396cc36abd8e")]
    public class AnsWorksheetInitialData : _AnsWorksheetInitialDataClass {
        
        static AnsWorksheetInitialData() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The typeof argument has to name the enclosing class; a block copied unchanged into a
            // new wrapper would pass the other class's type to AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetInitialData), IntPtr.Zero);
        }
        
        /// <summary>
        /// Empty: the implicit base call reaches the registered callback, and nothing else runs
        /// here.
        /// </summary>
        public AnsWorksheetInitialData() {
        }
    }
    
    [GuidAttribute("f13b5ac6-5e48-40bd-8d81-59cc0ce922ad")]
    public class AnsWorksheetData : _AnsWorksheetDataClass {
        
        static AnsWorksheetData() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetData), IntPtr.Zero);
        }
        
        public AnsWorksheetData() {
        }
    }
    
    [GuidAttribute("d4b17056-452b-41d1-8480-2be9c4655ecc")]
    public class AnsWorksheetController : _AnsWorksheetControllerClass {
        
        static AnsWorksheetController() {
            // Without this registration the base constructor would activate the base COM class
            // through the runtime's default path.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetController), IntPtr.Zero);
        }
        
        public AnsWorksheetController() {
        }
    }
    
    [GuidAttribute("1b5933f9-220f-45d1-ae30-a3effcbdcf9d")]
    public class AnsSingletonManager : _AnsSingletonManagerClass {
        
        static AnsSingletonManager() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSingletonManager), IntPtr.Zero);
        }
        
        public AnsSingletonManager() {
        }
    }
    
    [GuidAttribute("dac08f85-fc90-4b30-8fea-1a25954c0901")]
    public class ProximityPair : _ProximityPairClass {
        
        /// <summary>
        /// The runtime runs this initializer a single time, even if several threads race to build
        /// the first ProximityPair.
        /// </summary>
        static ProximityPair() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityPair), IntPtr.Zero);
        }
        
        public ProximityPair() {
        }
    }
    
    [GuidAttribute("f02267a6-2315-4a19-8419-674ed9082df8")]
    public class ProximityPairColl : _ProximityPairCollClass {
        
        static ProximityPairColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Each new ProximityPairColl makes its own call here with the same type argument.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityPairColl), IntPtr.Zero);
        }
        
        public ProximityPairColl() {
        }
    }
    
    [GuidAttribute("32259259-ce6f-42a1-9a45-34f60fefe9bb")]
    public class ProximityDetectionSettings : _ProximityDetectionSettingsClass {
        
        static ProximityDetectionSettings() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityDetectionSettings), IntPtr.Zero);
        }
        
        public ProximityDetectionSettings() {
        }
    }
    
    [GuidAttribute("b0025f14-d164-42db-b01a-650a0e38b064")]
    public class DUMMYACO : _DUMMYACOClass {
        
        static DUMMYACO() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Same pattern for DUMMYACO; the pointer from AnsCoCreateInstance is handed back to
            // the runtime unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYACO), IntPtr.Zero);
        }
        
        public DUMMYACO() {
        }
    }
}
