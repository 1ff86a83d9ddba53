using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    /// <summary>
    /// Copies a block (from this or another document) under a presentation, through the XML
    /// clipboard document the program copies definitions with.
    /// </summary>
    public static class CopyBlockHelper
    {
        /// <summary>
        /// Returns the new block under the presentation, named as the input block, or null when the
        /// copy made no single block.
        /// </summary>
        public static IBlock CopyBlock(IPresentation presentation, IBlock inputBlock)
        {
            string xml;
            using (CopyWrapper copyWrapper = new CopyWrapper(inputBlock.Definition))
            {
                xml = XmlClipboardDocument<CopyWrapper>.Create(new object[] { copyWrapper }).SaveWithReferences();
            }

            XmlClipboardDocument<CopyWrapper> document = new XmlClipboardDocument<CopyWrapper>();
            document.LoadWithReferences(xml);

            object obj;
            if (!CollectionHelper.TryGetSingleMember((ICollection<object>)document.RealDocument, out obj))
                return null;

            DefinitionIdMapping mapping;
            IDefinition definition = ((CopyWrapper)obj).GetDefinition((IDefinitionParent)presentation.Definition, null, out mapping);
            IBlock block = definition == null ? null : definition.GetEvaluation(presentation.Context) as IBlock;
            if (block == null)
                return null;

            Caption.Demand(presentation, block, CaptionHelper.GetName(inputBlock, true));
            return block;
        }
    }
}
