using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a layer to the window's presentation, with a new name ("Layer" and a number) and the next layer color,
    /// and moves the given objects (the selection, when run from the window) onto it.
    /// </summary>
    public class NewLayerCommand : PresentationCommand
    {
        private readonly ICollection<IEvaluation> objects;
        private ILayer createdLayer;

        /// <param name="objects">the objects that go on the new layer; null or empty for none</param>
        public NewLayerCommand(IInteractionWindow window, ICollection<IEvaluation> objects)
            : base(window)
        {
            this.objects = objects ?? new List<IEvaluation>();
        }

        /// <summary>
        /// Adds a layer and moves the window's selection onto it.
        /// </summary>
        public static bool Execute(IInteractionWindow window)
        {
            if (window == null)
                return false;
            ICollection<IEvaluation> selection = window.RootContext.Selection;
            return Session.Current.ExecuteCommand(new NewLayerCommand(window, new List<IEvaluation>(selection)));
        }

        /// <summary>
        /// The layer the command added; null until it has run.
        /// </summary>
        public ILayer CreatedLayer
        {
            get { return createdLayer; }
        }

        public override string Name
        {
            get { return "New Layer"; }
        }

        public override void Apply()
        {
            IPresentation presentation = RootContext.Presentation;
            createdLayer = LayerHelper.CreateNewLayer(presentation);
            foreach (IEvaluation eval in objects)
            {
                IHasLayer layered = eval as IHasLayer;
                if (layered == null || layered is ILayer || eval.IsDeleted)
                    continue;
                AppearanceHelper.SetLayer(layered, createdLayer);
            }
        }
    }
}
