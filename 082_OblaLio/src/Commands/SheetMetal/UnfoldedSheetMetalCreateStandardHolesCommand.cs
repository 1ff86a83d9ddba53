using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes standard holes in an unfolded (flat) sheet metal part, as the hole tool does on such
    /// a part: each hole goes at its point on its flat face, along the face's inward normal
    /// (CreateStandardHolesCommand in the flat part's window). The tool makes it only when the
    /// faces have folded counterparts (GetFoldedCreateHolesInfoInUnfold).
    /// </summary>
    public class UnfoldedSheetMetalCreateStandardHolesCommand : ICommand
    {
        private readonly CreateStandardHolesCommand createHolesCommand;

        /// <summary>results, when given, receives the faces of the holes made.</summary>
        public UnfoldedSheetMetalCreateStandardHolesCommand(IInteractionWindow window, MultiValueDictionary<INominalFace, Point3D> holePositions, CommandResults results,
            NominalHoleCreationInfo creationInfo)
        {
            Argument.IsNotNull("window", window);
            Argument.IsNotNull("holePositions", holePositions);
            var locations = new MultiValueDictionary<INominalFace, CreateStandardHolesCommand.HoleLocation>();
            foreach (KeyValuePair<INominalFace, ICollection<Point3D>> facePositions in holePositions)
            {
                foreach (Point3D point in facePositions.Value)
                    locations.Add(facePositions.Key, new CreateStandardHolesCommand.HoleLocation(point, null, null));
            }
            createHolesCommand = new CreateStandardHolesCommand(window, locations, results, creationInfo);
        }

        public string Name
        {
            get { return createHolesCommand.Name; }
        }

        public bool IsAborted
        {
            get { return createHolesCommand.IsAborted; }
        }

        public void Prepare()
        {
            createHolesCommand.Prepare();
        }

        public void Apply()
        {
            createHolesCommand.Apply();
        }

        public void Complete()
        {
            createHolesCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            createHolesCommand.Finally(succeeded);
        }

        /// <summary>
        /// The folded part's window and, for each flat face of the holes, its folded faces. False when
        /// the faces are not of an unfolded sheet metal part, a face has no folded counterpart, or no
        /// window shows the folded part.
        /// </summary>
        public static bool GetFoldedCreateHolesInfoInUnfold(IInteractionWindow window, MultiValueDictionary<INominalFace, Point3D> holePositions,
            out IInteractionWindow foldedWindow, out MultiValueDictionary<INominalFace, INominalFace> foldedFaces)
        {
            foldedWindow = null;
            foldedFaces = new MultiValueDictionary<INominalFace, INominalFace>();
            if (window == null || holePositions == null || !holePositions.Keys.Any())
                return false;

            ISheetMetalUnfoldInfo unfoldInfo = null;
            foreach (KeyValuePair<INominalFace, ICollection<Point3D>> facePositions in holePositions)
            {
                INominalFace face = Occurrence.GetMaster(facePositions.Key);
                if (unfoldInfo == null)
                {
                    IPart part = face.GetParent<IPart>();
                    if (part == null || !part.IsUnfoldedSheetMetalPart())
                        return false;
                    unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
                    if (unfoldInfo == null || unfoldInfo.FoldedPart == null)
                        return false;
                }
                ICollection<INominalFace> folded = unfoldInfo.GetFoldedNominalFaces(face);
                if (folded == null || folded.Count == 0)
                    return false;
                foreach (INominalFace foldedFace in folded)
                    foldedFaces.Add(facePositions.Key, foldedFace);
            }

            IPart foldedPart = unfoldInfo.FoldedPart;
            foldedWindow = InteractionWindow.AllWindows.FirstOrDefault(w => w.RootPart == foldedPart);
            return foldedWindow != null;
        }
    }
}
