using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeam"/> is the core evaluation concept for a beam or truss in Simulation. 
  /// The shape is defined by its path, swept along a given beam section.
  /// </summary>
  public interface IBeam : IEvaluation, IHasMoniker<IBeam>, IHasLayer, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMaterial, IClip, IHasSuppressState, ISegment, IHasName
  {
    #region Beam properties

    /// <summary>
    /// Returns an <see cref="IMoniker{TBeam}"/> to the beam.
    /// </summary>
    new IMoniker<IBeam> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this IBeam.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{TBeam}"/> that has IBeamode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{TBeam}"/> that has IBeamode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{TBeam}"/> that has the same IBeamode as the source context.</returns>
    IMoniker<IBeam> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// The definition of this IBeam.
    /// </summary>
    IBeamDef Definition { get; }

    /// <summary>
    /// The IPart/it belongs to.
    /// </summary>
    new IPart Parent { get; set; }

    /// <summary>
    /// Returns specific instance of a IBeam point on the curve evaluation
    /// </summary>
    /// <param name="point">Point which should be located between the two end-points of this IBeam</param>
    /// <returns>(IBeam point evaluation)BeamPoint corresponding to the given point</returns>
    IBeamPoint GetCurvePoint(Point3D point);

    /// <summary>
    /// Returns specific instance of a IBeam point on the curve evaluation
    /// </summary>
    /// <param name="curveEval">Curve evaluation point which should be located between the two end-points of this IBeam</param>
    /// <returns>(IBeam point evaluation)BeamPoint corresponding to the given point</returns>
    IBeamPoint GetCurvePoint(ITrimmedCurveEvaluation curveEval);

    /// <summary>
    /// Returns the end points of this beam. If the beam is reversed in the UI, the end points will be flipped. 
    /// </summary>
    /// <returns>Corresponding IBeamPoints</returns>
    ICollection<IBeamPoint> GetEndPoints();

    /// <summary>
    /// The path to use as this IBeam definition.
    /// </summary>
    IDerivedTrimmedCurveGeometry PathSource { get; set; }

    /// <summary>
    /// A linear mapping (x=0) to the section face, or the IBeam part, from which the section shape 
    /// (YZ plane) for this Beam will be derived. 
    /// </summary>
    IPart SectionSource { get; set; }

    /// <summary>
    /// A location on the <see cref="IBeam.PathSource"/> to 
    /// attach to <see cref="IBeam.SectionSource"/>
    /// </summary>
    SectionAnchor SectionAnchor { get; set; }


    /// <summary>
    /// An option to locate the origin of the section at a <see cref="IBeam.AnchorLocation"/> on the end of the path.  
    /// This setting is irrelevant if the <see cref="IBeam.SectionAnchor"/> is set to <see cref="SectionAnchor.PathHead"/> or <see cref="SectionAnchor.PathTail"/>.
    /// </summary>
    ParamUV AnchorLocation { get; set; }

    /// <summary>
    /// Whether the <see cref="IBeam.PathSource"/> is reversed
    /// </summary>
    bool IsPathReversed { get; set; }

    /// <summary>
    /// Angle (degrees) of rotation of the section
    /// </summary>
    double Orientation { get; set; }

    /// <summary>
    /// Direction of section y-axis in Beam local coordinates.
    /// </summary>
    Direction? YDir { get; set; }

    /// <summary>
    /// Try to get the beam path. 
    /// </summary>
    /// <param name="path">The beam path, or null if unsuccessful</param>
    /// <returns>true if beam path was successfully retrieved, otherwise false</returns>
    bool TryGetPath(out ITrimmedCurve path);

    /// <summary>
    /// Retrieves the beam section frame, centered at the section anchor
    /// </summary>
    IFrame SectionFrame { get; }

    /// <summary>
    /// Try to get the beam's solid body. 
    /// </summary>
    /// <param name="body">The beam solid body, or null if unsuccessful</param>
    /// <returns>True if the beam solid body was successfully retrieved, otherwise false</returns>
    bool TryGetBody(out ISolidBody body);

    /// <summary>
    /// Try to get the unit beam solid body and some other relevant information.
    /// The unit body is a simplified version of the beam solid body, which 
    /// is used by MELMEDEX Simulation.
    /// </summary>
    /// <param name="body">The unit beam solid body, or null if unsuccessful</param>
    /// <param name="length">The beam path length, or null if unsuccessful</param>
    /// <param name="transToBeam">Matrix in converting between unit beam solid body and beam solid body, or null if unsuccessful</param>
    /// <returns>True if the unit body was successfully retrieved, false otherwise</returns>
    /// <remarks>
    /// Beam path is the distance between the head and tail of the OblaLio beam. In other words, the beam path is the sum of the end offsets and any remaining unpatched part of the beam.
    /// </remarks>
    bool TryGetUnitBody(out ISolidBody body, out double length, out Matrix transToBeam);

    /// <summary>
    /// The Analysis profile aspect associated to the beam
    /// </summary>
    BeamProfileAspect BeamProfileAspect { get; }

    /// <summary>
    /// Gets/Sets whether the beam is rigid or not.
    /// </summary>
    bool IsRigid { get; set; }

    /// <summary>
    /// Gets/Sets the type of beam.
    /// </summary>
    BeamType BeamType { get; set; }

    /// <summary>
    /// Try to get the beam's section face. 
    /// </summary>
    /// <returns>The beam section face, or null if unsuccessful</returns>
    IFace SectionFace { get; }

    /// <summary>
    /// Try to get the beam's local coordinate system for section. 
    /// </summary>
    /// <returns>The beam section coordinate system (IFrame), or null if unsuccessful</returns>
    IFrame SectionFaceFrame { get; }

      /// <summary>
      /// Try to get the beam's section center
      /// </summary>
      /// <returns> Beam section center point location in 3D Vector </returns>
      Point3D SectionFaceAnchor { get; }

    #endregion
  }
}
