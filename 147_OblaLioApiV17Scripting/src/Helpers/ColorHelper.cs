/*
 * Gives scripts a set of named hue colors and commands that read or change the color and fill
 * style of selected objects. Reading uses only the first evaluation of the selection. Writing
 * either sets the color directly on each selected item (on the master for general doc objects) or
 * hands the selection's evaluations to the internal set-color and set-style commands of the active
 * interaction window. FillStyleHelper translates between the scripting FillStyle enum and the
 * internal OblaLio.FillStyle. Every write method reports success once its work has run.
 */
using System;
using System.Drawing;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    public static class ColorHelper
    {
        /// <summary>
        /// Each property builds its color again on every read, from an HSV triple whose first
        /// component steps by 30 from 0 to 330. The other two components are 1.
        /// </summary>
        public static Color Red { get { return ColorHsv.TransformColor(new ColorHsv(0, 1, 1)); } }
        public static Color Orange { get { return ColorHsv.TransformColor(new ColorHsv(30, 1, 1)); } }
        public static Color Yellow { get { return ColorHsv.TransformColor(new ColorHsv(60, 1, 1)); } }
        public static Color Olive { get { return ColorHsv.TransformColor(new ColorHsv(90, 1, 1)); } }
        public static Color Green { get { return ColorHsv.TransformColor(new ColorHsv(120, 1, 1)); } }
        public static Color Teal { get { return ColorHsv.TransformColor(new ColorHsv(150, 1, 1)); } }
        public static Color Cyan { get { return ColorHsv.TransformColor(new ColorHsv(180, 1, 1)); } }
        public static Color Azure { get { return ColorHsv.TransformColor(new ColorHsv(210, 1, 1)); } }
        public static Color Blue { get { return ColorHsv.TransformColor(new ColorHsv(240, 1, 1)); } }
        public static Color Violet { get { return ColorHsv.TransformColor(new ColorHsv(270, 1, 1)); } }
        public static Color Magenta { get { return ColorHsv.TransformColor(new ColorHsv(300, 1, 1)); } }
        public static Color Rose { get { return ColorHsv.TransformColor(new ColorHsv(330, 1, 1)); } }

        /// <summary>
        /// Gets the color override for the item.
        /// </summary>
        public static Color? GetColor(ISelection selection)
        {
            // Only the first evaluation counts. An empty selection, or a first evaluation that is
            // not IHasColor, passes null to GetColorOverride, and the second argument is always
            // null.
            return OblaLio.UserInterface.AppearanceHelper.GetColorOverride(selection.GetEvaluations().FirstOrDefault() as OblaLio.IHasColor, null);
        }
        public static CommandResult SetColor(ISelection selection, Color? color)
        {
            foreach (var item in selection.Items)
            {
                // For general doc objects the color goes on their Master, not on the item itself.
                // Items that are neither kind are skipped without error.
                if (item is DocObjectGeneral)
                {
                    var tmp = (item as DocObjectGeneral).Master;
                    if (tmp is IHasColor)
                    {
                        (tmp as IHasColor).SetColor(null, color);
                    }
                }
                else if (item is IHasColor)
                {
                    (item as IHasColor).SetColor(null, color);
                }
            }
            // Returns true even when no item could take a color.
            return new CommandResult(true);
        }

        public static CommandResult SetColor(ISelection selection, SetColorOptions options, Color? color)
        {
            // With RandomColor set, the given color, UseAlpha and Exact are ignored and the seed
            // drives the command. Both branches map the face and edge targets the same way.
            if (options.RandomColor)
            {
                OblaLio.Commands.SetColorCommand.Execute(InteractionWindow.ActiveWindow,
                    selection.GetEvaluations(), options.RandomSeed,
                    ColorTargetHelper.GetInternal(options.FaceColorTarget),
                    ColorTargetHelper.GetInternal(options.EdgeColorTarget));
            }
            else
            {
                OblaLio.Commands.SetColorCommand.Execute(InteractionWindow.ActiveWindow,
                    selection.GetEvaluations(), color, options.UseAlpha, options.Exact,
                    ColorTargetHelper.GetInternal(options.FaceColorTarget),
                    ColorTargetHelper.GetInternal(options.EdgeColorTarget));
            }
            return new CommandResult(true);
        }

        public static CommandResult SetFillStyle(ISelection selection, FillStyle? style, FillStyle applyTo = FillStyle.Empty)
        {
            OblaLio.FillStyle? fillStyle = null;
            // A null style stays null rather than being mapped, while applyTo is always mapped,
            // defaulting to Empty.
            if (style != null)
            {
                fillStyle = FillStyleHelper.GetInternal(style.Value);
            }

            new OblaLio.Commands.SetStyleCommandInitializer(InteractionWindow.ActiveWindow,
                selection.GetEvaluations(),
                fillStyle, FillStyleHelper.GetInternal(applyTo))
                .Execute();
            return new CommandResult(true);
        }
    }

    /// <summary>
    /// Both directions map each enum member to the member of the same name. Any value outside the
    /// five listed members throws ArgumentOutOfRangeException instead of being passed through.
    /// </summary>
    static class FillStyleHelper
    {
        public static FillStyle GetExternal(this OblaLio.FillStyle type)
        {
            switch (type)
            {
                case OblaLio.FillStyle.Empty:
                    return FillStyle.Empty;
                case OblaLio.FillStyle.Opaque:
                    return FillStyle.Opaque;
                case OblaLio.FillStyle.OpaqueMetal:
                    return FillStyle.OpaqueMetal;
                case OblaLio.FillStyle.Transparent:
                    return FillStyle.Transparent;
                case OblaLio.FillStyle.Default:
                    return FillStyle.Default;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        public static OblaLio.FillStyle GetInternal(this FillStyle type)
        {
            switch (type)
            {
                case FillStyle.Empty:
                    return OblaLio.FillStyle.Empty;
                case FillStyle.Opaque:
                    return OblaLio.FillStyle.Opaque;
                case FillStyle.OpaqueMetal:
                    return OblaLio.FillStyle.OpaqueMetal;
                case FillStyle.Transparent:
                    return OblaLio.FillStyle.Transparent;
                case FillStyle.Default:
                    return OblaLio.FillStyle.Default;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }


}
