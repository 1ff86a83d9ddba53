using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext
    {
        /// <summary>
        /// Makes a lightweight display of each modeler body (faceted at the session's quality) for
        /// a body of the part's document that has no nominal body: each takes a new object id of
        /// the document, under which its display is registered with the incomplete displays. A
        /// body's own colour is kept; without one the colour stays empty (the caller gives it
        /// one). False, with the displays made so far, when a body gives no display.
        /// </summary>
        public static bool TryCreateIncompleteBodyDisplays(IList<ISolidBody> bodies, IPart part, out List<LightWeightBodyInfo> bodyDisplays)
        {
            bodyDisplays = new List<LightWeightBodyInfo>();
            if (bodies == null || part == null)
                return false;

            IDocument document = part.Context.Document;
            bool oblaLioColorScheme = UserSettings.Default.OblaLioColorScheme;
            foreach (ISolidBody body in bodies)
            {
                BodyDisplay display = BodyDisplay.CreateImportPreviewBodyDisplay(body);
                if (display == null)
                    return false;

                ObjectId bodyId = document.GetNewObjectId();
                IncompleteBodyDisplays[new TargetId<ObjectId>(document, bodyId)] = display;

                DesignBodyType bodyType = ((IBodyWithFacesInternal)body).IsClosedBody ? DesignBodyType.Solid : DesignBodyType.Surface;
                Color color = Color.Empty;
                int colorId, bodyColor;
                if (GraphicsHelper.ObtainBodyColor(body, oblaLioColorScheme, Color.Empty, out colorId, out bodyColor))
                    color = Color.FromArgb(bodyColor | -16777216);
                bodyDisplays.Add(new LightWeightBodyInfo(display, bodyId, bodyType, color, FillStyle.Shaded));
            }
            return true;
        }

        /// <summary>
        /// Turns the graphics of a loaded document's root part into lightweight graphics: the
        /// display of each body of the document (the root part's and its internal components')
        /// becomes an incomplete display held under the body's id, no longer tied to the body, and
        /// the document's render list is built again from the root part.
        /// </summary>
        public static void ConvertToLightWeightGraphics(IPart part)
        {
            IDocument document = part.Context.Document;
            IPart rootPart = Occurrence.GetMaster(part);
            var converted = new HashSet<INominalBody>();
            foreach (INominalBody body in rootPart.WalkAllBodies)
            {
                INominalBody master = Occurrence.GetMaster(body);
                IDocument bodyDocument = ((IDefinition)master.Definition).Document;
                if (bodyDocument != document || !converted.Add(master))
                    continue;

                IBodyDisplay display;
                BodyDisplay bodyDisplay;
                if (!nominalBodyToDisplay.TryGetValue(master, out display) || !display.TryGetActualBodyDisplay(out bodyDisplay))
                    continue;

                bodyDisplay.ConvertToIncomplete();
                IncompleteBodyDisplays[new TargetId<ObjectId>(bodyDocument, ((IEvaluation)master).Id)] = bodyDisplay;
                nominalBodyToDisplay.Remove(master);
            }

            RenderListBuildData data = new RenderListBuildData(null, rootPart, EmptyArray<IComponent>.Default, Matrix.Identity, null);
            RenderListIncomplete renderList = new RenderListIncomplete(document);
            renderList.BuildRenderList(data);
            RenderListsIncomplete[new TargetId<PersistentId>(document, PersistentId.Empty)] = renderList;
        }
    }
}
