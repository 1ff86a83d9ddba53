/*
 * Each class here gives a COM-backed type its own managed class, with its own GUID, that decides
 * how its unmanaged object gets created. The class derives from the base named after it with a
 * leading underscore and a Class suffix. In its static constructor it registers a creation
 * callback with ExtensibleClassFactory. The runtime runs that constructor once, before the first
 * instance, so the callback is always registered before any object is built. On each construction
 * the callback returns the pointer that MiniCom.AnsCoCreateInstance gives for the class's own
 * type, and the classes share no state with one another.
 */
using Melmedex.Common.Interop.ActivePIMgrClient;
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    /// <summary>
    /// Type.GUID for this managed class reports this value, separate from any GUID its base class
    /// declares.
    /// </summary>
    [Guid("dce96347-cfae-4f2c-8e93-4448b6083a17")]
    public class ActivePIMgrObject : _ActivePIMgrObjectClass
    {
        /// <summary>
        /// Runs once per application domain, before the first instance or static member access, so
        /// the callback is in place before anyone can write new ActivePIMgrObject().
        /// </summary>
        static ActivePIMgrObject()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The runtime calls this on every construction, and the pointer it returns becomes the
        /// unmanaged object behind the new instance; aggr is received but not passed on.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ActivePIMgrClient.ActivePIMgrObject), System.IntPtr.Zero);
        }
    }
    [Guid("6a890277-a827-462e-8c2e-479c0ea4af83")]
    public class ActivePIMgrClient : _ActivePIMgrClientClass
    {
        static ActivePIMgrClient()
        {
            // ExtensibleClassFactory accepts registration only from a static constructor and only
            // once per class; if this throws, it surfaces as TypeInitializationException and the
            // class stays unusable.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The typeof must name this same class; a copy of this body left unchanged in another
           // class would create the wrong object.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ActivePIMgrClient.ActivePIMgrClient), System.IntPtr.Zero);
        }
    }
    [Guid("040bf423-6d28-4e73-b8ae-8435ffe91223")]
    public class ActivePlugInServer : _ActivePlugInServerClass
    {
        static ActivePlugInServer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // IntPtr.Zero takes the second argument here, whatever aggregation pointer the runtime
           // supplied.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ActivePIMgrClient.ActivePlugInServer), System.IntPtr.Zero);
        }
    }
    [Guid("3ee906f9-2904-4f3a-9ead-18fd8479c0a3")]
    public class ActiveDirectPIMgrObject : _ActiveDirectPIMgrObjectClass
    {
        static ActiveDirectPIMgrObject()
        {
            // Same registration as the sibling classes, bound to this class only, so each type
            // keeps its own creation path.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ActivePIMgrClient.ActiveDirectPIMgrObject), System.IntPtr.Zero);
        }
    }
    [Guid("4580e63c-2dab-4d51-b625-edfee3769f04")]
    public class ActiveDirectPIMgrClient : _ActiveDirectPIMgrClientClass
    {
        static ActiveDirectPIMgrClient()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ActivePIMgrClient.ActiveDirectPIMgrClient), System.IntPtr.Zero);
        }
    }
    [Guid("3dc45136-9051-412b-88b9-1d45a8587d09")]
    public class ActiveDirectPlugInServer : _ActiveDirectPlugInServerClass
    {
        static ActiveDirectPlugInServer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // The only per-class differences are the GUID above and the type named here; both must
           // change together when a class is added this way.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ActivePIMgrClient.ActiveDirectPlugInServer), System.IntPtr.Zero);
        }
    }
}
