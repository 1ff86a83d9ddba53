using System;

namespace OblaLio.Api.V18.Extensibility
{
	/// <summary>
	/// Base class of an add-in of this API version. The program tests a loaded add-in object
	/// against it and calls its hooks through Internal.AddInHelper.
	/// </summary>
	public abstract class AddIn : MarshalByRefObject
	{
		protected AddIn()
		{
		}

		public override object InitializeLifetimeService()
		{
			return null; // means never expire add-ins
		}

		/// <summary>
		/// Called when the add-in is fully initialized and ready to use.
		/// </summary>
		protected internal virtual void OnInitialized() {}

		/// <summary>
		/// Called when the discover tool is activated; true when the add-in activated a default
		/// tool of its own.
		/// </summary>
		protected internal virtual bool OnSetDefaultTool() { return false; }

		/// <summary>
		/// The loaded add-in of the given type, or null; as V19's, looked up by the type's name, so an
		/// add-in of another API version (the Melmedex connector's asks for SyreNor's PluginAddin) is found too.
		/// </summary>
		public static T GetInstance<T>()
			where T : class
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => global::OblaLio.ApplicationManager.Application.GetAddIn(typeof(T).FullName) as T);
		}
	}
}
