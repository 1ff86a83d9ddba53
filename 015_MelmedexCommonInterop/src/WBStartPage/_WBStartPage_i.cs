/*
 * Declares three managed wrappers over COM interop base classes, built like one another: a fixed
 * GUID, a static constructor that registers a creation callback with ExtensibleClassFactory, and a
 * callback that asks MiniCom for an object of the class's own Type without using the aggr pointer.
 */
namespace Melmedex.Common.Interop.WBStartPage
{
	using System;
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.GuidAttribute("53e16267-6477-48ea-a5b6-0b1f69dd9fab")]
	public class WBProjectSystemHook : _WBProjectSystemHookClass
	{
		/// <summary>
		/// Runs once before the first instance, so the callback is registered before creation of
		/// this class reaches the runtime.
		/// </summary>
		static WBProjectSystemHook()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.WBStartPage.WBProjectSystemHook), System.IntPtr.Zero);
		}

		public WBProjectSystemHook()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("15ad4311-ab03-48f7-a57f-dfd1767c0f11")]
	public class WBGenericExternalData : _WBGenericExternalDataClass
	{
		static WBGenericExternalData()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// Passes this class's own Type; a copy left naming another class would create that
			// class's object.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.WBStartPage.WBGenericExternalData), System.IntPtr.Zero);
		}

		public WBGenericExternalData()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("1a52e136-05db-4c9b-863e-a0fc95faf492")]
	public class WBStartPageErrorHandler : _WBStartPageErrorHandlerClass
	{
		static WBStartPageErrorHandler()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.WBStartPage.WBStartPageErrorHandler), System.IntPtr.Zero);
		}

		/// <summary>
		/// Construction goes through the registered callback before this empty body runs.
		/// </summary>
		public WBStartPageErrorHandler()
		{
		}
	}
}
