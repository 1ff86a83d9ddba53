/*
 * Pairs an annotation with a visibility flag and an optional color.
 */
using System.Drawing;

namespace OblaLio.Drawing
{
    internal class AnnotationRenderItem
    {
        internal IEvaluation annotation;
        internal bool visible = true;
        internal Color color = Color.Empty;
    }

}
