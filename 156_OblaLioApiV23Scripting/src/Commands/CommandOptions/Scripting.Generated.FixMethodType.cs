namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Conversions for the fix method of the FixMissingFaces command</summary>
  [OblaLio.Commands.ScriptEnumConverterAttribute]
  internal static class FixMethodTypeHelper
  {
    public static OblaLio.Commands.FixMissingFacesCommand.FixMethods GetInternal(this OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType type)
    {

      switch (type)
      {
        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType.Fill:
          return OblaLio.Commands.FixMissingFacesCommand.FixMethods.Fill;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType.PatchBlend:
          return OblaLio.Commands.FixMissingFacesCommand.FixMethods.PatchBlend;

        case OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType.TryBoth:
          return OblaLio.Commands.FixMissingFacesCommand.FixMethods.TryBoth;

        default:
          // An integer cast outside the three members lands here instead of being passed through.
          throw new System.ArgumentOutOfRangeException("type", type, null);
      }
    }
    /// <summary>
    /// This is the reverse direction. Its three cases must stay paired with those in GetInternal
    /// for values to round-trip.
    /// </summary>
    public static OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType GetExternal(this OblaLio.Commands.FixMissingFacesCommand.FixMethods type)
    {

      switch (type)
      {
        case OblaLio.Commands.FixMissingFacesCommand.FixMethods.Fill:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType.Fill;

        case OblaLio.Commands.FixMissingFacesCommand.FixMethods.PatchBlend:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType.PatchBlend;

        case OblaLio.Commands.FixMissingFacesCommand.FixMethods.TryBoth:
          return OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixMethodsType.TryBoth;

        default:
          throw new System.ArgumentOutOfRangeException("type", type, null);
      }
    }
  }
}
