/*
 * Two managed classes extend COM base classes and have their unmanaged objects created through a
 * custom callback instead of default COM activation. Each static constructor registers a private
 * callback with ExtensibleClassFactory. When an instance is constructed, the runtime calls that
 * callback, which asks MiniCom.AnsCoCreateInstance for an object of the concrete type.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using Ans.ComponentSystem.Interop;
namespace Melmedex.Common.Interop.AGGfx
{
    /// <summary>
    /// The definition of class AGGfxService.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("44454b2d-ab70-4d21-b317-29f193c58fb2")]
    public class AGGfxService : Melmedex.Common.Interop.AGGfx._AGGfxServiceClass
    {
        /// <summary>
        /// The runtime runs this once per type, before the first instance is built, so the callback
        /// is registered before the base constructor needs an unmanaged object.
        /// </summary>
        static AGGfxService()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The returned pointer becomes the COM object that this managed instance wraps.
            return MiniCom.AnsCoCreateInstance(typeof(AGGfxService), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.AGGfx.AGGfxService"/> class.
        /// </summary>
        public AGGfxService() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.AGGfx
{
    /// <summary>
    /// The definition of class AGRedrawTracker.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("b152d950-7195-436e-ba3f-9107c1a9067a")]
    public class AGRedrawTracker : Melmedex.Common.Interop.AGGfx._AGRedrawTrackerClass
    {
        static AGRedrawTracker()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer comes from MiniCom for this type, and IntPtr.Zero is passed rather than
            // aggr.
            return MiniCom.AnsCoCreateInstance(typeof(AGRedrawTracker), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.AGGfx.AGRedrawTracker"/> class.
        /// </summary>
        public AGRedrawTracker() : base()
        {}
    }
}
