using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    public static class SheetMetalUnfoldHelper
    {
        /// <summary>
        /// The faces of the flat bodies of an unfolded sheet metal part that are flattened bends: those
        /// whose folded counterpart is a bend. Empty for a part that is not unfolded.
        /// </summary>
        public static ICollection<INominalFace> FindFlattenedBendFaces(IPart unfoldedPart)
        {
            List<INominalFace> bendFaces = new List<INominalFace>();
            ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(unfoldedPart);
            if (unfoldInfo == null)
                return bendFaces;
            foreach (INominalBody body in unfoldInfo.GetFlatBodies())
            {
                foreach (INominalFace face in body.Faces)
                {
                    ISheetMetalBase bend;
                    if (!face.IsDeleted && unfoldInfo.TryGetFoldedBend(face, out bend))
                        bendFaces.Add(face);
                }
            }
            return bendFaces;
        }

        /// <summary>
        /// Writes the sheet metal ribbon command run to the journal as a UI command step
        /// (<c>UI_CMD=name</c>); an empty name is written as it is.
        /// </summary>
        public static void LogUnfoldToJournal(string commandName)
        {
            JournalManager.Instance.WriteJournalStepLine(null, string.Format("{0}={1}", JournalKeys.UI_CMD, commandName));
        }

        /// <summary>
        /// The folded face an unfolded (flat) face comes from, or null when the face is not of an
        /// unfolded sheet metal part or has no folded counterpart (the first, when there are several).
        /// foldTransform maps the flat face's body onto the folded part: the inverse of the flat
        /// body's placement in the unfold (identity when the unfold gives it none).
        /// </summary>
        public static INominalFace GetFoldedFace(this INominalFace unfoldedFace, out Matrix foldTransform)
        {
            foldTransform = Matrix.Identity;
            if (unfoldedFace == null || unfoldedFace.IsDeleted)
                return null;
            INominalFace masterFace = Occurrence.GetMaster(unfoldedFace);
            IPart part = ((IEvaluation)masterFace).GetParent<IPart>();
            if (part == null || !part.IsUnfoldedSheetMetalPart())
                return null;
            ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            if (unfoldInfo == null)
                return null;
            ICollection<INominalFace> foldedFaces = unfoldInfo.GetFoldedNominalFaces(masterFace);
            if (foldedFaces == null || foldedFaces.Count == 0)
                return null;
            Matrix placement = unfoldInfo.GetTransform(masterFace.Parent);
            if (placement != null)
                foldTransform = placement.Inverse;
            return CollectionHelper.GetFirstMember(foldedFaces);
        }

        /// <summary>
        /// The visible sheet metal markers of the design for a DWG/DXF export: each marker's point
        /// with the name of its layer (the presentation's default layer when it has none).
        /// </summary>
        public static IList<Pair<Point3D, string>> CollectSheetMetalMarkersForAutoCadExport(IInteractionWindow window, IDesignContext designContext, IPart rootPartMaster)
        {
            IList<Pair<Point3D, string>> markers = new List<Pair<Point3D, string>>();
            if (window == null || designContext == null || rootPartMaster == null)
                return markers;

            IHasVisualOverride visualOverride = window.ActiveView == null ? null : window.ActiveView.VisualOverrides;
            IPresentation presentation = Presentation.GetPresentation(rootPartMaster);
            ILayer defaultLayer = presentation == null ? null : presentation.DefaultLayer;
            foreach (ISheetMetalMarker marker in designContext.RootPart.GetChildren<ISheetMetalMarker>())
            {
                if (marker == null || marker.IsDeleted || !AppearanceHelper.IsVisible(marker, visualOverride))
                    continue;
                ILayer layer = AppearanceHelper.GetLayer(marker) ?? defaultLayer;
                markers.Add(new Pair<Point3D, string>(marker.Point, layer == null ? string.Empty : layer.Name));
            }
            return markers;
        }

        /// <summary>
        /// Before a DXF export without bend extent lines: every bend of the unfold is processed again
        /// at the amount it has (a null partial amount), so the flat part the export reads holds all
        /// its bends.
        /// </summary>
        public static void PreprocessUnfoldedPartBeforeDxfExport(IInteractionWindow window, IDesignContext designContext, IPart unfoldedPart, ISheetMetalUnfoldInfo unfoldInfo)
        {
            if (unfoldedPart == null || unfoldInfo == null)
                return;
            Dictionary<ISheetMetalBase, double?> bends = new Dictionary<ISheetMetalBase, double?>();
            foreach (ISheetMetalBase bend in unfoldInfo.GetTotalBends())
                bends[bend] = null;
            if (bends.Count > 0)
                SheetMetalUnfoldUpdater.ApplyUpdate(unfoldInfo, bends, SheetMetalUnfoldMode.PartialUpdate, false);
        }
    }
}
