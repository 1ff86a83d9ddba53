using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes layers of the window's presentation by name: the objects on each layer move to the
    /// default layer, then the layer is removed. The default layer is never deleted; a name that
    /// names no layer is passed over.
    /// </summary>
    public class DeleteLayerCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<string> layerNames;

        public DeleteLayerCommand(IInteractionWindow window, ICollection<string> layerNames)
        {
            Argument.IsNotNull("layerNames", layerNames);
            this.window = window;
            this.layerNames = layerNames;
        }

        public static bool Execute(IInteractionWindow window, string layerName)
        {
            return Execute(window, new List<string> { layerName });
        }

        public static bool Execute(IInteractionWindow window, ICollection<string> layerNames)
        {
            return Session.Current.ExecuteCommand(new DeleteLayerCommand(window, layerNames));
        }

        public string Name
        {
            get { return "Delete Layer"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IRootContext rootContext = window.RootContext;
            IPresentation presentation = rootContext.Presentation;
            if (presentation == null)
                return;
            ILayer defaultLayer = presentation.DefaultLayer;
            IEvaluation root = ((IHostWindow)window).Object;
            foreach (string layerName in layerNames)
            {
                ILayer layer = LayerHelper.GetLayer(presentation, layerName);
                if (layer == null || layer == defaultLayer)
                    continue;

                // Objects on the layer are gathered first, then moved, so the walk does not see
                // its own changes.
                var onLayer = new List<IHasLayer>();
                if (root != null)
                {
                    foreach (IHasLayer item in OblaLio.Annotations.AnnotationHelper.WalkEvaluationHierarchy<IHasLayer>(root.GetMaster<IEvaluation>(), null))
                    {
                        if (item != layer && AppearanceHelper.GetLayer(item) == layer)
                            onLayer.Add(item);
                    }
                }
                foreach (IHasLayer item in onLayer)
                    AppearanceHelper.SetLayer(item, defaultLayer);

                if (rootContext.CurrentLayer == layer)
                    rootContext.CurrentLayer = defaultLayer;
                layer.Delete();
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
