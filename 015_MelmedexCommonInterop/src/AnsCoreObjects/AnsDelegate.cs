/*
 * Wraps one COM class whose unmanaged object the runtime obtains through a callback registered in
 * the static constructor.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("5e5e1929-415c-44ac-8a9f-3b56c66049d4")]
	public class AnsDelegate : _AnsDelegateClass
	{
		

		static AnsDelegate()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// Creates the object for AnsDelegate with a zero pointer in place of aggr.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsDelegate), System.IntPtr.Zero);
		}
		
		public AnsDelegate()
		{
		}
	}
}
