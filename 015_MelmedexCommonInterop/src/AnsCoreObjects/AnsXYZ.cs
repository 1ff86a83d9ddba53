/*
 * Wraps one COM class, registering a creation callback that the runtime calls for each new
 * instance.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("c86b2798-eb6e-4ac0-933a-21ef64174422")]
	public class AnsXYZ : _AnsXYZClass
	{
		

		static AnsXYZ()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// The returned pointer becomes the unmanaged part of the AnsXYZ being constructed.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsXYZ), System.IntPtr.Zero);
		}
		
		public AnsXYZ()
		{
		}
	}
}
