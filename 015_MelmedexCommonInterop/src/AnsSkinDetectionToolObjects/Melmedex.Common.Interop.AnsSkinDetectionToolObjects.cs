/*
 * Four classes each get their unmanaged COM object from MiniCom.AnsCoCreateInstance rather than
 * from the runtime's default activation. Each class's static constructor registers a creation
 * callback with ExtensibleClassFactory. When a new instance needs its unmanaged part, the runtime
 * calls that callback, which passes the class's own Type to MiniCom.AnsCoCreateInstance and
 * returns the resulting pointer. The classes share no state.
 */
using Ans.ComponentSystem.Interop;
using Melmedex.Common.Interop;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AnsSkinDetectionToolObjects
{
    /// <summary>
    /// The Guid attribute sets Type.GUID for this class, so the typeof(SDTAngleAlgorithm) handed to
    /// MiniCom carries exactly this identifier; each class here has a different one.
    /// </summary>
    [Guid("3D040ADC-09D1-4B52-80B1-F6423150422C")]
    public class SDTAngleAlgorithm : _SDTAngleAlgorithmClass
    {
        /// <summary>
        /// The runtime runs a static constructor once per type, before the first instance is
        /// created, so the callback is in place before the first new SDTAngleAlgorithm().
        /// </summary>
        static SDTAngleAlgorithm()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(SDTAngleAlgorithm), IntPtr.Zero);
        }
    }
    
    [Guid("477B24F6-A0EB-4DD2-95F2-748872569AC3")]
    public class SDTCurvaturesAlgorithm : _SDTCurvaturesAlgorithmClass
    {
        static SDTCurvaturesAlgorithm()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime passes in aggr the outer managed object's IUnknown pointer and takes the
        /// returned pointer as the IUnknown of the unmanaged object this instance wraps.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(SDTCurvaturesAlgorithm), IntPtr.Zero);
        }
    }
    
    [Guid("79D8B0FD-43EA-4095-9DAE-F5C219F5EEFD")]
    public class Mesh2GeometrySettings : _Mesh2GeometrySettingsClass
    {
        static Mesh2GeometrySettings()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(Mesh2GeometrySettings), IntPtr.Zero);
        }
    }

    [Guid("21FC6D91-035D-4729-A327-C9AB92D58975")]
    public class Mesh2Geometry : _Mesh2GeometryClass
    {
        static Mesh2Geometry()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(Mesh2Geometry), IntPtr.Zero);
        }
    }
}
