///-----------------------------------------------------------------------------
/// Enhanced class that manages object construction with the addition of
/// the extensible class object creation callback.
///-----------------------------------------------------------------------------
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.VelmeLia
{
    ///-----------------------------------------------------------------------------
    /// Object creation support
    ///-----------------------------------------------------------------------------
    [Guid("d76ae66d-ac0b-4253-b3cd-f70f23680c62")]
    public class AnsConnection : _AnsConnectionClass
    {
        /// <summary>
        /// Four managed classes derive from COM interop wrapper classes, and each swaps how its
        /// unmanaged object is made. Each static constructor registers a creation callback with
        /// ExtensibleClassFactory. When the runtime later builds the class, the callback supplies
        /// the unmanaged object, made by MiniCom.AnsCoCreateInstance with the class's own type and
        /// a zero pointer.
        /// </summary>
        static AnsConnection()
        {
            // The runtime runs this static constructor before the first instance is built, so the
            // callback is in place before any construction.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this as each instance is built, and the returned pointer becomes the
        /// unmanaged object behind it; aggr is not read here.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsConnection), IntPtr.Zero);
        }
    }


    /// <summary>
    /// Follows the same pattern as AnsConnection, with its own type passed to MiniCom.
    /// </summary>
    [Guid("943cac35-dadf-445b-a301-b6a8a0834a3e")]
    public class AnsConnectionList : _AnsConnectionListClass
    {
        static AnsConnectionList()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsConnectionList), IntPtr.Zero);
        }
    }


    /// <summary>
    /// The base class is named in full with global:: because it comes from the CAERepObjects
    /// namespace, not VelmeLia.
    /// </summary>
    [Guid("58ca1a2d-df03-47fa-b26c-631f66a3360d")]
    public class AnsBC : global::Melmedex.Common.Interop.CAERepObjects._AnsBCClass
    {
        static AnsBC()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsBC), IntPtr.Zero);
        }
    }


    /// <summary>
    /// Follows the same callback pattern, with its own type passed to MiniCom.
    /// </summary>
    [Guid("6203756a-7a53-4200-b2e3-c8766454915e")]
    public class AnsBCFactory : _AnsBCFactoryClass
    {
        static AnsBCFactory()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsBCFactory), IntPtr.Zero);
        }
    }
}
