namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    ///     Declares utilities for managing Incubator options.
    /// </summary>
    public class IncubatorOptions
    {
        /// <summary>
        /// Created on first use by Static and cached from then on. The lazy assignment is not
        /// synchronized, so two threads can race to create it.
        /// </summary>
        private static UnsupportedIncubatorOptionsStatic factory;

        private static UnsupportedIncubatorOptionsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<UnsupportedIncubatorOptionsStatic>()); }
        }

        /// <summary>
        ///     Tells whether a named option is enabled.
        /// </summary>
        /// <param name="name">
        ///     The name of the option to query.
        /// </param>
        /// <returns>
        ///     True if the named option is enabled, or false otherwise.
        /// </returns>
        public static bool IsEnabled(string name)
        {
            // Forwards to the application's Incubator option table. The result for an unknown name
            // is decided by that table.
            return Static.IsEnabled(name);
        }


        /// <summary>
        ///     Allows the setting of named Incubator options.
        /// </summary>
        /// <param name="name">
        ///     The name of the option to set.
        /// </param>
        /// <param name="value">
        ///     The value to set for the named option.
        /// </param>
        public static void SetOption(string name, bool value)
        {
            Static.SetOption(name, value);
        }
    }
}
