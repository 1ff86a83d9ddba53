/*
 * Reads, attaches and detaches IEquationSurfaceInfo data that is stored as face attributes on a
 * part. Each method walks from the face to its parent body, and then from the body's parent to its
 * master part. If any link is missing or deleted, the method gives up and returns null or false.
 * Attributes live in the part's FaceAttributes keyed by the face's master, so a lookup made
 * through an occurrence reaches the data held on the master.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Treatments
{
    public class EquationSurfaceInfoHelper
    {
        //This retreives the equation surface info data from the face
        public static IEquationSurfaceInfo GetEquationSurfaceInfo(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return null;
            }
            var nomBody = nomFace.Parent;
            if (nomBody == null || nomBody.IsDeleted)
            {
                return null;
            }
            var part = Occurrence.GetMaster(nomBody.Parent);
            if (part == null || part.IsDeleted)
                return null;
            // Only the first attribute stored for the face is examined. If it is not an
            // IEquationSurfaceInfo, the cast yields null and the method returns null.
            foreach (var attr in part.FaceAttributes.GetValues(Occurrence.GetMaster(nomFace)))
            {
                var eqSurfInfo = attr as IEquationSurfaceInfo;
                return eqSurfInfo;
            }
            return null;
        }

        public static IEquationSurfaceInfo CreateEquationSurfaceInfo(INominalFace nomFace, IExpressionBundle bundle, IList<Tuple<string, double>> parameters)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return null;
            }
            var nomBody = nomFace.Parent;
            if (nomBody == null || nomBody.IsDeleted)
            {
                return null;
            }
            var part = Occurrence.GetMaster(nomBody.Parent);
            if (part == null || part.IsDeleted)
                return null;
            var eqSurfInfo = EquationSurfaceInfo.Create(part, nomFace, bundle, parameters);
            // Stored on the master part under the master face, which is the same key that
            // GetEquationSurfaceInfo reads.
            part.FaceAttributes.Add(Occurrence.GetMaster(nomFace), eqSurfInfo);
            return eqSurfInfo;
        }
        public static bool RemoveEquationSurfaceInfo(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }
            var nomBody = nomFace.Parent;
            if (nomBody == null || nomBody.IsDeleted)
            {
                return false;
            }
            var part = Occurrence.GetMaster(nomBody.Parent);
            if (part == null || part.IsDeleted)
                return false;

            var eqSurfInfo = GetEquationSurfaceInfo(nomFace);
            if (eqSurfInfo == null)
                return false;
            // The attribute is detached from the part before Delete is called on it.
            part.FaceAttributes.Remove(Occurrence.GetMaster(nomFace), eqSurfInfo);
            eqSurfInfo.Delete();

            return true;

        }


    }
}
