using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Saves a blocking to a file through the block modeler, by the file's extension: the blocking (.blk), its mesh
    /// (.uns), the project (.prj) or the geometry (.tin); any other extension is a solver format, written from the
    /// blocking's unstructured mesh. The format chosen in the save dialog is recorded with it. Nothing in the
    /// document changes.
    /// </summary>
    public class SaveBlockingCommand : WindowCommand, ICommand
    {
        private readonly IBlocking blocking;
        private readonly string fileName;
        private readonly string fileFormat;

        public SaveBlockingCommand(IInteractionWindow window, IBlocking blocking, string fileName, string fileFormat)
            : base(window)
        {
            Argument.IsNotNull("blocking", blocking);
            Argument.IsNotNull("fileName", fileName);
            this.blocking = blocking;
            this.fileName = fileName;
            this.fileFormat = fileFormat;
        }

        public string Name
        {
            get { return "Save Blocking"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHexaBlocking hexaBlocking = blocking.IsDeleted ? null : blocking.GetHexaBlocking();
            if (hexaBlocking == null || string.IsNullOrEmpty(fileName))
                throw CommandException.Create(Name);
            bool written;
            switch ((Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant())
            {
                case ".blk":
                    written = hexaBlocking.WriteBlocking(fileName);
                    break;
                case ".uns":
                    written = hexaBlocking.WriteBlockingMesh(fileName);
                    break;
                case ".prj":
                    written = hexaBlocking.WriteProject(fileName);
                    break;
                case ".tin":
                    written = hexaBlocking.WriteTetin(fileName);
                    break;
                default:
                    int status = 0;
                    written = hexaBlocking.WriteUnstructMesh(fileName, ref status) && status == 0;
                    break;
            }
            if (!written)
                throw CommandException.Create(Name, blocking);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The blocking a save from the window is for: the blocking selected (or the blocking of the block
        /// entity selected), else the first blocking of the window's document.
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out IBlocking blocking)
        {
            blocking = null;
            if (window == null)
                return false;
            blocking = BlockingHelper.GetBlocking(window.RootContext.Selection);
            if (blocking == null || blocking.IsDeleted)
                blocking = BlockingHelper.GetBlockings(AmiMeshHelper.GetDocument(window)).FirstOrDefault();
            if (blocking != null)
                blocking = Occurrence.GetMaster(blocking);
            return blocking != null;
        }
    }
}
