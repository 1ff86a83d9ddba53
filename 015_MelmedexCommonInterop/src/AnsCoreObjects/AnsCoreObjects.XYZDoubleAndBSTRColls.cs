/*
 * Declares three collection wrapper classes. Each registers a creation callback in its static
 * constructor. The runtime uses that callback to get each new instance's unmanaged object from
 * MiniCom.AnsCoCreateInstance.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("5b34e8b8-0cfc-440e-8043-63418b57958c")]
	public class AnsXYZColl : _AnsXYZCollClass
	{
		

		/// <summary>
		/// Runs once per application domain, before the first construction of AnsXYZColl.
		/// </summary>
		static AnsXYZColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsXYZColl), System.IntPtr.Zero);
		}
		
		public AnsXYZColl()
		{
		}
	}
	
	[GuidAttribute("9442e3f7-489e-4340-a0d2-d5f62a76c03d")]
	public class AnsDoubleColl : _AnsDoubleCollClass
	{
		

		static AnsDoubleColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// No null or failure check is made here; the returned pointer goes straight back.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsDoubleColl), System.IntPtr.Zero);
		}
		
		public AnsDoubleColl()
		{
		}
	}
	
	[GuidAttribute("68163f86-4c04-4527-b6e7-bd746abec716")]
	public class AnsBSTRColl : _AnsBSTRCollClass
	{
		

		static AnsBSTRColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBSTRColl), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Construction order is base constructor, then the registered callback, then this empty
		/// body.
		/// </summary>
		public AnsBSTRColl()
		{
		}
	}
}
