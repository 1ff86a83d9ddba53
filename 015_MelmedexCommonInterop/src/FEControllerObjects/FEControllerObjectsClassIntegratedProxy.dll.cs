/*
 * Eleven COM classes get managed subclasses whose unmanaged object comes from
 * MiniCom.AnsCoCreateInstance rather than from default COM activation. Each class has a Guid
 * attribute, a static constructor that registers a creation callback with ExtensibleClassFactory,
 * and that private callback. When the class is constructed, the runtime calls the callback to get
 * the native object behind the imported base class. Every callback ignores the aggregation pointer
 * it receives and requests an instance of its own enclosing type with a zero outer pointer.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// The Guid attribute sets the value Type.GUID reports for FENode. Each class here carries its
    /// own distinct value, so editing one changes the identity that COM-side code sees for that
    /// class.
    /// </summary>
    [Guid("26d65018-2c97-47fe-8129-7fa2136632b4")]
    public class FENode : _FENodeClass {
        /// <summary>
        /// The runtime runs a static constructor once per type, before the first instance is
        /// created, so the callback is in place before any FENode construction asks for its native
        /// part. If this constructor threw, later uses of the type would fail with
        /// TypeInitializationException.
        /// </summary>
        static FENode() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        /// <summary>
        /// The runtime calls this on each construction, not once. Three FENode objects mean one
        /// static constructor run and three calls here. The aggr argument is the outer object
        /// offered for aggregation, and it is not used.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The returned pointer becomes the native object behind the _FENodeClass base. The
            // outer pointer is passed as zero, so no aggregation is requested.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FENode), System.IntPtr.Zero);
        }
    }
    
    [Guid("3d19a0d9-28fd-4dc8-aa32-2d22b15e8dbd")]
    public class FEElement : _FEElementClass {
        static FEElement() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEElement), System.IntPtr.Zero);
        }
    }
    
    [Guid("1b28d4f1-14c4-4ee5-af92-b50f232c387b")]
    public class FEElementEnumeratorOnFEModel : _FEElementEnumeratorOnFEModelClass {
        static FEElementEnumeratorOnFEModel() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEElementEnumeratorOnFEModel), System.IntPtr.Zero);
        }
    }
    
    [Guid("ce8cb987-eab4-4e10-9bb9-0c1e2f330cda")]
    public class FEElementEnumeratorOnFEComponent : _FEElementEnumeratorOnFEComponentClass {
        static FEElementEnumeratorOnFEComponent() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The type passed must be the enclosing class itself, a pairing every callback here
            // keeps. Passing another type would give FEElementEnumeratorOnFEComponent objects the
            // native part of that other class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEElementEnumeratorOnFEComponent), System.IntPtr.Zero);
        }
    }
    
    [Guid("f3089ba8-2853-416a-b7aa-73a1c1459229")]
    public class FENodeCollection : _FENodeCollectionClass {
        static FENodeCollection() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FENodeCollection), System.IntPtr.Zero);
        }
    }
    
    [Guid("7cdcdd9a-d07d-4366-9cd6-605477d77d77")]
    public class FELocation3D : _FELocation3DClass {
        static FELocation3D() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FELocation3D), System.IntPtr.Zero);
        }
    }
    
    [Guid("0fbef7f1-6514-4606-892d-2edcaafe46d3")]
    public class FEGeneralData : _FEGeneralDataClass {
        static FEGeneralData() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEGeneralData), System.IntPtr.Zero);
        }
    }
    
    [Guid("95b9beb7-4c20-4897-b976-47cb09b0972c")]
    public class FEDocument : _FEDocumentClass {
        static FEDocument() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEDocument), System.IntPtr.Zero);
        }
    }
    
    [Guid("5e1ebf5e-ca93-4b14-b4a3-92bd73672afd")]
    public class FEModel : _FEModelClass {
        static FEModel() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEModel), System.IntPtr.Zero);
        }
    }
    
    [Guid("d74391a6-9627-4be0-b3e2-3c4bec4e51b7")]
    public class FEUtils : _FEUtilsClass {
        static FEUtils() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEUtils), System.IntPtr.Zero);
        }
    }
    
    [Guid("bb68e2dc-c672-47ae-8c2e-25b11844c41b")]
    public class FEElementAttributes : _FEElementAttributesClass {
        static FEElementAttributes() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }


        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Tracing new FEElementAttributes(): the static constructor registers this method, the
            // runtime calls it with its outer pointer, and the call below returns the native
            // object used by the _FEElementAttributesClass base.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEElementAttributes), System.IntPtr.Zero);
        }
    }
}
