using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Collects the bodies and faces a pull produced, together with its extrude type.
    /// </summary>
    public class PullResults : CommandResults
    {
        private ExtrudeType extrudeType;

        public ExtrudeType ExtrudeType
        {
            get { return extrudeType; }
            set { extrudeType = value; }
        }

        /// <summary>
        /// Copies results from another context into this one, mapping each body and face to its
        /// equivalent occurrence in partContext. A null results argument is ignored.
        /// </summary>
        public void TransferInContext(IPart partContext, bool transferBodies, bool transferFaces,
            PullResults results)
        {
            if (results == null)
                return;

            this.ExtrudeType = results.ExtrudeType;

            if (transferBodies)
            {
                foreach (var nomBody in results.NominalBodies)
                {
                    AddBody(Occurrence.GetEquivalentOccurrence(partContext, nomBody));
                }
                foreach (var nomBody in results.TemporaryBodies)
                {
                    // Temporary bodies may have been deleted since they were recorded, so they are
                    // skipped rather than mapped.
                    if (nomBody.IsDeleted)
                        continue;

                    AddTempBody(Occurrence.GetEquivalentOccurrence(partContext, nomBody));
                }
            }
            if (transferFaces)
            {
                foreach (var nomFace in results.NominalFaces)
                {
                    AddFace(Occurrence.GetEquivalentOccurrence(partContext, nomFace));
                }
            }

            return;
        }

        /// <summary>
        /// Records the body and those new faces of the extrusion that are new topology or exact
        /// self-traces.
        /// </summary>
        public void AddFaces(INominalBody body, ExtrudeInfo extrudeInfo)
        {
            AddBody(body);

            //  This collects the interesting detailed 'distinguished' faces of the new geometry.
            //  Note that new geometry may also be shared from pre-existing topology. This is handled below.
            var tracker = extrudeInfo.Tracker;
            var oldFaces = new Set<IFace>(tracker.OldFaces);                                            //  Copy while enumerating.
            foreach (var tmpFace in tracker.NewFaces)
            {
                if (tmpFace.IsDeleted)
                    continue;                           //  May be deleted by validation passes.

                if (!extrudeInfo.Extrusion.Faces.Contains(tmpFace))
                    continue;                           //  May be in temp pass-through result.

                //  If we traced this face from itself, then the new face is coming from existing topology.
                //  In the case of a cylinder, the linear face is an example. ISX 8594
                //  If we come up with an exact match, then we did not do any processing on the face.
                //  We only want to update those faces that we really have textures for.
                //  We'll have empty textures in those cases that we'll need to fix
                //  after they get in the preceeding and following command contexts.
                //  For validation - we can just skip them since will be identical to original anyway.

                var oldFace = tracker.GetOldFace(tmpFace);
                // A face is kept when it traces to itself or was not already an old face. New
                // faces that trace to some other existing face are left out.
                if ((tmpFace == oldFace) || (!oldFaces.Contains(tmpFace)))
                    AddFace(body, tmpFace);
            }

            return;
        }

        /// <summary>
        /// Null or deleted inputs are ignored, and any failure to find the design face is
        /// swallowed, so callers can pass faces freely.
        /// </summary>
        public void AddFace(INominalBody body, IFace topFace)
        {
            if ((body == null) || (topFace == null))
                return;

            if ((body.IsDeleted) || (topFace.IsDeleted))
                return;

            try
            {
                var nomFace = body.Form.GetDesignFace(topFace);
                if (nomFace != null)
                    nomFaces.Add(nomFace);
            }
            catch (Exception)
            {
                //  Unexpected...but we'll ignore.
            }
        }

        public void ReplaceFaces(ICollection<INominalFace> oldNomFaces, ICollection<INominalFace> newNomFaces)
        {
            nomFaces.RemoveRange(oldNomFaces);
            nomFaces.AddRange(newNomFaces);
        }

        public void ReplaceBody(INominalBody oldNomBody, INominalBody newNomBody)
        {
            nomBodies.Remove(oldNomBody);
            nomBodies.Add(newNomBody);
        }
    }
}
