using System.Collections.Generic;
using SyreNor.TransferObjects;

namespace SyreNor.TransferComponents
{
  /// <summary>
  /// This class stores the transfer components to be transferred.
  /// Parts can be direct children of assemblies as part of a single file transfer or from properties (multiple bodies on it)
  /// or connected to a mate/connection when transferring directories
  /// </summary>
  internal class TransferComponentCollection
  {
    #region Constructors

    /// <summary>
    /// Starts every definition list empty, never null. RootAssemblyComponent stays null until it is
    /// assigned.
    /// </summary>
    public TransferComponentCollection()
    {
      TransferMaterialDefinitions = new List<TransferMaterialDefinition>();
      TransferCrossSectionDefinitions = new List<TransferCrossSectionDefinition>();
      TransferParameters = new List<TransferParameter>();
      TransferReplayParameters = new List<TransferReplayParameter>();
      TransferCoordinateSystems = new List<TransferCoordinateSystem>();
      TransferPlanes = new List<TransferPlane>();
      TransferWorkPoints = new List<TransferWorkPoint>();
      TransferAdditiveSupports = new List<TransferAdditiveSupport>();
    }

    #endregion

    #region Properties


    /// <summary>
    /// Gets or sets the root node of the component tree.
    /// </summary>
    /// <value>The selected docobjects component tree.</value>
    public TransferAssemblyComponent RootAssemblyComponent { get; set; }

    /// <summary>
    /// Gets the material definitions.
    /// </summary>
    /// <value>The transfer material definitions.</value>
    public List<TransferMaterialDefinition> TransferMaterialDefinitions { get; set; }

    /// <summary>
    /// Gets the cross section definitions.
    /// </summary>
    /// <value>The transfer cross section definitions.</value>
    public List<TransferCrossSectionDefinition> TransferCrossSectionDefinitions { get; set; }

    /// <summary>
    /// Gets or sets the transfer parameters.
    /// </summary>
    /// <value>The transfer parameters.</value>
    public List<TransferParameter> TransferParameters { get; set; }

    /// <summary>
    /// Gets or sets the transfer replay parameters.
    /// </summary>
    /// <value>The transfer replay parameters.</value>
    public List<TransferReplayParameter> TransferReplayParameters { get; set; }

    /// <summary>
    /// Gets the coordinate systems.
    /// </summary>
    /// <value>The transfer coordinate systems.</value>
    public List<TransferCoordinateSystem> TransferCoordinateSystems { get; set; }

    /// <summary>
    /// Gets the planes.
    /// </summary>
    /// <value>The transfer planes.</value>
    public List<TransferPlane> TransferPlanes { get; set; }


    /// <summary>
    /// Gets the work points.
    /// </summary>
    /// <value>The transfer work points.</value>
    public List<TransferWorkPoint> TransferWorkPoints { get; set; }

    /// <summary>
    /// Gets the additive support meshes.
    /// </summary>
    /// <value>The transfer additive supports.</value>
    public List<TransferAdditiveSupport> TransferAdditiveSupports { get; set; }

    #endregion

    #region  Members

    /// <summary>
    /// Gets the progress metric for the corresponding components
    /// Only the root parent can have a value
    /// </summary>
    /// <value>The transfer progress metric.</value>
    public uint ProgressMetric
    {
      // Throws if RootAssemblyComponent has not been assigned.
      get { return (RootAssemblyComponent.ProgressMetric); }
    }
    #endregion
  }
}
