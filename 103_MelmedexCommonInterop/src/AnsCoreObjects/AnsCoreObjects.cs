/*
 * Declares managed subclasses of COM interop classes so that constructing one from .NET gets its
 * unmanaged object from a custom factory instead of the default COM activation. Every class has
 * the same shape. A GuidAttribute gives the subclass its own identity. A static constructor
 * registers an object creation callback with ExtensibleClassFactory, and that callback asks
 * MiniCom.AnsCoCreateInstance for the unmanaged object, passing the subclass type and IntPtr.Zero.
 * The static constructor runs before the first instance is built, so the registration is in place
 * before any public constructor executes. The classes share no state with one another.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Each class in this namespace carries a different GUID. The GUID belongs to the managed
    /// subclass rather than to _AnsDelegateClass, so a copied class needs a fresh one.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("cd6b084b-8f00-4a57-823c-60f8238bcdd4")]
    public class AnsDelegate : _AnsDelegateClass {
        /// <summary>
        /// A static constructor runs once per type, before the first instance or static member is
        /// used. ExtensibleClassFactory expects the callback to be registered at that point, which
        /// is why the registration sits here and not in the instance constructor.
        /// </summary>
        static AnsDelegate() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this through the registered delegate, never user code, whenever an
        /// AnsDelegate is constructed. Its return value is the unmanaged object pointer the new
        /// managed instance will wrap.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsDelegate), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsDelegate managed class.
        ///</summary>
        public AnsDelegate() {
        }
    }
    
    /// <summary>
    /// Follows the AnsDelegate pattern. Only the GUID and the type handed to the factory differ
    /// from class to class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6450607f-024c-4595-83b0-4cbc9e2025d7")]
    public class AnsCoordinateSystem : _AnsCoordinateSystemClass {
        static AnsCoordinateSystem() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Passing typeof(AnsCoordinateSystem) instead of the base class tells the factory which
        /// subclass to build for. A copied class that kept another type here would have the factory
        /// build for that other type.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCoordinateSystem), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsCoordinateSystem managed class.
        ///</summary>
        public AnsCoordinateSystem() {
        }
    }
    
    /// <summary>
    /// The GUID, the static constructor and the callback below only work together when all three
    /// refer to AnsCoordinateSystemColl itself.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("cd281213-3eba-4a02-a252-6e21da0496a2")]
    public class AnsCoordinateSystemColl : _AnsCoordinateSystemCollClass {
        static AnsCoordinateSystemColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCoordinateSystemColl), IntPtr.Zero);
        }


        /// <summary>
        /// The body is empty because the registered callback supplies the unmanaged object during
        /// base construction. Any setup added here runs after that object already exists.
        /// </summary>
        public AnsCoordinateSystemColl() {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("9a040890-bf07-494c-8563-9f741ba4bd47")]
    public class AnsTransformableCoordinateSystem : _AnsTransformableCoordinateSystemClass {
        /// <summary>
        /// The delegate created here wraps a private static method. The callback therefore needs no
        /// instance and can run before any AnsTransformableCoordinateSystem exists.
        /// </summary>
        static AnsTransformableCoordinateSystem() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The result goes straight back to the runtime unchanged. No further work is done on
            // the pointer in this class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransformableCoordinateSystem), IntPtr.Zero);
        }


        public AnsTransformableCoordinateSystem() {
        }
    }
    
    /// <summary>
    /// Adds no members to _AnsXYZClass. Its only effect is to change how the unmanaged object
    /// behind each instance is obtained.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ef856322-88df-4db7-9458-5a6c5a177f2e")]
    public class AnsXYZ : _AnsXYZClass {
        static AnsXYZ() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The aggr argument is where the runtime hands over an outer unknown for aggregation. It
        /// is not read here; IntPtr.Zero is passed instead, so no outer object reaches
        /// AnsCoCreateInstance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsXYZ), IntPtr.Zero);
        }


        public AnsXYZ() {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("f57690cb-5f95-4689-b70f-55ffdb8e0821")]
    public class AnsUINTUINTPair : _AnsUINTUINTPairClass {
        /// <summary>
        /// Because a static constructor runs once per type, this registration happens at most once
        /// for AnsUINTUINTPair, however many instances are created.
        /// </summary>
        static AnsUINTUINTPair() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Private, so the only way in is through the delegate handed to
        /// RegisterObjectCreationCallback.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTUINTPair), IntPtr.Zero);
        }


        public AnsUINTUINTPair() {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("b868f6bb-83ea-449b-b39b-78bce51b1e7a")]
    public class AnsUINTUINTPairColl : _AnsUINTUINTPairCollClass {
        /// <summary>
        /// Registers the callback for AnsUINTUINTPairColl only. The pair class above keeps its own
        /// separate registration.
        /// </summary>
        static AnsUINTUINTPairColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Builds the object from the managed type alone. The GUID attribute on the class is not
        /// consulted by this code.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTUINTPairColl), IntPtr.Zero);
        }


        public AnsUINTUINTPairColl() {
        }
    }
    
    /// <summary>
    /// Everything callers use comes from _AnsBSTRVARIANTPairClass. This type only changes how the
    /// unmanaged object is created.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("714ff17b-6ecf-4074-85f3-527a28165c04")]
    public class AnsBSTRVARIANTPair : _AnsBSTRVARIANTPairClass {
        static AnsBSTRVARIANTPair() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBSTRVARIANTPair), IntPtr.Zero);
        }


        /// <summary>
        /// Calling new AnsBSTRVARIANTPair() runs the static constructor first if it has not yet
        /// run. The callback then builds the unmanaged object, and only after that does this empty
        /// body run.
        /// </summary>
        public AnsBSTRVARIANTPair() {
        }
    }
    
    /// <summary>
    /// Keeps the shared wrapper shape: a distinct GUID, a one-time callback registration and a
    /// factory call naming this same class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("d72dadb8-a653-49e9-b861-cfc753b3eb2e")]
    public class AnsBSTRVARIANTPairColl : _AnsBSTRVARIANTPairCollClass {
        static AnsBSTRVARIANTPairColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Renaming AnsBSTRVARIANTPairColl keeps this call pointing at the right type through
        /// typeof. Changing the GUID leaves this call untouched.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBSTRVARIANTPairColl), IntPtr.Zero);
        }


        public AnsBSTRVARIANTPairColl() {
        }
    }
    
    /// <summary>
    /// Wrapper for _AnsXYZCollClass. It is built the same way as AnsXYZ but registers its own
    /// callback and names its own type.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("e25d609f-a2b6-4ab0-b74a-46dcb444580f")]
    public class AnsXYZColl : _AnsXYZCollClass {
        static AnsXYZColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Both arguments are fixed except the type, so the object returned depends only on
            // AnsXYZColl, never on the caller or on aggr.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsXYZColl), IntPtr.Zero);
        }


        public AnsXYZColl() {
        }
    }
    
    /// <summary>
    /// No fields and no instance state. The static constructor's registration is the only thing
    /// this class sets up.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("15619ffb-3ff6-4dd7-ab6e-57106e972908")]
    public class AnsDoubleColl : _AnsDoubleCollClass {
        static AnsDoubleColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Runs once for every AnsDoubleColl constructed, not once per type like the
            // registration above it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsDoubleColl), IntPtr.Zero);
        }


        public AnsDoubleColl() {
        }
    }
    
    /// <summary>
    /// Same wrapper shape applied to _AnsBSTRCollClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3620636f-1c57-48e5-8cfe-66a35d4bc558")]
    public class AnsBSTRColl : _AnsBSTRCollClass {
        static AnsBSTRColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // If this type argument were changed to another wrapper, constructing an AnsBSTRColl
            // would hand the factory that other type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBSTRColl), IntPtr.Zero);
        }


        public AnsBSTRColl() {
        }
    }
    
    /// <summary>
    /// Wraps _AnsReferenceClass with the shared creation callback. The GUID gives the subclass an
    /// identity apart from its base.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("04a07993-933d-45cf-a367-4d4c3ccb859f")]
    public class AnsReference : _AnsReferenceClass {
        static AnsReference() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // aggr is dropped and IntPtr.Zero is passed in its place, as in every callback of this
            // namespace.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsReference), IntPtr.Zero);
        }


        public AnsReference() {
        }
    }
    
    /// <summary>
    /// The registration here is independent of AnsReference's. Each of the two classes must have
    /// its own static constructor to get the custom factory.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4e8a7e1b-7c9a-457a-b914-a99435b5ed7d")]
    public class AnsReferenceColl : _AnsReferenceCollClass {
        static AnsReferenceColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsReferenceColl), IntPtr.Zero);
        }


        /// <summary>
        /// Empty by design of the pattern: construction work lives in the callback, not here.
        /// </summary>
        public AnsReferenceColl() {
        }
    }
    
    /// <summary>
    /// Wrapper for _MimeLixressedStreamClass. Creation of its unmanaged object is routed through
    /// the same factory as the other classes.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1b4d73b7-d4ab-4d1a-ac4a-b305489aa2d0")]
    public class MimeLixressedStream : _MimeLixressedStreamClass {
        static MimeLixressedStream() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The pointer returned here is what the new MimeLixressedStream wraps. This method
            // itself keeps no reference to it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MimeLixressedStream), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of MimeLixressedStream managed class.
        ///</summary>
        public MimeLixressedStream() {
        }
    }
    
    /// <summary>
    /// Follows the same registration pattern as MimeLixressedStream, for _AnsZPackClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8b93cf26-bbd5-46d6-bcb3-3b8fa90deb7c")]
    public class AnsZPack : _AnsZPackClass {
        static AnsZPack() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Hands typeof(AnsZPack) to the factory, so the unmanaged object is chosen by this
            // class rather than by _AnsZPackClass.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsZPack), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsZPack managed class.
        ///</summary>
        public AnsZPack() {
        }
    }
    
    /// <summary>
    /// Counterpart wrapper to AnsZPack, with its own GUID and its own registration.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0eb4bd29-d264-46a6-8957-cf6fc1fbafcf")]
    public class AnsZUnpack : _AnsZUnpackClass {
        static AnsZUnpack() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Only the type differs from the AnsZPack callback. The zero pointer argument is the
            // same.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsZUnpack), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsZUnpack managed class.
        ///</summary>
        public AnsZUnpack() {
        }
    }
    
    /// <summary>
    /// No members beyond the pattern. Callers use what _AnsLegendStyleManagerClass provides.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0eae6701-1f2e-4aed-ad3e-a1b4c95b5349")]
    public class AnsLegendStyleManager : _AnsLegendStyleManagerClass {
        static AnsLegendStyleManager() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Called by the runtime during each AnsLegendStyleManager construction after the
            // static constructor has registered it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsLegendStyleManager), IntPtr.Zero);
        }


        public AnsLegendStyleManager() {
        }
    }
    
    /// <summary>
    /// Wraps _AnsMultiplatformStreamClass with the shared creation callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("aa14750a-4991-43bd-aaaf-59499e8104e4")]
    public class AnsMultiplatformStream : _AnsMultiplatformStreamClass {
        static AnsMultiplatformStream() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Private static so it can serve as an ObjectCreationDelegate target with no instance
            // and stay hidden from callers.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMultiplatformStream), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsMultiplatformStream managed class.
        ///</summary>
        public AnsMultiplatformStream() {
        }
    }
    
    /// <summary>
    /// Same shape as the other wrappers, applied to _AnsIntCollClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8a124d46-4306-4682-af4a-bc41ec91f770")]
    public class AnsIntColl : _AnsIntCollClass {
        static AnsIntColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The outer unknown in aggr is ignored. AnsIntColl instances get their object from
            // AnsCoCreateInstance with IntPtr.Zero.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsIntColl), IntPtr.Zero);
        }


        public AnsIntColl() {
        }
    }
    
    /// <summary>
    /// Registers separately from AnsIntColl; the two types share no registration or state.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4da5b195-8578-4890-bc0d-27642bf3a934")]
    public class AnsUINTColl : _AnsUINTCollClass {
        static AnsUINTColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTColl), IntPtr.Zero);
        }


        /// <summary>
        /// Runs after the callback has produced the unmanaged object, so it may rely on base
        /// members being usable.
        /// </summary>
        public AnsUINTColl() {
        }
    }
    
    /// <summary>
    /// Wrapper for _AnsVARIANTCollClass. Its GUID is unique within the namespace.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("561eb013-b6b7-4ff2-b06e-987c9476c645")]
    public class AnsVARIANTColl : _AnsVARIANTCollClass {
        static AnsVARIANTColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The type passed must stay AnsVARIANTColl for the object to be built for this
            // subclass.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVARIANTColl), IntPtr.Zero);
        }


        public AnsVARIANTColl() {
        }
    }
    
    /// <summary>
    /// Same wrapper pattern for _AnsIDispCollClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ff0ab356-1ea6-4998-90e5-e8b47997480c")]
    public class AnsIDispColl : _AnsIDispCollClass {
        static AnsIDispColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Returns the factory's pointer unchanged to the runtime, which uses it as the object
            // behind the new AnsIDispColl.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsIDispColl), IntPtr.Zero);
        }


        public AnsIDispColl() {
        }
    }
    
    /// <summary>
    /// Wraps _AnsBoundingBoxClass. Nothing is added beyond the creation callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5474a81f-dcc4-40f6-8979-a964700ae634")]
    public class AnsBoundingBox : _AnsBoundingBoxClass {
        static AnsBoundingBox() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Its result depends only on typeof(AnsBoundingBox) and a zero pointer.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoundingBox), IntPtr.Zero);
        }


        public AnsBoundingBox() {
        }
    }
    
    /// <summary>
    /// Wrapper for _AnsTensorClass, set up like the classes above.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2aae9d6d-05f6-429e-9303-e0b9589640ad")]
    public class AnsTensor : _AnsTensorClass {
        static AnsTensor() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Invoked once per AnsTensor construction. The registration in the static constructor
            // happens only once.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTensor), IntPtr.Zero);
        }


        public AnsTensor() {
        }
    }
    
    /// <summary>
    /// Wraps _AnsCancelEventArgsClass so its unmanaged object comes from the shared factory.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6260daf3-efc7-4bc4-92e8-64037d28e9e3")]
    public class AnsCancelEventArgs : _AnsCancelEventArgsClass {
        static AnsCancelEventArgs() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Ignores aggr and passes IntPtr.Zero, matching every other callback here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCancelEventArgs), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsCancelEventArgs managed class.
        ///</summary>
        public AnsCancelEventArgs() {
        }
    }
    
    /// <summary>
    /// Same shape as AnsCancelEventArgs, with its own GUID and registration.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3c7963f1-86a0-42c1-864b-d01adb0039b6")]
    public class AnsPropertyChangeEventArgs : _AnsPropertyChangeEventArgsClass {
        static AnsPropertyChangeEventArgs() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Names AnsPropertyChangeEventArgs so the factory builds for this subclass, not for
            // the base class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPropertyChangeEventArgs), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsPropertyChangeEventArgs managed class.
        ///</summary>
        public AnsPropertyChangeEventArgs() {
        }
    }
    
    /// <summary>
    /// Wrapper for _AnsTransformClass using the shared creation pattern.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2c67e398-cd4b-4eea-96f7-43201f8f2846")]
    public class AnsTransform : _AnsTransformClass {
        static AnsTransform() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The returned pointer becomes the unmanaged object of the new AnsTransform.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransform), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsTransform managed class.
        ///</summary>
        public AnsTransform() {
        }
    }
    
    /// <summary>
    /// Registers independently of AnsTransform, even though the two names are related.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("cec63651-fb53-4dfd-be41-b6845b447dd4")]
    public class AnsTransformColl : _AnsTransformCollClass {
        static AnsTransformColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransformColl), IntPtr.Zero);
        }


        /// <summary>
        /// Empty, because base construction through the callback already provides the object.
        /// </summary>
        public AnsTransformColl() {
        }
    }
    
    /// <summary>
    /// Wraps _AnsProgressClass with the same creation callback pattern.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7885c5fc-c819-4098-b0d2-931459d0545d")]
    public class AnsProgress : _AnsProgressClass {
        static AnsProgress() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Private, and reached only through the delegate registered in the static constructor.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsProgress), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsProgress managed class.
        ///</summary>
        public AnsProgress() {
        }
    }
    
    /// <summary>
    /// Wrapper for _AnsEnumeratorClass. Nothing beyond the creation pattern is added.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("56469419-6038-4b84-98e9-d22440823483")]
    public class AnsEnumerator : _AnsEnumeratorClass {
        static AnsEnumerator() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // typeof(AnsEnumerator) selects what the factory builds. aggr is not used.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEnumerator), IntPtr.Zero);
        }


        public AnsEnumerator() {
        }
    }
    
    /// <summary>
    /// Same pattern for _AnsEnumerableClass, kept separate from AnsEnumerator.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("eda75314-8d18-4827-b60f-4c1f6f867a09")]
    public class AnsEnumerable : _AnsEnumerableClass {
        static AnsEnumerable() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Runs on each construction of AnsEnumerable, after the one-time registration.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEnumerable), IntPtr.Zero);
        }


        public AnsEnumerable() {
        }
    }
    
    /// <summary>
    /// Wrapper for _AnsWorksheetColumnDataClass with its own GUID and callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("d4a22105-6aea-4357-8c3b-46537b22a906")]
    public class AnsWorksheetColumnData : _AnsWorksheetColumnDataClass {
        static AnsWorksheetColumnData() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Passes only the type and IntPtr.Zero, so no caller data reaches the factory.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetColumnData), IntPtr.Zero);
        }


        public AnsWorksheetColumnData() {
        }
    }
    
    /// <summary>
    /// Same shape, for _AnsWorksheetInitialDataClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0509c35e-81e6-441a-92e3-456aa9a9f88d")]
    public class AnsWorksheetInitialData : _AnsWorksheetInitialDataClass {
        static AnsWorksheetInitialData() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // The returned pointer is given back to the runtime unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetInitialData), IntPtr.Zero);
        }


        public AnsWorksheetInitialData() {
        }
    }
    
    /// <summary>
    /// Wraps _AnsWorksheetDataClass. Its registration is separate from the other worksheet
    /// wrappers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1ea8dfca-cd91-4f71-ba63-37fd9dea4363")]
    public class AnsWorksheetData : _AnsWorksheetDataClass {
        static AnsWorksheetData() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Names AnsWorksheetData so the object is built for this subclass.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetData), IntPtr.Zero);
        }


        public AnsWorksheetData() {
        }
    }
    
    /// <summary>
    /// Wrapper for _AnsWorksheetControllerClass, following the shared pattern.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("14639abf-0347-4ec1-8258-c254f490ad5d")]
    public class AnsWorksheetController : _AnsWorksheetControllerClass {
        static AnsWorksheetController() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Called during each AnsWorksheetController construction. It ignores aggr.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetController), IntPtr.Zero);
        }


        public AnsWorksheetController() {
        }
    }
    
    /// <summary>
    /// Same creation pattern for _AnsSingletonManagerClass. This class itself does nothing to limit
    /// how many instances are created.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("888ee669-eb05-4194-8af6-7e7c134c14f4")]
    public class AnsSingletonManager : _AnsSingletonManagerClass {
        static AnsSingletonManager() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Every new AnsSingletonManager() call reaches this callback and AnsCoCreateInstance
            // again.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSingletonManager), IntPtr.Zero);
        }


        public AnsSingletonManager() {
        }
    }
    
    /// <summary>
    /// Wraps _ProximityPairClass with the shared creation callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("be866cd7-2894-4cb3-b22a-3dedaf8db1b3")]
    public class ProximityPair : _ProximityPairClass {
        static ProximityPair() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // typeof(ProximityPair) picks the subclass. IntPtr.Zero replaces aggr.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityPair), IntPtr.Zero);
        }


        public ProximityPair() {
        }
    }
    
    /// <summary>
    /// Registers separately from ProximityPair. The two types share no state.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("42b6a1ba-35f8-46ff-a57f-3d8684278089")]
    public class ProximityPairColl : _ProximityPairCollClass {
        static ProximityPairColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityPairColl), IntPtr.Zero);
        }


        /// <summary>
        /// Empty; the object is already supplied by the callback when this runs.
        /// </summary>
        public ProximityPairColl() {
        }
    }
    
    /// <summary>
    /// Wrapper for _ProximityDetectionSettingsClass in the same shape as the others.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6566bebb-c3a8-43d6-936d-c7fdfc13d740")]
    public class ProximityDetectionSettings : _ProximityDetectionSettingsClass {
        static ProximityDetectionSettings() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Returns the factory pointer for ProximityDetectionSettings unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityDetectionSettings), IntPtr.Zero);
        }


        public ProximityDetectionSettings() {
        }
    }
    
    /// <summary>
    /// Last wrapper of the namespace, for _AnsPropertyBagClass, built like the rest.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("762caef3-da39-482f-8a04-5327107fd285")]
    public class AnsPropertyBag : _AnsPropertyBagClass {
        static AnsPropertyBag() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Names AnsPropertyBag for the factory and ignores the aggregation pointer.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPropertyBag), IntPtr.Zero);
        }


        public AnsPropertyBag() {
        }
    }
}
