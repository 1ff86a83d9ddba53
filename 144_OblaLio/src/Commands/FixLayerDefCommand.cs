using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes the layer references of a document's database: an object whose layer id names no
    /// layer of the document (the layer is gone) is put back on the default layer (its layer id
    /// cleared, which reads as the default layer). Layers themselves are left as they are.
    /// </summary>
    public sealed class FixLayerDefCommand : ICommand
    {
        private readonly IDocument document;

        public FixLayerDefCommand(IDocument document)
        {
            Argument.IsNotNull("document", document);
            this.document = document;
        }

        /// <summary>How many objects were put back on the default layer, once the command has run.</summary>
        public int FixedCount { get; private set; }

        /// <summary>Runs the fix on the document in the session; nothing without a document.</summary>
        public static void Execute(IDocument document)
        {
            if (document == null)
                return;
            Session.Current.ExecuteCommand(new FixLayerDefCommand(document));
        }

        public string Name
        {
            get { return Properties.Resources.FixDatabaseLayerCommandName; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            FixedCount = 0;
            List<IHasLayerDef> layered = Walk.Filter<IHasLayerDef>(document.Definitions).Where(d => !(d is ILayerDef)).ToList();
            foreach (IHasLayerDef def in layered)
            {
                ObjectId layerId = def.LayerId;
                if (layerId.IsEmpty || document.GetDefinition(layerId) is ILayerDef)
                    continue;
                def.LayerId = ObjectId.Empty;
                FixedCount++;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
