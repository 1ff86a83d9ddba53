using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates or changes a named view (view state).
    /// </summary>
    public class CreateOrModifyNamedViewCommand
    {
        /// <summary>
        /// Rewrites an existing view: its name, orientation, shortcut and restore behavior, and what
        /// it stores. Entity visibility is read from the visibility objects and layer state from the
        /// presentation now, as a new view reads them; a store flag that is false drops what the view
        /// held. Returns false, changing nothing, when the view is gone or another of the views
        /// already has the name.
        /// </summary>
        public static bool TryChangeViewStateProperties(IPresentation presentation, INamedView view, IList<INamedView> views,
            Matrix matrix, string name, int shortcut, RestoreVisibilityBehavior restoreBehavior, bool storeEntityVisibility,
            bool storeEntityAppearance, bool storeLayerVisibility, bool storeLayerGraphics, bool storeOrientation,
            IList<IHasVisibility> visibilityObjects)
        {
            if (presentation == null || view == null || view.IsDeleted)
                return false;

            foreach (var other in views)
            {
                if (!ReferenceEquals(other, view) && other.Name == name)
                    return false;
            }

            view.Name = name;
            view.Matrix = storeOrientation ? matrix : null;
            view.Shortcut = shortcut;
            view.RestoreBehavior = restoreBehavior;
            // Entity appearance is not stored by a view (a new view ignores the flag as well).
            view.EntityVisibilityTable = storeEntityVisibility ? NamedView.GetEntityVisibilityTable(presentation, visibilityObjects) : null;

            var names = new List<string>();
            var visibility = new List<bool>();
            var colors = new List<Color>();
            var lineStyles = new List<LineStyleId>();
            var lineWeights = new List<LineWeight>();
            if (storeLayerVisibility || storeLayerGraphics)
            {
                foreach (var layer in presentation.Layers)
                {
                    names.Add(layer.Name);
                    visibility.Add(layer.IsVisible);
                    colors.Add(layer.Color);
                    lineStyles.Add(layer.LineStyle.StyleId);
                    lineWeights.Add(layer.LineWeight);
                }
            }

            view.LayerNamesList = names;
            view.LayerVisibilityList = storeLayerVisibility ? visibility : null;
            view.LayerColorList = storeLayerGraphics ? colors : null;
            view.LayerLineStyleList = storeLayerGraphics ? lineStyles : null;
            view.LayerLineWeightList = storeLayerGraphics ? lineWeights : null;
            return true;
        }
    }
}
