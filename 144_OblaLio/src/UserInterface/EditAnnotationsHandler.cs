/*
 * Declares the internal contracts for editing annotation text. The tool exposes its interaction
 * handler together with font, style, alignment and direction settings for the current selection.
 * The handler holds the selection's font and paragraph property objects.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal interface IAnnotationsEditInteractionHandler
    {
        IFontProperties SelectionFontProperties { get; set; }
        IParagraphProperties SelectionParagraphProperties { get; set; }
        /// <summary>
        /// This changes the width factor by an increment rather than setting it, unlike the tool's
        /// settable SelectionFontWidthFactor.
        /// </summary>
        void IncrementSelectionWidthFactor(double increment);
    }

    internal interface IAnnotationsEditTool : IAnnotationsTool
    {
        IAnnotationsEditInteractionHandler InteractionHandler { get; }
        string SelectionFontFace { get; set; }
        Double SelectionFontSizeInPoints { get; set; }
        Double SelectionFontWidthFactor { get; set; }
        bool SelectionBold { get; set; }
        bool SelectionItalic { get; set; }
        bool SelectionUnderline { get; set; }
        bool SelectionStrikethrough { get; set; }
        /// <summary>
        /// This and SelectionTextDirectionRightToLeft are nullable, so each can read null as well
        /// as a value.
        /// </summary>
        TextAlignType? SelectionHorizontalAlignment { get; set; }
        bool? SelectionTextDirectionRightToLeft { get; set; }
        bool AllowActiveViewPreselection { get; set; }
        bool FontCommandsUIDisabled { get;  }
        bool UseDefaultParagraphProperties { get;  }
        bool IsTextEditingAllowed { get; }

        void SelectAll(IInteractionWindow window, IInteractionContext context, System.Collections.Generic.ICollection<IEvaluation> selection);
    }
}
