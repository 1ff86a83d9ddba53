/*
 * Scripting entry points that create beam profiles, either from a named library entry or from a
 * profile file, by building an insert command initializer for the active interaction window and
 * running it. Public enum arguments are converted to internal ones through the
 * CrossSectionEnumHelper extensions before the initializer is built. Each call then checks whether
 * the run added at least one IPart and returns that as the result's success flag, along with the
 * command info that was used.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using System.IO;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class CreateBeamProfile
    {
        /// <summary>
        /// The private constructor keeps callers from creating instances, so the class is used only
        /// through its static methods.
        /// </summary>
        CreateBeamProfile()
        {
        }

        public static CreateBeamProfileResult FromLibrary(
            CrossSectionItemType itemType, string name, string familyName, string modifier, string libraryName, CreationType creationType,
            ICommandInfo info = null)
        {
            // When no command info is given, a temporary one is taken from the current session's
            // scripting context; the one actually used is returned in the result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var initializer = new CreateBeamProfileFromLibraryCommandInitializer(
                InteractionWindow.ActiveWindow,
                itemType.GetInternal(),
                name,
                familyName,
                modifier,
                libraryName,
                creationType.GetInternal(),
                info);
            initializer.Execute();
            // Success means only that the run added some item of type IPart; other added items do
            // not count.
            var hasAddedParts = initializer.AddedItems.OfType<IPart>().Any();
            if (hasAddedParts)
                return new CreateBeamProfileResult(success: true, info: info);
            return new CreateBeamProfileResult(success: false, info: info);
        }

        public static CreateBeamProfileResult FromFile(
            string fileName, string name, FileType type,
            ICommandInfo info = null)
        {
            // Only Standard files are looked up on the beam profile search path; any other file
            // type uses fileName exactly as given.
            if (type == FileType.Standard)
            {
                foreach (var path in LoadDocumentWorker.BeamProfileSearchPath)
                {
                    // Directories are tried in search-path order and the first one holding the
                    // file wins; if none holds it, fileName keeps its original value.
                    var fullPath = Path.Combine(path, fileName);
                    if (File.Exists(fullPath))
                    {
                        fileName = fullPath;
                        break;
                    }
                }
            }

            // Unlike FromLibrary, this method passes info through unchanged, so a null argument
            // reaches the initializer as null.
            var initializer = new InsertBeamProfileCommandInitializer(
                InteractionWindow.ActiveWindow,
                fileName,
                name,
                info);
            initializer.Execute();
            var hasAddedParts = initializer.AddedItems.OfType<IPart>().Any();
            if (hasAddedParts)
                return new CreateBeamProfileResult(success: true, info: info);
            return new CreateBeamProfileResult(success: false, info: info);
        }
    }
}
