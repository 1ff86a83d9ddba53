/*
 * Builds a CreateBeamProfile.FromFile script line, shortening the file path relative to a beam
 * profile search path when possible and marking the path as library-relative or fully qualified.
 */
using System;
using OblaLio;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class InsertBeamProfileScriptGenerator : ScriptGenerator<InsertBeamProfileCommandInitializer>
    {

        /// <summary>
        /// Generates the the InsertBeamProfileCommandInitializer
        /// </summary>
        public override string GenerateScript(InsertBeamProfileCommandInitializer initializer)
        {
            var o = initializer.CommandInfo;
            var commandName = o == null ? string.Empty : ", " + o.Name;

            var filename = initializer.Filename;
            // With a single matching search path, its prefix and any leading backslashes are
            // removed, so search path C:\Lib turns C:\Lib\Beams\I.prf into Beams\I.prf. A second
            // match restores the full name and ends the loop, which makes the path fully qualified
            // below.
            foreach (var s in LoadDocumentWorker.BeamProfileSearchPath)
            {
                if (initializer.Filename.StartsWith(s))
                {
                    if (filename != initializer.Filename)
                    {
                        filename = initializer.Filename;
                        break;
                    }
                    filename = filename.Replace(s, string.Empty);
                    while (filename.StartsWith("\\")) filename = filename.Substring(1);
                }
            }

            var fileType = initializer.Filename == filename
                               ? FileType.FullyQualifiedFileName
                               : FileType.PartLibraryFileName;

            return string.Format("CreateBeamProfile.FromFile(\"{0}\", \"{1}\", {2}{3})",
                filename.Replace("\\", "\\\\"), initializer.ItemName, fileType.GenerateCodeForParameter(),
                commandName);
        }
    }
}
