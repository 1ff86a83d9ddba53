using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// An LatticeBodyAspect instance is the class that holds all functionalities and properties of the lattice body.
  /// </summary>
  public interface ILatticeBodyAspect : IEvaluation, IHasMoniker<ILatticeBodyAspect>      
  {
    /// <summary>
    /// Returns an <see cref="OblaLio.IMoniker<ILatticeBodyAspect>"/> to the LatticeBody.
    /// </summary>
    new IMoniker<ILatticeBodyAspect> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this <see cref="ILatticeBodyAspect"/>.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>
    /// An <see cref="OblaLio.IMoniker<ILatticeBodyAspect>"/> that has BodyMode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="OblaLio.IMoniker<ILatticeBodyAspect>"/> that has BodyMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="OblaLio.IMoniker<ILatticeBodyAspect>"/> that has the same BodyMode as the source context.
    /// </returns>
    IMoniker<ILatticeBodyAspect> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// The definition of this lattice body aspect. DensityType is a plain uint, not an enum: only 0
    /// to 3 are described, and 0 (uniform) is the one case where LatticeDensities need not be used.
    /// Values above 3 are not described and nothing here rejects them. DensityInfoExists tells
    /// whether the density data was really supplied or only defaulted, so check it before relying
    /// on DensityType or LatticeDensities. SideLength is in meters.
    /// </summary>
    ILatticeBodyAspectDef Definition { get; }

    /// <summary>
    /// The IPart/it belongs to.
    /// </summary>
    new IEvaluation Parent { get; }

    /// <summary>
    /// Specifies the density type to be used for creating the LatticeBodyAspect.
    ///  0 - Uniform: The density specified is used for whole structure. Faster than the other density types.
    ///  1 - Variable Density - From Side: The density is calculated from the side of the structure using the multi-level fit method.
    ///  2 - Variable Density - From Below: The density is calculated from the bottom of the structure using the multi-level fit method.
    ///  3 - Variable Density - From Above: The density is calculated from the top of the structure using the multi-level fit method.
    /// </summary>
    uint DensityType { get; }

    /// <summary>
    /// A set of normalized density points for a creation of the LatticeBodyAspect.
    /// Whenever DensityType property has value other than Uniform(0), then LatticeDesnities 
    /// should also be used along with DenstityType for DfX simulation.
    /// </summary>
    IList<DensityPoint> LatticeDensities { get; }

    /// <summary>
    /// Specifies the side length of each lattice structure in meters.
    /// </summary>
    double SideLength { get;}

    /// <summary>
    /// Specifies the mesh size of a the lattice structure used in the creation of this
    /// LatticeBodyAspect instance.
    /// </summary>
    double MeshSize { get; }

    /// <summary>
    /// Returns a boolean value from an enum saying if the creation object given has the CI data or not
    /// while using this value, it can be then easily determined if CI was used for the lattice creation
    /// or all of this data would just be defaulted and not used anyway.
    /// </summary>
    bool DensityInfoExists { get; }

    /// <summary>
    /// The ConnectedLattice class has enumeration for Connection type, an integer parameter for max
    /// connections and a double series for probability. So, basically this variable gives all those
    /// properties used for the creation of the LatticeBodyAspect.
    /// </summary>
    ConnectedLattice ConnectedLatticeData { get; }

    /// <summary>
    /// The source of the chain of misery! If true, then during re-eval DfX latice has to be retrieved again.
    /// If false, then it is already available and hence simulation can use that value.
    /// </summary>
    bool IsDirty { get; set; }
  }
}
