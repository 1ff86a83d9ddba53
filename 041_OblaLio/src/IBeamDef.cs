using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeamDef"/> defines an IBeam evaluation/geometric object. This is used in MELMEDEX Simulation.
  /// </summary>
  public interface IBeamDef : IDefinition, IHasLayerDef, IHasMasterColorDef, IHasVisibilityDef, IHasMaterialDef
  {
    #region Beam properties

    /// <summary>
    /// Returns the evaluation associated to this definition
    /// </summary>
    /// <param name="context">Context<see cref="IEvalContext"/></param>
    /// <returns>Beam associated to the definition</returns>
    IBeam GetEvaluation(IEvalContext context);

    /// <summary>
    /// The definition of the parent of this IBeam.
    /// </summary>
    IPartDef Parent {get; set;}

    /// <summary>
    /// The path to use as this IBeam definition
    /// </summary>
    IDerivedTrimmedCurveGeometry PathSource {get; set;}

    /// <summary>
    /// A linear mapping (x=0) to the section face, or the IBeam part, from which the section shape 
    /// (YZ plane) for this Beam will be derived. 
    /// </summary>
    ObjectId<IPartDef> SectionSource {get; set;}

    /// <summary>
    /// Whether the <see cref="IBeamDef.PathSource"/> is reversed
    /// </summary>
    bool IsPathReversed {get; set;}

    /// <summary>
    /// Angle (degrees) of rotation of the section
    /// </summary>
    double Orientation {get; set;}

    /// <summary>
    /// Direction of section y-axis in Beam local coordinates.
    /// </summary>
    Direction? YDir {get; set;}

    /// <summary>
    /// A location on the <see cref="IBeamDef.PathSource"/> to 
    /// attach to <see cref="IBeamDef.SectionSource"/>.
    /// </summary>
    SectionAnchor SectionAnchor { get; set; }

      
    /// <summary>
    /// An option to locate the origin of the section at a <see cref="IBeamDef.AnchorLocation"/> on the end of the path.  
    /// This setting is irrelevant if the <see cref="IBeamDef.SectionAnchor"/> is set to <see cref="SectionAnchor.PathHead"/> or <see cref="SectionAnchor.PathTail"/>.  
    /// </summary>
    ParamUV AnchorLocation { get; set; }

    /// <summary>
    /// Gets/Sets whether the beam is rigid or not.
    /// </summary>
    bool IsRigid { get; set; }

    /// <summary>
    /// Gets/Sets the type of beam.
    /// </summary>
    BeamType BeamType { get; set; }
    #endregion
  }
}
