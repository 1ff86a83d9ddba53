/*
 * Turns an IIntellisenseMember into an ICompletionItem for the SyntaxEditor completion list. Name,
 * pre-text, post-text and image are copied once at construction, and the original member is kept
 * in Tag. Descriptions are rendered only when the editor asks for content: the nested
 * DocumentationProvider requests HTML then, using dark styling when the current theme name
 * contains "Dark".
 */
using System;
using System.Xml;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Themes;
using ScriptingContext.Intellisense;
using ScriptEditorControls.HelperTypes;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class IntellisenseMember : ICompletionItem
    {
        /// <summary>
        /// member must not be null because its properties are read directly; a null
        /// DescriptionProvider is tolerated by DocumentationProvider.
        /// </summary>
        public IntellisenseMember(IIntellisenseMember member)
        {
            AutoCompletePostText = member.PostText;
            AutoCompletePreText = member.PreText;
            DescriptionProvider = new DocumentationProvider(member.DescriptionProvider);
            ImageSourceProvider = new CommonImageSourceProvider(member.Image.ToActipro());
            Tag = member;
            Text = member.Name;
        }

        public string AutoCompletePostText { get; }

        public string AutoCompletePreText { get; }

        public IContentProvider DescriptionProvider { get; }

        public IImageSourceProvider ImageSourceProvider { get; }

        public object Tag { get; set; }

        public string Text { get; }

        private class DocumentationProvider : IContentProvider
        {
            private readonly IIntellisenseDescription _description;

            public DocumentationProvider(IIntellisenseDescription description)
            {
                _description = description;
            }

            /// <summary>
            /// Returns null for a missing description, empty HTML or any exception, so a failing
            /// description shows no tooltip rather than breaking the list.
            /// </summary>
            public object GetContent()
            {
                try
                {
                    var html = _description?.GetHtml(ThemeManager.CurrentTheme?.Contains("Dark") == true,
                        HtmlContentProvider.Escape, false);

                    if (string.IsNullOrEmpty(html))
                    {
                        return null;
                    }

                    return new HtmlContentProvider(html).GetContent();
                }
                catch (XmlException)
                {
                    // After an XmlException the HTML is requested once more with the last argument
                    // true; if that attempt also fails, the error is swallowed and null is
                    // returned.
                    try
                    {
                        var html = _description?.GetHtml(ThemeManager.CurrentTheme?.Contains("Dark") == true,
                            HtmlContentProvider.Escape, true);

                        if (string.IsNullOrEmpty(html))
                        {
                            return null;
                        }

                        return new HtmlContentProvider(html).GetContent();
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                return null;
            }
        }
    }
}
