/*
 * Adds semantic colouring on top of lexer tokens. For each requested range the tagger reads the
 * token tags, asks the view model what each plain identifier refers to, and emits a classification
 * tag for the three kinds it knows. Three private singleton classification types serve as keys.
 * The static constructor registers a Consolas highlighting style for each key before any tagger
 * exists, and picks the colours for two of them by whether the current theme name contains "Dark".
 * The ViewModel property must be set for any tag to appear, because until then every identifier
 * lookup yields null.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using ActiproSoftware.Windows.Themes;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Services;
using System.Collections.Generic;
using System.Windows.Media;
using ActiproSoftware.Text.Utility;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class CustomClassificationTagger : TaggerBase<IClassificationTag>
    {
        /// <summary>
        /// Source of lexer token tags for the same document. It is null when the constructor
        /// received a null document, and then GetTags yields nothing.
        /// </summary>
        private readonly ITagAggregator<ITokenTag> _tokenTagAggregator;

        /// <summary>
        /// Classification key for identifiers the view model reports as a class type. The single
        /// instance is created on first access and then reused, so the registered style and the
        /// tags emitted in GetTags refer to the same object.
        /// </summary>
        private class ClassType : IClassificationType, IKeyedObject
        {
            private static ClassType _instance;

            private ClassType()
            {
            }

            public static ClassType Instance => _instance ?? (_instance = new ClassType());

            public string Key => "ClassType";

            public string Description => "Class Type";
        }

        /// <summary>
        /// Same singleton pattern for smart variables; its registered style uses one fixed colour
        /// whatever the theme.
        /// </summary>
        private class SmartVariableType : IClassificationType, IKeyedObject
        {
            private static SmartVariableType _instance;

            private SmartVariableType()
            {
            }

            public static SmartVariableType Instance => _instance ?? (_instance = new SmartVariableType());

            public string Key => "SmartVariableType";

            public string Description => "Smart Variable Type";
        }

        /// <summary>
        /// Same singleton pattern for script objects; its colour depends on the theme.
        /// </summary>
        private class ScriptObjectType : IClassificationType, IKeyedObject
        {
            private static ScriptObjectType _instance;

            private ScriptObjectType()
            {
            }

            public static ScriptObjectType Instance => _instance ?? (_instance = new ScriptObjectType());

            public string Key => "ScriptObjectType";

            public string Description => "Script Object Type";
        }

        /// <summary>
        /// Runs once, before the type is first used, so the styles are already in the ambient
        /// registry when tags from this class are rendered.
        /// </summary>
        static CustomClassificationTagger()
        {
            RegisterClassification();
        }

        /// <summary>
        /// Registers under the key "Custom" with an ordering before the "Token" tagger. The
        /// aggregator created here supplies the tokens that GetTags reclassifies.
        /// </summary>
        public CustomClassificationTagger(ICodeDocument document) : base("Custom", new[] { new Ordering("Token", OrderPlacement.Before) }, document) =>
            _tokenTagAggregator = document?.CreateTagAggregator<ITokenTag>();

        /// <summary>
        /// Resolves identifier text to an IdentifierType. It is assigned after construction, and
        /// while it is null GetTags emits no tags.
        /// </summary>
        public ISyntaxEditorBaseViewModel ViewModel { get; set; }

        /// <summary>
        /// Public, so it can be called again to register styles for whatever theme is current at
        /// that moment; each call registers all three keys, and a null registry registers nothing.
        /// </summary>
        public static void RegisterClassification()
        {
            // The theme test is a substring match, so any theme name containing "Dark" gets the
            // lighter colours, and a null theme counts as light.
            if (ThemeManager.CurrentTheme?.Contains("Dark") == true)
            {
                AmbientHighlightingStyleRegistry.Instance?.Register(ClassType.Instance, 
                    new HighlightingStyle(Brushes.Aqua){FontFamilyName = "Consolas"});
            }
            else
            {
                AmbientHighlightingStyleRegistry.Instance?.Register(ClassType.Instance,
                    new HighlightingStyle(Brushes.Teal) { FontFamilyName = "Consolas" });
            }

            AmbientHighlightingStyleRegistry.Instance?.Register(SmartVariableType.Instance,
                new HighlightingStyle(new SolidColorBrush(Color.FromRgb(255, 0, 249)))
                { FontFamilyName = "Consolas" });

            if (ThemeManager.CurrentTheme?.Contains("Dark") == true)
            {
                AmbientHighlightingStyleRegistry.Instance?.Register(ScriptObjectType.Instance,
                    new HighlightingStyle(Brushes.LightPink) { FontFamilyName = "Consolas" });
            }
            else
            {
                AmbientHighlightingStyleRegistry.Instance?.Register(ScriptObjectType.Instance,
                    new HighlightingStyle(new SolidColorBrush(Color.FromRgb(127, 0, 124))) { FontFamilyName = "Consolas" });
            }
        }

        /// <summary>
        /// Tags are yielded lazily. For "obj.Name" with both parts lexed as identifiers, "obj" is
        /// looked up and may be tagged, the Dot is passed over, and "Name" is skipped because the
        /// token before it is a Dot.
        /// </summary>
        public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (snapshotRanges == null) yield break;
            foreach (var snapshotRange in snapshotRanges)
            {
                // Empty ranges cannot hold a token, so they are skipped.
                if (snapshotRange.IsZeroLength) continue;
                var tags = _tokenTagAggregator?.GetTags(new[] { snapshotRange });
                if (tags != null)
                {
                    IToken previous = null;
                    foreach (var tag in tags)
                    {
                        // The previous token is tracked across the loop. A token straight after a
                        // Dot, or a tag with no token, only updates previous and is not
                        // classified; a tag with no token also resets previous to null.
                        if (tag?.Tag?.Token == null || previous?.Key == "Dot")
                        {
                            previous = tag?.Tag?.Token;
                            continue;
                        }
                        previous = tag.Tag?.Token;
                        if (previous?.Key != "Dot")
                        {
                            if (tag.Tag.Token.Key == "Identifier")
                            {
                                var text = tag.SnapshotRange.Text;
                                if (text != null)
                                {
                                    // A null result, from a missing view model or a failed lookup,
                                    // produces no tag.
                                    var idType = ViewModel?.GetIdentifierType(text);
                                    if (idType != null)
                                    {
                                        // Only these three kinds produce a tag; any other value,
                                        // such as Unknown, leaves the identifier with its lexer
                                        // colouring.
                                        switch (idType.Value)
                                        {
                                            case IdentifierType.ClassType:
                                                // The tag reuses the token's text range on the
                                                // snapshot of the requested range, so it covers
                                                // exactly the identifier.
                                                yield return new TagSnapshotRange<IClassificationTag>(
                                                    new TextSnapshotRange(snapshotRange.Snapshot, tag.SnapshotRange.TextRange),
                                                    new ClassificationTag(ClassType.Instance));
                                                break;

                                            case IdentifierType.SmartVariable:
                                                yield return new TagSnapshotRange<IClassificationTag>(
                                                    new TextSnapshotRange(snapshotRange.Snapshot, tag.SnapshotRange.TextRange),
                                                    new ClassificationTag(SmartVariableType.Instance));
                                                break;

                                            case IdentifierType.ScriptObject:
                                                yield return new TagSnapshotRange<IClassificationTag>(
                                                    new TextSnapshotRange(snapshotRange.Snapshot, tag.SnapshotRange.TextRange),
                                                    new ClassificationTag(ScriptObjectType.Instance));
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    previous = null;
                }
            }
        }
    }
}
