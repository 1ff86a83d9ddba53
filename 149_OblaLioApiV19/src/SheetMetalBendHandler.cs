namespace OblaLio.Api.V19
{
  /// <summary>
  /// Implement this class to customize the behavior of the OblaLio sheet metal bend command.
  /// Handlers are registered by calling
  /// <see cref="M:OblaLio.Api.V19.SheetMetalManager.AddBendHandler(OblaLio.Api.V19.SheetMetalBendHandler)">
  /// SheetMetalManager.AddBendHandler</see>.
  /// </summary>
  /// <remarks>
  /// There is at most one bend command active at a time. It might be started explicitly by the user choosing Bend
  /// or automatically by the Sketch tool or sheet metal lofts. Each time a bend command is
  /// started, an instance of the handler class is created by calling the
  /// <see cref="OblaLio.Api.V19.SheetMetalManager.BendHandlerFactory">BendHandlerFactory</see>, not reused from a previous command.
  /// The handler instance is active only for the duration of the command.
  /// <para/>
  /// A handler can provide owner-drawn UI in a toolbox via the
  /// <see cref="OblaLio.Api.V19.SheetMetalManager.BendToolBehavior">BendToolBehavior</see> property.
  /// <para/>
  /// A handler can modify the options associated with each bend feature and operation after
  /// it is created. This must be done by implementing a new ordered feature to modify the
  /// result of the original feature.
  /// </remarks>
  public abstract class SheetMetalBendHandler : KeepAliveObject
  {
    /// <summary>
    /// Called from the command when the options need to be resolved for the specified face.
    /// Return null to indicate that there are no options to supply.
    /// </summary>
    public abstract BendOptions UpdateBendOptions( DesignFace desFace, IDocObject reference );
    /// <summary>
    /// Called from the command when the specified bend is created.
    /// </summary>
    public abstract void BendCreated( IBend bend, IDocObject reference );
  }
}
