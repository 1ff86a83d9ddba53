/*
 * Gives six wrapper classes a class identifier each and routes their creation through the
 * component system. Every class repeats one pattern: the static constructor registers
 * ClassFactoryCreateObjectDelegate with ExtensibleClassFactory. The runtime later calls that
 * delegate whenever an instance needs its unmanaged object, and the delegate returns the pointer
 * from MiniCom.AnsCoCreateInstance for the class's own type. The classes share no state; each
 * registration belongs only to its own type.
 */
namespace Melmedex.Common.Interop.AnsStdContainerWrapperCOM
{
    /// <summary>
    /// The Guid is the class identifier for this managed type and has to stay distinct from every
    /// other class listed here.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("53e80f19-ada2-49b8-bcb1-81802bba146d")]
    public class AnsStdMapUIntToUIntCOM : _AnsStdMapUIntToUIntCOMClass
    {
        /// <summary>
        /// Runs once per type, before the first instance is built, so the callback is already in
        /// place when the runtime needs the first unmanaged object.
        /// </summary>
        static AnsStdMapUIntToUIntCOM()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The returned IntPtr is handed back to the runtime as the unmanaged object behind
            // this instance.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStdMapUIntToUIntCOM), global::System.IntPtr.Zero);
        }

        /// <summary>
        /// Does no work of its own; calling new twice still gives one static registration and two
        /// callback runs, one per instance.
        /// </summary>
        public AnsStdMapUIntToUIntCOM()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("005d8afc-31fa-4917-ab47-1eba2aabd6ad")]
    public class AnsStdMapStringToUIntCOM : _AnsStdMapStringToUIntCOMClass
    {
        static AnsStdMapStringToUIntCOM()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStdMapStringToUIntCOM), global::System.IntPtr.Zero);
        }

        public AnsStdMapStringToUIntCOM()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("a7860971-2554-40eb-8116-bbe3608bca6e")]
    public class AnsStdMapWStringToUIntCOM : _AnsStdMapWStringToUIntCOMClass
    {
        static AnsStdMapWStringToUIntCOM()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The type argument must match the enclosing class, here
            // typeof(AnsStdMapWStringToUIntCOM), or a different component would be requested.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStdMapWStringToUIntCOM), global::System.IntPtr.Zero);
        }

        public AnsStdMapWStringToUIntCOM()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("53ea3aa2-6a5d-40e3-bd50-bbc13f4611b4")]
    public class AnsStdMapUIntToStringCOM : _AnsStdMapUIntToStringCOMClass
    {
        static AnsStdMapUIntToStringCOM()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStdMapUIntToStringCOM), global::System.IntPtr.Zero);
        }

        public AnsStdMapUIntToStringCOM()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("f7735697-a183-4247-9d22-0ff1407b319d")]
    public class AnsStdMapUIntToWStringCOM : _AnsStdMapUIntToWStringCOMClass
    {
        static AnsStdMapUIntToWStringCOM()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStdMapUIntToWStringCOM), global::System.IntPtr.Zero);
        }

        public AnsStdMapUIntToWStringCOM()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("43b0accc-712e-48cb-9ab0-baa8f696f783")]
    public class AnsStdMultiMapUIntToUIntCOM : _AnsStdMultiMapUIntToUIntCOMClass
    {
        static AnsStdMultiMapUIntToUIntCOM()
        {
            // Registration sits in the static constructor rather than the instance constructor, so
            // creating many instances never registers the callback more than once.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStdMultiMapUIntToUIntCOM), global::System.IntPtr.Zero);
        }

        public AnsStdMultiMapUIntToUIntCOM()
        {
        }
    }
}
