using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using Ans.ComponentSystem.Interop;
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class DSPartMgr.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("fc8cd821-a0e7-46ac-9771-466e98a6f932")]
    public class DSPartMgr : Melmedex.Common.Interop.DSPartMgr._DSPartMgrClass
    {
        /// <summary>
        /// The runtime accepts this registration only from the static constructor, once per class.
        /// It runs before the first DSPartMgr is constructed.
        /// </summary>
        static DSPartMgr()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called for every new DSPartMgr in place of standard COM activation. The pointer
        /// it returns becomes the native object behind the wrapper.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The outer pointer in aggr is not passed on. The component is chosen by
            // typeof(DSPartMgr) and its Guid attribute.
            return MiniCom.AnsCoCreateInstance(typeof(DSPartMgr), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.DSPartMgr"/> class.
        /// </summary>
        public DSPartMgr() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class PmAttribute.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("c98eae22-0149-4056-b768-3e1d7375cecf")]
    public class PmAttribute : Melmedex.Common.Interop.DSPartMgr._PmAttributeClass
    {
        /// <summary>
        /// Registered in the static constructor, so every PmAttribute is built through the callback
        /// below.
        /// </summary>
        static PmAttribute()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime's creation hook for PmAttribute. Its result is wrapped.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is passed in place of aggr.
            return MiniCom.AnsCoCreateInstance(typeof(PmAttribute), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.PmAttribute"/> class.
        /// </summary>
        public PmAttribute() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class PmAttributeColl.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("dfaba2ef-b71d-4865-a3c1-6993a3c9abf1")]
    public class PmAttributeColl : Melmedex.Common.Interop.DSPartMgr._PmAttributeCollClass
    {
        /// <summary>
        /// Once-per-class registration, required to be in the static constructor.
        /// </summary>
        static PmAttributeColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This creates the native object for each PmAttributeColl.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored.
            return MiniCom.AnsCoCreateInstance(typeof(PmAttributeColl), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.PmAttributeColl"/> class.
        /// </summary>
        public PmAttributeColl() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class PmAttributeCreator.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("e1301160-b36c-41f0-8f57-061396776f6a")]
    public class PmAttributeCreator : Melmedex.Common.Interop.DSPartMgr._PmAttributeCreatorClass
    {
        /// <summary>
        /// Runs before any PmAttributeCreator exists, so creation always uses the callback.
        /// </summary>
        static PmAttributeCreator()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this on each construction and wraps the returned pointer.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No outer object is supplied.
            return MiniCom.AnsCoCreateInstance(typeof(PmAttributeCreator), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.PmAttributeCreator"/> class.
        /// </summary>
        public PmAttributeCreator() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class PmParameter.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("080931b0-5e8c-4b0b-b38f-349b3bbacedd")]
    public class PmParameter : Melmedex.Common.Interop.DSPartMgr._PmParameterClass
    {
        /// <summary>
        /// The registration must sit in the static constructor. A call elsewhere is rejected by the
        /// runtime.
        /// </summary>
        static PmParameter()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This supplies the native object behind each PmParameter.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The outer pointer is replaced with IntPtr.Zero.
            return MiniCom.AnsCoCreateInstance(typeof(PmParameter), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.PmParameter"/> class.
        /// </summary>
        public PmParameter() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class PmParameterColl.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("96d94222-c60d-48ec-936f-5db5150cc09b")]
    public class PmParameterColl : Melmedex.Common.Interop.DSPartMgr._PmParameterCollClass
    {
        /// <summary>
        /// Registered once, before the first PmParameterColl.
        /// </summary>
        static PmParameterColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is the creation hook for PmParameterColl.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is not forwarded.
            return MiniCom.AnsCoCreateInstance(typeof(PmParameterColl), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.PmParameterColl"/> class.
        /// </summary>
        public PmParameterColl() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class PmPartColl.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("9400bf1a-f41b-4be2-8a53-16ba1378223d")]
    public class PmPartColl : Melmedex.Common.Interop.DSPartMgr._PmPartCollClass
    {
        /// <summary>
        /// The static constructor ensures PmPartColl instances are always created by the suite's
        /// activation routine.
        /// </summary>
        static PmPartColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called per construction. Its result is the wrapped object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is passed as the outer pointer.
            return MiniCom.AnsCoCreateInstance(typeof(PmPartColl), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.PmPartColl"/> class.
        /// </summary>
        public PmPartColl() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// The definition of class PmAssemblyColl.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("b00c79bb-328a-4c7e-af0c-f9b4341ec1f5")]
    public class PmAssemblyColl : Melmedex.Common.Interop.DSPartMgr._PmAssemblyCollClass
    {
        /// <summary>
        /// Once-only registration for PmAssemblyColl, accepted only from the static constructor.
        /// </summary>
        static PmAssemblyColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This creates the native object for each PmAssemblyColl.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored, and no outer object is passed.
            return MiniCom.AnsCoCreateInstance(typeof(PmAssemblyColl), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.DSPartMgr.PmAssemblyColl"/> class.
        /// </summary>
        public PmAssemblyColl() : base()
        {}
    }
}
