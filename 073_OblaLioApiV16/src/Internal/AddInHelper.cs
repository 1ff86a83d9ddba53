namespace OblaLio.Api.V16.Internal
{
    /// <summary>
    /// Contains code that can help in the implementation of add-ins.
    /// </summary>
    public static class AddInHelper
    {
        /// <summary>
        /// Registers the specified add-in.
        /// </summary>
        public static void Register(OblaLio.Api.V16.Extensibility.AddIn addIn, string assemblyPath, string typeName)
        {
            // As V19's AddInStatic.Register, without its RemoteObject (this version holds none): the
            // program's add-in list takes the add-in directly.
            ApplicationManager.Application.RegisterAddIn(addIn, assemblyPath, typeName);
        }

        /// <summary>
        /// Called when the add-in is fully initialized and ready to use.
        /// </summary>
        public static void OnInitialized(OblaLio.Api.V16.Extensibility.AddIn addIn)
        {
            addIn.OnInitialized();
        }

        /// <summary>
        /// Called when the discover tool is activated. Allows a custom set of advanced options to be activated.
        /// </summary>
        /// <returns>True if the addin provided a default method and have activated it. False otherwise.</returns>
        public static bool SetDefaultTool(OblaLio.Api.V16.Extensibility.AddIn addIn)
        {
            return addIn.OnSetDefaultTool();
        }
    }
}
