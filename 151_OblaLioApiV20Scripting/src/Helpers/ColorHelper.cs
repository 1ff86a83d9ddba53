using System.Drawing;
using OblaLio.Api.V20.Scripting.Commands.CommandOptions;
using OblaLio.Api.V20.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    using System.Linq;
    using Commands.CommandResults;

    /// <summary>
    /// Class <c>ColorHelper</c> consists of various functions related to faces and edges of body.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// Red color.
        /// </summary>
        public static Color Red
        {
            get
            {
                // Every named colour is full saturation and full value. Only the hue changes, in
                // 30-degree steps from 0 (red) to 330 (rose).
                return ColorHsv.TransformColor(new ColorHsv(0, 1, 1));
            }
        }

        /// <summary>
        /// Orange color.
        /// </summary>
        public static Color Orange
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(30, 1, 1));
            }
        }

        /// <summary>
        /// Yellow color
        /// </summary>
        public static Color Yellow
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(60, 1, 1));
            }
        }

        /// <summary>
        /// Olive color
        /// </summary>
        public static Color Olive
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(90, 1, 1));
            }
        }

        /// <summary>
        /// Green color
        /// </summary>
        public static Color Green
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(120, 1, 1));
            }
        }

        /// <summary>
        /// Teal color
        /// </summary>
        public static Color Teal
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(150, 1, 1));
            }
        }

        /// <summary>
        /// Cyan color
        /// </summary>
        public static Color Cyan
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(180, 1, 1));
            }
        }

        /// <summary>
        /// Azure color
        /// </summary>
        public static Color Azure
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(210, 1, 1));
            }
        }

        /// <summary>
        /// Blue color
        /// </summary>
        public static Color Blue
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(240, 1, 1));
            }
        }

        /// <summary>
        /// Violet color
        /// </summary>
        public static Color Violet
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(270, 1, 1));
            }
        }

        /// <summary>
        /// Magenta color
        /// </summary>
        public static Color Magenta
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(300, 1, 1));
            }
        }

        /// <summary>
        /// Rose color
        /// </summary>
        public static Color Rose
        {
            get
            {
                return ColorHsv.TransformColor(new ColorHsv(330, 1, 1));
            }
        }

        /// <summary>
        /// Launching commands to get color runs into error hadling of the function get_Color returning null for nonselect/multiple_select.
        /// Implementing checks for keeping command in check.
        /// </summary>
        [SelectionValidationAttribute2("ColorHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static Color? GetColor(ISelection selection)
        {
            // Only the first evaluation is used. If it does not implement IHasColor, or the
            // selection is empty, null is passed on.
            return AppearanceHelper.GetColorOverride(selection.GetEvaluations().FirstOrDefault() as IHasColor);
        }

        /// <summary>
        /// Launching commands to set color for faces and edges runs into error hadling in the function SetColor(setColorOptions,object color) for nonselect/multiple_select.
        /// Implementing checks for keeping command in check.
        /// </summary>
        [SelectionValidationAttribute2("ColorHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("color", "ScriptColor", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static CommandResult SetColor(ISelection selection,
            SetColorOptions options,
            Color? color)
        {
            // With RandomColor set, color, UseAlpha and Exact are ignored, and only RandomSeed and
            // the targets are used.
            if (options.RandomColor)
            {
                OblaLio.Commands.SetColorCommand.Execute(InteractionWindow.ActiveWindow, selection.GetEvaluations(), options.RandomSeed, options.FaceColorTarget.GetInternal(), options.EdgeColorTarget.GetInternal());
            }
            else
            {
                OblaLio.Commands.SetColorCommand.Execute(InteractionWindow.ActiveWindow, selection.GetEvaluations(), color, options.UseAlpha, options.Exact, options.FaceColorTarget.GetInternal(), options.EdgeColorTarget.GetInternal());

            }
            // The result is always success. Failures inside the command are not reflected here.
            return new CommandResult(true);
        }

        /// <summary>
        /// Launching commands to set fill style runs into error hadling in the function for nonselect/multiple_select.
        /// Implementing checks for keeping command in check.
        /// </summary>
        [SelectionValidationAttribute2("ColorHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("style", "ScriptStyle", null)]
        [LocalizedParameter("applyTo", "ScriptApplyTo", null)]
        public static CommandResult SetFillStyle(ISelection selection,
            FillStyle? style,
            FillStyle applyTo = FillStyle.Empty)
        {
            // A null style stays null, so no style value is passed to the command.
            OblaLio.FillStyle? fillStyleFromEnum = null;
            if (style.HasValue)
            {
                fillStyleFromEnum = style.Value.GetInternal();
            }
            // The default applyTo of Empty is converted like any other value.
            new SetStyleCommandInitializer(InteractionWindow.ActiveWindow, selection.GetEvaluations(), fillStyleFromEnum, applyTo.GetInternal()).Execute();
            return new CommandResult(true);
        }
    }
}
