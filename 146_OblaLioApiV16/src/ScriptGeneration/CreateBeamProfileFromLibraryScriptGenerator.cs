using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CreateBeamProfileFromLibraryScriptGenerator :
        ScriptGenerator<CreateBeamProfileFromLibraryCommandInitializer>
    {
        /// <summary>
        /// Generates the the CreateBeamProfileFromLibraryCommandInitializer
        /// </summary>
        public override string GenerateScript(CreateBeamProfileFromLibraryCommandInitializer initializer)
        {
            var o = initializer.CommandInfo;
            var commandName = o == null ? string.Empty : ", " + o.Name;

            // Names are placed between quotes, with their backslashes and double quotes escaped.
            // The enums are converted to their external scripting values before formatting.
            return string.Format("result = CreateBeamProfile.FromLibrary({0}, \"{1}\", \"{2}\", \"{3}\", \"{4}\", {5}{6})",
                CrossSectionEnumHelper.GetExternal(initializer.ItemType).GenerateCodeForParameter(),
                Escape(initializer.ItemName), Escape(initializer.FamilyName), Escape(initializer.Modifier), Escape(initializer.LibraryName),
                CrossSectionEnumHelper.GetExternal(initializer.CreationType).GenerateCodeForParameter(),
                commandName);
        }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
