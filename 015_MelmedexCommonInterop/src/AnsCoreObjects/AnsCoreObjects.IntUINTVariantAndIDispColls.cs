/*
 * Wraps four collection classes from the COM library in the same creation pattern. A static
 * constructor registers a callback with ExtensibleClassFactory. The runtime later calls that
 * callback to get each new instance's unmanaged object. The callback always delegates to
 * MiniCom.AnsCoCreateInstance, naming its own class.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("3e9d373d-ea12-4210-957f-e18ad3ed687e")]
	public class AnsIntColl : _AnsIntCollClass
	{
		

		/// <summary>
		/// ExtensibleClassFactory expects registration from the class constructor of the extending
		/// type, which is why it sits here rather than in the instance constructor.
		/// </summary>
		static AnsIntColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsIntColl), System.IntPtr.Zero);
		}
		
		public AnsIntColl()
		{
		}
	}
	
	[GuidAttribute("717061f6-5936-41bd-9488-d9b3745219a8")]
	public class AnsUINTColl : _AnsUINTCollClass
	{
		

		static AnsUINTColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// The outer pointer received as aggr plays no part here; only the type decides what
			// gets created.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTColl), System.IntPtr.Zero);
		}
		
		public AnsUINTColl()
		{
		}
	}
	
	[GuidAttribute("f2785df5-752b-4c3b-81ca-7b4f069047bf")]
	public class AnsVARIANTColl : _AnsVARIANTCollClass
	{
		

		static AnsVARIANTColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVARIANTColl), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Parameterless so the type can be created through the runtime's normal construction path.
		/// </summary>
		public AnsVARIANTColl()
		{
		}
	}
	
	[GuidAttribute("a3557419-e534-4e6c-8179-9601e757d2ac")]
	public class AnsIDispColl : _AnsIDispCollClass
	{
		

		static AnsIDispColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// Same delegation as the other collection wrappers, keyed by this class's type.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsIDispColl), System.IntPtr.Zero);
		}
		
		public AnsIDispColl()
		{
		}
	}
}
