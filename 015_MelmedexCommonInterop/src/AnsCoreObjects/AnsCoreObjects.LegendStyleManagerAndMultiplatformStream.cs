/*
 * Declares two COM wrapper classes that route creation of their unmanaged object through a
 * callback. Each registers it in a static constructor via ExtensibleClassFactory. The callback
 * obtains the object from MiniCom.AnsCoCreateInstance for the matching type and returns its
 * pointer to the runtime.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("c5aaf3a3-a766-4c19-b1a7-81360e613f59")]
	public class AnsLegendStyleManager : _AnsLegendStyleManagerClass
	{
		

		static AnsLegendStyleManager()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsLegendStyleManager), System.IntPtr.Zero);
		}
		
		public AnsLegendStyleManager()
		{
		}
	}
	
	[GuidAttribute("bacd9fe5-d03b-401a-8595-c6a32e75e947")]
	public class AnsMultiplatformStream : _AnsMultiplatformStreamClass
	{
		

		static AnsMultiplatformStream()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		/// <summary>
		/// Receives the aggregation pointer from the runtime but passes IntPtr.Zero onward; the
		/// result is whatever AnsCoCreateInstance returns for AnsMultiplatformStream.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMultiplatformStream), System.IntPtr.Zero);
		}
		
		public AnsMultiplatformStream()
		{
		}
	}
}
