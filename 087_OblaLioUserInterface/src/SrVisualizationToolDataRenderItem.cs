/*
 * Builds render items for the tracked visualization tool data of a part's active special results
 * solution, copying each tool's visibility.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Linq;

    public class SrVisualizationToolDataRenderItem
    {
        public ISrVisualizationToolData toolData;
        public bool IsVisible;


        /// <summary>
        /// Returns null unless every gate passes: special results are active, and the window's
        /// document resolves to a design whose root part is this part. The part must also have a
        /// solution, one of them must be active, and at least one tool data must be tracked.
        /// </summary>
        internal static SrVisualizationToolDataRenderItem[] GetSrVisualizationToolDataRenderItems(IPart part, IComponent[] path, IHostWindow window)
        {
            if (!GraphicsSceneContext.SpecialResultsActive)
                return null;

            bool isVisualizablePart = false;
            if (window != null && window.Document != null)
            {
                var ctx = DocManager.Instance.GetContext(window.Document);
                if (ctx != null)
                {
                    var design = Design.GetDesign(ctx);
                    if (design != null)
                    {
                        isVisualizablePart = design.RootPart == part;
                    }
                }
            }

            if (!isVisualizablePart)
                return null;

            var solns = part.GetChildren<ISpecialResultsSolution>();
            if (solns != null && solns.Count >= 1)
            {
                int iSoln = 0;
                // Only the first active solution is used; any others are ignored.
                var soln = solns.FirstOrDefault(s => s.IsActive);
                if (soln == null)
                    return null;

                var allToolData = soln.GetChildren<ISrVisualizationToolData>();
                // Tracked means streamline or LIC tool data, or particle tool data that is an
                // emitter. The result array is sized to this filtered list.
                var trackedToolData = allToolData.Where(t => t is ISrStreamlineToolData || t is ISrLICToolData || (t is ISrParticleToolData particle && particle.IsEmitter)).ToList();
                if (trackedToolData.Any() == false)
                    return null;

                var result = new SrVisualizationToolDataRenderItem[trackedToolData.Count];
                foreach (var toolData in trackedToolData)
                {
                    var item = new SrVisualizationToolDataRenderItem();
                    item.toolData = toolData;
                    item.IsVisible = toolData.Visible;
                    result[iSoln++] = item;
                }
                return result;
            }
            return null;
        }

    }
}
