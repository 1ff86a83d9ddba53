/*
 * Carries a text color as a style attribute: Apply puts it in the render state, where primitives
 * check TextColor before drawing text, and Write copies it into a graphic style.
 */
using System;
using System.Drawing;
using OblaLio.Api.V20.Extensibility;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Display
{
    [Serializable]
    class TextColor : StyleAttribute
    {
        readonly Color value;

        TextColor() { }
        public TextColor(Color value)
        {
            this.value = value;
        }
        public Color Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
            state.TextColor = Value;
        }
        public override void Write(GraphicStyle style)
        {
            style.TextColor = Value;
        }
    }
}
