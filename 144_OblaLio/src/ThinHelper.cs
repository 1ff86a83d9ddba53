/*
 * Helpers for thin-face offset relationships that back the context menu, selection commands,
 * baseline drawing and the enable check. Selected nominal faces are resolved to relationships
 * through OffsetRelationshipHelper.FindRelationship, and each relationship's baseline or first
 * face is mapped back into the right body or part with Occurrence.GetEquivalentOccurrence.
 * DrawBaselineFaces draws first- and second-face baselines directly. It defers midplane baselines
 * to DrawCenterPlanes, which builds a temporary half-offset sheet per relationship with
 * CreateMidplaneFace and disposes it after drawing.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace OblaLio
{
    public static class ThinHelper
    {
        /// <summary>
        /// Adds the menu items for thin bodies
        /// </summary>
        /// <param name="context">design context</param>
        /// <param name="menuStrip">the context menu to add items to</param>
        public static void AddThinBaselineMenuItems(IDesignContext context, ContextMenuStrip menuStrip)
        {
            // Starts at zero so the item goes at the top of the strip; the post-increment would
            // place any further items after it.
            int index = 0;
            ICollection<IOffsetRelationship> offsets = ThinCommandHelper.GetSelectedThinFaceRelationships(context.FilterSelection<INominalFace>()).Keys;

            // No item is added when none of the selected faces belongs to a thin relationship.
            if (offsets.Count > 0)
            {
                UICommandHelper.AddMenuItem(menuStrip, index++, "SetAsThinBaseline", null);
            }
        }

        /// <summary>
        /// Selects all baseline faces for all thin relationships for all selected faces
        /// </summary>
        /// <param name="context"></param>
        public static void SelectAllBaselineFaces(IInteractionContext context)
        {
            // A set, so a body with several selected thin faces is scanned only once below.
            Set<INominalBody> nomBodies = new Set<INominalBody>();
            foreach (INominalFace nomFace in context.FilterSelection<INominalFace>())
            {
                // The lookup uses the master of the selected face, while the later lookup uses the
                // body's own faces.
                IOffsetRelationship _relationship = OffsetRelationshipHelper.FindRelationship(Occurrence.GetMaster(nomFace));

                if (_relationship != null)
                {
                    // Only the parent body is kept; every baseline of that body is selected, not
                    // just the one tied to this face.
                    nomBodies.Add(nomFace.Parent);
                }
            }

            // Find the baseline faces and select them
            Set<IEvaluation> baselineOccs = new Set<IEvaluation>();
            // Faces that share one relationship yield the same baseline occurrence, and the set
            // keeps a single copy.
            foreach (INominalBody nomBody in nomBodies)
            {
                foreach (INominalFace nomFace in nomBody.Faces)
                {
                    IOffsetRelationship currentRelationship = OffsetRelationshipHelper.FindRelationship(nomFace);
                    if ((currentRelationship != null) && (currentRelationship.BaselineFace != null))
                    {
                        baselineOccs.Add(Occurrence.GetEquivalentOccurrence<INominalFace>(nomBody, currentRelationship.BaselineFace));
                    }
                }
            }

            // Replaces the whole selection; if no selected face is thin, the selection becomes
            // empty.
            context.Selection = baselineOccs;
        }

        /// <summary>
        /// Selects all faces with same offset as the single selected face
        /// </summary>
        /// <param name="context"></param>
        public static void SelectAllSameOffsetThins(IInteractionContext context)
        {
            INominalFace nomFace = context.SingleSelection as INominalFace;
            // Also covers an empty selection, because 'as' yields null for null.
            if (nomFace == null)
            {
                return;
            }

            IOffsetRelationship relationship = OffsetRelationshipHelper.FindRelationship(nomFace);
            if (relationship == null)
            {
                return;
            }

            INominalBody nomBody = nomFace.Parent;
            // Reference offset that every other face of the same body is compared against.
            double offset = relationship.Offset;

            Set<IEvaluation> selectedOccs = new Set<IEvaluation>();
            foreach (INominalFace currentNomFace in nomBody.Faces)
            {
                IOffsetRelationship currentRelationship = OffsetRelationshipHelper.FindRelationship(currentNomFace);

                // Accuracy.EqualLengths is used instead of ==; the selected face's own
                // relationship matches itself, so its face lands in the result too.
                if ((currentRelationship != null) && Accuracy.EqualLengths(offset, currentRelationship.Offset))
                {
                    // Each matching relationship adds one face: its baseline face if set,
                    // otherwise its first face.
                    if (currentRelationship.BaselineFace != null)
                    {
                        selectedOccs.Add(Occurrence.GetEquivalentOccurrence<INominalFace>(nomBody, currentRelationship.BaselineFace));
                    }
                    else
                    {
                        selectedOccs.Add(Occurrence.GetEquivalentOccurrence<INominalFace>(nomBody, currentRelationship.FirstFace));
                    }
                }
            }

            context.Selection = selectedOccs;
        }

        /// <summary>
        /// returns true if a thin face is selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsThinFaceSelected(IInteractionContext context)
        {
            // True when at least one selected nominal face has a thin relationship.
            return ThinCommandHelper.GetSelectedThinFaceRelationships(context.FilterSelection<INominalFace>()).Count > 0;
        }

        /// <summary>
        /// Draws the thin baseline faces. We need to handle the case where the baseline is the midpoint offset
        /// </summary>
        /// <param name="view"></param>
        /// <param name="relationshipsToParts"></param>
        public static void DrawBaselineFaces(IGraphics view, IMultiValueDictionary<IOffsetRelationship, IPart> relationshipsToParts)
        {
            // Midplane relationships have no existing face to draw, so they are collected here and
            // drawn together after the loop.
            IMultiValueDictionary<IOffsetRelationship, IPart> centerRelationshipsToParts = new MultiValueDictionary<IOffsetRelationship, IPart>();
            // Alpha 100 out of 255 makes the navy semi-transparent.
            Color edgeColor = Color.FromArgb(100, Color.Navy);

            foreach (KeyValuePair<IOffsetRelationship, ICollection<IPart>> kvp in relationshipsToParts)
            {
                IOffsetRelationship relationship = kvp.Key;

                // skip deleted relationships
                if (relationship.IsDeleted)
                    continue;

                OffsetRelationshipBaseline baseline = relationship.Baseline;
                switch (baseline)
                {
                    // Both cases draw the stored baseline face; the 'continue' inside this switch
                    // moves to the next relationship in the foreach.
                    case OffsetRelationshipBaseline.FirstFace:
                    case OffsetRelationshipBaseline.SecondFace:
                        // skip deleted baseline faces
                        if (relationship.BaselineFace.IsDeleted)
                            continue;

                        SelectionStyle edgeStyle = new SelectionStyle(SelectionType.Face, edgeColor);
                        foreach (IPart part in kvp.Value)
                        {
                            // The baseline face is mapped into each part so that every instance of
                            // the body is drawn in place.
                            INominalFace nomFace = Occurrence.GetEquivalentOccurrence<INominalFace>(part, relationship.BaselineFace);
                            view.DrawFace(nomFace, edgeStyle, false, true);
                        }
                        break;
                    // Parts are appended under the relationship, so one sheet is later built per
                    // relationship, not per part.
                    case OffsetRelationshipBaseline.MidplaneCenter:
                        centerRelationshipsToParts.AddRange(relationship, kvp.Value);
                        break;
                }
            }

            // Skips the partition scope and sheet building when nothing is midplane-based.
            if (centerRelationshipsToParts.KeyCount > 0)
            {
                DrawCenterPlanes(view, centerRelationshipsToParts, edgeColor);
            }
        }

        private static void DrawCenterPlanes(IGraphics view, IMultiValueDictionary<IOffsetRelationship, IPart> centerRelationshipsToParts, Color color)
        {
            // The temporary sheets and copies are created while this using scope sets the
            // SolidDocument partition.
            using (new SetPartition(Partition.SolidDocument))
            {
                foreach (KeyValuePair<IOffsetRelationship, ICollection<IPart>> kvp in centerRelationshipsToParts)
                {
                    // One sheet per relationship, in master coordinates, reused for every part
                    // that shares it.
                    ISolidBody sheet = CreateMidplaneFace(kvp.Key);
                    foreach (IPart part in kvp.Value)
                    {
                        // move the sheet into the part's coordinate space
                        ISolidBody body;
                        bool createdBody = false;
                        Matrix transform = TransformOcc.GetTransformFromMaster(part);
                        // With an identity transform the master sheet is drawn as is and no copy
                        // is made.
                        if (transform.IsIdentity)
                        {
                            body = sheet;
                        }
                        else
                        {
                            // Copied before transforming, so the shared sheet stays in master
                            // coordinates for the next part.
                            body = sheet.Copy(null);
                            body.Transform(transform);
                            createdBody = true;
                        }

                        // draw the body
                        foreach (Modeler.IFace face in body.Faces)
                        {
                            view.DrawModelerFace(face, color, false, false);
                        }

                        // if we created a body, then delete it
                        if (createdBody)
                        {
                            body.Dispose();
                        }
                    }

                    sheet.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies the relationship's first face into a new single-face body and offsets it by half
        /// the offset. For example, with an offset of 4 and an InOutFace direction, the face moves
        /// by 0.5 × 4 × -1 = -2.
        /// </summary>
        private static ISolidBody CreateMidplaneFace(IOffsetRelationship relationship)
        {
            INominalBody nomBody = relationship.FirstFace.Parent;
            // Assumes the body's form is an IBodyForm; the cast throws otherwise.
            ISolidBody solidBody = ((IBodyForm)nomBody.Form).Body;

            Modeler.IFace face = relationship.FirstFace.ModelerFace;
            ISolidBody body = solidBody.CopyFaces(CollectionHelper.Create(face), null);
            // The copied body holds only the one copied face, so its first member is that face.
            Modeler.IFace firstFace = CollectionHelper.GetFirstMember(body.Faces);

            OffsetRelationshipHelper.FaceDirection eDirection = OffsetRelationshipHelper.GetFaceDirection(relationship);
            // Defaults to +1, and only the InOutFace and InInFace cases flip it; any other
            // direction value keeps +1.
            int direction = 1;
            switch (eDirection)
            {
                case OffsetRelationshipHelper.FaceDirection.OutOutFace:
                case OffsetRelationshipHelper.FaceDirection.OutInFace:
                case OffsetRelationshipHelper.FaceDirection.CCIdentity:
                    break;
                case OffsetRelationshipHelper.FaceDirection.InOutFace:
                case OffsetRelationshipHelper.FaceDirection.InInFace:
                    direction = -direction;
                    break;
            }

            List<KeyValuePair<Modeler.IFace, double>> offsets = new List<KeyValuePair<Modeler.IFace, double>>();
            offsets.Add(new KeyValuePair<Modeler.IFace, double>(firstFace, 0.5 * relationship.Offset * direction));
            body.OffsetFaces(offsets, false, true, null, null);

            return body;
        }

        #region Relationship

        /// <summary>
        /// Gets the unique nominal body from the faces. Returns null if the faces do not belong to a unique nominal body.
        /// </summary>
        /// <param name="nomFaces">collection of faces</param>
        /// <returns>unique nominal body or null</returns>
        public static INominalBody GetSingleNominalBody(ICollection<INominalFace> nomFaces)
        {
            // Returns null for an empty collection as well as for faces from more than one body.
            INominalBody nomBodyOverride = null;
            foreach (INominalFace nomFace in nomFaces)
            {
                if (nomBodyOverride == null)
                    nomBodyOverride = nomFace.Parent;
                else if (nomBodyOverride != nomFace.Parent) // multiple nom bodies selected
                    return null;
            }

            return nomBodyOverride;
        }

        /// <summary>
        /// Collects each distinct relationship found on the body's faces; several faces of one
        /// relationship give a single entry.
        /// </summary>
        public static ICollection<IOffsetRelationship> GetThinFaceRelationships(INominalBody nomBody)
        {
            Set<IOffsetRelationship> offsetSet = new Set<IOffsetRelationship>();

            foreach (INominalFace nomFace in nomBody.Faces)
            {
                IOffsetRelationship relationship = OffsetRelationshipHelper.FindRelationship(nomFace);
                if (relationship != null)
                { 
                    offsetSet.Add(relationship);
                }
            }

            return offsetSet;
        }

        /// <summary>
        /// Returns true if the part or any of its children has thin face relationships
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public static bool PartHasThinRelationships(IPart part)
        {
            // Resolved to the master so the check reads the part's definition rather than an
            // occurrence.
            part = Occurrence.GetMaster(part);
            if (part.GetChildren<IOffsetRelationship>().Count > 0)
            {
                return true;
            }

            // Recurses into each component's source part, skipping components with no source, and
            // stops at the first hit.
            foreach (IComponent component in part.Components)
            {
                if (component.Source != null && PartHasThinRelationships(component.Source))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// False with no current part and for holes and assemblies; otherwise true when the part or
        /// any of its sub-parts has a thin relationship.
        /// </summary>
        public static bool CanEnableThinRelationships(IInteractionWindow window)
        {
            IPart part = CurrentPartHelper.GetCurrentPart(window);
            if (part == null)
            {
                return false;
            }

            if (part.Type == PartType.Hole || part.Type == PartType.Assembly)
            {
                // disable for holes and assemblies
                return false;
            }

            return PartHasThinRelationships(part);
        }
        #endregion
    }
}
