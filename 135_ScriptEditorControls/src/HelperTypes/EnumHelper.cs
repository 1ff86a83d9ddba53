/*
 * Converts IntelliSense image kinds to the editor's common images by numeric value.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ScriptingContext.Intellisense;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace ScriptEditorControls.HelperTypes
{
    public static class EnumHelper
    {
        private const int HighestMappedImageValue = 60;

        public static CommonImage ToActipro(this IntellisenseImageType imageType)
        {
            int imageValue = (int)imageType;
            // Only values 0 through 60 are mapped. For example, -1 or 61 throws.
            if (imageValue < 0 || imageValue > HighestMappedImageValue)
            {
                throw new System.ArgumentOutOfRangeException(nameof(imageType), imageType, null);
            }
            // The cast keeps the number unchanged, so value 5 becomes the common image whose value
            // is 5.
            return (CommonImage)imageValue;
        }
    }
}
