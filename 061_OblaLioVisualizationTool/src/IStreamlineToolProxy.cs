namespace OblaLio.VisualizationTool {
    /// <summary>
    /// XRadius and YRadius map onto Rx and Ry in the data.
    /// </summary>
    public interface IStreamlineToolProxy : IVisualizationToolProxy, System.IDisposable {
        double XRadius { get; set; }

        double YRadius { get; set; }

        double DeltaT { get; set; }

        double Length { get; set; }

        double Width { get; set; }

        double TailLength { get; set; }

        bool Reverse { get; set; }

        bool DrawArrows { get; set; }

        bool Export(string filePath);

        int MaxSteps { get; set; }

        int SeedCount { get; set; }

        double Interval { get; set; }

        double AnimationSpeed { get; set; }

        /// <summary>
        /// Callers check this before shrinking the tool further.
        /// </summary>
        bool IsAtMin();

        /// <summary>
        /// Sets the scale of the base radii of the leaf x and leaf y curves
        /// Used to scale the entire tool for proper viewing.
        /// </summary>
        void Scale(double scale);

        /// <summary>
        /// Records the current radius on the axis as the start value for reset and relative
        /// changes.
        /// </summary>
        void SetStartRadius(HandleAxis handleAxis);

        /// <summary>
        /// With isAbs false the radius is taken as relative to the start radius.
        /// </summary>
        void SetRadius(HandleAxis handleAxis, double radius, bool isAbs = false);

        void ResetToStartRadius(HandleAxis handleAxis);

        void ResetToStartFrame();
    }
}
