/*
 * Declares two reference wrapper classes whose construction goes through a creation callback. A
 * static constructor registers the callback with ExtensibleClassFactory. The runtime then uses it
 * to get the COM object from MiniCom.AnsCoCreateInstance.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("dd8a625b-20a7-44c6-8c80-da4dc8a16618")]
	public class AnsReference : _AnsReferenceClass
	{
		

		static AnsReference()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsReference), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// The body adds nothing; the work happens in the base constructor and the registered
		/// callback, in that order.
		/// </summary>
		public AnsReference()
		{
		}
	}
	
	[GuidAttribute("2187133f-b03f-42dc-bef6-4a5c0f831f6f")]
	public class AnsReferenceColl : _AnsReferenceCollClass
	{
		

		static AnsReferenceColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsReferenceColl), System.IntPtr.Zero);
		}
		
		public AnsReferenceColl()
		{
		}
	}
}
