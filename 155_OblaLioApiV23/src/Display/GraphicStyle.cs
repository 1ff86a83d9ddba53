using System;
using System.Drawing;
using OblaLio.Display;

namespace OblaLio.Api.V23.Display
{
    /// <summary>
    /// A plain settings bag; null or None in a field means the setting is not given.
    /// </summary>
    [Serializable]
    public class GraphicStyle
    {
        /// <summary>
        /// Changes when the Graphic is displayed.
        /// </summary>
        public ShowWhen ShowWhen { get; set; }

        /// <summary>
        /// For graphics on 2D plane, set this to True for pixel sizes and false for model size.
        /// </summary>
        public bool? IsPixelSpace { get; set; }

        /// <summary>
        /// Set this value to True to make the graphic always face the camera.
        /// </summary>
        public bool? IsFlatOn { get; set; }

        /// <summary>
        /// Change the selectability of the graphic.
        /// </summary>
        public bool? IsSelectable { get; set; }

        /// <summary>
        /// The color of the graphic.
        /// </summary>
        public Color? LineColor { get; set; }

        /// <summary>
        /// The color of the font.
        /// </summary>
        public Color? TextColor { get; set; }

        /// <summary>
        /// The color of the polygons.
        /// </summary>
        public Color? FillColor { get; set; }

        /// <summary>
        /// Thickness of the graphic.
        /// </summary>
        public float? LineWidth { get; set; }

        /// <summary>
        /// Left unset (null) unless the caller gives a value.
        /// </summary>
        public bool? EnableDepthBuffer { get; set; }

        public bool? EnableCulling { get; set; }

        public GraphicStyle()
        {
        }

        /// <summary>
        /// Copies every field from the internal style; ShowWhen is the only one that needs mapping
        /// between forms.
        /// </summary>
        internal GraphicStyle(OblaLio.Display.GraphicStyle style)
        {
            ShowWhen = ShowWhenHelper.ToExternal(style.ShowWhen);
            IsPixelSpace = style.IsPixelSpace;
            IsFlatOn = style.IsFlatOn;
            IsSelectable = style.IsSelectable;
            LineColor = style.LineColor;
            TextColor = style.TextColor;
            FillColor = style.FillColor;
            LineWidth = style.LineWidth;
            EnableDepthBuffer = style.EnableDepthBuffer;
            EnableCulling = style.EnableCulling;
        }

        /// <summary>
        /// Builds a new internal style on each call, so later changes to this object do not reach
        /// one already built.
        /// </summary>
        internal OblaLio.Display.GraphicStyle GetInternalStyle()
        {
            return new OblaLio.Display.GraphicStyle
            {
                ShowWhen = ShowWhenHelper.ToInternal(ShowWhen),
                IsPixelSpace = IsPixelSpace,
                IsFlatOn = IsFlatOn,
                IsSelectable = IsSelectable,
                LineColor = LineColor,
                TextColor = TextColor,
                FillColor = FillColor,
                LineWidth = LineWidth,
                EnableDepthBuffer = EnableDepthBuffer,
                EnableCulling = EnableCulling,
            };
        }
    }
}
