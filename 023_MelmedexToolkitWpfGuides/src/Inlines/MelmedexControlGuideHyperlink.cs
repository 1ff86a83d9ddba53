using System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Inlines
{
    /// <summary>
    /// A link in guide text; it runs its command (the guides' hyperlink command) when clicked.
    /// </summary>
    public class MelmedexControlGuideHyperlink : Hyperlink
    {
        public MelmedexControlGuideHyperlink(Inline childInline) : base(childInline)
        {
        }
    }
}
