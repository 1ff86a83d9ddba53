/*
 * Wraps eight COM classes for event arguments and job information, all built alike. A static
 * constructor registers a creation callback with ExtensibleClassFactory. When an instance is
 * constructed, the runtime calls it to obtain the unmanaged object. The callback returns what
 * MiniCom.AnsCoCreateInstance creates for the class's own type.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
	using System.Runtime.InteropServices;
	using System;
	
	
	[GuidAttribute("89710bb1-03da-485c-aa45-5bb2dcca4ac3")]
	public class AnsAttributeEventArgs : _AnsAttributeEventArgsClass
	{
		

		/// <summary>
		/// Runs before the first AnsAttributeEventArgs is created, so the callback is always in
		/// place for that construction.
		/// </summary>
		static AnsAttributeEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsAttributeEventArgs), System.IntPtr.Zero);
		}
		
		public AnsAttributeEventArgs()
		{
		}
	}
	
	[GuidAttribute("de359f26-bcd6-4e70-9800-d135163ef9be")]
	public class DSAllowBusyAPICallEventArgs : _DSAllowBusyAPICallEventArgsClass
	{
		

		static DSAllowBusyAPICallEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// The aggregation pointer passed in is dropped; IntPtr.Zero is sent instead, with this
			// class's type.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAllowBusyAPICallEventArgs), System.IntPtr.Zero);
		}
		
		public DSAllowBusyAPICallEventArgs()
		{
		}
	}
	
	[GuidAttribute("a2c968d2-7e69-48f7-a3e4-76b15c2b3cda")]
	public class RefreshEventArgs : _RefreshEventArgsClass
	{
		

		static RefreshEventArgs()
		{
			// ExtensibleClassFactory expects this call from the class constructor of the extending
			// type, which is why it sits in the static constructor.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(RefreshEventArgs), System.IntPtr.Zero);
		}
		
		public RefreshEventArgs()
		{
		}
	}
	
	[GuidAttribute("62a01784-08f3-4180-9cc7-f6be8276f946")]
	public class DSModelAssemblyUpdateRigidTransformsEventArgs : _DSModelAssemblyUpdateRigidTransformsEventArgsClass
	{
		

		static DSModelAssemblyUpdateRigidTransformsEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// The returned pointer becomes the unmanaged part of the new instance.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSModelAssemblyUpdateRigidTransformsEventArgs), System.IntPtr.Zero);
		}
		
		public DSModelAssemblyUpdateRigidTransformsEventArgs()
		{
		}
	}
	
	[GuidAttribute("4c973ca6-b034-4e02-a85d-2b476678d1b0")]
	public class DSRemoteJobInformationEventArgs : _DSRemoteJobInformationEventArgsClass
	{
		

		static DSRemoteJobInformationEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSRemoteJobInformationEventArgs), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Empty body; the callback runs during base construction, before this body.
		/// </summary>
		public DSRemoteJobInformationEventArgs()
		{
		}
	}
	
	[GuidAttribute("201663e6-3470-4212-a1d0-bd728f73c271")]
	public class DSDCSJobInformation : _DSDCSJobInformationClass
	{
		

		static DSDCSJobInformation()
		{
			// One registration per type; a second wrapper type needs its own static constructor
			// like this one.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSDCSJobInformation), System.IntPtr.Zero);
		}
		
		public DSDCSJobInformation()
		{
		}
	}
	
	[GuidAttribute("7d1eaa83-6836-4509-8c1e-0c49443abe63")]
	public class DSPhysicsTypeModifiedEventArgs : _DSPhysicsTypeModifiedEventArgsClass
	{
		

		static DSPhysicsTypeModifiedEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// typeof here names DSPhysicsTypeModifiedEventArgs, matching the enclosing class.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSPhysicsTypeModifiedEventArgs), System.IntPtr.Zero);
		}
		
		public DSPhysicsTypeModifiedEventArgs()
		{
		}
	}
	
	[GuidAttribute("a1eb6ef8-73b0-4347-9402-3eb2a139da6d")]
	public class AnsProcessingStateEventArgs : _AnsProcessingStateEventArgsClass
	{
		

		static AnsProcessingStateEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsProcessingStateEventArgs), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Parameterless so the runtime's construction path, and with it the registered callback,
		/// can create instances.
		/// </summary>
		public AnsProcessingStateEventArgs()
		{
		}
	}
}
