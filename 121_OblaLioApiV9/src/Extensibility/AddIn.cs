/*
 * Base class for add-ins that serve custom objects to the host through ICustomObjectSupport. For
 * each custom object it takes the object's type name, finds that type in the add-in's own
 * assembly, and calls the static GetWrapper of CustomWrapper<T> closed over it. The host's calls
 * are then forwarded to the returned wrapper. Constructing an add-in initializes the Api and, by
 * default, attaches to the current process session. Registration and lookup by type name go
 * through a lazily created AddInStatic helper shared by all add-ins.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Drawing.Text;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Versioning;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Api.V9;
using OblaLio.Api.V9.Extensibility;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Internal;

namespace OblaLio.Api.V9.Extensibility
{
	#pragma warning disable 618
	[Obsolete("Use API V10 or newer.", false)]
	public abstract class AddIn : MarshalByRefObject, ICustomObjectSupport
	{
		/// <summary>
		/// Each type name is reflected only once; later calls reuse the cached GetWrapper
		/// MethodInfo. When the add-in's assembly has no type of that full name, null is returned
		/// and nothing is cached.
		/// </summary>
		private CustomWrapper GetCustomWrapper(CustomObject custom)
		{
			string typeName = custom.Type;
			if (!this.customTypeToWrapperMethod.TryGetValue(typeName, out var method))
			{
				Type type = GetType().Assembly.GetType(typeName);
				if (type == null)
				{
					return null;
				}
				Type wrapperType = typeof (CustomWrapper<>).MakeGenericType(type);
				this.customTypeToWrapperMethod[typeName] = method = wrapperType.GetMethod("GetWrapper", BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Static);
			}
			object[] parameters ={custom};
			return method.Invoke(null, parameters) as CustomWrapper;
		}
		
		/// <summary>
		/// Rebuilt on every read by scanning the exported types and keeping the full names of those
		/// TypeHelper.IsType&lt;CustomWrapper&gt; accepts.
		/// </summary>
		private ICollection<string> CustomTypes
		{
			get
			{
				LazyList<string> types = new LazyList<string>();
				foreach (Type type in GetType().Assembly.GetExportedTypes())
				{
					if (TypeHelper.IsType<CustomWrapper>(type))
						types.Add(type.FullName);
				}
				return types.List;
			}
		}
		
		ICollection<string> ICustomObjectSupport.CustomTypes
		{
			get
			{
				return CustomTypes;
			}
		}
		
		bool ICustomObjectSupport.IsAlive(CustomObject custom)
		{
			return GetCustomWrapper(custom).CallIsAlive();
		}
		
		void ICustomObjectSupport.Update(CustomObject custom)
		{
			GetCustomWrapper(custom).CallUpdate();
		}
		
		bool ICustomObjectSupport.TryGetTransformFrame(CustomObject custom, out Frame frame, out Transformations transformations)
		{
			return GetCustomWrapper(custom).TryGetTransformFrame(out frame, out transformations);
		}
		
		void ICustomObjectSupport.Transform(CustomObject custom, Matrix trans)
		{
			GetCustomWrapper(custom).Transform(trans);
		}
		
		CustomObject ICustomObjectSupport.Copy(CustomObject custom)
		{
			// Copy is reached through ICustomWrapperInternal; a null copy is passed on as a null
			// CustomObject.
			CustomWrapper copy = ((ICustomWrapperInternal) GetCustomWrapper(custom)).Copy();
			return copy != null
				? copy.Subject
				: null;
		}
		
		/// <summary>
		/// Cache filled by GetCustomWrapper, keyed by the custom object's type name.
		/// </summary>
		private readonly Dictionary<string, MethodInfo> customTypeToWrapperMethod = new Dictionary<string, MethodInfo>();
		
		private static AddInStatic factory;
		
		/// <summary>
		/// Created on first access and then reused by every add-in in this domain.
		/// </summary>
		private static AddInStatic Static
		{
			get
			{
				return factory ?? (factory = SingleCall.Create<AddInStatic>());
			}
		}
		
		/// <summary>
		/// Passing false leaves attaching to the caller; when the Api is already attached, no
		/// second attach is made.
		/// </summary>
		protected AddIn(bool attachToProcess)
		{
			Api.Initialize();
			if (attachToProcess && !Api.IsAttached)
			{
				Api.AttachToSession(Session.CurrentProcess);
			}
		}
		
		protected AddIn()
			: this(true)
		{
			// nothing else
		}
		
		/// <summary>
		/// A null lifetime service gives the remoting lease no expiry, so the host's proxy to the
		/// add-in stays valid.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
		
		protected internal virtual void OnInitialized()
		{
			// nothing to do
		}
		
		/// <summary>
		/// A null task does nothing. On an STA thread the task runs inline. Otherwise it runs on a
		/// new STA thread with the caller's UI culture, and the caller blocks in Join until it
		/// ends.
		/// </summary>
		public static void ExecuteWindowsFormsCode(ThreadStart task)
		{
			if (task == null)
				return;
			if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
			{
				task();
				return;
			}
			Thread thread = new Thread(task);
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
		}
		
		/// <summary>
		/// Looked up by T's full type name; the as-cast yields null when nothing is registered
		/// under that name or the object is not a T.
		/// </summary>
		public static T GetInstance<T>() where T : AddIn
		{
			return Static.GetAddIn(typeof(T).FullName) as T;
		}
		
		internal void Register(string assemblyPath, string typeName)
		{
			Static.Register(this, assemblyPath, typeName);
		}
	}
	#pragma warning restore 618
}
