/*
 * Finds a default radius for an edge-treatment tool from the current selection. Edges are looked
 * up in their part's edge treatment table, and faces are checked for being fillet faces.
 * GetDefaultValue returns the first usable radius as formatted length text. GetDefaultRadius
 * returns it as a number, asking a private overload about each object's master.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public static class EdgeTreatmentHelper
    {
        /// <summary>
        /// Walks the selection in order and returns the first non-empty formatted radius. If no
        /// object yields one, it formats zero without the force-space fraction option used for real
        /// radii.
        /// </summary>
        public static string GetDefaultValue(IInteractionContext context, ICollection<IEvaluation> objects)
        {
            foreach (IEvaluation selObj in objects)
            {
                INominalEdge nomEdge = selObj as INominalEdge;
                if(nomEdge != null)
                {
                    IEdgeTreatment edgeTreatmt;
                    // The table lookup uses the master edge, so an occurrence edge is mapped to
                    // its master first.
                    INominalEdge masterEdge = Occurrence.GetMaster(nomEdge) as INominalEdge;
                    IPart part = (masterEdge as IEvaluation).GetParent<IPart>();
                    if(part.EdgeTreatmentTable.TryGetValue(masterEdge,out edgeTreatmt))
                    {
                        // A zero or negative blend radius is skipped, and the loop goes on to the
                        // next object.
                        if (edgeTreatmt.BlendRadius > 0)
                        {
                            string value = Length.Format(edgeTreatmt.BlendRadius, context, Length.FormatOptions.DefaultForceSpaceFractionSeparator);
                            if (!String.IsNullOrEmpty(value))
                                return value;
                        }
                    }
                    // An edge never reaches the face check below.
                    continue;
                }

                INominalFace nomFace = selObj as INominalFace;
                if (nomFace != null)
                {
                    FilletFace ff;
                    // Unlike the edge case, any fillet radius is formatted here, and it is the
                    // unsigned Radius rather than SignedRadius.
                    if(Fillet3DHelper.GetFilletFace(nomFace,out ff))
                    {
                        string value = Length.Format(ff.Radius, context, Length.FormatOptions.DefaultForceSpaceFractionSeparator);
                        if (!String.IsNullOrEmpty(value))
                            return value;
                    }
                }
            }
            return Length.Format(0, context);
        }


        /// <summary>
        /// Returns the first positive radius among non-deleted objects. If none is positive, the
        /// last computed value comes back. For example, an edge with no table entry (0) followed by
        /// a fillet face with signed radius -3 returns -3. An empty or all-deleted selection
        /// returns 0.
        /// </summary>
        public static Double GetDefaultRadius(ISession session, ICollection<IEvaluation> selectedObjects)
        {
            double radius = 0;
            foreach (IEvaluation editObj in selectedObjects)
            {
                if (!editObj.IsDeleted)
                {
                    radius = GetDefaultRadius(session, Occurrence.GetMaster(editObj));

                    if (radius > 0)
                    {
                        return radius;
                    }
                }
            }
            return radius;
        }

        /// <summary>
        /// Expects a master object, because the edge lookup uses the edge's own part table. Other
        /// object types, and edges or faces without a treatment, give 0.
        /// </summary>
        private static double GetDefaultRadius(ISession session, IEvaluation eval)
        {
            double radius = 0.0;
            INominalEdge nomEdge = eval as INominalEdge;
            if(nomEdge!=null)
            {
                IEdgeTreatment edgeTreatmt;
                if (nomEdge.GetParent<IPart>().EdgeTreatmentTable.TryGetValue(nomEdge, out edgeTreatmt))
                {
                    radius = edgeTreatmt.BlendRadius;
                }
                return radius;
            }

            INominalFace nomFace = eval as INominalFace;
            if(nomFace!=null)
            {
                FilletFace ff;
                if (Fillet3DHelper.GetFilletFace(nomFace, out ff))
                {
                    radius = ff.SignedRadius;
                }
                return radius;
            }

            return radius;
        }
    }
}
