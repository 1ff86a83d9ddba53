using System.Collections.Generic;

using OblaLio.Drawing;

namespace OblaLio.Core.Design
{
    public class DesignHelper
    {
        public static IEnumerable<ILayer> WalkLayers(IDesign design, IDrawingSheet sheet)
        {
            IPresentation cachedPres = null;
            IEvalContext cachedContext = null;
            foreach (IEvalContext context in DesignHelper.WalkEvalContexts(design, sheet))
            {
                // The presentation is fetched again only when the context changes.
                if (cachedPres == null || context != cachedContext)
                {
                    cachedPres = Presentation.GetPresentation(context);
                    cachedContext = context;
                }
                IPresentation partPres = cachedPres;
                foreach (ILayer layer in partPres.Layers)
                {
                    if (layer != null)
                    {
                        yield return layer;
                    }
                }
            }
        }

        /// <summary>
        /// Get all the EvalContexts of the complete part masters of the design and of the root part masters
        /// of the given drawing sheet, skipping a context that repeats the one just returned.
        /// </summary>
        public static IEnumerable<IEvalContext> WalkEvalContexts(IDesign design, IDrawingSheet sheet)
        {
            IEvalContext previousContext = null;

            if (design != null)
            {
                foreach (IPart part in design.RootPart.WalkPartMasters)
                {
                    IEvalContext partContext = part.Context;
                    // Incomplete documents are skipped. Only an immediately repeated context is
                    // skipped, so a context that comes back after a different one is returned
                    // again.
                    if (partContext.Document.IsComplete && partContext != previousContext)
                    {
                        yield return partContext;
                        previousContext = partContext;
                    }
                }
            }

            if (sheet == null)
            {
                yield break;
            }
            else
            {
                foreach (var root in sheet.RootPartMasters)
                {
                    // Roots whose parent is the given design were already walked in the first
                    // loop.
                    if (root.Parent != design) ///don't access the same loaded in document twice i.e. once as a root drawing and once the root part context of that drawing)
                    {
                        foreach (IPart part in root.WalkPartMasters)
                        {
                            IEvalContext partContext = part.Context;
                            if (partContext.Document.IsComplete && partContext != previousContext)
                            {
                                yield return partContext;
                                previousContext = partContext;
                            }
                        }
                    }
                }
            }
        }
    }
}
