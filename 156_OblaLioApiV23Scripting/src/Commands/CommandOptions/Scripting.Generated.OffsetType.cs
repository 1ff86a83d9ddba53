/*
 * Converts offset modes between OblaLio.OffsetMode and the scripting OffsetMode, with one switch
 * for each direction over IgnoreRelationships, MoveFacesApart and MoveFacesTogether, matched by
 * name. Any other value throws ArgumentOutOfRangeException naming mode.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Conversions for the OffsetFace command's OffsetMode option</summary>
  internal static class OffsetTypeHelper
  {
    /// <summary>
    /// The fully qualified names are needed because both enums are called OffsetMode.
    /// </summary>
    public static OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode GetExternal(this OblaLio.OffsetMode mode)
    {

      switch (mode)
      {
        case OblaLio.OffsetMode.IgnoreRelationships:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode.IgnoreRelationships;

        case OblaLio.OffsetMode.MoveFacesApart:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode.MoveFacesApart;

        case OblaLio.OffsetMode.MoveFacesTogether:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode.MoveFacesTogether;

        default:
          throw new System.ArgumentOutOfRangeException("mode", mode, null);
      }
    }
    /// <summary>
    /// This is the inverse of GetExternal. The two switches must list the same members for a value
    /// to round-trip.
    /// </summary>
    public static OblaLio.OffsetMode GetInternal(this OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode mode)
    {

      switch (mode)
      {
        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode.IgnoreRelationships:
          return OblaLio.OffsetMode.IgnoreRelationships;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode.MoveFacesApart:
          return OblaLio.OffsetMode.MoveFacesApart;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.OffsetMode.MoveFacesTogether:
          return OblaLio.OffsetMode.MoveFacesTogether;

        default:
          throw new System.ArgumentOutOfRangeException("mode", mode, null);
      }
    }
  }
}
