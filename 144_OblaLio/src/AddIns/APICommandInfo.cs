using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio.AddIns
{
    /// <summary>
    /// Class that specifies an API Command that is only exposed by the Framework
    /// </summary>
    public class APICommandInfo
    {
        /// <summary>
        /// Gets the Initializer for the <see cref="APICommandInfo"/> class
        /// </summary>
        /// <param name="assemblies">A list containing the full file paths of the assemblies to reference for the Addin Command</param>
        /// <param name="commandName">The command name specified by the command</param>
        /// <param name="addinNamespace">The .NET namespace containing the OblaLio addin</param>
        public APICommandInfo(ICollection<string> assemblies, string commandName, string addinNamespace)
        {
            // The assemblies collection is stored as given, so changes the caller makes later show
            // through Assemblies.
            this.AddinNamespace = addinNamespace;
            // CommandNamespace receives the commandName argument, so it holds whatever text the
            // caller passes as the command name.
            this.CommandNamespace = commandName;
            this.Assemblies = assemblies;
        }

        /// <summary>
        /// Gets the .NET namespace containing the .NET class defining the command to use
        /// </summary>
        public string CommandNamespace { get; }

        /// <summary>
        /// Gets the .NET namespace containing the .NET class defining the OblaLio addin to use
        /// </summary>
        public string AddinNamespace { get; }

        /// <summary>
        /// Gets the list of assemblies that need to be reference for the Api Command to run
        /// </summary>
        public ICollection<string> Assemblies { get; }
    }
}
