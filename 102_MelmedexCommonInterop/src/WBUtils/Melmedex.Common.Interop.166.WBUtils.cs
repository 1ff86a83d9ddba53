using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using Ans.ComponentSystem.Interop;
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBUnitCategories.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("e4d3bbe4-bb9b-4876-82c3-3a2a72657dda")]
    public class WBUnitCategories : Melmedex.Common.Interop.WBUtils._WBUnitCategoriesClass
    {
        /// <summary>
        /// The callback must be registered from this static constructor. The runtime accepts the
        /// registration only there, and only once per class, so it is in place before any
        /// WBUnitCategories instance is built.
        /// </summary>
        static WBUnitCategories()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this, instead of its usual COM activation, whenever a WBUnitCategories
        /// is constructed. The returned pointer becomes the native object behind the managed
        /// wrapper.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr outer pointer is not forwarded. The native object is created with
            // IntPtr.Zero as its outer, and the type (with its Guid attribute) selects the
            // component.
            return MiniCom.AnsCoCreateInstance(typeof(WBUnitCategories), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBUnitCategories"/> class.
        /// </summary>
        public WBUnitCategories() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBScript.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("227aee43-45c8-431d-8894-471bdc97548a")]
    public class WBScript : Melmedex.Common.Interop.WBUtils._WBScriptClass
    {
        /// <summary>
        /// Registration has to happen in the static constructor, once per class, so that the first
        /// new WBScript() already goes through the suite's activation.
        /// </summary>
        static WBScript()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime invokes this when a WBScript is created. The pointer it returns becomes the
        /// wrapped native object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is passed in place of aggr, so the created object is never given an
            // outer object.
            return MiniCom.AnsCoCreateInstance(typeof(WBScript), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBScript"/> class.
        /// </summary>
        public WBScript() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBUtilsHelper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("875d43fc-e05a-4484-8699-99ad695b51ae")]
    public class WBUtilsHelper : Melmedex.Common.Interop.WBUtils._WBUtilsHelperClass
    {
        /// <summary>
        /// Registered in the static constructor, the one place the runtime allows it, before any
        /// WBUtilsHelper instance exists.
        /// </summary>
        static WBUtilsHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This replaces the default COM creation for WBUtilsHelper. Its return value is the native
        /// object being wrapped.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggregation pointer is dropped and IntPtr.Zero is passed instead.
            return MiniCom.AnsCoCreateInstance(typeof(WBUtilsHelper), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBUtilsHelper"/> class.
        /// </summary>
        public WBUtilsHelper() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBControlPanel.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("f4f705c9-be75-4dcb-b395-66d5ef5b305a")]
    public class WBControlPanel : Melmedex.Common.Interop.WBUtils._WBControlPanelClass
    {
        /// <summary>
        /// The static constructor runs before the first instance, so WBControlPanel objects are
        /// always built through the callback below.
        /// </summary>
        static WBControlPanel()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this for each new WBControlPanel and wraps the returned pointer.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The component is chosen by typeof(WBControlPanel). The outer pointer is not
            // forwarded.
            return MiniCom.AnsCoCreateInstance(typeof(WBControlPanel), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBControlPanel"/> class.
        /// </summary>
        public WBControlPanel() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBInformer.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("6a9d4660-59fd-4d64-b128-beca329f63c9")]
    public class WBInformer : Melmedex.Common.Interop.WBUtils._WBInformerClass
    {
        /// <summary>
        /// Registering here ties WBInformer creation to the suite's activation routine from the
        /// first instance on.
        /// </summary>
        static WBInformer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called per construction of WBInformer. The returned pointer is the native
        /// instance.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored, and IntPtr.Zero is passed as the outer.
            return MiniCom.AnsCoCreateInstance(typeof(WBInformer), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBInformer"/> class.
        /// </summary>
        public WBInformer() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBInformerPacket.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("b3ace4c7-6357-4e2c-88f2-391181d8db4b")]
    public class WBInformerPacket : Melmedex.Common.Interop.WBUtils._WBInformerPacketClass
    {
        /// <summary>
        /// The registration must sit in the static constructor. A later call would be rejected by
        /// the runtime.
        /// </summary>
        static WBInformerPacket()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This builds the native object for each WBInformerPacket. The runtime wraps what it
        /// returns.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is passed, so no outer object is supplied to the native side.
            return MiniCom.AnsCoCreateInstance(typeof(WBInformerPacket), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBInformerPacket"/> class.
        /// </summary>
        public WBInformerPacket() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class SystemInfo.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("5b8e0494-aab6-4815-a65b-065cb842e6dd")]
    public class SystemInfo : Melmedex.Common.Interop.WBUtils._SystemInfoClass
    {
        /// <summary>
        /// Runs once, before the first SystemInfo, so that every SystemInfo uses the callback
        /// below.
        /// </summary>
        static SystemInfo()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime's creation hook for SystemInfo. Its return value becomes the wrapped object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr argument is not passed on.
            return MiniCom.AnsCoCreateInstance(typeof(SystemInfo), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.SystemInfo"/> class.
        /// </summary>
        public SystemInfo() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBPreference.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("59d65a38-687a-4762-bc3e-d6ebf5487ced")]
    public class WBPreference : Melmedex.Common.Interop.WBUtils._WBPreferenceClass
    {
        /// <summary>
        /// The callback is registered in the static constructor as the runtime requires, once for
        /// WBPreference.
        /// </summary>
        static WBPreference()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is invoked for each new WBPreference instead of standard COM activation.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The outer pointer is replaced by IntPtr.Zero.
            return MiniCom.AnsCoCreateInstance(typeof(WBPreference), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBPreference"/> class.
        /// </summary>
        public WBPreference() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBPreferences.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("df67ca24-2971-49ad-86f6-8a18424f6be6")]
    public class WBPreferences : Melmedex.Common.Interop.WBUtils._WBPreferencesClass
    {
        /// <summary>
        /// Registered once here, so WBPreferences instances are always created by the suite's
        /// activation routine.
        /// </summary>
        static WBPreferences()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this per WBPreferences construction and wraps the result.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr goes unused, and IntPtr.Zero is passed.
            return MiniCom.AnsCoCreateInstance(typeof(WBPreferences), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBPreferences"/> class.
        /// </summary>
        public WBPreferences() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBPreferencesGroup.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("55f58a19-c2bf-4f57-ae83-154032db9dc4")]
    public class WBPreferencesGroup : Melmedex.Common.Interop.WBUtils._WBPreferencesGroupClass
    {
        /// <summary>
        /// The static constructor is the only place this registration is accepted. It runs before
        /// any WBPreferencesGroup exists.
        /// </summary>
        static WBPreferencesGroup()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This supplies the native object for each WBPreferencesGroup.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No outer object is passed to the created instance.
            return MiniCom.AnsCoCreateInstance(typeof(WBPreferencesGroup), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBPreferencesGroup"/> class.
        /// </summary>
        public WBPreferencesGroup() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBPreferencesGroups.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("e58d06ee-dda2-4ae4-a50f-ff52ca514470")]
    public class WBPreferencesGroups : Melmedex.Common.Interop.WBUtils._WBPreferencesGroupsClass
    {
        /// <summary>
        /// Registering here routes every WBPreferencesGroups construction through the callback
        /// below.
        /// </summary>
        static WBPreferencesGroups()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called on construction of WBPreferencesGroups. The returned pointer is wrapped.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is used instead of aggr.
            return MiniCom.AnsCoCreateInstance(typeof(WBPreferencesGroups), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBPreferencesGroups"/> class.
        /// </summary>
        public WBPreferencesGroups() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBPreferencesCategory.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("ded38f16-ed65-44dd-b9a2-db73f62c49aa")]
    public class WBPreferencesCategory : Melmedex.Common.Interop.WBUtils._WBPreferencesCategoryClass
    {
        /// <summary>
        /// Once-per-class registration, done in the static constructor as the runtime requires.
        /// </summary>
        static WBPreferencesCategory()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This creates the native object behind each WBPreferencesCategory.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggregation pointer is not forwarded.
            return MiniCom.AnsCoCreateInstance(typeof(WBPreferencesCategory), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBPreferencesCategory"/> class.
        /// </summary>
        public WBPreferencesCategory() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBPreferencesCategories.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("6bbaa2c9-b72c-40fc-94ff-95f585d65bd7")]
    public class WBPreferencesCategories : Melmedex.Common.Interop.WBUtils._WBPreferencesCategoriesClass
    {
        /// <summary>
        /// Runs before the first WBPreferencesCategories, so creation always goes through the
        /// callback.
        /// </summary>
        static WBPreferencesCategories()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called for every WBPreferencesCategories construction.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is passed as the outer pointer.
            return MiniCom.AnsCoCreateInstance(typeof(WBPreferencesCategories), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBPreferencesCategories"/> class.
        /// </summary>
        public WBPreferencesCategories() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class URLtoCache.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("65c1122f-33e9-443c-9a30-f3f1a8d49f10")]
    public class URLtoCache : Melmedex.Common.Interop.WBUtils._URLtoCacheClass
    {
        /// <summary>
        /// The registration must be in the static constructor, once, for URLtoCache.
        /// </summary>
        static URLtoCache()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This returns the native object that the runtime wraps for each URLtoCache.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored here.
            return MiniCom.AnsCoCreateInstance(typeof(URLtoCache), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.URLtoCache"/> class.
        /// </summary>
        public URLtoCache() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBPreferenceManager.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("fa47bcbf-7340-4dc5-8206-a5707d99c084")]
    public class WBPreferenceManager : Melmedex.Common.Interop.WBUtils._WBPreferenceManagerClass
    {
        /// <summary>
        /// Registered here so that every WBPreferenceManager is built by the suite's activation
        /// routine.
        /// </summary>
        static WBPreferenceManager()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is the runtime's creation hook for WBPreferenceManager.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The outer pointer is dropped in favour of IntPtr.Zero.
            return MiniCom.AnsCoCreateInstance(typeof(WBPreferenceManager), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBPreferenceManager"/> class.
        /// </summary>
        public WBPreferenceManager() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBLocale.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("93c4e01e-1245-47e5-82df-c4ce6f73c1c5")]
    public class WBLocale : Melmedex.Common.Interop.WBUtils._WBLocaleClass
    {
        /// <summary>
        /// The static constructor guarantees registration before any WBLocale instance exists.
        /// </summary>
        static WBLocale()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called per WBLocale construction. Its result is the wrapped native object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No outer object is passed on.
            return MiniCom.AnsCoCreateInstance(typeof(WBLocale), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBLocale"/> class.
        /// </summary>
        public WBLocale() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBTryCatchHelper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("34b7fe4b-8122-494d-95ff-6a87c8c21dcb")]
    public class WBTryCatchHelper : Melmedex.Common.Interop.WBUtils._WBTryCatchHelperClass
    {
        /// <summary>
        /// Once-only registration, which the runtime accepts only from the static constructor.
        /// </summary>
        static WBTryCatchHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This supplies the native object for each WBTryCatchHelper.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is not forwarded.
            return MiniCom.AnsCoCreateInstance(typeof(WBTryCatchHelper), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBTryCatchHelper"/> class.
        /// </summary>
        public WBTryCatchHelper() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBTryCatchError.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("933cf917-52c6-41f3-9756-24761d5cd2e5")]
    public class WBTryCatchError : Melmedex.Common.Interop.WBUtils._WBTryCatchErrorClass
    {
        /// <summary>
        /// Registered before the first WBTryCatchError, so all instances use the callback.
        /// </summary>
        static WBTryCatchError()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this instead of default COM creation.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero stands in for the outer pointer.
            return MiniCom.AnsCoCreateInstance(typeof(WBTryCatchError), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBTryCatchError"/> class.
        /// </summary>
        public WBTryCatchError() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBHelpSystemConnection.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("643e871c-8b5a-4995-9849-28d9dacb8775")]
    public class WBHelpSystemConnection : Melmedex.Common.Interop.WBUtils._WBHelpSystemConnectionClass
    {
        /// <summary>
        /// The registration has to live in the static constructor, once per class.
        /// </summary>
        static WBHelpSystemConnection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This builds the native object for each WBHelpSystemConnection.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored.
            return MiniCom.AnsCoCreateInstance(typeof(WBHelpSystemConnection), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBHelpSystemConnection"/> class.
        /// </summary>
        public WBHelpSystemConnection() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBProfileFileHelper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("ce1f4356-61f1-47c1-a75b-f8cdeff5a6a2")]
    public class WBProfileFileHelper : Melmedex.Common.Interop.WBUtils._WBProfileFileHelperClass
    {
        /// <summary>
        /// Running here ensures WBProfileFileHelper creation always goes through the callback.
        /// </summary>
        static WBProfileFileHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called on each construction. The returned pointer is wrapped.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No outer object is supplied.
            return MiniCom.AnsCoCreateInstance(typeof(WBProfileFileHelper), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBProfileFileHelper"/> class.
        /// </summary>
        public WBProfileFileHelper() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBFileOrganizer.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("a29fe306-66b6-465e-8539-b199e74fa751")]
    public class WBFileOrganizer : Melmedex.Common.Interop.WBUtils._WBFileOrganizerClass
    {
        /// <summary>
        /// Once-per-class registration in the static constructor, as the runtime requires.
        /// </summary>
        static WBFileOrganizer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is the creation hook for WBFileOrganizer.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The outer pointer is passed as IntPtr.Zero.
            return MiniCom.AnsCoCreateInstance(typeof(WBFileOrganizer), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBFileOrganizer"/> class.
        /// </summary>
        public WBFileOrganizer() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBFileList.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("9938d1b4-9a48-4e57-b49a-c0cc8863f473")]
    public class WBFileList : Melmedex.Common.Interop.WBUtils._WBFileListClass
    {
        /// <summary>
        /// Registered before any WBFileList exists.
        /// </summary>
        static WBFileList()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This returns the native object behind each WBFileList.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is not passed on.
            return MiniCom.AnsCoCreateInstance(typeof(WBFileList), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBFileList"/> class.
        /// </summary>
        public WBFileList() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBFileItem.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("1f1884bd-4f0d-40a8-85ea-8004d8f4230c")]
    public class WBFileItem : Melmedex.Common.Interop.WBUtils._WBFileItemClass
    {
        /// <summary>
        /// The static constructor is the only accepted place for this call.
        /// </summary>
        static WBFileItem()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is called for every new WBFileItem.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is used instead of aggr.
            return MiniCom.AnsCoCreateInstance(typeof(WBFileItem), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBFileItem"/> class.
        /// </summary>
        public WBFileItem() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class DefaultWBApplet.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("23a135eb-186a-4c83-ba75-8095911d16e3")]
    public class DefaultWBApplet : Melmedex.Common.Interop.WBUtils._DefaultWBAppletClass
    {
        /// <summary>
        /// Registering here routes DefaultWBApplet creation through the suite's activation.
        /// </summary>
        static DefaultWBApplet()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This supplies the wrapped native object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The outer pointer is dropped.
            return MiniCom.AnsCoCreateInstance(typeof(DefaultWBApplet), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.DefaultWBApplet"/> class.
        /// </summary>
        public DefaultWBApplet() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class JobHandler.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("f8fffd78-5a7f-4a9e-a882-d952cdf8c332")]
    public class JobHandler : Melmedex.Common.Interop.WBUtils._JobHandlerClass
    {
        /// <summary>
        /// Once-per-class registration, done before the first JobHandler.
        /// </summary>
        static JobHandler()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this on each JobHandler construction.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No outer object is passed.
            return MiniCom.AnsCoCreateInstance(typeof(JobHandler), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.JobHandler"/> class.
        /// </summary>
        public JobHandler() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class JobHandlerManager.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("d28d4966-addf-439a-9d13-c94ebcd9057c")]
    public class JobHandlerManager : Melmedex.Common.Interop.WBUtils._JobHandlerManagerClass
    {
        /// <summary>
        /// The registration must be in the static constructor for JobHandlerManager.
        /// </summary>
        static JobHandlerManager()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This creates the native object for each instance.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored.
            return MiniCom.AnsCoCreateInstance(typeof(JobHandlerManager), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.JobHandlerManager"/> class.
        /// </summary>
        public JobHandlerManager() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBMemoryHelper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("1003c6c3-7dd9-45ee-bb56-003a52ead810")]
    public class WBMemoryHelper : Melmedex.Common.Interop.WBUtils._WBMemoryHelperClass
    {
        /// <summary>
        /// Runs before the first WBMemoryHelper, so every instance uses the callback.
        /// </summary>
        static WBMemoryHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is the creation hook. Its return value is wrapped.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is passed as the outer pointer.
            return MiniCom.AnsCoCreateInstance(typeof(WBMemoryHelper), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBMemoryHelper"/> class.
        /// </summary>
        public WBMemoryHelper() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBAnsRegHelper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("6ce0d7e5-f807-4a9e-b293-a2b8abd73568")]
    public class WBAnsRegHelper : Melmedex.Common.Interop.WBUtils._WBAnsRegHelperClass
    {
        /// <summary>
        /// The static constructor is required, and runs once, for WBAnsRegHelper.
        /// </summary>
        static WBAnsRegHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This supplies the native object per construction.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is not forwarded.
            return MiniCom.AnsCoCreateInstance(typeof(WBAnsRegHelper), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBAnsRegHelper"/> class.
        /// </summary>
        public WBAnsRegHelper() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class AnsActivator.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("209959be-764f-45e0-9588-817e092ba119")]
    public class AnsActivator : Melmedex.Common.Interop.WBUtils._AnsActivatorClass
    {
        /// <summary>
        /// Registered here so that AnsActivator instances come from the suite's activation routine.
        /// </summary>
        static AnsActivator()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this instead of default creation.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No outer object is supplied.
            return MiniCom.AnsCoCreateInstance(typeof(AnsActivator), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.AnsActivator"/> class.
        /// </summary>
        public AnsActivator() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class AnsUIWorkItemQueue.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("35d275e2-e82c-4da9-ae7f-fc052cf937f0")]
    public class AnsUIWorkItemQueue : Melmedex.Common.Interop.WBUtils._AnsUIWorkItemQueueClass
    {
        /// <summary>
        /// Once-only registration, accepted only from the static constructor.
        /// </summary>
        static AnsUIWorkItemQueue()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This creates the native object for each AnsUIWorkItemQueue.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero replaces aggr.
            return MiniCom.AnsCoCreateInstance(typeof(AnsUIWorkItemQueue), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.AnsUIWorkItemQueue"/> class.
        /// </summary>
        public AnsUIWorkItemQueue() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class AnsWorkItemQueue.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("f8d2eb9e-2522-430d-a533-135f0be2bc90")]
    public class AnsWorkItemQueue : Melmedex.Common.Interop.WBUtils._AnsWorkItemQueueClass
    {
        /// <summary>
        /// Runs before the first AnsWorkItemQueue is built.
        /// </summary>
        static AnsWorkItemQueue()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This is the creation hook for AnsWorkItemQueue.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The outer pointer is dropped.
            return MiniCom.AnsCoCreateInstance(typeof(AnsWorkItemQueue), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.AnsWorkItemQueue"/> class.
        /// </summary>
        public AnsWorkItemQueue() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class ActiveWBMgrObject.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("378d4282-9c88-4489-a516-12634e03ab3b")]
    public class ActiveWBMgrObject : Melmedex.Common.Interop.WBUtils._ActiveWBMgrObjectClass
    {
        /// <summary>
        /// The registration must be in the static constructor, once per class.
        /// </summary>
        static ActiveWBMgrObject()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This returns the wrapped native object for each ActiveWBMgrObject.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored.
            return MiniCom.AnsCoCreateInstance(typeof(ActiveWBMgrObject), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.ActiveWBMgrObject"/> class.
        /// </summary>
        public ActiveWBMgrObject() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class WBWaitHelper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("c183cb96-5ad1-4a49-87b4-e43ff19782eb")]
    public class WBWaitHelper : Melmedex.Common.Interop.WBUtils._WBWaitHelperClass
    {
        /// <summary>
        /// Registered before any WBWaitHelper exists.
        /// </summary>
        static WBWaitHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// The runtime calls this on each construction.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No outer object is passed.
            return MiniCom.AnsCoCreateInstance(typeof(WBWaitHelper), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.WBWaitHelper"/> class.
        /// </summary>
        public WBWaitHelper() : base()
        {}
    }
}
namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// The definition of class TimingHelper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Guid("8fdcaf3e-9cd9-4770-9e42-ea82be94dea5")]
    public class TimingHelper : Melmedex.Common.Interop.WBUtils._TimingHelperClass
    {
        /// <summary>
        /// Once-per-class registration in the static constructor.
        /// </summary>
        static TimingHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// This creates the native object behind each TimingHelper.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is used instead of aggr.
            return MiniCom.AnsCoCreateInstance(typeof(TimingHelper), IntPtr.Zero);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Melmedex.Common.Interop.WBUtils.TimingHelper"/> class.
        /// </summary>
        public TimingHelper() : base()
        {}
    }
}
