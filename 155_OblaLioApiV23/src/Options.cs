namespace OblaLio.Api.V23
{
    /// <summary>
    /// Snapshot of the user preferences that <see cref="Application.UserOptions"/> hands out, read
    /// from and written back to the user settings as V19's are. Holds the groups this version's
    /// callers read (the import options, with their workbench options, the analysis colors and the beta switch).
    /// </summary>
    public class Options : RemoteObject
    {
        /// <summary>
        /// Import options.
        /// </summary>
        public ImportOptions Import
        {
            get; private set;
        }

        /// <summary>
        /// Whether or not beta options are visible.
        /// </summary>
        public bool ShowBeta
        {
            get; set;
        }

        /// <summary>
        /// Analysis options.
        /// </summary>
        public AnalysisOptions Analysis
        {
            get; private set;
        }

        /// <summary>
        /// Snapshots the current user settings.
        /// </summary>
        internal Options(UserSettings settings)
        {
            ShowBeta = settings.BetaOptions;
            Import = new ImportOptions(settings);
            Analysis = new AnalysisOptions(settings);
        }

        internal void Apply(UserSettings settings)
        {
            // As V19's: turning beta options on or off also switches SuperSketch axis rendering and
            // shows or hides the beta UI at once.
            if (ShowBeta != settings.BetaOptions)
            {
                settings.BetaOptions = ShowBeta;
                global::OblaLio.ApplicationContext.Instance.SuperSketchContext.ShouldRenderSuperSketchAxes = ShowBeta;
                if (!ShowBeta)
                    global::OblaLio.ApplicationContext.Instance.HideBetaOptions();
                else
                    global::OblaLio.ApplicationContext.Instance.ShowBetaOptions();
            }
            Import.Apply(settings);
            Analysis.Apply(settings);
        }
    }
}
