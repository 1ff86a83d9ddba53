/*
 * Declares forty-six managed classes, each deriving from a base with the same name plus a leading
 * underscore and a trailing Class, and each carrying its own GUID. Every class changes how the
 * unmanaged COM object behind a new instance is created. Its static constructor registers a
 * private delegate with ExtensibleClassFactory, and the runtime calls that delegate each time it
 * needs the unmanaged object for a new instance. Every delegate hands its own type and IntPtr.Zero
 * to MiniCom.AnsCoCreateInstance and returns the resulting pointer. The classes share no state;
 * the only required order is that registration comes before the first instance, which the static
 * constructor ensures.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Marshal = System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

#pragma warning disable 1591, 1573

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// WBStatusBar derives from _WBStatusBarClass and is the type callers create with new. The
    /// GuidAttribute gives this type its own GUID, which must differ from every other GUID in this
    /// file.
    /// </summary>
    [GuidAttribute("f4a9f5b9-2a28-4bb0-a4b6-dd3a477abbd7")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBStatusBar : _WBStatusBarClass
    {
        /// <summary>
        /// Runs once per application domain, before the first WBStatusBar is constructed, so the
        /// creation callback is in place before the runtime needs an unmanaged object for any
        /// instance.
        /// </summary>
        static WBStatusBar()
        {
            // Marshal here is the alias for the System.Runtime.InteropServices namespace, not the
            // Marshal class. RegisterObjectCreationCallback binds the delegate to the class whose
            // static constructor makes the call, which is why the call sits here and is not
            // shared.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Invoked by the runtime, not by user code, each time a WBStatusBar is built. aggr is the
        /// managed object's controlling IUnknown, and the pointer returned becomes the unmanaged
        /// object behind the new instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // aggr is not forwarded: IntPtr.Zero goes in its place, and the Type handed over is
            // the class that carries the GuidAttribute above.
            return MiniCom.AnsCoCreateInstance(typeof(WBStatusBar), IntPtr.Zero);
        }

        /// <summary>
        /// Chaining to the base constructor is the step during which the runtime calls the
        /// registered delegate instead of its default creation path.
        /// </summary>
        public WBStatusBar() : base() { }
    }

    /// <summary>
    /// WBFileDialog follows the same pattern on top of _WBFileDialogClass; only the GUID and the
    /// type named in the callback differ.
    /// </summary>
    [GuidAttribute("bb224eb7-5164-485b-94bc-3412c4bb3c54")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBFileDialog : _WBFileDialogClass
    {
        static WBFileDialog()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The signature must match ObjectCreationDelegate, which takes one IntPtr and returns an
        /// IntPtr; with any other shape, the delegate construction in the static constructor would
        /// not compile.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof must name WBFileDialog itself. If it pointed at a sibling class, that
            // sibling's object would come back as this instance's unmanaged part.
            return MiniCom.AnsCoCreateInstance(typeof(WBFileDialog), IntPtr.Zero);
        }

        public WBFileDialog() : base() { }
    }

    [GuidAttribute("3763353e-1365-4db2-87a1-f806739c7749")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBFileDialogSettings : _WBFileDialogSettingsClass
    {
        /// <summary>
        /// The runtime runs a static constructor only once, even if two threads create the first
        /// WBFileDialogSettings at the same moment, so the callback is registered a single time.
        /// </summary>
        static WBFileDialogSettings()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBFileDialogSettings), IntPtr.Zero);
        }

        /// <summary>
        /// Public and parameterless, so callers write plain new WBFileDialogSettings(); the static
        /// constructor has already run by the time this body executes.
        /// </summary>
        public WBFileDialogSettings() : base() { }
    }

    /// <summary>
    /// WBColorDialog pairs _WBColorDialogClass with its own GUID and its own creation callback.
    /// </summary>
    [GuidAttribute("41b93358-e2e9-4050-841e-3f69e977a636")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBColorDialog : _WBColorDialogClass
    {
        static WBColorDialog()
        {
            // If this registration throws, the static constructor fails, and every later use of
            // WBColorDialog raises TypeInitializationException instead of creating an object.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Only this class's private delegate reaches this call, so the runtime comes here only
            // when it builds a WBColorDialog.
            return MiniCom.AnsCoCreateInstance(typeof(WBColorDialog), IntPtr.Zero);
        }

        public WBColorDialog() : base() { }
    }

    /// <summary>
    /// WBObjectBrowser extends _WBObjectBrowserClass and overrides nothing, so all of its public
    /// instance members come from the base.
    /// </summary>
    [GuidAttribute("2f701363-5f9d-4918-bf27-63505650ad6a")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBObjectBrowser : _WBObjectBrowserClass
    {
        static WBObjectBrowser()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Being private and static, this method can be reached only through the delegate created
        /// in the static constructor above.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBObjectBrowser), IntPtr.Zero);
        }

        /// <summary>
        /// WBObjectBrowser declares no fields, so an instance holds only what the base and the
        /// returned unmanaged object hold.
        /// </summary>
        public WBObjectBrowser() : base() { }
    }

    /// <summary>
    /// WBMenuBars applies the callback pattern to _WBMenuBarsClass.
    /// </summary>
    [GuidAttribute("f4e40729-ab65-4742-aa1f-74651bf8f2c1")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBMenuBars : _WBMenuBarsClass
    {
        static WBMenuBars()
        {
            // Each class builds its own ObjectCreationDelegate because each points at its own
            // private ClassFactoryCreateObjectDelegate; sharing one delegate would tie every class
            // to a single type.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBMenuBars), IntPtr.Zero);
        }

        public WBMenuBars() : base() { }
    }

    /// <summary>
    /// WBMenuBar is a class apart from WBMenuBars above, with its own GUID and callback; neither
    /// uses the other's registration.
    /// </summary>
    [GuidAttribute("a56d44ad-5c4f-4b7d-b8c2-8d4486ff5849")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBMenuBar : _WBMenuBarClass
    {
        static WBMenuBar()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The type passed here is WBMenuBar, so the GuidAttribute it carries is the one on
            // this class, not the one on WBMenuBars.
            return MiniCom.AnsCoCreateInstance(typeof(WBMenuBar), IntPtr.Zero);
        }

        public WBMenuBar() : base() { }
    }

    /// <summary>
    /// WBMenus derives from _WBMenusClass and registers its creation callback the same way.
    /// </summary>
    [GuidAttribute("2e4ebbf4-af44-4d23-b02a-111a779b450d")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBMenus : _WBMenusClass
    {
        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so
        /// registration runs right at first use rather than at a time the runtime picks.
        /// </summary>
        static WBMenus()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBMenus), IntPtr.Zero);
        }

        public WBMenus() : base() { }
    }

    /// <summary>
    /// WBMenu gives _WBMenuClass the same registration, callback and constructor.
    /// </summary>
    [GuidAttribute("0fdf47a9-be78-45a7-bb07-fb4d51b2d1f2")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBMenu : _WBMenuClass
    {
        static WBMenu()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Called once for each new WBMenu: creating three instances with new runs this body
            // three times.
            return MiniCom.AnsCoCreateInstance(typeof(WBMenu), IntPtr.Zero);
        }

        /// <summary>
        /// The empty body means construction is finished as soon as the base constructor, and the
        /// callback it triggers, return.
        /// </summary>
        public WBMenu() : base() { }
    }

    /// <summary>
    /// WBMenuItems is the creatable class over _WBMenuItemsClass, identified by the GUID here.
    /// </summary>
    [GuidAttribute("4a678f99-0fab-46ae-9b53-8174dfc409cb")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBMenuItems : _WBMenuItemsClass
    {
        static WBMenuItems()
        {
            // Registration happens once for the type, not on every construction; later instances
            // rely on the delegate registered the first time.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // When this block is copied for a new class, the typeof here must be changed together
            // with the class name.
            return MiniCom.AnsCoCreateInstance(typeof(WBMenuItems), IntPtr.Zero);
        }

        public WBMenuItems() : base() { }
    }

    /// <summary>
    /// WBMenuItem sits on _WBMenuItemClass with its own GUID.
    /// </summary>
    [GuidAttribute("954575ec-bd58-4b13-b3fa-f4ca1765964e")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBMenuItem : _WBMenuItemClass
    {
        static WBMenuItem()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Renaming this method needs the same change in the delegate construction inside the
        /// static constructor, which names it as a method group.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBMenuItem), IntPtr.Zero);
        }

        /// <summary>
        /// Declared explicitly so the public parameterless constructor stays visible and chains to
        /// the base one.
        /// </summary>
        public WBMenuItem() : base() { }
    }

    /// <summary>
    /// WBToolBars follows the pattern for _WBToolBarsClass.
    /// </summary>
    [GuidAttribute("2a48b326-029a-4483-8c2e-ec28807648c9")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBToolBars : _WBToolBarsClass
    {
        static WBToolBars()
        {
            // Through the namespace alias, ExtensibleClassFactory and ObjectCreationDelegate
            // resolve to System.Runtime.InteropServices, so both are written with the Marshal
            // prefix here and in every class.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Runs during the construction of a WBToolBars, inside that constructor call on the
            // constructing thread.
            return MiniCom.AnsCoCreateInstance(typeof(WBToolBars), IntPtr.Zero);
        }

        public WBToolBars() : base() { }
    }

    /// <summary>
    /// WBToolBar, singular, is a separate class from WBToolBars and has a separate GUID.
    /// </summary>
    [GuidAttribute("4eec2b8f-1941-4b43-9e5f-8aa09bfa1588")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBToolBar : _WBToolBarClass
    {
        static WBToolBar()
        {
            // The factory expects this call from the class's own static constructor, so it cannot
            // be moved into a helper that several classes share.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBToolBar), IntPtr.Zero);
        }

        /// <summary>
        /// Constructing a WBToolBar reaches the registered delegate through the chain to the base
        /// constructor.
        /// </summary>
        public WBToolBar() : base() { }
    }

    /// <summary>
    /// WBToolBarButtons maps onto _WBToolBarButtonsClass.
    /// </summary>
    [GuidAttribute("1400a0b0-18c1-49e2-849f-98d536049e93")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBToolBarButtons : _WBToolBarButtonsClass
    {
        static WBToolBarButtons()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Example: the first new WBToolBarButtons() runs the static constructor, then this
            // method, then the empty constructor body; a second new WBToolBarButtons() skips the
            // first step.
            return MiniCom.AnsCoCreateInstance(typeof(WBToolBarButtons), IntPtr.Zero);
        }

        public WBToolBarButtons() : base() { }
    }

    /// <summary>
    /// WBToolBarButton repeats the arrangement for _WBToolBarButtonClass.
    /// </summary>
    [GuidAttribute("4b74abd1-e39c-4960-b3d6-96a06ad2b97f")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBToolBarButton : _WBToolBarButtonClass
    {
        static WBToolBarButton()
        {
            // The delegate is bound to a static method, so no instance is needed to answer
            // creation requests.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBToolBarButton), IntPtr.Zero);
        }

        public WBToolBarButton() : base() { }
    }

    /// <summary>
    /// WBComboBox pairs _WBComboBoxClass with the GUID above.
    /// </summary>
    [GuidAttribute("570b9896-bc45-440a-aa77-c47bcb68abff")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBComboBox : _WBComboBoxClass
    {
        static WBComboBox()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The method reads and writes no static or instance state, so concurrent constructions
            // of WBComboBox share nothing in this body.
            return MiniCom.AnsCoCreateInstance(typeof(WBComboBox), IntPtr.Zero);
        }

        public WBComboBox() : base() { }
    }

    /// <summary>
    /// WBEditBox follows the same layout over _WBEditBoxClass.
    /// </summary>
    [GuidAttribute("c1835772-c3e5-40b5-9cec-cde0a9635ca0")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBEditBox : _WBEditBoxClass
    {
        /// <summary>
        /// Creating a WBEditBox is what runs this constructor; an expression such as
        /// typeof(WBEditBox) does not run it.
        /// </summary>
        static WBEditBox()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBEditBox), IntPtr.Zero);
        }

        public WBEditBox() : base() { }
    }

    /// <summary>
    /// WBStatic derives from _WBStaticClass and registers a callback like the classes around it.
    /// </summary>
    [GuidAttribute("1980d400-ae05-4a7c-aa82-0e047c6e9458")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBStatic : _WBStaticClass
    {
        static WBStatic()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The runtime treats the pointer returned here as the IUnknown of the new WBStatic's
            // unmanaged part.
            return MiniCom.AnsCoCreateInstance(typeof(WBStatic), IntPtr.Zero);
        }

        public WBStatic() : base() { }
    }

    /// <summary>
    /// WBCheckBox extends _WBCheckBoxClass under its own GUID.
    /// </summary>
    [GuidAttribute("b8927411-c494-42d2-978b-ff49d88ec3eb")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBCheckBox : _WBCheckBoxClass
    {
        static WBCheckBox()
        {
            // The ObjectCreationDelegate wraps the private method below, and from this point the
            // runtime calls it for each new WBCheckBox.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBCheckBox), IntPtr.Zero);
        }

        /// <summary>
        /// base() here is the same as the implicit chain would be; it is the point where the
        /// unmanaged object is created.
        /// </summary>
        public WBCheckBox() : base() { }
    }

    /// <summary>
    /// WBSlider builds on _WBSliderClass.
    /// </summary>
    [GuidAttribute("a07fb88b-1b33-42cf-a4e8-d3019d34fb89")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBSlider : _WBSliderClass
    {
        static WBSlider()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // aggr carries the outer managed object's IUnknown on every call, but the WBSlider
            // callback does not pass it to AnsCoCreateInstance.
            return MiniCom.AnsCoCreateInstance(typeof(WBSlider), IntPtr.Zero);
        }

        public WBSlider() : base() { }
    }

    /// <summary>
    /// WBDragDropHelper turns _WBDragDropHelperClass into a class that can be created with new.
    /// </summary>
    [GuidAttribute("708e1863-8221-44b7-aebc-1e79604b550c")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBDragDropHelper : _WBDragDropHelperClass
    {
        static WBDragDropHelper()
        {
            // A failure during this registration would leave WBDragDropHelper unusable for the
            // rest of the application domain, because a failed type initializer is not run again.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBDragDropHelper), IntPtr.Zero);
        }

        public WBDragDropHelper() : base() { }
    }

    /// <summary>
    /// WBTreeHelper uses the pattern over _WBTreeHelperClass.
    /// </summary>
    [GuidAttribute("cd161a3c-392a-4bb0-a2b1-d5736dc51180")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTreeHelper : _WBTreeHelperClass
    {
        static WBTreeHelper()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Only the Type argument changes from callback to callback; here it is WBTreeHelper.
            return MiniCom.AnsCoCreateInstance(typeof(WBTreeHelper), IntPtr.Zero);
        }

        public WBTreeHelper() : base() { }
    }

    /// <summary>
    /// WBToolBox sits over _WBToolBoxClass with its own GUID.
    /// </summary>
    [GuidAttribute("fa7e3ba3-fc26-4bbd-a396-e51df51463b0")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBToolBox : _WBToolBoxClass
    {
        static WBToolBox()
        {
            // Registration for WBToolBox does not depend on the WBTB classes that follow; each has
            // its own static constructor.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBToolBox), IntPtr.Zero);
        }

        public WBToolBox() : base() { }
    }

    /// <summary>
    /// WBTBGroup declares the same three members as every class here: a static registration, a
    /// private callback and a public constructor.
    /// </summary>
    [GuidAttribute("d1137dd2-bf8a-44d7-a6d3-99ff6d59f7b4")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTBGroup : _WBTBGroupClass
    {
        static WBTBGroup()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // A request for a WBTBGroup is answered by asking for a WBTBGroup, and the resulting
            // value is returned unchanged.
            return MiniCom.AnsCoCreateInstance(typeof(WBTBGroup), IntPtr.Zero);
        }

        public WBTBGroup() : base() { }
    }

    /// <summary>
    /// WBTBGroups builds on _WBTBGroupsClass.
    /// </summary>
    [GuidAttribute("0534a157-c307-4a9f-b54f-f38d3f387474")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTBGroups : _WBTBGroupsClass
    {
        static WBTBGroups()
        {
            // This is the only place WBTBGroups deals with the factory; the class keeps no fields
            // of its own.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBTBGroups), IntPtr.Zero);
        }

        public WBTBGroups() : base() { }
    }

    /// <summary>
    /// WBTBItems gives _WBTBItemsClass the same registration, callback and constructor.
    /// </summary>
    [GuidAttribute("e1eca1d3-4c4b-4b33-8d02-afb73674cd70")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTBItems : _WBTBItemsClass
    {
        static WBTBItems()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Every WBTBItems construction passes through this line, so any change to how this
            // type's unmanaged object is obtained belongs here.
            return MiniCom.AnsCoCreateInstance(typeof(WBTBItems), IntPtr.Zero);
        }

        public WBTBItems() : base() { }
    }

    /// <summary>
    /// WBTBItem extends _WBTBItemClass under the GUID shown.
    /// </summary>
    [GuidAttribute("2ccec6a8-514c-4e9d-b2f8-db64c1bf8529")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTBItem : _WBTBItemClass
    {
        static WBTBItem()
        {
            // The callback must be registered before the base constructor asks for the unmanaged
            // WBTBItem, and the static constructor runs before that point.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBTBItem), IntPtr.Zero);
        }

        public WBTBItem() : base() { }
    }

    /// <summary>
    /// WBTBControls follows the pattern for _WBTBControlsClass.
    /// </summary>
    [GuidAttribute("72c963af-48f3-4038-a8c1-676d369efc7a")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTBControls : _WBTBControlsClass
    {
        static WBTBControls()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The second argument stays IntPtr.Zero here too, whatever value the runtime supplies
            // in aggr.
            return MiniCom.AnsCoCreateInstance(typeof(WBTBControls), IntPtr.Zero);
        }

        public WBTBControls() : base() { }
    }

    /// <summary>
    /// WBButton pairs _WBButtonClass with its own GUID and callback.
    /// </summary>
    [GuidAttribute("8898ea1a-37c8-4811-8183-15a69025852b")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBButton : _WBButtonClass
    {
        static WBButton()
        {
            // The delegate is created once, for this registration; no field in WBButton stores it.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBButton), IntPtr.Zero);
        }

        public WBButton() : base() { }
    }

    /// <summary>
    /// WBImageListObj derives from _WBImageListObjClass.
    /// </summary>
    [GuidAttribute("416c03bd-4329-4620-9259-be25a35cd3df")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBImageListObj : _WBImageListObjClass
    {
        static WBImageListObj()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // WBImageListObj is passed as a Type object, so the callee gets the class's metadata,
            // including its GuidAttribute, and not just a name.
            return MiniCom.AnsCoCreateInstance(typeof(WBImageListObj), IntPtr.Zero);
        }

        public WBImageListObj() : base() { }
    }

    /// <summary>
    /// WBImages extends _WBImagesClass under its own GUID.
    /// </summary>
    [GuidAttribute("b35b0ca5-464b-4d0c-baf7-232c0d40aa3f")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBImages : _WBImagesClass
    {
        static WBImages()
        {
            // Renaming the private callback means changing the method group named in this new
            // ObjectCreationDelegate expression.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBImages), IntPtr.Zero);
        }

        public WBImages() : base() { }
    }

    /// <summary>
    /// WBImage is a separate class from WBImages, with its own registration.
    /// </summary>
    [GuidAttribute("dcf9fb15-9279-4a85-8b9b-2e5bdf8443c6")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBImage : _WBImageClass
    {
        static WBImage()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns an IntPtr to match ObjectCreationDelegate; no managed object is built here,
            // only the unmanaged part for WBImage.
            return MiniCom.AnsCoCreateInstance(typeof(WBImage), IntPtr.Zero);
        }

        public WBImage() : base() { }
    }

    /// <summary>
    /// WBDataObjectFiles builds on _WBDataObjectFilesClass.
    /// </summary>
    [GuidAttribute("cc6732df-588b-4f7a-abaa-8db5e89484bf")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBDataObjectFiles : _WBDataObjectFilesClass
    {
        static WBDataObjectFiles()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBDataObjectFiles), IntPtr.Zero);
        }

        /// <summary>
        /// The constructor takes no parameters, so every WBDataObjectFiles is created the same way,
        /// and any setup has to happen later through base members.
        /// </summary>
        public WBDataObjectFiles() : base() { }
    }

    /// <summary>
    /// WBDataObject uses the pattern over _WBDataObjectClass.
    /// </summary>
    [GuidAttribute("cbd03d52-a913-4319-b5f8-d7bd7df1a891")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBDataObject : _WBDataObjectClass
    {
        static WBDataObject()
        {
            // The static construction of WBDataObject does not run the static constructors of the
            // other classes here; each class registers only when it is first used.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBDataObject), IntPtr.Zero);
        }

        public WBDataObject() : base() { }
    }

    /// <summary>
    /// WBDataSource extends _WBDataSourceClass with the GUID above.
    /// </summary>
    [GuidAttribute("0a287572-46a7-4835-8564-259e4fc5a2c6")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBDataSource : _WBDataSourceClass
    {
        static WBDataSource()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // This callback serves WBDataSource alone, since the delegate registered for this
            // class is the only path to it.
            return MiniCom.AnsCoCreateInstance(typeof(WBDataSource), IntPtr.Zero);
        }

        public WBDataSource() : base() { }
    }

    /// <summary>
    /// WBTreeViewCtrl derives from _WBTreeViewCtrlClass; its GUID must stay distinct from the
    /// others in this file.
    /// </summary>
    [GuidAttribute("30297b42-0155-426e-903d-b898c86dca67")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTreeViewCtrl : _WBTreeViewCtrlClass
    {
        static WBTreeViewCtrl()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBTreeViewCtrl), IntPtr.Zero);
        }

        public WBTreeViewCtrl() : base() { }
    }

    /// <summary>
    /// WBBackStageView follows the pattern for _WBBackStageViewClass.
    /// </summary>
    [GuidAttribute("6e96c41c-192e-4d31-a301-ca99b7a119d6")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBBackStageView : _WBBackStageViewClass
    {
        static WBBackStageView()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type passed is WBBackStageView, the class that owns this callback, not its base
            // type.
            return MiniCom.AnsCoCreateInstance(typeof(WBBackStageView), IntPtr.Zero);
        }

        public WBBackStageView() : base() { }
    }

    /// <summary>
    /// WBTreeNodes extends _WBTreeNodesClass.
    /// </summary>
    [GuidAttribute("a8a926e6-58bf-4b2a-9228-7aff1f2435c9")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTreeNodes : _WBTreeNodesClass
    {
        static WBTreeNodes()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each new WBTreeNodes leads to a fresh call here, and the method keeps nothing
            // between calls.
            return MiniCom.AnsCoCreateInstance(typeof(WBTreeNodes), IntPtr.Zero);
        }

        public WBTreeNodes() : base() { }
    }

    /// <summary>
    /// WBTreeNode is separate from WBTreeNodes, with its own GUID and callback.
    /// </summary>
    [GuidAttribute("3c572a8a-9f80-42ce-a703-9b715f346946")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBTreeNode : _WBTreeNodeClass
    {
        static WBTreeNode()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBTreeNode), IntPtr.Zero);
        }

        /// <summary>
        /// The base constructor runs before this empty body, so by the time the body is reached the
        /// callback has already returned the unmanaged WBTreeNode.
        /// </summary>
        public WBTreeNode() : base() { }
    }

    /// <summary>
    /// WBProgressBarCtrl gives _WBProgressBarCtrlClass the same registration, callback and
    /// constructor.
    /// </summary>
    [GuidAttribute("96e5b33f-b3c8-4557-9d18-839dde08910a")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBProgressBarCtrl : _WBProgressBarCtrlClass
    {
        static WBProgressBarCtrl()
        {
            // As with the other classes, this registration happens once, on the first construction
            // of a WBProgressBarCtrl.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBProgressBarCtrl), IntPtr.Zero);
        }

        public WBProgressBarCtrl() : base() { }
    }

    /// <summary>
    /// WBFilesHelper derives from _WBFilesHelperClass.
    /// </summary>
    [GuidAttribute("265976f0-29a7-49d8-80a8-766abd8f739b")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBFilesHelper : _WBFilesHelperClass
    {
        static WBFilesHelper()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the pointer produced for WBFilesHelper to the runtime, which attaches it to
            // the instance under construction.
            return MiniCom.AnsCoCreateInstance(typeof(WBFilesHelper), IntPtr.Zero);
        }

        public WBFilesHelper() : base() { }
    }

    /// <summary>
    /// WBFolderDialog follows the pattern over _WBFolderDialogClass.
    /// </summary>
    [GuidAttribute("ac508320-603c-4702-a70b-110983ef12b9")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBFolderDialog : _WBFolderDialogClass
    {
        static WBFolderDialog()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBFolderDialog), IntPtr.Zero);
        }

        /// <summary>
        /// The constructor adds nothing beyond the base chain, so all WBFolderDialog behaviour
        /// comes from the base and the unmanaged object.
        /// </summary>
        public WBFolderDialog() : base() { }
    }

    /// <summary>
    /// EventCallback lacks the WB prefix but follows the same pattern over _EventCallbackClass.
    /// </summary>
    [GuidAttribute("a211cb10-e9cf-431e-b629-347491f094d9")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class EventCallback : _EventCallbackClass
    {
        static EventCallback()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The type passed is EventCallback, matching the class that registered this delegate.
            return MiniCom.AnsCoCreateInstance(typeof(EventCallback), IntPtr.Zero);
        }

        public EventCallback() : base() { }
    }

    /// <summary>
    /// WBImageHelper extends _WBImageHelperClass under its own GUID.
    /// </summary>
    [GuidAttribute("b7d7e19d-d877-49e0-8823-27639311c449")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBImageHelper : _WBImageHelperClass
    {
        static WBImageHelper()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Called only during the construction of a WBImageHelper, never directly.
            return MiniCom.AnsCoCreateInstance(typeof(WBImageHelper), IntPtr.Zero);
        }

        public WBImageHelper() : base() { }
    }

    /// <summary>
    /// WBCursor builds on _WBCursorClass.
    /// </summary>
    [GuidAttribute("6e5e14a4-2118-4f1b-bcbe-1805f1fcbec1")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBCursor : _WBCursorClass
    {
        static WBCursor()
        {
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The WBCursor callback, like the others, uses neither instance nor static state.
            return MiniCom.AnsCoCreateInstance(typeof(WBCursor), IntPtr.Zero);
        }

        public WBCursor() : base() { }
    }

    /// <summary>
    /// WBAXControlWnd, the last class, uses the same registration pattern over
    /// _WBAXControlWndClass.
    /// </summary>
    [GuidAttribute("844eeb8f-4132-42bb-b517-bed590150fdd")]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "This is a .NET wrapping of a COM interface.")]
    public class WBAXControlWnd : _WBAXControlWndClass
    {
        static WBAXControlWnd()
        {
            // The registration here finishes before any WBAXControlWnd instance is created.
            Marshal.ExtensibleClassFactory.RegisterObjectCreationCallback(
              new Marshal.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBAXControlWnd), IntPtr.Zero);
        }

        /// <summary>
        /// Creating a WBAXControlWnd causes the runtime to call the registered delegate during the
        /// base constructor.
        /// </summary>
        public WBAXControlWnd() : base() { }
    }
}
#pragma warning restore 1591, 1573
