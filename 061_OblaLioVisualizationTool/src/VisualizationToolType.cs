namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Some other tools will not be converted till next step of development
    /// (such as exec. streamlines, flow vel vectors, ...)
    /// </summary>
    public enum VisualizationToolType {
        /// <summary>
        /// Unknown is 0, the default for an unset value.
        /// </summary>
        Unknown = 0,
        Result,
        Streamline,
        Particle,
        LIC,
        SurfaceAnimation,
        Vector,
        // The deformed-shape display of the results, shown or hidden with the Apollo display.
        Deformation,

        /// <summary>
        /// Other spellings of the tool types above, as the special results and discovery modules
        /// use them: the result tool is the coloured result (field variable) display on the cut
        /// plane; the animated deformation (the surface animation tool's data, also a modal mode
        /// shape) is the deformation display.
        /// </summary>
        None = Unknown,
        CutPlane = Result,
        ColorsAndBands = Result,
        FieldVariableDisplay = Result,
        SpecialResults = Result,
        ApolloToolInstance = Result,
        Streamlines = Streamline,
        StreamlineTool = Streamline,
        LineToolInstance = Streamline,
        Particles = Particle,
        ParticleTracking = Particle,
        Lic = LIC,
        ModeShape = Deformation,
        DynamicDeformation = Deformation,
        Vectors = Vector
    }
}
