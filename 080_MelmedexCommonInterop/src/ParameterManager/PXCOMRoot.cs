/*
 * Four managed classes here each get their unmanaged object from MiniCom.AnsCoCreateInstance
 * through a callback that their static constructor registers with ExtensibleClassFactory.
 * Constructing any of them invokes the callback during base construction and wraps the returned
 * IntPtr.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.ParameterManager;

[Guid("56eb7447-c48e-4f64-8c62-53940bae30d7")]
public class DistributionAttributeItf : _DistributionAttributeItfClass
{
    static DistributionAttributeItf() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// The received aggr is not used; the class's own Type and IntPtr.Zero are passed on.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DistributionAttributeItf), IntPtr.Zero);

    public DistributionAttributeItf()
    {
    }
}

[Guid("8c8175f3-8352-43c0-9f78-3f2b19ecfcb6")]
public class DistributionAttributesItf : _DistributionAttributesItfClass
{
    static DistributionAttributesItf() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DistributionAttributesItf), IntPtr.Zero);

    public DistributionAttributesItf()
    {
    }
}

[Guid("1d875e20-39c1-4546-8cc5-7b50f830dc76")]
public class ConfigurationManagerItf : _ConfigurationManagerItfClass
{
    /// <summary>
    /// This must stay in the static constructor so that it runs before the first
    /// ConfigurationManagerItf is built; if it throws, the type becomes unusable.
    /// </summary>
    static ConfigurationManagerItf() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (ConfigurationManagerItf), IntPtr.Zero);

    public ConfigurationManagerItf()
    {
    }
}

[Guid("5d011c88-05b0-4cfe-92b1-1ba9715b9bfb")]
public class DistributionManagerItf : _DistributionManagerItfClass
{
    static DistributionManagerItf() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DistributionManagerItf), IntPtr.Zero);

    /// <summary>
    /// The body is empty; construction work happens in the base wrapper and the registered
    /// callback.
    /// </summary>
    public DistributionManagerItf()
    {
    }
}
