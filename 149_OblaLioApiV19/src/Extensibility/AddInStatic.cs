namespace OblaLio.Api.V19.Extensibility
{
	/// <summary>
	/// The application side of AddIn's static members (as V13's): registers an add-in with the
	/// application and finds the add-in the application holds for a type name.
	/// </summary>
	internal class AddInStatic : RemoteStatic
	{
		public void Register(AddIn addIn, string assemblyPath, string typeName)
		{
			// Registration is queued as a write on the main thread rather than run on the calling
			// thread.
			RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate
			{
				ApplicationManager.Application.RegisterAddIn(addIn, assemblyPath, typeName);
			}));
		}

		/// <summary>
		/// Returns null when the application's add-in for this type name is not an AddIn.
		/// </summary>
		public AddIn GetAddIn(string typeName)
		{
			return ApplicationManager.Application.GetAddIn(typeName) as AddIn;
		}
	}
}
