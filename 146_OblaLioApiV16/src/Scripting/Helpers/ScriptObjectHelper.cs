using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Linq;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Provides methods related to IScriptObjects
    /// </summary>
    public static class ScriptObjectHelper
    {
        /// <summary>
        /// Loads a ScriptObject from XML
        /// </summary>
        /// <param name="data">XML passed in</param>
        /// <returns>The main IScriptObject</returns>
        /// <remarks>XML format should be like the following
        ///  string scriptTextXML =
        ///  "<IScriptObject>" +
        ///  "<ScriptString>Hi, team, hope all of you are doing well this lovely Wednesday evening.</ScriptString>" +
        ///  "</IScriptObject>";
        /// </remarks>
        public static OblaLio.IScriptObject LoadScriptObject(string data)
        {
            // The out message from the loader is discarded, so errors reported that way are not
            // seen by the caller.
            string temp = string.Empty;
            // The XML is wrapped as a one-item list, and only the first loaded object is returned;
            // null if nothing loaded.
            return Session.Current.ScriptingContext.ActiveEnvironment.Document.LoadScriptObjectXML(ListHelper.List<string>(data), ref temp).FirstOrDefault();
        }

        /// <summary>
        /// Loads a set of ScriptObjects from XML
        /// </summary>
        /// <param name="data">XML passed in</param>
        public static void LoadReferencedObjects(params string[] data)
        {
            // Each string is a separate XML document, and nothing is returned to the caller.
            Session.Current.ScriptingContext.ActiveEnvironment.Document.LoadInternalObjectsXML(data);
        }
    }
}
