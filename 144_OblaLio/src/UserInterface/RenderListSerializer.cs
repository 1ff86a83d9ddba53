/*
 * Collects the render lists to save with a document and returns the objects that write or read
 * them. CreateWriter gathers one list per matching drawing view, one per design window and one for
 * the design's root part, keys each by a persistent id, and returns a RenderListWriter only if at
 * least one list was built. CreateReader just pairs a RenderListReader with the package and
 * document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class RenderListSerializer : IRenderListSerializer
    {
        /// <summary>
        /// Gates both HasContentsToSave and CreateWriter; it starts true and no code in this class
        /// reassigns it.
        /// </summary>
        private bool createWriter = true;
        private double version = 0.5;

        public RenderListSerializer()
        {
        }

        public double Version
        {
            get { return version; }
        }

        /// <summary>
        /// Ignores the document and returns only the flag, so it does not check whether any list
        /// could actually be built.
        /// </summary>
        public bool HasContentsToSave(IDocument doc)
        {
            return createWriter;
        }

        public IRenderListWriter CreateWriter(IDocPackage docPackage, IDocument document)
        {
            IRenderListWriter writer = null;
            if (createWriter)
            {
                IEvalContext context = DocManager.Instance.GetContext(document);
                var renderListsWithIds = new List<ViewIdWithRenderList>();
                foreach (IDrawing drawing in OblaLio.Drawing.Drawing.GetDrawings(context))
                {
                    if (!drawing.IsFormat)
                    {
                        foreach (IDrawingSheet sheet in ((IEnumerable<IDrawingSheet>)drawing.Sheets))
                        {
                            foreach (IDrawingView v in ((IEnumerable<IDrawingView>)sheet.Views))
                            {
                                // A view is kept only when its root part master is evaluated in
                                // this document's context, compared by reference, so views of
                                // parts from other contexts are left out.
                                if ((object)context == (object)((IEvaluation)v.RootPartMaster).Context)
                                {
                                    // TryCreate returns null when no list can be built, and that
                                    // view is skipped; the view is the only component passed,
                                    // placed by its sheet transform.
                                    RenderListIncomplete renderList = RenderListIncomplete.TryCreate(new RenderListBuildData((IAbstractView)v, v.RootPartMaster, new IComponent[] { v }, v.TransformToSheet, (IHostWindow)null), document, docPackage, ((IAbstractView)v).PersistentId);
                                    if (renderList != null)
                                        renderListsWithIds.Add(new ViewIdWithRenderList(((IAbstractView)v).PersistentId, renderList));
                                }
                            }
                        }
                    }
                }
                foreach (DesignWindow designWindow in InteractionWindow.GetDocumentWindows(document).OfType<DesignWindow>())
                {
                    foreach (DesignScene view in designWindow.Views)
                    {
                        RenderListIncomplete renderList = RenderListIncomplete.TryCreate(new RenderListBuildData(view, designWindow.RootPart, EmptyArray<IComponent>.Default, Matrix.Identity, designWindow), document, docPackage, ((GraphicsWindow)designWindow).PersistentId);
                        if (renderList != null)
                            renderListsWithIds.Add(new ViewIdWithRenderList(((GraphicsWindow)designWindow).PersistentId, renderList));
                        // Because of this break, only the first view of each design window is
                        // captured, keyed by the window's id rather than the view's.
                        break;
                    }
                }
                IPart rootPart = Design.GetDesign(context).RootPart;
                // The root part's list has no view, window or transform, and is stored under
                // PersistentId.Empty so it can be told apart from the view-keyed entries.
                RenderListIncomplete temp = RenderListIncomplete.TryCreate(new RenderListBuildData((IAbstractView)null, rootPart, EmptyArray<IComponent>.Default, Matrix.Identity, (IHostWindow)null), document, docPackage, PersistentId.Empty);
                if (temp != null)
                    renderListsWithIds.Add(new ViewIdWithRenderList(PersistentId.Empty, temp));
                // If no list was built, null is returned instead of a writer over an empty list.
                if (renderListsWithIds.Count > 0)
                    writer = (IRenderListWriter)new RenderListWriter((IList<ViewIdWithRenderList>)renderListsWithIds);
            }
            return writer;
        }

        public IRenderListReader CreateReader(IDocPackage docPackage, IDocument document)
        {
            return (IRenderListReader)new RenderListReader(docPackage, document);
        }
    }
}
