/*
 * Registers an add-in with the application on the main thread under permitted-write access, and
 * looks up add-ins by type name; the lookup gives null when the object found is not an AddIn.
 */
namespace OblaLio.Api.V9.Extensibility
{
  internal class AddInStatic : RemoteStatic
  {
    public void Register(AddIn addIn, string assemblyPath, string typeName)
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => ApplicationManager.Application.RegisterAddIn(addIn, assemblyPath, typeName));
    }

    public AddIn GetAddIn(string typeName)
    {
      return DoGetAddIn(typeName);
    }

    private static AddIn DoGetAddIn(string typeName)
    {
      return ApplicationManager.Application.GetAddIn(typeName) as AddIn;
    }
  }
}
