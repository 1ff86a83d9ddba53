using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the fill style of objects (the window's selection, or the objects given; of the body of a face or
    /// edge); null removes their own fill style, so that they take their layer's. With applyTo other than
    /// <see cref="FillStyle.Empty"/> only the objects whose fill style is applyTo now change. With no objects the
    /// fill style becomes the window's selected fill style, the one new objects are given.
    /// </summary>
    public class SetStyleCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> objects;
        private readonly FillStyle? fillStyle;
        private readonly FillStyle applyTo;

        /// <param name="objects">the objects; null for the window's selection as it is when the command runs</param>
        public SetStyleCommand(IInteractionWindow window, ICollection<IEvaluation> objects, FillStyle? fillStyle, FillStyle applyTo)
        {
            this.window = window;
            this.objects = objects;
            this.fillStyle = fillStyle;
            this.applyTo = applyTo;
        }

        public static bool Execute(IInteractionWindow window, FillStyle fillStyle, FillStyle applyTo)
        {
            return Session.Current.ExecuteCommand(new SetStyleCommand(window, null, fillStyle, applyTo));
        }

        public string Name
        {
            get { return "Set Style"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IRootContext rootContext = window.RootContext;
            ICollection<IEvaluation> targets = objects ?? new List<IEvaluation>(rootContext.Selection);
            if (targets.Count == 0)
            {
                rootContext.SelectedFillStyle = fillStyle;
                return;
            }
            IHasVisualOverride overrides = rootContext.VisualOverrides;
            foreach (IHasLayer layered in SetLineStyleCommand.GetLayeredObjects(targets))
            {
                if (applyTo != FillStyle.Empty && AppearanceHelper.GetFillStyle(layered, overrides) != applyTo)
                    continue;
                if (layered is ILayer)
                {
                    // A layer's own fill style cannot be removed.
                    if (fillStyle.HasValue)
                        AppearanceHelper.SetFillStyle(layered, fillStyle, null);
                    continue;
                }
                AppearanceHelper.SetFillStyle(layered, fillStyle, overrides);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
