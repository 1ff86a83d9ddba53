/*
 * Translates a rich-text document view model to a WPF FlowDocument for display and back again for
 * storage. Convert walks the view model's blocks in order and builds a Paragraph for each
 * paragraph view model, delegating its inline content to OptionInlineTextConverter. ConvertBack
 * walks the FlowDocument's blocks and rebuilds ParagraphViewModel instances the same way, using
 * the inline converter's ConvertBack. Both directions handle null explicitly and return null for
 * any other input type.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Documents;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Melmedex.Toolkit.Wpf.ViewModels.RichText;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converts between the rich-text view-model document and a WPF FlowDocument; only paragraph
    /// blocks are mapped, and any other block kind is skipped in the FlowDocument or becomes a
    /// null entry in the view model.
    /// </summary>
    public class RichTextToFlowDocumentConverter : IValueConverter
    {
        /// <summary>
        /// A null source gives a document holding one paragraph with one MelmedexRun instead of an
        /// empty document; values of any other type than IRichTextDocumentViewModel give null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return new FlowDocument(new Paragraph(new MelmedexRun()));
            }

            if (value is IRichTextDocumentViewModel richTextDocumentViewModel)
            {
                var flowDocument = new FlowDocument();

                // Blocks for which BuildFlowDocumentBlock returns null are left out, so the
                // FlowDocument can have fewer blocks than the view model.
                foreach (var block in richTextDocumentViewModel.Blocks)
                {
                    var flowDocumentBlock = BuildFlowDocumentBlock(block);
                    if (flowDocumentBlock != null)
                    {
                        flowDocument.Blocks.Add(flowDocumentBlock);
                    }
                }

                return flowDocument;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // A null FlowDocument maps to the empty document supplied by
                // OptionBaseCommentViewModel rather than to null.
                return OptionBaseCommentViewModel.GetEmptyDocument();
            }

            if (value is FlowDocument flowDocument)
            {
                var richTextDocumentViewModel = new RichTextDocumentViewModel();

                foreach (var block in flowDocument.Blocks)
                {
                    // Null results are still added, so the view model keeps one entry per
                    // FlowDocument block in the same order.
                    richTextDocumentViewModel.Blocks.Add(BuildRichTextDocumentBlock(block));
                }

                return richTextDocumentViewModel;
            }

            return null;
        }

        private Block BuildFlowDocumentBlock(IBlockViewModel richTextDocumentBlockViewModel)
        {
            if (richTextDocumentBlockViewModel is IParagraphViewModel paragraphViewModel)
            {
                return BuildFlowDocumentParagraph(paragraphViewModel);
            }

            return null;
        }

        private Paragraph BuildFlowDocumentParagraph(IParagraphViewModel paragraphViewModel)
        {
            var paragraph = new Paragraph();

            var inlines = paragraphViewModel.Inlines;

            // A paragraph view model with null Inlines becomes an empty Paragraph.
            if (inlines != null)
            {
                // Inline conversion is passed MelmedexRunTreatment.ImposeStandardText as its
                // parameter; ConvertBack passes no parameter.
                var converter = new OptionInlineTextConverter();
                var flowDocumentInlines =
                    converter.Convert(inlines, null, MelmedexRunTreatment.ImposeStandardText, null) as
                        ObservableCollection<Inline>;

                // If the inline converter returns anything other than an
                // ObservableCollection<Inline>, the paragraph is kept but left empty.
                if (flowDocumentInlines != null)
                {
                    foreach (var flowDocumentInline in flowDocumentInlines)
                    {
                        paragraph.Inlines.Add(flowDocumentInline);
                    }
                }
            }

            return paragraph;
        }

        private IBlockViewModel BuildRichTextDocumentBlock(Block flowDocumentBlock)
        {
            if (flowDocumentBlock is Paragraph flowDocumentParagraph)
            {
                return BuildRichTextDocumentParagraph(flowDocumentParagraph);
            }

            return null;
        }

        private IParagraphViewModel BuildRichTextDocumentParagraph(Paragraph flowDocumentParagraph)
        {
            var paragraphViewModel = new ParagraphViewModel();
            var converter = new OptionInlineTextConverter();
            var inlines = converter.ConvertBack(flowDocumentParagraph.Inlines, null, null, null);

            // The as cast leaves Inlines null when ConvertBack returns a different collection
            // type.
            paragraphViewModel.Inlines = inlines as ObservableCollection<IInlineBaseViewModel>;

            return paragraphViewModel;
        }
    }
}
