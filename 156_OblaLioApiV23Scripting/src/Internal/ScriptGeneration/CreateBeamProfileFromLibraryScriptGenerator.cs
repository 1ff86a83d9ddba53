/*
 * Turns a command that creates a beam profile from a library entry into one recorded script line.
 * The item type and creation type are rendered as parameter code. The four names are emitted as
 * quoted string literals, and an optional object name is appended as the last argument.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CreateBeamProfileFromLibraryScriptGenerator : ScriptGenerator<CreateBeamProfileFromLibraryCommandInitializer>
  {
 
    public override string GenerateScript(CreateBeamProfileFromLibraryCommandInitializer initializer)
    {
      // The initializer is read through its EvalTrackerCommandInitializer base to reach
      // CommandInfo. A null CommandInfo leaves the name argument out. Otherwise ", Name" is
      // appended unquoted, so a name Beam1 ends the call with ", Beam1)".
      var cmdInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      var newObjectNameParams = cmdInfo == null ? string.Empty : (", " + cmdInfo.Name);

      // Item, family, modifier and library names are quoted, with quotes and backslashes in
      // them escaped.
      return string.Format("result = BeamProfile.CreateFromLibrary({0}, \"{1}\", \"{2}\", \"{3}\", \"{4}\", {5}{6})",
        ScriptingHelper.GenerateCodeForParameter(CrossSectionEnumHelper.GetExternal(initializer.ItemType)),
        EscapeStringLiteral(initializer.ItemName),
        EscapeStringLiteral(initializer.FamilyName),
        EscapeStringLiteral(initializer.Modifier),
        EscapeStringLiteral(initializer.LibraryName),
        ScriptingHelper.GenerateCodeForParameter(CrossSectionEnumHelper.GetExternal(initializer.CreationType)), 
        newObjectNameParams
      );
    }

    private static string EscapeStringLiteral(string value)
    {
      // Backslashes are doubled before quotes are escaped, so the backslash added for a quote is
      // not doubled again. For example, a"b\ becomes a\"b\\. A null value stays null, which
      // string.Format writes as empty text, giving "".
      return value == null ? null : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
    }
  }
}
