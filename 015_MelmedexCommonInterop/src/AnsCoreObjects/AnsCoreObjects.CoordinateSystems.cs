/*
 * Declares three COM wrapper classes for coordinate system objects. In each, a static constructor
 * hands ExtensibleClassFactory a callback, and the runtime uses it to obtain the unmanaged object
 * whenever an instance is constructed. The callback delegates creation to
 * MiniCom.AnsCoCreateInstance with the wrapper's own type and a zero pointer.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices;
	using System;
	
	
	/// <summary>
	/// The Guid attribute fixes the COM class identity of this wrapper; changing it changes the
	/// identity COM clients see.
	/// </summary>
	[GuidAttribute("254b2f6a-781f-4929-9288-316b3f866bdb")]
	public class AnsCoordinateSystem : _AnsCoordinateSystemClass
	{
		

		static AnsCoordinateSystem()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCoordinateSystem), System.IntPtr.Zero);
		}
		
		public AnsCoordinateSystem()
		{
		}
	}
	
	[GuidAttribute("5dd5b38d-24c0-46cc-abe3-8f390c8dfb54")]
	public class AnsCoordinateSystemColl : _AnsCoordinateSystemCollClass
	{
		

		static AnsCoordinateSystemColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		/// <summary>
		/// Returns the created object's pointer directly, so a zero result from AnsCoCreateInstance
		/// reaches the runtime unchanged.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCoordinateSystemColl), System.IntPtr.Zero);
		}
		
		public AnsCoordinateSystemColl()
		{
		}
	}
	
	[GuidAttribute("c401b46f-a807-4b79-b77b-65a157c76b2d")]
	public class AnsTransformableCoordinateSystem : _AnsTransformableCoordinateSystemClass
	{
		

		static AnsTransformableCoordinateSystem()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransformableCoordinateSystem), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Callers need no arguments; construction relies entirely on the callback registered in
		/// the static constructor.
		/// </summary>
		public AnsTransformableCoordinateSystem()
		{
		}
	}
}
