using OblaLio.Commands;
using OblaLio.SessionCore;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using SaveLoadOptions = OblaLio.SessionCore.SaveLoadOptions;

namespace OblaLio
{
    internal static partial class FileHelper
    {
        /// <summary>
        /// Opens a file as a design. A file of the program's own format is opened as its document
        /// (OpenDesignCommand); any other file is imported (ImportDesignCommand) onto the root part
        /// of a new design, or, without createNewDesign, of the window's design. Returns the
        /// design's context, null when nothing was opened. rootPart is the design's root part;
        /// designWindow is the window the import made for the design, null when none was made (the
        /// caller then shows the design in a window of its own).
        /// </summary>
        public static IEvalContext OpenFile(IInteractionWindow window, string fileName, string configName, string layoutName,
            string componentName, bool createNewDesign, bool strictImport, out IPart rootPart, out DesignWindow designWindow,
            ImportFilePersistenceData melmedexIdToObjectId)
        {
            rootPart = null;
            designWindow = null;

            if (FileName.IsOblaLioFile(fileName, false))
            {
                OpenDesignCommand openCommand = new OpenDesignCommand(fileName);
                UserInterface.Session.Current.ExecuteCommand(openCommand);
                IEvalContext openedContext = openCommand.Context;
                if (openedContext == null)
                    return null;

                rootPart = Design.GetDesign(openedContext).RootPart;
                return openedContext;
            }

            IHostWindow hostWindow = window as IHostWindow;
            IDesign design = createNewDesign || hostWindow == null
                ? UserInterface.Session.Current.CreateEmptyDesign(null)
                : Design.GetDesign(hostWindow.EvalContext);
            if (design == null)
                return null;

            TranUtil.SuffixAndType entry;
            TranUtil.SuffixAndType.FindType(fileName, out entry);

            using (ImportDesignCommand importCommand = new ImportDesignCommand(createNewDesign ? null : window, entry, fileName,
                configName, layoutName, componentName, design, design.RootPart, strictImport, false, melmedexIdToObjectId))
            {
                UserInterface.Session.Current.ExecuteCommand(importCommand);
                if (importCommand.ImportedPart == null)
                    return null;

                designWindow = importCommand.Window as DesignWindow;
            }

            rootPart = design.RootPart;
            return design.Context;
        }

        /// <summary>
        /// Loads the part a file holds, without showing it: a file of the program's own format
        /// gives the root part of its document (the open document of that path, else the file
        /// loaded); any other file is imported into a new part of the window's design (of a new
        /// design when there is no window). Null when nothing was loaded.
        /// </summary>
        public static IPart LoadPart(IInteractionWindow window, string fileName, bool strictImport, bool fromAPI,
            ImportFilePersistenceData melmedexIdToObjectId, SaveLoadOptions options)
        {
            if (FileName.IsOblaLioFile(fileName, fromAPI))
            {
                IDocument document = DocManager.Instance.GetDocument(fileName);
                IEvalContext context = document != null
                    ? DocManager.Instance.GetContext(document)
                    : UserInterface.Session.Current.OpenDocument(fileName, options);
                if (context == null)
                    return null;

                IDesign loadedDesign = Design.GetDesign(context);
                return loadedDesign == null ? null : loadedDesign.RootPart;
            }

            IHostWindow hostWindow = window as IHostWindow;
            IDesign design = hostWindow == null
                ? UserInterface.Session.Current.CreateEmptyDesign(null)
                : Design.GetDesign(hostWindow.EvalContext);
            if (design == null)
                return null;

            TranUtil.SuffixAndType entry;
            TranUtil.SuffixAndType.FindType(fileName, out entry);

            using (ImportDesignCommand importCommand = new ImportDesignCommand(window, entry, fileName, null, null, null,
                design, null, strictImport, true, melmedexIdToObjectId))
            {
                UserInterface.Session.Current.ExecuteCommand(importCommand);
                return importCommand.ImportedPart;
            }
        }

        /// <summary>
        /// The command that imports a file into a new part of the window's design (the active design;
        /// a new design when there is no window), not yet run: the caller applies and disposes it.
        /// importedDesign is the design the file goes into. Null when there is no design to import into.
        /// </summary>
        public static ImportDesignCommand ImportIntoActiveDesign(IInteractionWindow window, TranUtil.SuffixAndType entry, string fileName,
            string componentName, bool strictImport, bool isInserting, out IDesign importedDesign, ImportFilePersistenceData melmedexIdToObjectId)
        {
            IHostWindow hostWindow = window as IHostWindow;
            importedDesign = hostWindow == null
                ? UserInterface.Session.Current.CreateEmptyDesign(null)
                : Design.GetDesign(hostWindow.EvalContext);
            if (importedDesign == null)
                return null;

            return new ImportDesignCommand(window, entry, fileName, null, null, componentName,
                importedDesign, null, strictImport, isInserting, melmedexIdToObjectId);
        }

        /// <summary>
        /// Inserts a file into targetPart as a component: the part the file holds (LoadPart) becomes
        /// the source of a new component of targetPart. Null when the file gave no part.
        /// </summary>
        public static IComponent InsertComponent(IInteractionWindow window, string fileName, IPart targetPart, bool strictImport,
            bool fromAPI, ImportFilePersistenceData melmedexIdToObjectId, SaveLoadOptions options)
        {
            Argument.IsNotNull("targetPart", targetPart);

            IPart part = LoadPart(window, fileName, strictImport, fromAPI, melmedexIdToObjectId, options);
            if (part == null)
                return null;

            return Component.Create(targetPart, part);
        }
    }
}
