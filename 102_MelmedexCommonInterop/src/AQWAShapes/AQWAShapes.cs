/*
 * Gives five interop-derived shape classes their unmanaged objects. Each static constructor
 * registers a private callback with ExtensibleClassFactory. Whenever an instance of that class is
 * constructed, the runtime calls the callback and uses the pointer it returns from
 * MiniCom.AnsCoCreateInstance. Each class registers only for itself, so no class depends on
 * another having been used first.
 */
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AQWAShapes
{
    [Guid("6c86f0a3-a786-4173-b166-86c71d91285d")]
    public class Box : _BoxClass
    {
        /// <summary>
        /// The runtime runs this once per class, before the first instance or static access, so the
        /// callback is in place by the time a new Box needs its unmanaged object.
        /// </summary>
        static Box() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // typeof(Box) names this derived class, not _BoxClass; a copied class that kept the
            // old typeof would give its instances another class's object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Box), IntPtr.Zero);
        }
    }
    [Guid("3b26d402-b9d7-48c4-9ffb-27a262922c42")]
    public class Disc3D : _Disc3DClass
    {
        static Disc3D() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Disc3D), IntPtr.Zero);
        }
    }
    [Guid("edb1f73c-9595-42e5-bce3-3a8f73b178b7")]
    public class Arrow3D : _Arrow3DClass
    {
        static Arrow3D() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Arrow3D), IntPtr.Zero);
        }
    }
    [Guid("0bc5567b-e23f-490c-b5f4-b6bf1999a839")]
    public class Cylinder : _CylinderClass
    {
        static Cylinder() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Cylinder), IntPtr.Zero);
        }
    }
    [Guid("79b50230-a042-4274-a9e8-f8537b9ec699")]
    public class CylinderRect : _CylinderRectClass
    {
        static CylinderRect() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CylinderRect), IntPtr.Zero);
        }
    }
}
