/*
 * Seventeen classes get their unmanaged COM objects from MiniCom.AnsCoCreateInstance, and all
 * follow the same two steps. The static constructor registers ClassFactoryCreateObjectDelegate
 * with ExtensibleClassFactory. After that, whenever the runtime builds the unmanaged half of a new
 * instance, it calls that method, which asks MiniCom.AnsCoCreateInstance for an object of the
 * class's own Type and returns the pointer. The classes share no state. The one order that matters
 * is per class: registration before first construction, which the static constructor guarantees.
 */
using Ans.ComponentSystem.Interop;
using Melmedex.Common.Interop;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.GBACore
{
    /// <summary>
    /// The Guid attribute fixes Type.GUID for GBAOBBox, and typeof(GBAOBBox) in the callback
    /// carries this value. Each class in this file has a distinct Guid, and a new class needs its
    /// own.
    /// </summary>
    [Guid("70BE8C97-1658-4FC1-A8A4-34E7501B6FC1")]
    public class GBAOBBox : _GBAOBBoxClass
    {
        /// <summary>
        /// This runs once, before the first GBAOBBox is created or a static member is touched, so
        /// no instance can be built before the callback exists.
        /// </summary>
        static GBAOBBox()
        {
            // ExtensibleClassFactory accepts this registration from the class initializer of a
            // managed type that extends an unmanaged class, and it allows one callback per class,
            // so this call belongs only here.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime supplies aggr as the outer managed object's IUnknown. The returned IntPtr is
        /// taken as the IUnknown of the inner unmanaged object that GBAOBBox forwards to.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The type is named explicitly because a static callback has no instance to ask. If
             // this class is copied without changing the typeof, MiniCom is asked for the wrong
             // class.
             return MiniCom.AnsCoCreateInstance(typeof(GBAOBBox), IntPtr.Zero);
        }
    }
    
    [Guid("6F380240-AA0C-4B30-9B7E-EDC83D371046")]
    public class GBASphere : _GBASphereClass
    {
        static GBASphere()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The registration happens once, but the runtime invokes this method for every GBASphere
        /// construction.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBASphere), IntPtr.Zero);
        }
    }
    
    [Guid("F8F7446C-6641-4D5E-9E99-104926D8579F")]
    public class GBAContainsPointQuery : _GBAContainsPointQueryClass
    {
        static GBAContainsPointQuery()
        {
            // Without this registration, the runtime would build the unmanaged part by its own COM
            // activation instead of through MiniCom.AnsCoCreateInstance.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAContainsPointQuery), IntPtr.Zero);
        }
    }
    
    [Guid("80723A8A-D320-4F62-AA2C-C5873B06B5DF")]
    public class GBAWithinBBoxQuery : _GBAWithinBBoxQueryClass
    {
        static GBAWithinBBoxQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The pointer from MiniCom.AnsCoCreateInstance is returned unchanged, and the runtime
             // uses it as the unmanaged part of the new GBAWithinBBoxQuery.
             return MiniCom.AnsCoCreateInstance(typeof(GBAWithinBBoxQuery), IntPtr.Zero);
        }
    }
    
    [Guid("7D89C212-2569-45E4-AE18-0F5BCDF918E0")]
    public class GBAWithinOBBoxQuery : _GBAWithinOBBoxQueryClass
    {
        /// <summary>
        /// The first use of GBAWithinOBBoxQuery, either a new expression or a static member access,
        /// triggers this constructor and so the registration.
        /// </summary>
        static GBAWithinOBBoxQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAWithinOBBoxQuery), IntPtr.Zero);
        }
    }
    
    [Guid("025100EA-AD89-46E3-B123-BB699259472C")]
    public class GBAWithinSphereQuery : _GBAWithinSphereQueryClass
    {
        static GBAWithinSphereQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The method is private and static because it is reached only through the delegate built
        /// in the static constructor, and it runs while the instance is still being constructed.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAWithinSphereQuery), IntPtr.Zero);
        }
    }
    
    [Guid("07ECE13A-64B2-436E-B9B7-626C93967687")]
    public class GBAOfEntityTypeQuery : _GBAOfEntityTypeQueryClass
    {
        static GBAOfEntityTypeQuery()
        {
            // The delegate wraps this class's own ClassFactoryCreateObjectDelegate, so each class
            // registers a separate callback rather than sharing one.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAOfEntityTypeQuery), IntPtr.Zero);
        }
    }
    
    [Guid("645A5EF6-BE14-47C9-8D34-0D91B63C712A")]
    public class GBASizeIsQuery : _GBASizeIsQueryClass
    {
        static GBASizeIsQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The typeof must name GBASizeIsQuery itself, since the Type is the only argument
             // that tells MiniCom which object to make.
             return MiniCom.AnsCoCreateInstance(typeof(GBASizeIsQuery), IntPtr.Zero);
        }
    }
    
    [Guid("5429AD35-E621-4560-AB59-CF4B7F97464B")]
    public class GBAOrientedAlongQuery : _GBAOrientedAlongQueryClass
    {
        static GBAOrientedAlongQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAOrientedAlongQuery), IntPtr.Zero);
        }
    }
    
    [Guid("81A99F05-1688-4DB0-99C5-70383B900221")]
    public class GBAParentBodyVerifiesQuery : _GBAParentBodyVerifiesQueryClass
    {
        static GBAParentBodyVerifiesQuery()
        {
            // Registration is per class, so GBAParentBodyVerifiesQuery gets its own callback here,
            // independent of the other classes in this file.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAParentBodyVerifiesQuery), IntPtr.Zero);
        }
    }
    
    [Guid("BC17E0C2-0D26-47BB-8DEB-F2FB9FB2C9A7")]
    public class GBAAndQuery : _GBAAndQueryClass
    {
        static GBAAndQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAAndQuery), IntPtr.Zero);
        }
    }
    
    [Guid("F6A3CAAC-7F58-4424-AC80-942DD7A81099")]
    public class GBAOrQuery : _GBAOrQueryClass
    {
        /// <summary>
        /// Because static constructors run at most once per type, repeated GBAOrQuery constructions
        /// never register a second callback.
        /// </summary>
        static GBAOrQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAOrQuery), IntPtr.Zero);
        }
    }
    
    [Guid("48DC714E-F924-47FE-94FC-1807BA3F45CA")]
    public class GBANotQuery : _GBANotQueryClass
    {
        static GBANotQuery()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBANotQuery), IntPtr.Zero);
        }
    }
    
    /// <summary>
    /// Changing this Guid changes GBAQueryEngine's Type.GUID, which is the value the typeof
    /// argument in the callback carries.
    /// </summary>
    [Guid("B9677815-46BC-4170-A5A8-7EA4A2B7BF4C")]
    public class GBAQueryEngine : _GBAQueryEngineClass
    {
        static GBAQueryEngine()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAQueryEngine), IntPtr.Zero);
        }
    }
    
    [Guid("6C25B87F-4676-4510-BA16-89096C8A47AE")]
    public class GBAQueryFactory : _GBAQueryFactoryClass
    {
        static GBAQueryFactory()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAQueryFactory), IntPtr.Zero);
        }
    }
    
    [Guid("E3D7C768-1C5B-4335-9189-338CECC9B1AB")]
    public class GBAStringWriter : _GBAStringWriterClass
    {
        static GBAStringWriter()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The aggr pointer the runtime hands in is not passed on; only the Type and a zero pointer
        /// reach MiniCom.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(GBAStringWriter), IntPtr.Zero);
        }
    }
    
    [Guid("71F07075-61DD-4BA3-B975-CF38F6004AD2")]
    public class GBAQueryVisitorFactory : _GBAQueryVisitorFactoryClass
    {
        static GBAQueryVisitorFactory()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The resulting pointer becomes the unmanaged object behind each new
             // GBAQueryVisitorFactory.
             return MiniCom.AnsCoCreateInstance(typeof(GBAQueryVisitorFactory), IntPtr.Zero);
        }
    }
}
