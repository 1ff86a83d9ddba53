using System.Runtime.Remoting;


namespace OblaLio.Api.V19.Internal
{
    /// <summary>
    /// Contains code that can help in the implementation of add-ins.
    /// </summary>
    public static class AddInHelper
    {
        /// <summary>
        /// Registers the specified add-in.
        /// </summary>
        /// <param name="addIn"></param>
        /// <param name="assemblyPath"></param>
        /// <param name="typeName"></param>
        public static void Register(OblaLio.Api.V19.Extensibility.AddIn addIn, string assemblyPath, string typeName)
        {
            addIn.Register(assemblyPath, typeName);
        }

        /// <summary>
        /// Called when the add-in is fully initialized and ready to use.
        /// </summary>
        /// <param name="addIn"></param>
        public static void OnInitialized(OblaLio.Api.V19.Extensibility.AddIn addIn)
        {
            addIn.OnInitialized();
        }

        /// <summary>
        /// Called when the discover tool is activated. Allows a custom set of advanced options to be activated.
        /// </summary>
        /// <param name="addIn"></param>
        /// <returns>True if the addin provided a default method and have activated it. False otherwise.</returns>
        public static bool SetDefaultTool(OblaLio.Api.V19.Extensibility.AddIn addIn)
        {
            return addIn.OnSetDefaultTool();
        }
    }
}
