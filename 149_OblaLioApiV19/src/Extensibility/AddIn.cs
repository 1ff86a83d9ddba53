/*
 * Serves as the base class an add-in derives from so the host can drive the add-in's custom object
 * types through ICustomObjectSupport and ILightweightCustomObjectSupport. Each interface member
 * gets an object carrying a type name and resolves the matching generic wrapper type in the
 * derived add-in's assembly by reflection. It then calls that type's static GetWrapper and
 * forwards the request to the wrapper it returns. The reflected methods are cached per type name
 * in instance dictionaries, so each name pays the reflection cost once per add-in. The constructor
 * initialises the Api and can attach to the current process session, and a lazily created,
 * process-wide AddInStatic handles registration and lookup of add-in instances.
 */
using System;
using System.AddIn.Contract;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Threading;

namespace OblaLio.Api.V19.Extensibility
{
	public abstract class AddIn : MarshalByRefObject, ICustomObjectSupport, ILightweightCustomObjectSupport
	{
		/// <summary>
		/// Cache from a custom type's full name to the public static GetWrapper method of the
		/// closed wrapper type. Both GetCustomWrapper overloads fill it on the first use of each
		/// name.
		/// </summary>
		private readonly Dictionary<string, MethodInfo> getCustomWrapperTable = new Dictionary<string, MethodInfo>();
		/// <summary>
		/// Cache from a custom type's full name to the non-public static UpdateWrapperData of
		/// CustomWrapper&lt;T&gt;, kept apart from the GetWrapper cache.
		/// </summary>
		private readonly Dictionary<string, MethodInfo> updateWrapperDataTable = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Resolves the type named by custom.Type in the assembly of the concrete add-in (GetType()
		/// is the derived class), closes CustomWrapper&lt;&gt; over it, and invokes GetWrapper with
		/// custom as its only argument. The name must be a full type name in that assembly, because
		/// Assembly.GetType returns null for a name it cannot find.
		/// </summary>
		private CustomWrapper GetCustomWrapper(CustomObject custom)
		{
			string customType = custom.Type;

			MethodInfo getWrapperMethod;
			if (!getCustomWrapperTable.TryGetValue(customType, out getWrapperMethod))
			{
				Type type = GetType().Assembly.GetType(customType);
				Type customWrapperType = typeof(CustomWrapper<>).MakeGenericType(type);
				getCustomWrapperTable[customType] = getWrapperMethod = customWrapperType.GetMethod("GetWrapper", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
			}

			try
			{
				return (CustomWrapper)getWrapperMethod.Invoke(null, new object[] {custom});
			}
			catch (TargetInvocationException e) when (e.InnerException is OperationCanceledException e2)
			{
				// Reflection wraps exceptions thrown by the target in TargetInvocationException. A
				// cancellation is rethrown unwrapped so callers can catch
				// OperationCanceledException directly, while any other failure stays wrapped.
				throw e2;
			}
		}

		/// <summary>
		/// Same lookup as the CustomObject overload, but it closes LightweightCustomWrapper&lt;&gt;
		/// instead. It reads and writes the same getCustomWrapperTable, keyed only by type name.
		/// </summary>
		private LightweightCustomWrapper GetCustomWrapper(LightweightCustomObject custom)
		{
			string customType = custom.Type;

			MethodInfo getWrapperMethod;
			if (!getCustomWrapperTable.TryGetValue(customType, out getWrapperMethod))
			{
				Type type = GetType().Assembly.GetType(customType);
				Type customWrapperType = typeof(LightweightCustomWrapper<>).MakeGenericType(type);
				getCustomWrapperTable[customType] = getWrapperMethod = customWrapperType.GetMethod("GetWrapper", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
			}

			try
			{
				return (LightweightCustomWrapper)getWrapperMethod.Invoke(null, new object[] {custom});
			}
			catch (TargetInvocationException e) when (e.InnerException is OperationCanceledException e2)
			{
				throw e2;
			}
		}

		/// <summary>
		/// Invokes the non-public static UpdateWrapperData of CustomWrapper&lt;T&gt; for the
		/// object's type, which is why the binding flags include NonPublic rather than Public.
		/// </summary>
		private void UpdateWrapperData(CustomObject custom)
		{
			string customType = custom.Type;

			MethodInfo updateWrapperDataMethod;
			if (!updateWrapperDataTable.TryGetValue(customType, out updateWrapperDataMethod))
			{
				Type type = GetType().Assembly.GetType(customType);
				Type customWrapperType = typeof(CustomWrapper<>).MakeGenericType(type);
				updateWrapperDataTable[customType] = updateWrapperDataMethod = customWrapperType.GetMethod("UpdateWrapperData", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.NonPublic);
			}

			try
			{
				updateWrapperDataMethod.Invoke(null, new object[] { custom });
			}
			catch (TargetInvocationException e) when (e.InnerException is OperationCanceledException e2)
			{
				throw e2;
			}
		}
		
		/// <summary>
		/// Full names of the exported types in the add-in's assembly that TypeHelper.IsType accepts
		/// as CustomWrapper. The assembly is rescanned on every read and the result is not cached.
		/// </summary>
		private ICollection<string> CustomTypes
		{
			get
			{
				return GetType().Assembly.GetExportedTypes()
					.Where(type => TypeHelper.IsType<CustomWrapper>(type))
					.Select(type => type.FullName).ToArray();
			}
		}

		/// <summary>
		/// Same scan as CustomTypes, filtered for LightweightCustomWrapper instead.
		/// </summary>
		private ICollection<string> LightweightCustomTypes
		{
			get
			{
				return GetType().Assembly.GetExportedTypes()
					.Where(type => TypeHelper.IsType<LightweightCustomWrapper>(type))
					.Select(type => type.FullName).ToArray();
			}
		}

		// ICustomObjectSupport

		ICollection<string> ICustomObjectSupport.CustomTypes
		{
			get { return CustomTypes; }
		}

		bool ICustomObjectSupport.IsAlive(CustomObject custom)
		{
			return GetCustomWrapper(custom).CallIsAlive();
		}

		ICollection<IDocObject> ICustomObjectSupport.GetDeterminants(CustomObject custom)
		{
			return GetCustomWrapper(custom).GetDeterminants();
		}

		void ICustomObjectSupport.UpdateAsync(CustomObject custom, RemoteCancellationToken token)
		{
			// The RemoteCancellationToken is built by CustomHelper.UpdateAsync from the caller's
			// CancellationToken and passed straight to the wrapper.
			GetCustomWrapper(custom).CallUpdateAsync(token);
		}

		bool ICustomObjectSupport.Update(CustomObject custom)
		{
			return GetCustomWrapper(custom).CallUpdate();
		}

		void ICustomObjectSupport.UpdateWrapperData(CustomObject custom)
		{
			UpdateWrapperData(custom);
		}

		bool ICustomObjectSupport.TryGetTransformFrame(CustomObject custom, out Geometry.Frame frame, out Geometry.Transformations transformations)
		{
			return GetCustomWrapper(custom).TryGetTransformFrame(out frame, out transformations);
		}

		bool ICustomObjectSupport.TryGetPositionOrigin(CustomObject custom, out Geometry.Point origin)
		{
			return GetCustomWrapper(custom).TryGetPositionOrigin(out origin);
		}

		void ICustomObjectSupport.Transform(CustomObject custom, Geometry.Matrix trans, bool final)
		{
			GetCustomWrapper(custom).Transform(trans, final);
		}

		bool ICustomObjectSupport.TryGetTransformPath(CustomObject custom, out Geometry.ITrimmedCurve trimmedCurve)
		{
			return GetCustomWrapper(custom).TryGetTransformPath(out trimmedCurve);
		}

		IDictionary<string, object> ICustomObjectSupport.GetValidationData(CustomObject custom)
		{
			return GetCustomWrapper(custom).ValidationData;
		}

		bool ICustomObjectSupport.Validate(CustomObject custom, string name, object value)
		{
			return GetCustomWrapper(custom).Validate(name, value);
		}

		CustomObject ICustomObjectSupport.Copy(CustomObject custom)
		{
			// Copy is reached through the internal wrapper interface. A null copy gives a null
			// CustomObject; otherwise the copy's Subject is returned.
			CustomWrapper wrapper = ((ICustomWrapperInternal)GetCustomWrapper(custom)).Copy();
			return wrapper != null ? wrapper.Subject : null;
		}

		/// <summary>
		/// Works on a type name alone, without creating a wrapper. Static DefaultDisplayName,
		/// GroupName and ImageList properties found on the named type replace the CustomWrapper
		/// defaults one by one. For example, a type exposing only GroupName gets its own group name
		/// with the default display name and images.
		/// </summary>
		Tuple<string, string, MemoryStream[]> ICustomObjectSupport.GetDecoration(string customType)
		{
			Type type = GetType().Assembly.GetType(customType);
			PropertyInfo property = type.GetProperty("DefaultDisplayName");
			string defaultDisplayName = property != null ? (string) property.GetValue(null, null) : CustomWrapper.DefaultDisplayName;
			property = type.GetProperty("GroupName");
			string groupName = property != null ? (string)property.GetValue(null, null) : CustomWrapper.GroupName;
			property = type.GetProperty("ImageList");
			System.Drawing.Image[] imageList = property != null ? (System.Drawing.Image[])property.GetValue(null, null) : CustomWrapper.ImageList;
			// Images are turned into MemoryStreams with ImageHelper.ToStream, and
			// CustomHelper.GetDecoration turns them back with ImageHelper.FromStream.
			return new Tuple<string, string, MemoryStream[]>(
				defaultDisplayName,
				groupName,
				Array.ConvertAll(imageList, ImageHelper.ToStream));
		}

		int ICustomObjectSupport.GetPickBoxFilter(CustomObject custom)
		{
			// A null wrapper gives -1 instead of a filter value.
			return GetCustomWrapper(custom)?.GetFilterPickBox() ?? -1;
		}

		// ILightweightCustomObjectSupport

		ICollection<string> ILightweightCustomObjectSupport.LightweightCustomTypes
		{
			get { return LightweightCustomTypes; }
		}

		bool ILightweightCustomObjectSupport.AdjustTransformToWindow(LightweightCustomObject custom)
		{
			return GetCustomWrapper(custom).AdjustTransformToWindow;
		}

		bool ILightweightCustomObjectSupport.TryGetTransformFrame(LightweightCustomObject custom, out Geometry.Frame frame, out Geometry.Transformations transformations)
		{
			return GetCustomWrapper(custom).TryGetTransformFrame(out frame, out transformations);
		}

		void ILightweightCustomObjectSupport.BeginTransform(LightweightCustomObject custom)
		{
			GetCustomWrapper(custom).BeginTransform();
		}

		void ILightweightCustomObjectSupport.Transform(LightweightCustomObject custom, Geometry.Matrix trans, bool final)
		{
			GetCustomWrapper(custom).Transform(trans, final);
		}

		bool ILightweightCustomObjectSupport.TryGetTransformPath(LightweightCustomObject custom, out Geometry.ITrimmedCurve trimmedCurve)
		{
			return GetCustomWrapper(custom).TryGetTransformPath(out trimmedCurve);
		}

		bool ILightweightCustomObjectSupport.TryGetTransformTargetPoint(LightweightCustomObject custom, out Geometry.Point point)
		{
			return GetCustomWrapper(custom).TryGetTransformTargetPoint(out point);
		}
		
		bool ILightweightCustomObjectSupport.TryGetMeasurementReference(LightweightCustomObject custom, out Geometry.ITrimmedCurve trimmedCurve)
		{
			return GetCustomWrapper(custom).TryGetMeasurementReference(out trimmedCurve);
		}

		/// <summary>
		/// Api.Initialize runs before anything else. When attachToProcess is true, the add-in
		/// attaches to the current process's session unless the Api reports it is already attached.
		/// </summary>
		protected AddIn(bool attachToProcess)
		{
			Api.Initialize();
			if (attachToProcess && !Api.IsAttached)
				Api.AttachToSession(Session.CurrentProcess);
		}

		/// <summary>
		/// The parameterless form always asks to attach to the current process.
		/// </summary>
		protected AddIn() : this(true) {}

		public override object InitializeLifetimeService()
		{
			return null; // means never expire add-ins
		}

		/// <summary>
		/// Process-wide AddInStatic shared by every add-in. It is created through SingleCall.Create
		/// on the first read of Static and reused afterwards.
		/// </summary>
		private static AddInStatic factory;

		private static AddInStatic Static
		{
			get { return factory ?? (factory = SingleCall.Create<AddInStatic>()); }
		}

		/// <summary>
		/// Overridable hook whose default does nothing.
		/// </summary>
		protected internal virtual void OnInitialized() {}

		/// <summary>
		/// Overridable hook that returns false unless a derived add-in overrides it.
		/// </summary>
		protected internal virtual bool OnSetDefaultTool() { return false; }
		
        /// <summary>
        /// Invoke code in a Windows Forms task (on its own thread if necessary)
        /// </summary>
        public static void ExecuteWindowsFormsCode(ThreadStart task)
        {
            if (task == null)
                return;
            // When the caller is already STA, the task runs directly on the caller's thread.
            // Otherwise a new STA thread runs it, and the caller blocks on Join until that thread
            // ends.
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                Thread thread = new Thread(task);

                // copy the UI culture to ensure culture is aligned between application in thread
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                thread.SetApartmentState(ApartmentState.STA); //this thread must be single thread
                thread.Start();
                thread.Join();
            }
            else
                task();
        }

        // The add-in is looked up by its type's name, so an add-in of another API version (the
        // Melmedex connector's V19 add-in asks for SyreNor's V23 PluginAddin) is found too.
        public static T GetInstance<T>()
			where T: class
		{
			// The as cast yields null when the object returned for that name is not a T.
			return Static.GetAddIn(typeof(T).FullName) as T;
		}

		internal void Register(string assemblyPath, string typeName)
		{
			// Hands this instance, its assembly path and its type name to the shared AddInStatic.
			Static.Register(this, assemblyPath, typeName);
		}
	}
}
