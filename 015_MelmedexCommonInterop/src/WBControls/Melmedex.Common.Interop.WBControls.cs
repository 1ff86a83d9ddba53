/*
 * Gives a set of managed classes their own way of obtaining the unmanaged COM object behind them.
 * Every class here registers a callback with ExtensibleClassFactory in its static constructor.
 * When the runtime later needs the unmanaged instance for a new object, it calls that callback
 * instead of its default activation. Each callback hands MiniCom.AnsCoCreateInstance the class's
 * own Type and IntPtr.Zero and returns the result as the object pointer. The classes share no
 * state and never call one another; the only order that matters is that registration happens in
 * the class constructor, which runs before the first instance is built.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;
namespace Melmedex.Common.Interop.WBControls
{
	/// <summary>
	/// WBEmptyContainerEventArgs sets the pattern that every later class repeats. The Guid
	/// attribute fixes the identity COM sees for this managed class, so it must stay unique among
	/// these classes and unchanged once clients depend on it.
	/// </summary>
	[Guid("0c0c5ca0-81c2-41f8-bb0c-fa84fe05559e")]
	public class WBEmptyContainerEventArgs : _WBEmptyContainerEventArgsClass
	{
		/// <summary>
		/// The static constructor runs once, before the first instance is created or any static
		/// member is used. That makes it the place ExtensibleClassFactory requires for
		/// registration; a call from anywhere else, or a second call for the same class, is
		/// rejected.
		/// </summary>
		static WBEmptyContainerEventArgs()
		{
			// The delegate wraps this class's own private callback. The runtime ties the
			// registration to the class whose constructor is running, so a base or sibling class's
			// registration never covers this one.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		/// <summary>
		/// The runtime calls this while an instance's base part is being built. aggr carries the
		/// outer IUnknown when the object is aggregated, and the IntPtr returned is taken as the
		/// unmanaged object's IUnknown.
		/// </summary>
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Passes this class's Type and a zero second argument to MiniCom.AnsCoCreateInstance,
			// and returns whatever pointer it yields straight to the runtime.
			return MiniCom.AnsCoCreateInstance(typeof(WBEmptyContainerEventArgs), IntPtr.Zero);
		}
		/// <summary>
		/// Has an empty body on purpose: the base constructor runs first, and the registered
		/// callback supplies the unmanaged object during that step.
		/// </summary>
		public WBEmptyContainerEventArgs()
		{
		}
	}
	/// <summary>
	/// WBEmptyContainer repeats the same registration; only its Guid and the Type in its callback
	/// differ from the class above.
	/// </summary>
	[Guid("3c6d7dff-5740-490d-99e0-155023a7d29b")]
	public class WBEmptyContainer : _WBEmptyContainerClass
	{
		static WBEmptyContainer()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The Type argument names WBEmptyContainer itself; when copying this block to a new
			// class, this argument and the delegate target must both change with it.
			return MiniCom.AnsCoCreateInstance(typeof(WBEmptyContainer), IntPtr.Zero);
		}
		public WBEmptyContainer()
		{
		}
	}
	/// <summary>
	/// WBRect gets its unmanaged object through its own callback, registered before its first
	/// construction.
	/// </summary>
	[Guid("58c3067b-a848-4b5e-a54c-f6155bfd7132")]
	public class WBRect : _WBRectClass
	{
		static WBRect()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// An instance built with new WBRect() reaches this line through the base constructor,
			// not by any direct call.
			return MiniCom.AnsCoCreateInstance(typeof(WBRect), IntPtr.Zero);
		}
		public WBRect()
		{
		}
	}
	/// <summary>
	/// WBWndHelper follows the same scheme, with its own Guid identifying it to COM.
	/// </summary>
	[Guid("9a52be04-dfac-4794-ab0d-99101ec5d903")]
	public class WBWndHelper : _WBWndHelperClass
	{
		static WBWndHelper()
		{
			// Registration happens once per process for this class, however many WBWndHelper
			// objects are later created.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBWndHelper), IntPtr.Zero);
		}
		public WBWndHelper()
		{
		}
	}
	/// <summary>
	/// WBScreenHelper uses the same static-constructor registration.
	/// </summary>
	[Guid("e4df66cf-c2f5-4206-a004-5fbfa439c500")]
	public class WBScreenHelper : _WBScreenHelperClass
	{
		static WBScreenHelper()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The callback's result is not checked here; it reaches the runtime as returned.
			return MiniCom.AnsCoCreateInstance(typeof(WBScreenHelper), IntPtr.Zero);
		}
		public WBScreenHelper()
		{
		}
	}
	/// <summary>
	/// WBBrowserCtrl registers its callback before its first instance is constructed.
	/// </summary>
	[Guid("ca70abca-e96a-4c7d-adfe-6f50d67b297e")]
	public class WBBrowserCtrl : _WBBrowserCtrlClass
	{
		static WBBrowserCtrl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBBrowserCtrl), IntPtr.Zero);
		}
		public WBBrowserCtrl()
		{
		}
	}
	/// <summary>
	/// WBRichEditCtrl follows the same pattern; its Guid must not collide with any other class
	/// here.
	/// </summary>
	[Guid("7cca4aab-856a-4fc3-98a8-bd01c33f23f8")]
	public class WBRichEditCtrl : _WBRichEditCtrlClass
	{
		static WBRichEditCtrl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBRichEditCtrl), IntPtr.Zero);
		}
		public WBRichEditCtrl()
		{
		}
	}
	/// <summary>
	/// WBHTMLDialog's unmanaged part is created through its registered callback, not by default
	/// activation.
	/// </summary>
	[Guid("b1223b75-e4f2-4aaa-b117-712356b757d9")]
	public class WBHTMLDialog : _WBHTMLDialogClass
	{
		static WBHTMLDialog()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBHTMLDialog), IntPtr.Zero);
		}
		public WBHTMLDialog()
		{
		}
	}
	/// <summary>
	/// DlgArgs is the one class here without the WB prefix, but its registration and creation path
	/// match the others exactly.
	/// </summary>
	[Guid("4a49f7b6-f29a-4861-8bb1-3358d7dcf120")]
	public class DlgArgs : _DlgArgsClass
	{
		static DlgArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The Type passed is DlgArgs itself, matching the class whose static constructor
			// registered this delegate.
			return MiniCom.AnsCoCreateInstance(typeof(DlgArgs), IntPtr.Zero);
		}
		public DlgArgs()
		{
		}
	}
	/// <summary>
	/// WBListViewCtrl uses the same callback-based creation.
	/// </summary>
	[Guid("8fd1fc60-73c7-4847-8199-1afd5724f190")]
	public class WBListViewCtrl : _WBListViewCtrlClass
	{
		static WBListViewCtrl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBListViewCtrl), IntPtr.Zero);
		}
		public WBListViewCtrl()
		{
		}
	}
	/// <summary>
	/// WBListItems registers its own callback; it does not share the one belonging to WBListItem
	/// below.
	/// </summary>
	[Guid("8b8d7e32-cf17-45e3-b949-c76e0c2eba95")]
	public class WBListItems : _WBListItemsClass
	{
		static WBListItems()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBListItems), IntPtr.Zero);
		}
		public WBListItems()
		{
		}
	}
	/// <summary>
	/// WBListItem has its own Guid and its own callback, separate from the collection class above.
	/// </summary>
	[Guid("14043e60-8305-435a-ae06-6e49c7d2dcb1")]
	public class WBListItem : _WBListItemClass
	{
		static WBListItem()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBListItem), IntPtr.Zero);
		}
		public WBListItem()
		{
		}
	}
	/// <summary>
	/// WBColumnHeaders follows the same registration as the list classes.
	/// </summary>
	[Guid("dcdddeb4-242d-4e81-ad82-9e08637af47a")]
	public class WBColumnHeaders : _WBColumnHeadersClass
	{
		static WBColumnHeaders()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBColumnHeaders), IntPtr.Zero);
		}
		public WBColumnHeaders()
		{
		}
	}
	/// <summary>
	/// WBColumnHeader is registered on its own, even though its name pairs it with the class above.
	/// </summary>
	[Guid("ddd9bc28-c7f9-4067-a1fc-427375cf32b7")]
	public class WBColumnHeader : _WBColumnHeaderClass
	{
		static WBColumnHeader()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBColumnHeader), IntPtr.Zero);
		}
		public WBColumnHeader()
		{
		}
	}
	/// <summary>
	/// WBListSubItems uses the standard static-constructor registration.
	/// </summary>
	[Guid("7aeb6aec-ca5f-4b5d-9f08-dd01d8be83c9")]
	public class WBListSubItems : _WBListSubItemsClass
	{
		static WBListSubItems()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBListSubItems), IntPtr.Zero);
		}
		public WBListSubItems()
		{
		}
	}
	/// <summary>
	/// WBListSubItem registers its own callback, separate from WBListSubItems.
	/// </summary>
	[Guid("49ff6e2c-1804-4e11-ae39-76f1746270c6")]
	public class WBListSubItem : _WBListSubItemClass
	{
		static WBListSubItem()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBListSubItem), IntPtr.Zero);
		}
		public WBListSubItem()
		{
		}
	}
	/// <summary>
	/// WBListViewCtrlHelper follows the same scheme.
	/// </summary>
	[Guid("4a51c35a-0117-4924-bcce-cd3057db31c2")]
	public class WBListViewCtrlHelper : _WBListViewCtrlHelperClass
	{
		static WBListViewCtrlHelper()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBListViewCtrlHelper), IntPtr.Zero);
		}
		public WBListViewCtrlHelper()
		{
		}
	}
	/// <summary>
	/// WBListViewCtrlSortHelper repeats the same pattern with its own Guid.
	/// </summary>
	[Guid("b1e62c97-73d4-4435-a9ef-bc28512cb9be")]
	public class WBListViewCtrlSortHelper : _WBListViewCtrlSortHelperClass
	{
		static WBListViewCtrlSortHelper()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBListViewCtrlSortHelper), IntPtr.Zero);
		}
		public WBListViewCtrlSortHelper()
		{
		}
	}
	/// <summary>
	/// WBClipboardHelper obtains its unmanaged object through the registered callback.
	/// </summary>
	[Guid("bf33ef28-8d0e-4067-acff-f59961d89598")]
	public class WBClipboardHelper : _WBClipboardHelperClass
	{
		static WBClipboardHelper()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBClipboardHelper), IntPtr.Zero);
		}
		public WBClipboardHelper()
		{
		}
	}
	/// <summary>
	/// WBHelpAboutDialog follows the same registration.
	/// </summary>
	[Guid("38e28e7a-10db-4375-8e3f-50fd2a73586d")]
	public class WBHelpAboutDialog : _WBHelpAboutDialogClass
	{
		static WBHelpAboutDialog()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBHelpAboutDialog), IntPtr.Zero);
		}
		public WBHelpAboutDialog()
		{
		}
	}
	/// <summary>
	/// WBEventSinks registers its own callback, separate from WBEventSink below.
	/// </summary>
	[Guid("18a81998-84f5-4c76-9573-480bf5fd77c2")]
	public class WBEventSinks : _WBEventSinksClass
	{
		static WBEventSinks()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBEventSinks), IntPtr.Zero);
		}
		public WBEventSinks()
		{
		}
	}
	/// <summary>
	/// WBEventSink has its own Guid and its own creation callback.
	/// </summary>
	[Guid("16ef2c47-3d1c-4bb7-8e96-f72ff30e795f")]
	public class WBEventSink : _WBEventSinkClass
	{
		static WBEventSink()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBEventSink), IntPtr.Zero);
		}
		public WBEventSink()
		{
		}
	}
	/// <summary>
	/// WBFileDialog2 follows the same static-constructor registration.
	/// </summary>
	[Guid("ae8f22b5-4081-4756-8ac9-513c7f14f821")]
	public class WBFileDialog2 : _WBFileDialog2Class
	{
		static WBFileDialog2()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBFileDialog2), IntPtr.Zero);
		}
		public WBFileDialog2()
		{
		}
	}
	/// <summary>
	/// WBFileDialog2Place uses the same creation path as the other classes here.
	/// </summary>
	[Guid("d5befbf2-f928-4c2c-8044-4a6d1c8f37c7")]
	public class WBFileDialog2Place : _WBFileDialog2PlaceClass
	{
		static WBFileDialog2Place()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBFileDialog2Place), IntPtr.Zero);
		}
		public WBFileDialog2Place()
		{
		}
	}
	/// <summary>
	/// WBFileDialog2CustomFile repeats the same pattern, with its own Guid.
	/// </summary>
	[Guid("3505642b-ddbd-4093-89d1-9126b86861d0")]
	public class WBFileDialog2CustomFile : _WBFileDialog2CustomFileClass
	{
		static WBFileDialog2CustomFile()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBFileDialog2CustomFile), IntPtr.Zero);
		}
		public WBFileDialog2CustomFile()
		{
		}
	}
	/// <summary>
	/// WBNavigator obtains its unmanaged object through its registered callback.
	/// </summary>
	[Guid("b319cdd5-456c-477b-8b41-8fcca05cd881")]
	public class WBNavigator : _WBNavigatorClass
	{
		static WBNavigator()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBNavigator), IntPtr.Zero);
		}
		public WBNavigator()
		{
		}
	}
	/// <summary>
	/// WBParameterControl follows the same scheme.
	/// </summary>
	[Guid("f9488150-7b7b-4341-88eb-dca0bcf41768")]
	public class WBParameterControl : _WBParameterControlClass
	{
		static WBParameterControl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBParameterControl), IntPtr.Zero);
		}
		public WBParameterControl()
		{
		}
	}
	/// <summary>
	/// WBLVCtrlHitTestInfo registers its callback in its static constructor, like the rest.
	/// </summary>
	[Guid("fe54d38a-63de-4c08-8935-287eb806cf20")]
	public class WBLVCtrlHitTestInfo : _WBLVCtrlHitTestInfoClass
	{
		static WBLVCtrlHitTestInfo()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBLVCtrlHitTestInfo), IntPtr.Zero);
		}
		public WBLVCtrlHitTestInfo()
		{
		}
	}
	/// <summary>
	/// WBCancelHelper uses the same registration and creation path.
	/// </summary>
	[Guid("99a94907-140a-47f6-892b-7ad9c88efb13")]
	public class WBCancelHelper : _WBCancelHelperClass
	{
		static WBCancelHelper()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBCancelHelper), IntPtr.Zero);
		}
		public WBCancelHelper()
		{
		}
	}
	/// <summary>
	/// WBTestHelper follows the same pattern; it is registered like any other class here.
	/// </summary>
	[Guid("1e9fd772-b883-4f64-af62-b5c260702823")]
	public class WBTestHelper : _WBTestHelperClass
	{
		static WBTestHelper()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBTestHelper), IntPtr.Zero);
		}
		public WBTestHelper()
		{
		}
	}
	/// <summary>
	/// WBAddinManagerDialog repeats the same registration with its own Guid.
	/// </summary>
	[Guid("8daee9a3-9098-4a67-92ef-a8143c5309b0")]
	public class WBAddinManagerDialog : _WBAddinManagerDialogClass
	{
		static WBAddinManagerDialog()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBAddinManagerDialog), IntPtr.Zero);
		}
		public WBAddinManagerDialog()
		{
		}
	}
	/// <summary>
	/// WBCommander obtains its unmanaged object through the registered callback.
	/// </summary>
	[Guid("cfeb439e-3c95-4c32-9a76-250771813fd7")]
	public class WBCommander : _WBCommanderClass
	{
		static WBCommander()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBCommander), IntPtr.Zero);
		}
		public WBCommander()
		{
		}
	}
	/// <summary>
	/// WBContextChangeEventArgs begins the later group of event-argument classes, all built the
	/// same way.
	/// </summary>
	[Guid("71244bab-fa12-4a08-b6be-6245d601d9a1")]
	public class WBContextChangeEventArgs : _WBContextChangeEventArgsClass
	{
		static WBContextChangeEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBContextChangeEventArgs), IntPtr.Zero);
		}
		public WBContextChangeEventArgs()
		{
		}
	}
	/// <summary>
	/// WBMouseEventArgs uses the same static-constructor registration.
	/// </summary>
	[Guid("8b459287-17ca-456a-a36a-b8ad95bb79bf")]
	public class WBMouseEventArgs : _WBMouseEventArgsClass
	{
		static WBMouseEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBMouseEventArgs), IntPtr.Zero);
		}
		public WBMouseEventArgs()
		{
		}
	}
	/// <summary>
	/// WBKeyEventArgs follows the same scheme.
	/// </summary>
	[Guid("627ac1b2-7c29-4ff7-bfd8-1331f767c50e")]
	public class WBKeyEventArgs : _WBKeyEventArgsClass
	{
		static WBKeyEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBKeyEventArgs), IntPtr.Zero);
		}
		public WBKeyEventArgs()
		{
		}
	}
	/// <summary>
	/// WBDropDownEventArgs registers its own callback before its first instance is built.
	/// </summary>
	[Guid("d60247e8-413a-4731-bd49-aa52b5f04b6f")]
	public class WBDropDownEventArgs : _WBDropDownEventArgsClass
	{
		static WBDropDownEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBDropDownEventArgs), IntPtr.Zero);
		}
		public WBDropDownEventArgs()
		{
		}
	}
	/// <summary>
	/// WBSaveEventArgs repeats the same pattern.
	/// </summary>
	[Guid("fe0c90db-9fba-4849-8ab6-5d22a6985196")]
	public class WBSaveEventArgs : _WBSaveEventArgsClass
	{
		static WBSaveEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBSaveEventArgs), IntPtr.Zero);
		}
		public WBSaveEventArgs()
		{
		}
	}
	/// <summary>
	/// WBLoadEventArgs follows the same registration, separate from WBSaveEventArgs.
	/// </summary>
	[Guid("7921241d-6a0b-4a0f-8d76-0e05d63f5a24")]
	public class WBLoadEventArgs : _WBLoadEventArgsClass
	{
		static WBLoadEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBLoadEventArgs), IntPtr.Zero);
		}
		public WBLoadEventArgs()
		{
		}
	}
	/// <summary>
	/// WBTreeViewEventArgs uses the same creation path.
	/// </summary>
	[Guid("03739c75-869f-413c-8abd-044facc842de")]
	public class WBTreeViewEventArgs : _WBTreeViewEventArgsClass
	{
		static WBTreeViewEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBTreeViewEventArgs), IntPtr.Zero);
		}
		public WBTreeViewEventArgs()
		{
		}
	}
	/// <summary>
	/// WBNodeLabelEditEventArgs registers its callback in its static constructor.
	/// </summary>
	[Guid("7f9db2d6-8061-43cf-9644-da65f1cb9715")]
	public class WBNodeLabelEditEventArgs : _WBNodeLabelEditEventArgsClass
	{
		static WBNodeLabelEditEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBNodeLabelEditEventArgs), IntPtr.Zero);
		}
		public WBNodeLabelEditEventArgs()
		{
		}
	}
	/// <summary>
	/// WBDragDropEventArgs follows the same scheme with its own Guid.
	/// </summary>
	[Guid("094eb33e-ce90-46d1-8540-f5f2cde8e8ad")]
	public class WBDragDropEventArgs : _WBDragDropEventArgsClass
	{
		static WBDragDropEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBDragDropEventArgs), IntPtr.Zero);
		}
		public WBDragDropEventArgs()
		{
		}
	}
	/// <summary>
	/// WBNewEventArgs repeats the same registration.
	/// </summary>
	[Guid("2c582746-0b21-4962-92eb-0bf8c592ef76")]
	public class WBNewEventArgs : _WBNewEventArgsClass
	{
		static WBNewEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBNewEventArgs), IntPtr.Zero);
		}
		public WBNewEventArgs()
		{
		}
	}
	/// <summary>
	/// WBCloseEventArgs obtains its unmanaged object through its registered callback.
	/// </summary>
	[Guid("d5965717-598a-4f41-8a1e-5e0a7b611484")]
	public class WBCloseEventArgs : _WBCloseEventArgsClass
	{
		static WBCloseEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBCloseEventArgs), IntPtr.Zero);
		}
		public WBCloseEventArgs()
		{
		}
	}
	/// <summary>
	/// WBListViewEventArgs is the last class and uses the same pattern as the first.
	/// </summary>
	[Guid("0b859209-1752-4edb-b934-e6733111ae58")]
	public class WBListViewEventArgs : _WBListViewEventArgsClass
	{
		static WBListViewEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// As in every callback here, the only thing specific to this class is the Type
			// argument.
			return MiniCom.AnsCoCreateInstance(typeof(WBListViewEventArgs), IntPtr.Zero);
		}
		public WBListViewEventArgs()
		{
		}
	}
}
