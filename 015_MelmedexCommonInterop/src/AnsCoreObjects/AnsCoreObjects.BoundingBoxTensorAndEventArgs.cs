/*
 * Wraps five COM classes in one pattern. A static constructor registers a creation callback, and
 * each later construction goes through the runtime to that callback. The callback returns the
 * pointer that MiniCom.AnsCoCreateInstance yields for the class's own type. No instance state is
 * kept in these classes; everything beyond creation lives in the generated base classes they
 * extend.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("830ae22a-94be-4d9d-9365-3327669ae448")]
	public class AnsBoundingBox : _AnsBoundingBoxClass
	{
		

		/// <summary>
		/// The runtime runs this once, before the first instance or static use, so the callback is
		/// always registered before any object of this type is built.
		/// </summary>
		static AnsBoundingBox()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoundingBox), System.IntPtr.Zero);
		}
		
		public AnsBoundingBox()
		{
		}
	}
	
	[GuidAttribute("f6eb00ba-4111-4c4e-b6fd-a3b27de9aa83")]
	public class AnsTensor : _AnsTensorClass
	{
		

		static AnsTensor()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		/// <summary>
		/// typeof names this same class, so the created object matches the wrapper; a new wrapper
		/// copied from this block needs its own type here.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTensor), System.IntPtr.Zero);
		}
		
		public AnsTensor()
		{
		}
	}
	
	[GuidAttribute("7c098ecd-9e0a-4b05-971d-61591762e1a3")]
	public class AnsCancelEventArgs : _AnsCancelEventArgsClass
	{
		

		static AnsCancelEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCancelEventArgs), System.IntPtr.Zero);
		}
		
		public AnsCancelEventArgs()
		{
		}
	}
	
	[GuidAttribute("43536b57-d50c-4059-8213-1918d1b666d2")]
	public class AnsPropertyChangeEventArgs : _AnsPropertyChangeEventArgsClass
	{
		

		static AnsPropertyChangeEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPropertyChangeEventArgs), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// The empty body still runs the base constructor, which is the point where the runtime
		/// calls the registered callback for the unmanaged object.
		/// </summary>
		public AnsPropertyChangeEventArgs()
		{
		}
	}
}
