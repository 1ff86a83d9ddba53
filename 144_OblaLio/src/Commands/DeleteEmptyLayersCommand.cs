using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes the layers of the window's presentation that hold no object; the default layer stays, and the
    /// current layer falls back to it when it is deleted.
    /// </summary>
    public class DeleteEmptyLayersCommand : PresentationCommand
    {
        public DeleteEmptyLayersCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public static bool Execute(IInteractionWindow window)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new DeleteEmptyLayersCommand(window));
        }

        public override string Name
        {
            get { return "Delete Empty Layers"; }
        }

        public override void Apply()
        {
            IRootContext rootContext = RootContext;
            IPresentation presentation = rootContext.Presentation;
            if (presentation == null)
                return;
            ILayer defaultLayer = presentation.DefaultLayer;

            HashSet<ILayer> used = new HashSet<ILayer>();
            IEvaluation root = Window.Object;
            if (root != null)
            {
                foreach (IHasLayer item in OblaLio.Annotations.AnnotationHelper.WalkEvaluationHierarchy<IHasLayer>(root.GetMaster<IEvaluation>(), null))
                {
                    if (item is ILayer)
                        continue;
                    ILayer layer = AppearanceHelper.GetLayer(item);
                    if (layer != null)
                        used.Add(layer);
                }
            }

            foreach (ILayer layer in new List<ILayer>(presentation.Layers))
            {
                if (layer == defaultLayer || used.Contains(layer))
                    continue;
                if (rootContext.CurrentLayer == layer)
                    rootContext.CurrentLayer = defaultLayer;
                layer.Delete();
            }
        }
    }
}
