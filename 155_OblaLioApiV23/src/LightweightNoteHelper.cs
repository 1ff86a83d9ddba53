namespace OblaLio.Api.V23
{
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.SheetMetal;
    using OblaLio.UserInterface;
    using System;
    using System.Linq;

    internal static class LightweightNoteHelper
    {
        /// <summary>
        /// Folded parts return the text's own anchor face as seen from the parent. Flat patterns
        /// map it to its first unfolded face. Any other part type, missing unfold info or no
        /// unfolded face gives null.
        /// </summary>
        public static INominalFace GetAnchorFace(OblaLio.IPart parent, OblaLio.SheetMetal.ISheetMetalText text)
        {
            OblaLio.PartType type = parent.Type;
            if (type != OblaLio.PartType.Folded)
            {
                if (type != OblaLio.PartType.FlatPattern)
                {
                    return null;
                }
                OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(parent);
                if (unfoldInfo == null)
                {
                    return null;
                }
                OblaLio.INominalFace anchorFace = text.GetAnchorFace();
                OblaLio.INominalFace face2 = unfoldInfo.GetUnfoldedNominalFaces(anchorFace).FirstOrDefault<OblaLio.INominalFace>();
                if (face2 == null)
                {
                    return null;
                }
                return Occurrence.GetEquivalentOccurrence<OblaLio.INominalFace>(parent, face2);
            }
            OblaLio.INominalFace face = text.GetAnchorFace();
            return Occurrence.GetEquivalentOccurrence<OblaLio.INominalFace>(parent, face);
        }
    }
}
