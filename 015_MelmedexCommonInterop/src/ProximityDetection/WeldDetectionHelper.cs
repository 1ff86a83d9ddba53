/*
 * Sets up creation for WeldDetectionHelper: its static constructor registers a callback, and the
 * callback returns the unmanaged object that MiniCom.AnsCoCreateInstance creates for this type.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("b0cd0e18-dd0b-41a0-bc72-2c2093b14d42")]
    public class WeldDetectionHelper : _WeldDetectionHelperClass
    {
        static WeldDetectionHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WeldDetectionHelper), IntPtr.Zero);
        }
    }

}
