namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// The Guid is the class identity seen from outside. Changing it breaks creation by existing
    /// callers.
    /// </summary>
    [System.Runtime.InteropServices.Guid("dae47860-3a6d-4093-b69c-a08a5a300a57")]
    public class GShape : _GShapeClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static GShape()
        {
            // The callback is registered once per type, from the static constructor, before the
            // first instance is created.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The aggregating outer object in aggr is dropped, so every instance is created
        /// unaggregated.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must name this class. A mismatch would create a different shape.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(GShape), System.IntPtr.Zero);
        }
        #endregion

        public GShape()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("f8ef1f8d-6a58-41bf-9665-8075d926f1ed")]
    public class Plane3D : _Plane3DClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Plane3D()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Plane3D), System.IntPtr.Zero);
        }
        #endregion

        public Plane3D()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("d4cd3ec7-5816-400b-abce-0ce64be1a71d")]
    public class Sphere3D : _Sphere3DClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Sphere3D()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Sphere3D), System.IntPtr.Zero);
        }
        #endregion

        public Sphere3D()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("280f04f1-7517-4960-8fd3-83ef2a9bd1da")]
    public class ConeTrunc : _ConeTruncClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static ConeTrunc()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ConeTrunc), System.IntPtr.Zero);
        }
        #endregion

        public ConeTrunc()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("6c86f0a3-a786-4173-b166-86c71d91285d")]
    public class Box : _BoxClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Box()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Box), System.IntPtr.Zero);
        }
        #endregion

        public Box()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("3b26d402-b9d7-48c4-9ffb-27a262922c42")]
    public class Disc3D : _Disc3DClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Disc3D()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Disc3D), System.IntPtr.Zero);
        }
        #endregion

        public Disc3D()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("edb1f73c-9595-42e5-bce3-3a8f73b178b7")]
    public class Arrow3D : _Arrow3DClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Arrow3D()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Arrow3D), System.IntPtr.Zero);
        }
        #endregion

        public Arrow3D()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("0bc5567b-e23f-490c-b5f4-b6bf1999a839")]
    public class Cylinder : _CylinderClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Cylinder()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Cylinder), System.IntPtr.Zero);
        }
        #endregion

        public Cylinder()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("79b50230-a042-4274-a9e8-f8537b9ec699")]
    public class CylinderRect : _CylinderRectClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static CylinderRect()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CylinderRect), System.IntPtr.Zero);
        }
        #endregion

        public CylinderRect()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("102ee849-4502-4939-a7b3-82b85fbf9b95")]
    public class Annulus : _AnnulusClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Annulus()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Annulus), System.IntPtr.Zero);
        }
        #endregion

        public Annulus()
        {
        }
    }

}
namespace Melmedex.Common.Interop.AQWAShapes
{
    [System.Runtime.InteropServices.Guid("e0251984-57ac-485e-a947-5dc320cc279f")]
    public class Panels : _PanelsClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static Panels()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Panels), System.IntPtr.Zero);
        }
        #endregion

        public Panels()
        {
        }
    }

}
