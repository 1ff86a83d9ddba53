#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Helpers
{
    using System.Drawing;
    using System.Linq;
    using global::OblaLio.Api.V16.Scripting.Commands.CommandOptions;
    using global::OblaLio.Api.V16.Scripting.Selection;
    using OblaLio.Commands;
    using UserInterface;

    /// <summary>
    /// Utility methods for the handling of colors
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// Gets a red color
        /// </summary>
        public static Color Red => ColorHsv.TransformColor(new ColorHsv(0, 1, 1));

        /// <summary>
        /// Gets a orange color
        /// </summary>
        public static Color Orange => ColorHsv.TransformColor(new ColorHsv(30, 1, 1));

        /// <summary>
        /// Gets yellow color
        /// </summary>
        public static Color Yellow => ColorHsv.TransformColor(new ColorHsv(60, 1, 1));

        /// <summary>
        /// Gets yellow-green color
        /// </summary>
        public static Color Olive => ColorHsv.TransformColor(new ColorHsv(90, 1, 1));

        /// <summary>
        /// Gets green color
        /// </summary>
        public static Color Green => ColorHsv.TransformColor(new ColorHsv(120, 1, 1));

        /// <summary>
        /// Gets green-cyan color
        /// </summary>
        public static Color Teal => ColorHsv.TransformColor(new ColorHsv(150, 1, 1));

        /// <summary>
        /// Gets cyan color
        /// </summary>
        public static Color Cyan => ColorHsv.TransformColor(new ColorHsv(180, 1, 1));

        /// <summary>
        /// Gets azure color
        /// </summary>
        public static Color Azure => ColorHsv.TransformColor(new ColorHsv(210, 1, 1));

        /// <summary>
        /// Gets blue color
        /// </summary>
        public static Color Blue => ColorHsv.TransformColor(new ColorHsv(240, 1, 1));

        /// <summary>
        /// Gets violet color
        /// </summary>
        public static Color Violet => ColorHsv.TransformColor(new ColorHsv(270, 1, 1));

        /// <summary>
        /// Gets magneta color
        /// </summary>
        public static Color Magenta => ColorHsv.TransformColor(new ColorHsv(300, 1, 1));

        /// <summary>
        /// Gets rose color
        /// </summary>
        public static Color Rose => ColorHsv.TransformColor(new ColorHsv(330, 1, 1));

        /// <summary>
        /// Gets the color of the object
        /// </summary>
        /// <param name="selection">The selection to get the color from</param>
        /// <returns>A nullable system Color</returns>
        public static Color? GetColor(ISelection selection)
        {
            // Only the first evaluation is read; an empty selection or an item without color
            // passes null to the override lookup.
            return AppearanceHelper.GetColorOverride(selection.GetEvaluations().FirstOrDefault() as OblaLio.IHasColor, null);
        }
        /// <summary>
        /// Sets the color of the object
        /// </summary>
        /// <param name="selection">The selection to set the color to</param>
        /// <param name="color">The nullable system Color</param>
        public static void SetColor(ISelection selection, Color? color)
        {
            // Items may be wrappers holding a master object or direct color holders; anything else
            // is skipped without error.
            foreach (IDocObject docObject in selection.Items)
            {
                if (docObject is DocObjectGeneral)
                {
                    // The color is set on the master, so every occurrence sharing it changes.
                    DocObject obj = (docObject as DocObjectGeneral).Master;
                    if (obj is IHasColor)
                    {
                        (obj as IHasColor).SetColor(null, color);
                    }
                }
                else if (docObject is IHasColor)
                {
                    (docObject as IHasColor).SetColor(null, color);
                }
            }
        }
        /// <summary>
        /// Sets the color of the object
        /// </summary>
        /// <param name="selection">The selection to set the color to</param>
        /// <param name="options">The options to override in the command</param>
        /// <param name="color">The nullable system Color</param>
        public static void SetColor(ISelection selection, SetColorOptions options, Color? color)
        {
            // In random mode the color, alpha and exact options are ignored and only the seed and
            // targets apply.
            if (options.RandomColor)
            {
                SetColorCommand.Execute(
                    InteractionWindow.ActiveWindow,
                    selection.GetEvaluations(),
                    options.RandomSeed,
                    options.FaceColorTarget.GetInternal(),
                    options.EdgeColorTarget.GetInternal()
                );
            }
            else
            {
                // A null color is passed on unchanged to the command.
                SetColorCommand.Execute(
                    InteractionWindow.ActiveWindow,
                    selection.GetEvaluations(),
                    color,
                    options.UseAlpha,
                    options.Exact,
                    options.FaceColorTarget.GetInternal(),
                    options.EdgeColorTarget.GetInternal()
                );
            }
        }
        /// <summary>
        /// Sets the fill style of the object
        /// </summary>
        /// <param name="selection">The selection to set the fillstyle to</param>
        /// <param name="style">The nullable fill style</param>
        /// <param name="applyTo">The fillstyle to be set</param>
        public static void SetFillStyle(ISelection selection, FillStyle? style, FillStyle applyTo = FillStyle.Empty)
        {
            OblaLio.FillStyle? internalStyle = null;
            // A null style stays null and is not mapped to Empty.
            if (style != null) internalStyle = style.GetValueOrDefault().GetInternal();
            // The applyTo default of Empty is converted through the same mapping as style.
            SetStyleCommandInitializer commandInitializer = new SetStyleCommandInitializer(InteractionWindow.ActiveWindow, selection.GetEvaluations(),
                internalStyle, applyTo.GetInternal());
            commandInitializer.Execute();
        }
    }
}

namespace OblaLio.Api.V16.Scripting.Helpers
{
    using System;
    using FS = OblaLio.FillStyle;
    /// <summary>
    /// Conversions between the scripting and the internal fill style enums
    /// </summary>
    internal static class FillStyleHelper
    {
        public static FillStyle GetExternal(this FS type)
        {
            switch (type)
            {
                case FS.Empty:
                    return FillStyle.Empty;

                case FS.Opaque:
                    return FillStyle.Opaque;

                case FS.OpaqueMetal:
                    return FillStyle.OpaqueMetal;

                case FS.Transparent:
                    return FillStyle.Transparent;

                case FS.Default:
                    return FillStyle.Default;

                default:
                    // Any internal value without a scripting counterpart throws instead of being
                    // mapped to a default.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        public static FS GetInternal(this FillStyle type)
        {
            switch (type)
            {
                case FillStyle.Empty:
                    return FS.Empty;

                case FillStyle.Opaque:
                    return FS.Opaque;

                case FillStyle.OpaqueMetal:
                    return FS.OpaqueMetal;

                case FillStyle.Transparent:
                    return FS.Transparent;

                case FillStyle.Default:
                    return FS.Default;

                default:
                    // Must stay the inverse of GetExternal; a new member added to one switch needs
                    // a case in the other.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
