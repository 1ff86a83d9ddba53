/*
 * Translates edge move and imprint modes between the internal MoveImprintEdgesCommand.Mode enum
 * and the scripting MoveImprintEdgeMode enum. Each direction is a switch over the same six
 * members: ExtrudeFull, ExtrudeOnly, ExtrudeWithCutout, FigureItOut, Imprint and Move. Members are
 * matched by name rather than by numeric value, so the mapping does not depend on how either enum
 * numbers its members. Values outside those six, including integers cast to either enum, throw
 * ArgumentOutOfRangeException with the parameter name mode and the offending value.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Conversions for the MoveImprintEdge command's Mode option</summary>
  internal static class MoveImprintEdgeModeHelper
  {
    /// <summary>
    /// Produces, from an internal mode, the kind of value that MoveImprintEdgeOptions.Mode holds.
    /// </summary>
    public static OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode GetExternal(this OblaLio.Commands.MoveImprintEdgesCommand.Mode mode)
    {

      switch (mode)
      {
        case OblaLio.Commands.MoveImprintEdgesCommand.Mode.ExtrudeFull:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.ExtrudeFull;

        case OblaLio.Commands.MoveImprintEdgesCommand.Mode.ExtrudeOnly:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.ExtrudeOnly;

        case OblaLio.Commands.MoveImprintEdgesCommand.Mode.ExtrudeWithCutout:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.ExtrudeWithCutout;

        case OblaLio.Commands.MoveImprintEdgesCommand.Mode.FigureItOut:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.FigureItOut;

        case OblaLio.Commands.MoveImprintEdgesCommand.Mode.Imprint:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.Imprint;

        case OblaLio.Commands.MoveImprintEdgesCommand.Mode.Move:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.Move;

        // There is no fallback mode, so an unmapped internal member fails at this point instead of
        // being silently converted.
        default:
          throw new System.ArgumentOutOfRangeException("mode", mode, null);
      }
    }
    /// <summary>
    /// This is the inverse of GetExternal. Adding a member to either enum requires a case in both
    /// methods, or one direction will throw.
    /// </summary>
    public static OblaLio.Commands.MoveImprintEdgesCommand.Mode GetInternal(this OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode mode)
    {

      switch (mode)
      {
        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.ExtrudeFull:
          return OblaLio.Commands.MoveImprintEdgesCommand.Mode.ExtrudeFull;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.ExtrudeOnly:
          return OblaLio.Commands.MoveImprintEdgesCommand.Mode.ExtrudeOnly;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.ExtrudeWithCutout:
          return OblaLio.Commands.MoveImprintEdgesCommand.Mode.ExtrudeWithCutout;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.FigureItOut:
          return OblaLio.Commands.MoveImprintEdgesCommand.Mode.FigureItOut;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.Imprint:
          return OblaLio.Commands.MoveImprintEdgesCommand.Mode.Imprint;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.MoveImprintEdgeMode.Move:
          return OblaLio.Commands.MoveImprintEdgesCommand.Mode.Move;

        default:
          throw new System.ArgumentOutOfRangeException("mode", mode, null);
      }
    }
  }
}
