/*
 * Translates extrude types between the internal command enum and the scripting API enum, with one
 * extension method for each direction. Each method maps the same seven members by name through a
 * switch, so a value converted out and back in returns unchanged. Any value not listed, such as a
 * cast integer or a member added to only one enum, throws ArgumentOutOfRangeException naming the
 * parameter and the value.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Conversions for the ExtrudeEdge command's ExtrudeType option</summary>
  internal static class ExtrudeTypeHelper
  {
    /// <summary>
    /// Called as type.GetExternal() on an internal value to produce the scripting value that the
    /// options classes expose.
    /// </summary>
    public static OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType GetExternal(this OblaLio.Commands.ExtrudeType type)
    {

      switch (type)
      {
        case OblaLio.Commands.ExtrudeType.None:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.None;

        case OblaLio.Commands.ExtrudeType.Add:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.Add;

        case OblaLio.Commands.ExtrudeType.Cut:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.Cut;

        case OblaLio.Commands.ExtrudeType.ForceAdd:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceAdd;

        case OblaLio.Commands.ExtrudeType.ForceCut:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceCut;

        case OblaLio.Commands.ExtrudeType.ForceIndependent:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceIndependent;

        case OblaLio.Commands.ExtrudeType.ForceNewSurface:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceNewSurface;

        // Adding a member to the internal enum without adding a case here makes conversion of that
        // member throw, because there is no fallback value.
        default:
          throw new System.ArgumentOutOfRangeException("type", type, null);
      }
    }
    /// <summary>
    /// This is the inverse of GetExternal. Both switches must list the same members in pairs, or
    /// the round trip fails for any member that is missing.
    /// </summary>
    public static OblaLio.Commands.ExtrudeType GetInternal(this OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType type)
    {

      switch (type)
      {
        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.None:
          return OblaLio.Commands.ExtrudeType.None;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.Add:
          return OblaLio.Commands.ExtrudeType.Add;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.Cut:
          return OblaLio.Commands.ExtrudeType.Cut;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceAdd:
          return OblaLio.Commands.ExtrudeType.ForceAdd;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceCut:
          return OblaLio.Commands.ExtrudeType.ForceCut;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceIndependent:
          return OblaLio.Commands.ExtrudeType.ForceIndependent;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType.ForceNewSurface:
          return OblaLio.Commands.ExtrudeType.ForceNewSurface;

        default:
          throw new System.ArgumentOutOfRangeException("type", type, null);
      }
    }
  }
}
