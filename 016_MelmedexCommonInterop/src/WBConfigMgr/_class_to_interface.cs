/*
 * Both classes register, in their static constructors, an ExtensibleClassFactory callback. On each
 * construction it returns MiniCom.AnsCoCreateInstance's result for the class's own type, called
 * with IntPtr.Zero.
 */
using Melmedex.Common.Interop.WBConfigMgr;
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.WBConfigMgr
{
    [Guid("a436a9af-15ae-4669-8055-d066cf7474bb")]
    public class WBConfigurationMgr : _WBConfigurationMgrClass
    {
        static WBConfigurationMgr()
        {
            // Registration is accepted once per class and only from here, before the first
            // WBConfigurationMgr exists.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBConfigurationMgr), System.IntPtr.Zero);
        }
    }
    [Guid("a77fdd62-3b07-4a5a-824f-1a292b1fcddb")]
    public class WBConfiguration : _WBConfigurationClass
    {
        static WBConfiguration()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // typeof must name WBConfiguration, not WBConfigurationMgr, so each class gets the
           // object for its own type.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBConfigMgr.WBConfiguration), System.IntPtr.Zero);
        }
    }
}
