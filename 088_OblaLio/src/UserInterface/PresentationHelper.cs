/*
 * Renames layers across the loaded contexts of the active design and reads or sets the current
 * layer of a presented object. RenameLayer guards the default layer and then hands a rename
 * delegate to PerformOnNamedLayers. That method walks the design's parts, resolves each part to
 * its master's evaluation context, and runs the delegate on every matching layer.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public static class PresentationHelper
    {
        #region Renaming Layers

        public delegate void LayerMethod(ILayer layer);

        /// <summary>
        /// Does nothing when the source is the default layer, or when the new name is the default
        /// layer's name or '0'. Locked layers keep their name.
        /// </summary>
        public static void RenameLayer(IInteractionWindow window, string layerName, string name)
        {
            // can't modify or rename the default layer
            var defaultLayer = Presentation.GetPresentation(((IHostWindow)window).EvalContext).DefaultLayer;
            if (layerName == defaultLayer.Name || name == defaultLayer.Name || name == "0")
            {
                return;
            }
            PerformOnNamedLayers(layerName, delegate(ILayer layer)
            {
                if (layer.IsLocked)
                {
                    return;
                }
                layer.Name = name;
            });
        }

        public static void PerformOnNamedLayers(string name, LayerMethod method)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            // The active window's object must be an IEvaluation. Without an IDesign parent there
            // is nothing to walk.
            var design = ((IEvaluation)((IHostWindow)window).Object).GetParent<IDesign>();
            if(design == null)
            {
                return;
            }

            ILayer defaultLayer = ((IHasPresentation)((IHasRootContext)window).RootContext).Presentation.DefaultLayer;
            
            // Only the last processed context is remembered, so a context is skipped only when it
            // repeats the one just handled. Incomplete documents are always skipped.
            IEvalContext evalContext = null;
            foreach (IPart part in design.RootPart.WalkParts)
            {
                IPart master = Occurrence.GetMaster<IPart>(part);
                IEvalContext newEvalContext = master.Context;
                if (!newEvalContext.Document.IsComplete || newEvalContext == evalContext)
                {
                    continue;
                }
                evalContext = newEvalContext;
                IPresentation presentation = Presentation.GetPresentation(evalContext);
                foreach (ILayer layer in presentation.Layers)
                {
                    // A layer named '0' also matches when the active window's default layer has
                    // the requested name.
                    if (layer.Name == name || (layer.Name == "0" && defaultLayer.Name == name))
                    {
                        method(layer);
                    }
                }
            }
        }

        #endregion

        #region Layers

        /// <summary>
        /// These accessors check presented with Argument.IsNotNull and then use its CurrentLayer.
        /// GetLayer is an extension method.
        /// </summary>
        public static void SetLayer(IHasPresentation presented, ILayer layer)
        {
            Argument.IsNotNull("presented", presented);
            Argument.IsNotNull("layer", layer);
            presented.CurrentLayer = layer;
        }

        public static System.Drawing.Color GetLayerColor(IHasPresentation presented)
        {
            Argument.IsNotNull("presented", presented);
            return presented.CurrentLayer.Color;
        }

        public static FillStyle GetLayerFillStyle(IHasPresentation presented)
        {
            Argument.IsNotNull("presented", presented);
            return presented.CurrentLayer.FillStyle;
        }

        public static ILayer GetLayer(this IHasPresentation presented)
        {
            Argument.IsNotNull("presented", presented);
            return presented.CurrentLayer;
        }

        #endregion
    }
}
