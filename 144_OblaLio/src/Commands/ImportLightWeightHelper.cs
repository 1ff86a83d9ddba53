/*
 * Displays imported modeler bodies as lightweight graphics. Each LoadModelerBodiesAsLightWeight
 * overload gives the entry a part, turns the bodies into display info, fills empty colors from the
 * presentation and stores a render list keyed by the document. The second overload also translates
 * the model first, inside an undo guard and a transaction. ProcessLightWeight runs after import:
 * it builds a render list for the part's document if none is stored yet, then converts each leaf
 * entry's document to lightweight.
 */
using OblaLio.TranslatorUtilities;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.UserInterface;
using System.IO;
using OblaLio.Core.Design;

namespace OblaLio.Commands
{
    public static class ImportLightWeightHelper
    {
        /// <summary>
        /// StructuralFemBodyLightweightMode skips all work. None skips only the render-list build;
        /// leaf documents are still converted.
        /// </summary>
        internal static void ProcessLightWeight(IPart importedPart, DocumentImportType documentImportType, IList<TranUtil.DataArray> data)
        {
            if (documentImportType == DocumentImportType.StructuralFemBodyLightweightMode)
                return;

            if (documentImportType != DocumentImportType.None)
                BuildLightweightGraphics(importedPart);

            bool isDisplay = documentImportType == DocumentImportType.Display;

            // I3360025, use higher quality display of facet body files
            for (int i = 0; i < data.Count; i++)
            {
                // Only leaf entries are converted. For XAML and facetBody files, the extension
                // test ignores case, and false is passed whatever the import type. Other files
                // pass true only when the import type is Display.
                if (data[i].LeafNode)
                {
                    string fileExt = Path.GetExtension(data[i].TranslatedFile);
                    IDocument doc = data[i].Part.Context.Document;
                    if (fileExt.Equals(".xaml", System.StringComparison.CurrentCultureIgnoreCase) || fileExt.Equals(".facetBody", System.StringComparison.CurrentCultureIgnoreCase))
                        doc.ConvertToLightweight(false);
                    else
                        doc.ConvertToLightweight(isDisplay);
                }
            }
        }

        /// <summary>
        /// Returns false when no body displays can be created; otherwise the result comes from
        /// FinalizeConvertToLightWeight.
        /// </summary>
        internal static bool LoadModelerBodiesAsLightWeight(IPresentation rootPres, IPart importedPart, TranUtil.DataArray dataElement, Modeler.GeometryContainer geometryContainer)
        {
            bool success = false;

            if (dataElement.Part == null)
                dataElement.Part = importedPart;

            List<LightWeightBodyInfo> bodyDisplays;
            if (GraphicsSceneContext.TryCreateIncompleteBodyDisplays(geometryContainer.Bodies, dataElement.Part, out bodyDisplays))
            {
                bodyDisplays = AssignDefaultBodyColors(rootPres, bodyDisplays);
                IDocument doc = dataElement.Part.Context.Document;

                success = FinalizeConvertToLightWeight(bodyDisplays, doc, dataElement);
            }
            return success;
        }

        internal static bool LoadModelerBodiesAsLightWeight(IPresentation rootPres, IPart importedPart, Modeler.IModel model, string transFile, string transFileExt, TranUtil.DataArray dataElement, TranUtil.SuffixAndType entry)
        {
            bool success = false;
            List<LightWeightBodyInfo> bodyDisplays = new List<LightWeightBodyInfo>();

            if (dataElement.Part == null)
                dataElement.Part = importedPart;

            IDocument doc = dataElement.Part.Context.Document;

            // The length unit is 1000 when the context's length scale is small, and 1 otherwise.
            double lenUnit = (DocumentUnitHelper.IsLengthScaleSmall(importedPart.Context) ? 1000d : 1d);

            // Translation and display creation run inside an undo target guard for the document
            // and a transaction. Colors and the render list are set only after both are disposed.
            using (new UndoManager.TargetGuard(doc.RuntimeKey))
            {
                using (new Transaction())
                {
                    Modeler.GeometryContainer geometryContainer = null;

                    success = Translator.TranslatorHelper.LoadModelerBodies(doc.RuntimeKey, model, transFile, transFileExt, dataElement, entry, lenUnit, ref geometryContainer);
                    if (success)
                        success = GraphicsSceneContext.TryCreateIncompleteBodyDisplays(geometryContainer.Bodies, dataElement.Part, out bodyDisplays);
                }
            }
            if (success)
            {
                bodyDisplays = AssignDefaultBodyColors(rootPres, bodyDisplays);
                success = FinalizeConvertToLightWeight(bodyDisplays, doc, dataElement);
            }
            return success;
        }

        /// <summary>
        /// Only a null list returns false. An empty list still builds and stores a render list and
        /// returns true.
        /// </summary>
        internal static bool FinalizeConvertToLightWeight(List<LightWeightBodyInfo> bodyDisplayList, IDocument doc, TranUtil.DataArray dataElement)
        {
            if (bodyDisplayList != null)
            {
                RenderListIncomplete renderList = new RenderListIncomplete(doc);
                renderList.BuildRenderList(dataElement.Part, Collections.EmptyArray<IComponent>.Default, dataElement.Visibility, bodyDisplayList);
                TargetId<PersistentId> targetId = new TargetId<PersistentId>(doc, PersistentId.Empty);
                GraphicsSceneContext.RenderListsIncomplete[targetId] = renderList;
                return true;
            }
            return false;
        }

        internal static List<LightWeightBodyInfo> AssignDefaultBodyColors(IPresentation presentation, List<LightWeightBodyInfo> bodyDisplayList)
        {
            // With no presentation, the same list is returned unchanged, so empty colors stay
            // empty.
            if (presentation == null)
                return bodyDisplayList;

            List<LightWeightBodyInfo> lightWeightBodies = new List<LightWeightBodyInfo>();
            foreach (LightWeightBodyInfo body in bodyDisplayList)
            {
                // Each body with an empty color gets its own GenerateAppearanceColor call. Bodies
                // with a color keep it, and new info objects are built because the list's entries
                // are not changed in place.
                Color fillColor = (body.Color.IsEmpty) ? presentation.GenerateAppearanceColor() : body.Color;
                lightWeightBodies.Add(new LightWeightBodyInfo(body.BodyDisplay, body.BodyId, body.BodyType, fillColor, body.FillStyle));
            }
            return lightWeightBodies;
        }

        internal static void BuildLightweightGraphics(IPart part)
        {
            IEvalContext context = part.Context;
            IDocument document = context.Document;
            TargetId<PersistentId> key = new TargetId<PersistentId>(document, PersistentId.Empty);

            // A render list already stored for this document, for example by a facet load, is kept
            // and not rebuilt.
            if (!GraphicsSceneContext.RenderListsIncomplete.ContainsKey(key))
            {
                IPart rootPart = Design.GetDesign(context).RootPart;
                // The render list is built from the design's root part, not from the part passed
                // in, with no components and the identity transform.
                RenderListBuildData data = new RenderListBuildData(null, rootPart, Collections.EmptyArray<IComponent>.Default, Geometry.Matrix.Identity, null);
                RenderListIncomplete renderList = new RenderListIncomplete(document);
                renderList.BuildRenderList(data);

                GraphicsSceneContext.RenderListsIncomplete[key] = renderList;
            }
        }
    }
}
