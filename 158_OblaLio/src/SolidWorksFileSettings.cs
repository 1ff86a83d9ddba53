namespace OblaLio
{
    /// <summary>
    /// The SolidWorks import options that the Spatial translator's option file takes.
    /// </summary>
    public static class SolidWorksFileSettings
    {
        /// <summary>
        /// The user's choice of where the translator looks for an assembly's parts (its AssemblyPathPref option).
        /// No setting of the program records such a choice, so there is none to give: false, and the translator
        /// keeps its own default.
        /// </summary>
        public static bool TryGetAssemblyPathPrefValue(out string assemblyPathPref)
        {
            assemblyPathPref = null;
            return false;
        }
    }
}
