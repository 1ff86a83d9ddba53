using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Chamfer faces: faces whose chamfer info (the left and right setbacks) is held as a face
    /// attribute of their master part, keyed by the master face.
    /// </summary>
    public static class Chamfer3DHelper
    {
        /// <summary>
        /// The chamfer info of the face, or null when the face (or its body or part) is missing or
        /// deleted or has none.
        /// </summary>
        public static IChamferInfo GetChamferInfo(INominalFace nomFace)
        {
            return GetChamferInfo(nomFace, false);
        }

        /// <summary>
        /// Whether the face holds chamfer info.
        /// </summary>
        public static bool IsChamferFace(INominalFace nomFace)
        {
            return GetChamferInfo(nomFace) != null;
        }

        /// <summary>
        /// Whether two setbacks are the same length, within the length accuracy.
        /// </summary>
        public static bool EqualSetbacks(double setback1, double setback2)
        {
            return Accuracy.EqualLengths(setback1, setback2);
        }

        /// <summary>
        /// Sets the left setback of the face's chamfer info, which is made when the face has none.
        /// </summary>
        public static void SetLeftSetback(INominalFace nomFace, double setback)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace, true);
            if (chamferInfo != null)
                chamferInfo.LeftSetback = setback;
        }

        /// <summary>
        /// Sets the right setback of the face's chamfer info, which is made when the face has none;
        /// a right setback equal to the left one reads back as symmetric.
        /// </summary>
        public static void SetRightSetback(INominalFace nomFace, double setback)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace, true);
            if (chamferInfo != null)
                chamferInfo.RightSetback = setback;
        }

        private static IChamferInfo GetChamferInfo(INominalFace nomFace, bool create)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return null;
            INominalBody nomBody = nomFace.Parent;
            if (nomBody == null || nomBody.IsDeleted)
                return null;
            IPart part = Occurrence.GetMaster<IPart>(nomBody.Parent);
            if (part == null || part.IsDeleted)
                return null;
            INominalFace masterFace = Occurrence.GetMaster<INominalFace>(nomFace);
            foreach (IEvaluation evaluation in part.FaceAttributes.GetValues(masterFace))
            {
                IChamferInfo chamferInfo = evaluation as IChamferInfo;
                if (chamferInfo != null)
                    return chamferInfo;
            }
            if (create)
            {
                IChamferInfo chamferInfo = ChamferInfo.Create(part, masterFace);
                part.FaceAttributes.Add(masterFace, chamferInfo);
                return chamferInfo;
            }
            return null;
        }
    }
}
