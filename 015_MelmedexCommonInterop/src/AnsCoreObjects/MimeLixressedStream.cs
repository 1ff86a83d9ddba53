/*
 * Wraps one COM class, MimeLixressedStream, whose creation goes through a callback registered with
 * ExtensibleClassFactory.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("07135121-3bed-4230-a7ad-6f2b965bf495")]
	public class MimeLixressedStream : _MimeLixressedStreamClass
	{
		

		static MimeLixressedStream()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// AnsCoCreateInstance is asked for this type only; the aggr value is not used.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MimeLixressedStream), System.IntPtr.Zero);
		}
		
		public MimeLixressedStream()
		{
		}
	}
}
