/*
 * Named colors plus commands that read and set the color and fill style of selected evaluations.
 * Every named color is built on each read from HSV at full saturation and value, with hues
 * stepping by 30 degrees from 0 to 330. GetColor reads the override from the first evaluation
 * only, while SetColor and SetFillStyle pass all evaluations and the active interaction window to
 * internal commands and return a successful CommandResult once those commands return.
 * FillStyleHelper converts one to one between the public and internal FillStyle enums and throws
 * for any value it does not list.
 */
using System.Linq;
using System.Drawing;

using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using static OblaLio.Api.V23.Scripting.Selection.SelectionMethods;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    public static class ColorHelper
    {
        /// <summary>
        /// Each getter allocates a new ColorHsv and transforms it on every access; for example
        /// Orange uses hue 30, halfway between Red at 0 and Yellow at 60, and Rose at 330 is the
        /// last step before the hue wraps back to Red.
        /// </summary>
        public static Color Red { get { return ColorHsv.TransformColor(new ColorHsv(0f, 1f, 1f)); } }
        public static Color Orange { get { return ColorHsv.TransformColor(new ColorHsv(30f, 1f, 1f)); } }
        public static Color Yellow { get { return ColorHsv.TransformColor(new ColorHsv(60f, 1f, 1f)); } }
        public static Color Olive { get { return ColorHsv.TransformColor(new ColorHsv(90f, 1f, 1f)); } }
        public static Color Green { get { return ColorHsv.TransformColor(new ColorHsv(120f, 1f, 1f)); } }
        public static Color Teal { get { return ColorHsv.TransformColor(new ColorHsv(150f, 1f, 1f)); } }
        public static Color Cyan { get { return ColorHsv.TransformColor(new ColorHsv(180f, 1f, 1f)); } }
        public static Color Azure { get { return ColorHsv.TransformColor(new ColorHsv(210f, 1f, 1f)); } }
        public static Color Blue { get { return ColorHsv.TransformColor(new ColorHsv(240f, 1f, 1f)); } }
        public static Color Violet { get { return ColorHsv.TransformColor(new ColorHsv(270f, 1f, 1f)); } }
        public static Color Magenta { get { return ColorHsv.TransformColor(new ColorHsv(300f, 1f, 1f)); } }
        public static Color Rose { get { return ColorHsv.TransformColor(new ColorHsv(330f, 1f, 1f)); } }

        /// <summary>
        /// Returns the color of the first single evaluation from the selection, or null if no color is set.
        /// </summary>
        /// <param name="selection">The selection from which to retrieve the color.</param>
        [SelectionValidationAttribute2("ColorHelper", "selection")]
        public static Color? GetColor(Scripting.Selection.ISelection selection)
        {
            // Only the first evaluation is read; any further evaluations in the selection are
            // ignored.
            return (selection.GetEvaluations().FirstOrDefault() as OblaLio.IHasColor).GetColorOverride();
        }

        /// <summary>
        /// Sets the color of the selected evaluations.
        /// </summary>
        /// <param name="selection">Collection of object selections, all of which must have color attributes.</param>
        /// <param name="options">The command options <see cref="OblaLio.Api.V23.Scripting.Commands.CommandOptions.SetColorOptions"/>.</param>
        /// <param name="color">The new color to set. If null, the color attributes will be removed.</param>
        [SelectionValidationAttribute2("ColorHelper", "selection")]
        [LocalizedParameter("color", "ScriptColor")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResult SetColor(Scripting.Selection.ISelection selection, SetColorOptions options, Color? color)
        {
            // In random mode the seed drives the colors and the color argument, UseAlpha and Exact
            // are not passed; otherwise the given color is applied with those two flags. Both
            // branches pass the face and edge targets converted to internal values.
            if (options.RandomColor)
            {
                SetColorCommand.Execute(InteractionWindow.ActiveWindow, selection.GetEvaluations(), options.RandomSeed, options.FaceColorTarget.GetInternal(), options.EdgeColorTarget.GetInternal());
            }
            else
            {
                SetColorCommand.Execute(InteractionWindow.ActiveWindow, selection.GetEvaluations(), color, options.UseAlpha, options.Exact,options.FaceColorTarget.GetInternal(),options.EdgeColorTarget.GetInternal());
            }
            // The result is true whenever the command returns without throwing; nothing from the
            // command feeds into it.
            return new CommandResult(true);
        }

        [SelectionValidationAttribute2("ColorHelper", "selection")]
        [LocalizedParameter("style", "ScriptStyle")]
        [LocalizedParameter("applyTo", "ScriptApplyTo")]
        public static CommandResult SetFillStyle(Scripting.Selection.ISelection selection,
                                                    OblaLio.Api.V23.Scripting.Helpers.FillStyle? style,
                                                    FillStyle applyTo = FillStyle.Empty)
        {
            // A null style is passed on as null, while applyTo always has a value and defaults to
            // Empty; the initializer's return value is ignored and the method reports true.
            SetStyleCommandInitializer setStyleCommandInitializer = new SetStyleCommandInitializer(InteractionWindow.ActiveWindow, selection.GetEvaluations(), style?.GetInternal(), applyTo.GetInternal());
            setStyleCommandInitializer.Execute();
            return new CommandResult(true);
        }
    }

    static class FillStyleHelper
    {
        /// <summary>
        /// Maps each of the five internal fill styles to the public value of the same name; any
        /// other value throws ArgumentOutOfRangeException carrying the value.
        /// </summary>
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
                throw new System.ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Inverse of GetExternal, so converting any of the five listed values one way and back
        /// yields the starting value.
        /// </summary>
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
                throw new System.ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
