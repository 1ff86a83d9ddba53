using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.TranslatorUtilities
{
    public static partial class TranUtil
    {
        /// <summary>
        /// Gives an imported nominal body the colour its file gave it; Color.Empty means the file gave
        /// none and the body keeps the colour of its layer. The colour is set under the overrides that
        /// hold the body's appearance (rootPres, when the import colours through the root presentation,
        /// is the presentation those overrides belong to). The fill style stays the body's default: no
        /// file type gives one.
        /// </summary>
        public static void SetNomBodyColorAndFillStyle(IPresentation rootPres, INominalBody nomBody, Color color, FileTypes fileType)
        {
            if (!color.IsEmpty)
            {
                AppearanceHelper.SetColor(nomBody, color);
            }
        }
    }
}
