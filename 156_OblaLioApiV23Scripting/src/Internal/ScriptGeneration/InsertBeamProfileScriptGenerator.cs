/*
 * Records a beam profile inserted from a file. When the file lies under a beam profile search
 * path, the path is written relative to that root and marked as a library file. Otherwise the full
 * path is kept and marked as a plain file. The path is escaped for a string literal, and an
 * optional object name is appended.
 */
using System.IO;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class InsertBeamProfileScriptGenerator : ScriptGenerator<InsertBeamProfileCommandInitializer>
  {

    public override string GenerateScript(InsertBeamProfileCommandInitializer initializer)
    {
      var cmdInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      var newObjectNameParams = cmdInfo == null ? string.Empty : (", " + cmdInfo.Name);

      string filename = initializer.Filename;

      // The first matching search path removes that prefix text and any leading backslashes. For
      // example, root\sub\x.xml under root becomes sub\x.xml. If a second search path also
      // matches, filename no longer equals the original, so the full path is restored and the loop
      // stops. This yields FileType.File.
      foreach (string loadPath in LoadDocumentWorker.BeamProfileSearchPath) {
        if (initializer.Filename.StartsWith(loadPath))
        {
          if (filename != initializer.Filename)
          {
            filename = initializer.Filename;
            break;
          }
          filename = filename.Replace(loadPath, string.Empty);
          while (filename.StartsWith("\\")) 
          {
            filename = filename.Substring(1);
          }
        }
      }
      // The type is chosen by comparing against the original name: an unchanged path means File,
      // and a shortened path means Library.
      FileType type = (initializer.Filename == filename) ? FileType.File : FileType.Library;

      return string.Format("result = BeamProfile.CreateFromFile(\"{0}\", \"{1}\", {2}{3})",
        filename.Replace("\\", "\\\\").Replace("\"", "\\\""),
        initializer.ItemName,
        ScriptingHelper.GenerateCodeForParameter(type),
        newObjectNameParams
      );
    }
  }
}
