/*
 * Holds a set of assembly names, a command namespace and an add-in namespace as read-only values
 * set once by the constructor; the commandName argument is stored as CommandNamespace.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  public class APICommandInfo
  {
    public string CommandNamespace { get; }
    public string AddinNamespace { get; }
    public ICollection<string> Assemblies { get; }

    public APICommandInfo(ICollection<string> assemblies, string commandName, string addinNamespace)
    {
      AddinNamespace = addinNamespace;
      CommandNamespace = commandName;
      Assemblies = assemblies;
    }
  }
}
