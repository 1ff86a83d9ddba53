using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// An LatticeBodyAspectOcc instance is the occurrence of the LatticeBodyAspect.
  /// </summary>
  public interface ILatticeBodyAspectOcc : ILatticeBodyAspect, IOccurrence<ILatticeBodyAspect>
  {
    /// <summary>
    /// The master evaluation for this Lattice Body
    /// </summary>
    ILatticeBodyAspect Original
    {
      // This occurrence redeclares every lattice property with new, hiding the inherited ones. A
      // caller holding the occurrence type reaches these members, while one holding
      // ILatticeBodyAspect reaches the base ones, so an implementation must return the same values
      // through both. The same holds for IsDirty, which is also settable: set it true when the DfX
      // lattice must be fetched again on re-evaluation.
      get;
    }

    /// <summary>
    /// The master evaluation for this Lattice Body
    /// </summary>
    ILatticeBodyAspect Master { get; }

    /// <summary>
    /// Specifies the density type to be used for creating the LatticeBodyAspect.
    ///  0 - Uniform: The density specified is used for whole structure. Faster than the other density types.
    ///  1 - Variable Density - From Side: The density is calculated from the side of the structure using the multi-level fit method.
    ///  2 - Variable Density - From Below: The density is calculated from the bottom of the structure using the multi-level fit method.
    ///  3 - Variable Density - From Above: The density is calculated from the top of the structure using the multi-level fit method.
    /// </summary>
    new uint DensityType { get;}

    /// <summary>
    /// A set of normalized density points for a creation of the LatticeBodyAspect.
    /// Whenever DensityType property has value other than Uniform(0), then LatticeDesnities 
    /// should also be used along with DenstityType for DfX simulation.
    /// </summary>
    new IList<DensityPoint> LatticeDensities { get; }

    /// <summary>
    /// Specifies the side length of each lattice structure in meters.
    /// </summary>
    new double SideLength { get;}

    /// <summary>
    /// Specifies the mesh size of a the lattice structure used in the creation of this
    /// LatticeBodyAspect instance.
    /// </summary>
    new double MeshSize { get; }

    /// <summary>
    /// Returns a boolean value from an enum saying if the creation object given has the CI data or not
    /// while using this value, it can be then easily determined if CI was used for the lattice creation
    /// or all of this data would just be defaulted and not used anyway.
    /// </summary>
    new bool DensityInfoExists { get; }

    /// <summary>
    /// The ConnectedLattice class has enumeration for Connection type, an integer parameter for max
    /// connections and a double series for probability. So, basically this variable gives all those
    /// properties used for the creation of the LatticeBodyAspect.
    /// </summary>
    new ConnectedLattice ConnectedLatticeData { get; }

    /// <summary>
    /// The source of the chain of misery! If true, then during re-eval DfX latice has to be retrieved again.
    /// If false, then it is already available and hence simulation can use that value.
    /// </summary>
    new bool IsDirty { get; set; }
  }
}
