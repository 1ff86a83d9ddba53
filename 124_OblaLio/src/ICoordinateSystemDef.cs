using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a coordinate system
    /// </summary>
    /// <remarks>
    /// Left-handed coordinate systems require that mirror transforms changing handedness are applied. Mirror transforms in left-handed coordinate systems will be substantiated in geometry as right-handed geometry i.e. mirrored in left-handed coordinate space.
    /// If left-handedness is changed after a mirror transform is applied, evaluated geometry that was transformed will flip their chirality.
    /// </remarks> 
    /// <since>4.1</since>
    public interface ICoordinateSystemDef : IDefinition, IHasLayerDef
    {
        /// <summary>
        /// Gets the evaluation of the definition
        /// </summary>
        /// <param name="context">The evaluation context</param>
        /// <returns>The evaluation</returns>
        /// <since>5.0.1</since>
        new ICoordinateSystem GetEvaluation(IEvalContext context);

        #region Frame
        /// <summary>
        /// Gets or sets the frame of the coordinate system
        /// All entities referencing the coordinate system are relative to the frame of the coordinate system
        /// </summary>
        /// <since>6.0</since>
        IFrame Frame { get; set; }

        /// <summary>
        /// Gets or sets whether a coordinate system is left-handed
        /// </summary>
        /// <remarks>
        /// Left-handed coordinate systems require that mirror transforms changing handedness are applied. Mirror transforms in left-handed coordinate systems will be substantiated in geometry as right-handed geometry i.e. mirrored in left-handed coordinate space.
        /// If left-handedness is changed after a mirror transform is applied, evaluated geometry that was transformed will flip their chirality.
        /// </remarks> 
        /// <since>6.0</since>
        bool IsLeftHanded { get; set; }

        #endregion
    }
}
