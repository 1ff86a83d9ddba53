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
		/// The add-in as the program holds it, of any API version (null when none of this type name
		/// is loaded); AddIn.GetInstance casts it.
		/// </summary>
		public object GetAddIn(string typeName)
		{
			return ApplicationManager.Application.GetAddIn(typeName);
		}
	}
}
