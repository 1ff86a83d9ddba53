/*
 * Turns a view-model collection of inline parts into WPF inlines for a text control, and reads
 * runs back into view models. Convert sends each part to a builder chosen by its interface: links
 * become hyperlinks around a run, mentions become mention runs, text and headings become runs,
 * images become UI containers and line breaks become LineBreaks. Most builders set starting values
 * and also bind the inline to its view model, so later view-model changes reach the inline.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Inlines;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Optional inline text converter.
    /// </summary>
    public class OptionInlineTextConverter : IValueConverter
    {
        /// <summary>
        /// Prefix put before a mention's display name; ConvertBack leaves it in the text it copies
        /// back.
        /// </summary>
        public const string MentionSymbol = "@";

        /// <summary>
        /// One shared instance of each inline converter serves all builders, bindings and
        /// ConvertBack, both for one-time conversions and as binding converters.
        /// </summary>
        static readonly InlineFontStyleConverter _styleConverter = new InlineFontStyleConverter();
        static readonly InlineFontWeightConverter _weightConverter = new InlineFontWeightConverter();
        static readonly InlineFontVariantConverter _variantConverter = new InlineFontVariantConverter();
        static readonly InlineTextDecorationConverter _decorationConverter = new InlineTextDecorationConverter();
        static readonly InlineLinkTreatmentConverter _linkTreatmentConverter = new InlineLinkTreatmentConverter();
        static readonly InlineHeadingSizeConverter _headingSizeConverter = new InlineHeadingSizeConverter();

        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter parameter chooses the run treatment given to every plain text run; a
            // parameter that is not a run treatment, such as null, falls back to Default. Links
            // and mentions ignore it.
            var runTreatment = parameter is MelmedexRunTreatment treatment
                ? treatment
                : MelmedexRunTreatment.Default;

            // A new collection is built on every call, and it stays empty when the value is not an
            // ObservableCollection of inline view models, for example null or a plain list.
            var collection = new ObservableCollection<Inline>();

            if (value is ObservableCollection<IInlineBaseViewModel> model)
            {
                foreach (var inline in model)
                {
                    // Parts keep their order; a part of an unsupported type throws here and stops
                    // the whole conversion.
                    collection.Add(Convert(inline, runTreatment));
                }
            }

            return collection;
        }

        /// <summary>
        /// Tests interfaces in a fixed order: link, mention, text, image, line break. The first
        /// match wins, so a view model implementing two of them is built as the earlier one.
        /// </summary>
        Inline Convert(IInlineBaseViewModel inline, MelmedexRunTreatment runTreatment)
        {
            // Link
            if (inline is IInlineLinkViewModel link)
            {
                // The link treatment is converted once here for the starting value; the treatment
                // binding set up later uses the same converter for later changes.
                var treatment = (MelmedexHyperlinkTreatment)_linkTreatmentConverter.Convert(
                    link.LinkTreatment,
                    typeof(InlineLinkTreatment),
                    null,
                    CultureInfo.InvariantCulture);
                return CreateInlineLink(link, treatment);
            }

            // Mentions
            if (inline is IInlineMentionViewModel mention)
            {
                return CreateMention(mention);
            }

            // Text
            if (inline is IInlineTextViewModel text)
            {
                return CreateRun(text, runTreatment);
            }

            // Images
            if (inline is IInlineImageViewModel image)
            {
                return CreateImage(image);
            }

            // Line break
            if (inline is IInlineLineBreakViewModel break_)
            {
                return CreateLineBreak(break_);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds a hyperlink whose only content is a run holding the link text. Properties are
        /// first set directly and then bound to the same view-model properties, so the starting
        /// state is right and later changes follow.
        /// </summary>
        static Hyperlink CreateInlineLink(IInlineLinkViewModel link, MelmedexHyperlinkTreatment linkTreatment)
        {
            var run = new MelmedexRun(link.Text);
            var value = new MelmedexHyperlink(run)
            {
                Command = link.Command,
                IsEnabled = link.Enabled,
                HyperlinkTreatment = linkTreatment,
            };

            // Bindings
            var highlightBinding = new Binding(nameof(link.Previewing))
            {
                Source = link,
                Mode = BindingMode.TwoWay,
            };

            var treatmentBinding = new Binding(nameof(link.LinkTreatment))
            {
                Source = link,
                Converter = _linkTreatmentConverter,
            };

            var enabledBinding = new Binding(nameof(link.Enabled))
            {
                Source = link,
            };

            var commandBinding = new Binding(nameof(link.Command))
            {
                Source = link,
            };

            var textBinding = new Binding(nameof(link.Text))
            {
                Source = link,
            };

            // Previewing is set to two-way so the hyperlink's highlight state is also written back
            // into the view model.
            value.SetBinding(MelmedexHyperlink.PreviewingProperty, highlightBinding);
            value.SetBinding(MelmedexHyperlink.HyperlinkTreatmentProperty, treatmentBinding);
            value.SetBinding(Hyperlink.IsEnabledProperty, enabledBinding);
            value.SetBinding(Hyperlink.CommandProperty, commandBinding);
            // The text binding goes on the inner run, not on the hyperlink, since the run carries
            // the shown text.
            run.SetBinding(Run.TextProperty, textBinding);

            return value;
        }

        /// <summary>
        /// Builds a mention run showing the prefix plus the user's display name; with no user the
        /// text is just the prefix. The user becomes the run's data context. Nothing here is bound,
        /// so later view-model changes do not reach the run.
        /// </summary>
        static Run CreateMention(IInlineMentionViewModel mention)
        {
            var value = new MelmedexMentionRun()
            {
                UserId = mention.UserId,
                Text = MentionSymbol + mention.User?.DisplayName,
                DataContext = mention.User,
                IsEnabled = mention.Enabled,
                FontWeight = (FontWeight)_weightConverter.Convert(
                    mention.Weight,
                    typeof(InlineFontWeight),
                    null,
                    CultureInfo.InvariantCulture),
                FontStyle = (FontStyle)_styleConverter.Convert(
                    mention.Style,
                    typeof(InlineFontStyle),
                    null,
                    CultureInfo.InvariantCulture),
                TextDecorations = (TextDecorationCollection)_decorationConverter.Convert(
                    mention.Decoration,
                    typeof(InlineTextDecoration),
                    null,
                    CultureInfo.InvariantCulture),
            };

            // Opentype
            Typography.SetVariants(value, (FontVariants)_variantConverter.Convert(
                    mention.Variant,
                    typeof(InlineFontVariant),
                    null,
                    CultureInfo.InvariantCulture));

            return value;
        }

        /// <summary>
        /// Builds a run with converted weight, style, decorations and OpenType variants plus the
        /// given run treatment, then binds previewing, enabled state, text, weight, style and
        /// decoration. Variants and run treatment are set once and are not bound.
        /// </summary>
        static Run CreateRun(IInlineTextViewModel text, MelmedexRunTreatment runTreatment)
        {
            var value = new MelmedexRun(text.Text)
            {
                IsEnabled = text.Enabled,
                // Converter with ConvertBack don't work for the binding
                FontWeight = (FontWeight)_weightConverter.Convert(
                    text.Weight,
                    typeof(InlineFontWeight),
                    null,
                    CultureInfo.InvariantCulture),
                FontStyle = (FontStyle)_styleConverter.Convert(
                    text.Style,
                    typeof(InlineFontStyle),
                    null,
                    CultureInfo.InvariantCulture),
                TextDecorations = (TextDecorationCollection)_decorationConverter.Convert(
                    text.Decoration,
                    typeof(InlineTextDecoration),
                    null,
                    CultureInfo.InvariantCulture),
                RunTreatment = runTreatment,
            };

            // OpenType
            Typography.SetVariants(value, (FontVariants)_variantConverter.Convert(
                    text.Variant,
                    typeof(InlineFontVariant),
                    null,
                    CultureInfo.InvariantCulture));

            // Bindings
            var highlightBinding = new Binding(nameof(text.Previewing))
            {
                Source = text,
                Mode = BindingMode.TwoWay,
            };

            var enabledBinding = new Binding(nameof(text.Enabled))
            {
                Source = text,
            };

            var textBinding = new Binding(nameof(text.Text))
            {
                Source = text,
            };

            var weightBinding = new Binding(nameof(text.Weight))
            {
                Source = text,
                Converter = _weightConverter,
            };

            var styleBinding = new Binding(nameof(text.Style))
            {
                Source = text,
                Converter = _styleConverter,
            };

            var decorationBinding = new Binding(nameof(text.Decoration))
            {
                Source = text,
                Converter = _decorationConverter,
            };

            // Only Previewing is set to two-way, as for links.
            value.SetBinding(MelmedexRun.PreviewingProperty, highlightBinding);
            value.SetBinding(Run.IsEnabledProperty, enabledBinding);
            value.SetBinding(Run.TextProperty, textBinding);
            value.SetBinding(Run.FontWeightProperty, weightBinding);
            value.SetBinding(Run.FontStyleProperty, styleBinding);
            value.SetBinding(Run.TextDecorationsProperty, decorationBinding);

            // Heading view model specific
            if (text is IInlineHeadingViewModel heading)
            {
                // Heading size - only for the heading view model
                var headingSizeBinding = new Binding(nameof(heading.HeadingSize))
                {
                    Source = heading,
                    Converter = _headingSizeConverter,
                };

                // Headings also bind font size to the heading size through its converter; since
                // they are reached only as text view models, they get all the text bindings above
                // as well.
                value.SetBinding(MelmedexRun.FontSizeProperty, headingSizeBinding);
            }

            return value;
        }

        /// <summary>
        /// Wraps an image in a UI container. When the view model's image is not an ImageSource,
        /// such as null or a System.Drawing bitmap, an empty container is returned, so the part
        /// still takes a slot in the collection.
        /// </summary>
        static Inline CreateImage(IInlineImageViewModel inlineImage)
        {
            var imageValue = inlineImage.Image as ImageSource;
            if (imageValue == null)
            {
                return new InlineUIContainer();
            }

            var wpfImage = new Image
            {
                Source = imageValue,
            };

            if (imageValue is System.Windows.Media.Imaging.BitmapImage bitmapImage)
            {
                // The pixel counts become the size limits, so a 32 by 24 pixel image is shown at
                // most 32 wide and 24 high.
                wpfImage.MaxWidth = bitmapImage.PixelWidth;
                wpfImage.MaxHeight = bitmapImage.PixelHeight;
            }
            else
            {
                // Any other image source is held to at most 16 by 16.
                wpfImage.MaxHeight = 16;
                wpfImage.MaxWidth = 16;
            }

            return new InlineUIContainer(wpfImage);
        }

        /// <summary>
        /// Builds a line break and binds its enabled state to the view model; no other part of the
        /// view model is used.
        /// </summary>
        static Inline CreateLineBreak(IInlineLineBreakViewModel inlineBreak)
        {
            var value = new LineBreak
            {
                IsEnabled = inlineBreak.Enabled,
            };

            // Bindings
            var enabledBinding = new Binding(nameof(inlineBreak.Enabled))
            {
                Source = inlineBreak,
            };

            value.SetBinding(MelmedexRun.IsEnabledProperty, enabledBinding);

            return value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Builds view models back from an inline collection, keeping only inlines that map
            // back. A value that is not an InlineCollection, such as null, gives an empty
            // collection.
            ObservableCollection<IInlineBaseViewModel> collection = new ObservableCollection<IInlineBaseViewModel>();

            if (value is InlineCollection model)
            {
                foreach (var inline in model)
                {
                    // The single-inline conversion runs twice for each kept inline, once for this
                    // test and once for the item added, so two separate view models are made and
                    // the second is kept.
                    if (ConvertBack(inline) != null)
                    {
                        collection.Add(ConvertBack(inline));
                    }
                }
            }

            return collection;
        }

        /// <summary>
        /// Maps a mention run or a run back to a new view model, reading text, weight, style and
        /// decoration; enabled state, variants and run treatment are not read. Hyperlinks, images
        /// and line breaks are not runs, so they give null.
        /// </summary>
        IInlineBaseViewModel ConvertBack(Inline inline)
        {
            // Mention
            if (inline is MelmedexMentionRun mentionRun)
            {
                // Mention runs are tested first; if they are also MelmedexRuns, this order keeps
                // them from coming back as plain text. The text keeps the mention prefix, and the
                // user is taken from the data context only when it is an option user view model.
                var model = new InlineMentionViewModel
                {
                    UserId = mentionRun.UserId,
                    Text = mentionRun.Text,
                    User = mentionRun.DataContext as IOptionUserViewModel,
                };

                var weight = _weightConverter.ConvertBack(mentionRun.FontWeight, typeof(FontWeight), null, CultureInfo.InvariantCulture);
                var style = _styleConverter.ConvertBack(mentionRun.FontStyle, typeof(FontStyle), null, CultureInfo.InvariantCulture);
                var decoration = _decorationConverter.ConvertBack(mentionRun.TextDecorations, typeof(TextDecoration), null, CultureInfo.InvariantCulture);

                // When a converter returns something other than the inline enum, the part falls
                // back to regular weight, normal style and no decoration.
                model.Weight = weight is InlineFontWeight converterWeight ? converterWeight : InlineFontWeight.Regular;
                model.Style = style is InlineFontStyle converterStyle ? converterStyle : InlineFontStyle.Normal;
                model.Decoration = decoration is InlineTextDecoration converterDecoration ? converterDecoration : InlineTextDecoration.None;

                return model;
            }

            // Run
            if (inline is MelmedexRun run)
            {
                var model = new InlineTextViewModel
                {
                    Text = run.Text,
                };

                var weight = _weightConverter.ConvertBack(run.FontWeight, typeof(FontWeight), null, CultureInfo.InvariantCulture);
                var style = _styleConverter.ConvertBack(run.FontStyle, typeof(FontStyle), null, CultureInfo.InvariantCulture);
                var decoration = _decorationConverter.ConvertBack(run.TextDecorations, typeof(TextDecoration), null, CultureInfo.InvariantCulture);

                model.Weight = weight is InlineFontWeight converterWeight ? converterWeight : InlineFontWeight.Regular;
                model.Style = style is InlineFontStyle converterStyle ? converterStyle : InlineFontStyle.Normal;
                model.Decoration = decoration is InlineTextDecoration converterDecoration ? converterDecoration : InlineTextDecoration.None;

                return model;
            }

            return null;
        }
    }
}
