/*
 * Immutable set of four colours for drawing an axis: main, secondary, blend and label, each set
 * once in the constructor and exposed as a readonly field.
 */
using System.Drawing;

namespace OblaLio
{
    public class AxisColor
    {
        public readonly Color MainColor;
        public readonly Color SecondaryColor;
        public readonly Color BlendColor;
        public readonly Color LabelColor;

        public AxisColor(Color mainColor, Color secondaryColor, Color blendColor, Color labelColor)
        {
            MainColor = mainColor;
            SecondaryColor = secondaryColor;
            BlendColor = blendColor;
            LabelColor = labelColor;
        }
    }
}
