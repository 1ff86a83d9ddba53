using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.SheetMetal;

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
    }
}
