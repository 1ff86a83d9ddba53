/*
 * Declares two COM wrapper classes whose unmanaged object comes from a callback. Each static
 * constructor registers the callback with ExtensibleClassFactory. From then on the runtime calls
 * it, instead of its default COM activation, whenever an instance needs its underlying object.
 * MiniCom.AnsCoCreateInstance supplies that object for the class's own type.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("8d80aa18-409d-48da-9386-f10d8d9b903e")]
	public class AnsBSTRVARIANTPair : _AnsBSTRVARIANTPairClass
	{
		

		static AnsBSTRVARIANTPair()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		/// <summary>
		/// The aggr pointer the runtime passes in is not forwarded; IntPtr.Zero goes to
		/// AnsCoCreateInstance in its place, and its returned pointer is handed back unchanged.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBSTRVARIANTPair), System.IntPtr.Zero);
		}
		
		public AnsBSTRVARIANTPair()
		{
		}
	}
	
	[GuidAttribute("ebf5ee0d-5cf8-4ebe-961e-6f8de397a005")]
	public class AnsBSTRVARIANTPairColl : _AnsBSTRVARIANTPairCollClass
	{
		

		static AnsBSTRVARIANTPairColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBSTRVARIANTPairColl), System.IntPtr.Zero);
		}
		
		public AnsBSTRVARIANTPairColl()
		{
		}
	}
}
