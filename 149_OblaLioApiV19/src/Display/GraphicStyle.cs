/*
 * Holds public display style settings as nullable values plus a ShowWhen flag set, and converts
 * them to and from the display layer's GraphicStyle. The internal constructor and GetInternalStyle
 * copy every field one to one. ShowWhen passes through ShowWhenHelper's ToExternal and ToInternal,
 * so a round trip keeps only the three selection flags that helper maps.
 */
using System;
using System.Drawing;

namespace OblaLio.Api.V19.Display
{
    [Serializable]
    public class GraphicStyle
    {
        public ShowWhen ShowWhen { get; set; }

        public bool? IsPixelSpace { get; set; }
        public bool? IsFlatOn { get; set; }
        public bool? IsSelectable { get; set; }

        public Color? LineColor { get; set; }
        public Color? TextColor { get; set; }
        public Color? FillColor { get; set; }

        public float? LineWidth { get; set; }
        public bool? EnableDepthBuffer { get; set; }
        public bool? EnableCulling { get; set; }

        public GraphicStyle() { }

        internal GraphicStyle(OblaLio.Display.GraphicStyle style)
        {
            this.ShowWhen = style.ShowWhen.ToExternal();

            this.IsPixelSpace = style.IsPixelSpace;
            this.IsFlatOn = style.IsFlatOn;
            this.IsSelectable = style.IsSelectable;

            this.LineColor = style.LineColor;
            this.TextColor = style.TextColor;
            this.FillColor = style.FillColor;

            this.LineWidth = style.LineWidth;
            this.EnableDepthBuffer = style.EnableDepthBuffer;
            this.EnableCulling = style.EnableCulling;
        }

        /// <summary>
        /// Builds a new raw style on every call, so changing this object afterwards does not affect
        /// raw styles already handed out.
        /// </summary>
        internal OblaLio.Display.GraphicStyle GetInternalStyle()
        {
            return new OblaLio.Display.GraphicStyle()
            {
                ShowWhen = this.ShowWhen.ToInternal(),

                IsPixelSpace = this.IsPixelSpace,
                IsFlatOn = this.IsFlatOn,
                IsSelectable = this.IsSelectable,

                LineColor = this.LineColor,
                TextColor = this.TextColor,
                FillColor = this.FillColor,

                LineWidth = this.LineWidth,
                EnableDepthBuffer = this.EnableDepthBuffer,
                EnableCulling = this.EnableCulling
            };
        }
    }
}
