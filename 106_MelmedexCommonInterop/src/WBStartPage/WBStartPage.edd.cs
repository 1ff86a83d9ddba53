/*
 * Four managed classes extend their COM classes and route creation of the unmanaged base object
 * through MiniCom.AnsCoCreateInstance. Each static constructor registers the class's callback with
 * ExtensibleClassFactory before the first instance exists, and the runtime then calls it once per
 * new instance.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.WBStartPage
{
	[Guid("692929E1-4FFB-4098-BCAD-55234A3B467E")]
	public class WBStartPageService : _WBStartPageServiceClass
	{
		static WBStartPageService()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBStartPageService), IntPtr.Zero);
		}
	}

	/// <summary>
	/// WBStartPageObject registers its own callback, so its instances never go through
	/// WBStartPageService's callback, even though both classes sit in this namespace.
	/// </summary>
	[Guid("37434A10-DC6A-46A4-8806-D70F1CF0684B")]
	public class WBStartPageObject : _WBStartPageObjectClass
	{
		static WBStartPageObject()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBStartPageObject), IntPtr.Zero);
		}
	}

	[Guid("95efc33e-4666-4b94-a6b0-afbe33329855")]
	public class WBStartPageFileList : _WBStartPageFileListClass
	{
		static WBStartPageFileList()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The type passed must be the enclosing WBStartPageFileList; passing a sibling type
			// here would ask MiniCom for that other class instead.
			return MiniCom.AnsCoCreateInstance(typeof(WBStartPageFileList), IntPtr.Zero);
		}
	}

	[Guid("023888E5-EAB3-4198-9587-942E8FC08136")]
	public class WBStartPageFile : _WBStartPageFileClass
	{
		static WBStartPageFile()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(WBStartPageFile), IntPtr.Zero);
		}
	}
}
