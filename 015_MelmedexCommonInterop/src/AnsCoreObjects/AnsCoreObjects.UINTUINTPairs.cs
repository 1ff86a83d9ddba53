/*
 * Declares two COM wrapper classes for pairs and pair collections. Each registers a creation
 * callback in its static constructor. The runtime calls the callback for every new instance, and
 * it returns the object MiniCom.AnsCoCreateInstance makes for that class.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("71ba28f8-21aa-41fb-be30-fd902b69a398")]
	public class AnsUINTUINTPair : _AnsUINTUINTPairClass
	{
		

		static AnsUINTUINTPair()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		/// <summary>
		/// typeof argument and enclosing class must stay the same type, or the wrapper would
		/// receive an object created for another type.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTUINTPair), System.IntPtr.Zero);
		}
		
		public AnsUINTUINTPair()
		{
		}
	}
	
	[GuidAttribute("2e13b3d4-ddde-4b15-9987-063160eb73dd")]
	public class AnsUINTUINTPairColl : _AnsUINTUINTPairCollClass
	{
		

		static AnsUINTUINTPairColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTUINTPairColl), System.IntPtr.Zero);
		}
		
		public AnsUINTUINTPairColl()
		{
		}
	}
}
