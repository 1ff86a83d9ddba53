using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// An LetticeBodyAspectDef instance is the definition of a LatticeBodyAspect.
  /// </summary>
  public interface ILatticeBodyAspectDef : IDefinition
  {
    /// <summary>
    /// Returns the evaluation associated to this definition
    /// </summary>
    /// <param name="context">Context<see cref="IEvalContext"/> </param>
    /// <returns>LatticeBodyAspect associated to the definition</returns>
    ILatticeBodyAspect GetEvaluation(IEvalContext context);

    /// <summary>
    /// The source of the chain of misery! If true, then during re-eval DfX latice has to be retrieved again.
    /// If false, then it is already available and hence simulation can use that value.
    /// </summary>
    bool IsDirty { get; set; }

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
    /// </summary>
    IList<DensityPoint> LatticeDensities { get; }

    /// <summary>
    /// Specifies the side length of each lattice structure in meters.
    /// </summary>
    double SideLength { get; }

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
  }
}
