using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public partial struct Fit
    {
        /// <summary>
        /// The faces of the face's own body whose round surfaces share its axis, each with the point it snaps on.
        /// Null when the face has no axis (a plane, a free-form surface).
        /// </summary>
        public static ICollection<Tuple<IFace, GeometryCpts.CPT>> FindCoaxialRelationSnapData(IFace face)
        {
            IHasAxis round = face.Geometry.Surface as IHasAxis;
            if (round == null)
                return null;

            var coaxialFaces = new List<Tuple<IFace, GeometryCpts.CPT>>();
            foreach (IFace other in face.Body.Faces)
            {
                IHasAxis otherRound = other == face ? null : other.Geometry.Surface as IHasAxis;
                if (otherRound != null && Line.Coincident(round.Axis, otherRound.Axis))
                    coaxialFaces.Add(Tuple.Create(other, GeometryCpts.CPT.Axis));
            }
            return coaxialFaces;
        }
    }
}
