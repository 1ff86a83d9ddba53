namespace OblaLio.Api.V23
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Provides options controlling the appearance of analysis results overlayed onto the model: the
    /// colors of the markups a model check makes (Select Open Edges and the like), read from and written
    /// to the user settings as V19's are. Holds the members this version's callers use.
    /// </summary>
    public class AnalysisOptions : RemoteObject, IOptions
    {
        [DefaultValue(typeof(Color), "DarkRed")]
        public Color SingleConnectedEdgeColor { get; set; }

        [DefaultValue(typeof(Color), "Black")]
        public Color DoubleConnectedEdgeColor { get; set; }

        [DefaultValue(typeof(Color), "DeepPink")]
        public Color TripleConnectedEdgeColor { get; set; }

        [DefaultValue(typeof(Color), "Yellow")]
        public Color MultipleConnectedEdgeColor { get; set; }

        internal AnalysisOptions(UserSettings settings)
        {
            // The single-connected color is stored in UserSettings as the laminar edge color.
            SingleConnectedEdgeColor = settings.LaminarEdgeColor;
            DoubleConnectedEdgeColor = settings.DoubleSharedEdgeColor;
            TripleConnectedEdgeColor = settings.TripleSharedEdgeColor;
            MultipleConnectedEdgeColor = settings.MultiSharedEdgeColor;
        }

        internal void Apply(UserSettings settings)
        {
            settings.LaminarEdgeColor = SingleConnectedEdgeColor;
            settings.DoubleSharedEdgeColor = DoubleConnectedEdgeColor;
            settings.TripleSharedEdgeColor = TripleConnectedEdgeColor;
            settings.MultiSharedEdgeColor = MultipleConnectedEdgeColor;
        }

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new AnalysisOptions(settings);
        }

        void IOptions.Apply(UserSettings settings)
        {
            this.Apply(settings);
        }
    }
}
