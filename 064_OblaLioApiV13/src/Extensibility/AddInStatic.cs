/*
 * Register wraps the RegisterAddIn call in an unstarted Task and passes it to
 * RemoteObject.Execute, asking for write permission and the main thread. GetAddIn instead calls
 * the application directly on the calling thread.
 */
using System.Threading.Tasks;

namespace OblaLio.Api.V13.Extensibility
{
	internal class AddInStatic : RemoteStatic
	{
		public void Register(AddIn addIn, string assemblyPath, string typeName)
		{
			RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, new Task(delegate
			{
				ApplicationManager.Application.RegisterAddIn(addIn, assemblyPath, typeName);
			}));
		}

		public AddIn GetAddIn(string typeName)
		{
			return DoGetAddIn(typeName);
		}

		private static AddIn DoGetAddIn(string typeName)
		{
			// The as cast gives null rather than an exception when the object returned is not an
			// AddIn.
			return ApplicationManager.Application.GetAddIn(typeName) as AddIn;
		}
	}
}
