/*
 * Turns imported PMI records into annotations in the datum: InsertRough builds a surface finish
 * symbol and InsertWelding builds a welding symbol, with CreateWeld mapping each side of a
 * reference line. Both map each leader's last point through the plane matrix and pass it to
 * GetDerivedPointGeometry, which binds it to the first referenced face or edge lying close enough,
 * or to a free point otherwise. GetAnnotationReferences, GetAnnotationReferenceNominalFaces and
 * IsPointOnAnnotationReferenceEntity resolve an annotation's entity ids against the importer's
 * entity table in the same way. DebugShowPoint drops a text note at a point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Pmi;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// Class PmiAnnotationsHelper.
    /// </summary>
    public partial class PmiAnnotationsHelper
    {
        #region private methods



        /// <summary>
        /// Returns the text of the note behind the first template field, or null when the template
        /// has no fields, so the caller gets a text run even when no field values are set.
        /// </summary>
        private IText InsertRough(PmiAnnotationRough pmiAnnotationRough)
        {
            //Axis
            Point3D position = new Point3D(pmiAnnotationRough.Origin[0], pmiAnnotationRough.Origin[1], pmiAnnotationRough.Origin[2]);
            // The angle is in degrees and is turned into radians before rotating about Z; for
            // Angle = 90 the X axis becomes (0, 1, 0) and the Y axis becomes (-1, 0, 0), so the
            // frame stays right-handed and lies in the XY plane.
            Direction dir1 = new Direction(Direction.DirZ.RotateVector(new Vector(1, 0, 0), pmiAnnotationRough.Angle * Math.PI / 180));
            Direction dir2 = new Direction(Direction.DirZ.RotateVector(new Vector(0, 1, 0), pmiAnnotationRough.Angle * Math.PI / 180));
            // The origin is used as given, while the leader points below are mapped through the
            // plane matrix.
            IFrame frame = new Frame(position, dir1, dir2);

            //ISurfaceFinish
            IEvaluatedAnnotationFrame annotationFrame = AnnotationFrameFactory.CreateFreeFrame(this.datum, frame);
            ISurfaceFinish surfaceFinish = SurfaceFinish.Create(this.datum, annotationFrame);
            // Hidden roughness symbols go to the imported-hidden layer so they stay apart from the
            // visible annotations.
            surfaceFinish.Layer = pmiAnnotationRough.Hidden ? this.importedHiddenAnnotations : this.layer;
            // Material removal allowance
            SurfaceFinishMaterialRemovalAllowance material = SurfaceFinishMaterialRemovalAllowance.Unspecified;
            // Only the two machining cases are mapped; any other obtention type leaves the
            // allowance Unspecified.
            switch (pmiAnnotationRough.RoughnessObtentionType)
            {
                case RoughnessObtentionType.MachiningRequired:
                    material = SurfaceFinishMaterialRemovalAllowance.Required;
                    break;
                case RoughnessObtentionType.MachiningProhibited:
                    material = SurfaceFinishMaterialRemovalAllowance.Prohibited;
                    break;
            }
            surfaceFinish.AllAroundSymbol = pmiAnnotationRough.AllAroundSymbol;
            surfaceFinish.MaterialRemovalAllowance = material;

            //Notes
            IText textRun = null;
            RoughnessFieldList fieldsToSet = pmiAnnotationRough.RoughnessFields;
            int i = 0;
            // Template field names and imported fields are paired by index in template order, so
            // the first imported field fills the first template field.
            foreach (string name in surfaceFinish.Template.FieldNames)
            {
                // Captured before the count check, so the first field's note text is returned even
                // when the imported list is empty.
                if (textRun == null)
                {
                    textRun = surfaceFinish.GetNote(name).NoteText;
                }
                // Stops once the imported fields run out; template fields left over keep their
                // default text, and imported fields beyond the template's field count are ignored.
                if (fieldsToSet.Count <= i)
                {
                    break;
                }
                // The field is cleared first so the imported text replaces the template text
                // instead of adding to it.
                surfaceFinish.Fields[name].DeleteAll();
                InsertText(surfaceFinish.Fields[name], -1, fieldsToSet[i].Text, false);
                i++;
            }

            //Leaders
            Matrix matrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            foreach (PmiLeader pmiLeader in pmiAnnotationRough.Leaders)
            {
                if (pmiLeader.Count >= 1)
                {
                    // Only the last point of each leader is used as its attachment point; leaders
                    // with no points are skipped.
                    Point3D position2 = new Point3D(pmiLeader[pmiLeader.Count - 1][0], pmiLeader[pmiLeader.Count - 1][1], pmiLeader[pmiLeader.Count - 1][2]);
                    position2 = matrix * position2;
                    IDerivedPointGeometry point = GetDerivedPointGeometry(pmiAnnotationRough, position2);
                    IAnnotationConnectPointTag tag = null;
                    // Starts as null so the first tag checked always wins, and after that only a
                    // strictly smaller squared distance replaces it, so on a tie the earlier tag
                    // is kept.
                    double? distSquared = default(double?);
                    foreach (IAnnotationConnectPointTag annotationTag in surfaceFinish.ConnectPointTags)
                    {
                        Point3D p;
                        surfaceFinish.TryEvaluateOuterPoint(annotationTag, out p);
                        // Squared distances are compared, which picks the same tag as true
                        // distances without a square root.
                        var dd = (p - position2).MagnitudeSquared;
                        if ((distSquared == null) || (dd < distSquared))
                        {
                            tag = annotationTag;
                            distSquared = dd;
                        }

                    }
                    // When the symbol has no connect point tags, tag is still null here.
                    surfaceFinish.AddLeader(tag, point);
                }
            }


            return textRun;
        }

        /// <summary>
        /// Copies a PMI weld field by field into an annotation weld: location, symbol, the contour
        /// with its method, the nine dimension values in constructor order, and the removable flag.
        /// </summary>
        private IWeld CreateWeld(Pmi.Weld pmiWeld)
        {
            return new OblaLio.Annotations.Weld(
                    pmiWeld.Location,
                    pmiWeld.WeldSymbol,
                    new OblaLio.Annotations.WeldContour(
                                    pmiWeld.Contour.Contour,
                                    pmiWeld.Contour.Method),
                    new OblaLio.Annotations.WeldDimensions(
                                    pmiWeld.Dimensions.Main,
                                    pmiWeld.Dimensions.Longitudinal,
                                    pmiWeld.Dimensions.Root,
                                    pmiWeld.Dimensions.Angle,
                                    pmiWeld.Dimensions.Number,
                                    pmiWeld.Dimensions.SecondaryFilletMain,
                                    pmiWeld.Dimensions.SecondaryFilletLongitudinal,
                                    pmiWeld.Dimensions.Depth,
                                    pmiWeld.Dimensions.IsoStaggeredSecondaryLongitudinal),
                    pmiWeld.Removable);
        }

        /// <summary>
        /// Builds one welding symbol from all reference lines of the PMI record and attaches every
        /// leader that has points to the left side of the text.
        /// </summary>
        private IWeldingSymbol InsertWelding(PmiAnnotationWelding pmiWelding)
        {
            Matrix matrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);

            PmiLeader firstLeader = pmiWelding.Leaders.FirstOrDefault();
            // The anchor uses the first leader point, or the plane origin when there is none, while
            // leader attachments use the last point of each leader.
            Point3D position = (firstLeader != null && firstLeader.Count >= 1)
                ? matrix * new Point3D(firstLeader[0][0], firstLeader[0][1], firstLeader[0][2])
                : matrix * new Point3D(0, 0, 0);
            IEvaluatedAnnotationFrame annotationFrame = AnnotationFrameFactory.CreateFreeFrame(this.datum, position);

            var weldingSymbol = WeldingSymbol.Create(this.datum, annotationFrame);

            // The first reference line has to be set through FirstReferenceLine; only the lines
            // after it go through AddReferenceLine, so the index decides which path is taken.
            for (int r = 0; r < pmiWelding.ReferenceLineList.Count; r++)
            {
                Pmi.ReferenceLine pmiReferenceLine = pmiWelding.ReferenceLineList[r];

                IWeld weldA = CreateWeld(pmiReferenceLine.ArrowSide);
                IWeld weldB = CreateWeld(pmiReferenceLine.OtherSide);

                IFieldWeld pmiField = new OblaLio.Annotations.FieldWeld(
                                                    pmiReferenceLine.Field.On,
                                                    pmiReferenceLine.Field.AutoPlacement,
                                                    pmiReferenceLine.Field.Top,
                                                    pmiReferenceLine.Field.PointsRight);

                IReferenceLineTail pmiTail = new OblaLio.Annotations.ReferenceLineTail(
                                                    pmiReferenceLine.Tail.Note,
                                                    pmiReferenceLine.Tail.Reference,
                                                    pmiReferenceLine.Tail.MayBeOmitted);

                // The third constructor argument is always passed as null here.
                IReferenceLine referenceLine = new OblaLio.Annotations.ReferenceLine(
                                                    weldA,
                                                    weldB,
                                                    null,
                                                    pmiReferenceLine.IdentificationLine,
                                                    pmiReferenceLine.OtherSideAbove,
                                                    pmiReferenceLine.Spacer,
                                                    pmiReferenceLine.AllAround,
                                                    pmiField,
                                                    pmiTail,
                                                    pmiReferenceLine.Staggered);
                if (r == 0)
                {
                    weldingSymbol.FirstReferenceLine = referenceLine;
                }
                else
                {
                    weldingSymbol.AddReferenceLine(referenceLine);
                }
            }



            //Leaders
            foreach (PmiLeader pmiLeader in pmiWelding.Leaders)
            {
                if (pmiLeader.Count >= 1)
                {
                    Point3D position2 = new Point3D(pmiLeader[pmiLeader.Count - 1][0], pmiLeader[pmiLeader.Count - 1][1], pmiLeader[pmiLeader.Count - 1][2]);
                    position2 = matrix * position2;
                    IDerivedPointGeometry point = GetDerivedPointGeometry(pmiWelding, position2);
                    TextConnectPointEdge edge = TextConnectPointEdge.Left;
                    ILeader leader = weldingSymbol.AddLeader(TextConnectPointTagHelper.CreateSideConnectTag(edge), point);
                    // A zero arrow length or width counts as not set, so the leader keeps the
                    // default size from its style.
                    if (pmiLeader.Arrow.ArrowLength != 0)
                    {
                        leader.EndArrowOverrideLength = pmiLeader.Arrow.ArrowLength;
                    }
                    if (pmiLeader.Arrow.ArrowWidth != 0)
                    {
                        leader.EndArrowOverrideWidth = pmiLeader.Arrow.ArrowWidth;
                    }
                    // The style is assigned before the slash check because the check reads the
                    // shape back from the leader.
                    leader.EndStyle = new OblaLio.Annotations.LeaderTerminatorStyle(pmiLeader.Arrow.ArrowShape, pmiLeader.Arrow.ArrowFillStyle);
                    if ((leader.EndStyle.Shape == LeaderTerminatorShape.Slash) && (pmiLeader.Arrow.ArrowLength != 0))
                    {
                        // A slash terminator also takes the imported arrow length as its
                        // terminator size.
                        leader.EndTerminatorOverrideSize = pmiLeader.Arrow.ArrowLength;
                    }
                    leader.AllAround = pmiLeader.AllAround;
                }
            }

            return weldingSymbol;
        }


        /// <summary>
        /// Walks the annotation's entity ids in order and returns the first point geometry that
        /// lies close enough to leaderPoint; if none does, it falls back to a point geometry built
        /// without an entity. Ids missing from the importer's entity table are skipped.
        /// </summary>
        private IDerivedPointGeometry GetDerivedPointGeometry(PmiAnnotation pmiAnnotation, Point3D leaderPoint)
        {
            //For each reference try to create a point geometry at the leaderPoint for connecting the leader
            IDerivedPointGeometry bestResult = null;
            foreach (var id in pmiAnnotation.EntitiesIds)
            {
                if (this.pmiImporter.Entities.ContainsKey(id))
                {
                    object obj = this.pmiImporter.Entities[id];
                    INominalFace iFace = obj as INominalFace;
                    if (iFace != null)
                    {
                        // A face match is accepted in one of two ways: the derived origin lies
                        // within 10 × LengthAccuracy of the leader point, or the face has an axis
                        // and the leader point lies within that tolerance of its own projection
                        // onto the axis. Every other face result is set back to null and the
                        // search moves on.
                        bestResult = DerivedPointGeometryFactory.TryCreatePointGeometry(iFace, leaderPoint);
                        if (bestResult == null)
                        {
                            continue;
                        }
                        var axisGeometry = iFace.ModelerFace.GetGeometry<IHasAxisGeometry>();
                        // For faces the tolerance is ten times the length accuracy, against one
                        // times for edges and a hundred times in
                        // IsPointOnAnnotationReferenceEntity.
                        Point3D p = bestResult.GetDerivedGeometry(iFace.Context).Origin;
                        if (leaderPoint.IsInVicinity(p, Accuracy.LengthAccuracy * 10))
                        {
                            break;
                        }
                        if (axisGeometry != null)
                        {
                            // The projection test checks whether the leader point itself sits on
                            // the axis, so a leader ending on the axis of a cylinder is accepted
                            // even when the derived point lies elsewhere.
                            Point3D pp = ((IHasCurve)axisGeometry.Axis).ProjectPoint(leaderPoint).Point;
                            if (leaderPoint.IsInVicinity(pp, Accuracy.LengthAccuracy * 10))
                            {
                                break;
                            }
                            else
                            {
                                bestResult = null;
                                continue;
                            }
                        }
                        else
                        {
                            bestResult = null;
                            continue;
                        }
                    }
                    // Reached only for objects that are not faces, because every face branch above
                    // ends in break or continue.
                    INominalEdge edge = obj as INominalEdge;
                    if (edge != null)
                    {
                        bestResult = DerivedPointGeometryFactory.TryCreatePointGeometry(edge, leaderPoint);
                        if (bestResult != null)
                        {
                            Point3D p = bestResult.GetDerivedGeometry(edge.Context).Origin;
                            // Edges use the plain length accuracy, so an edge point must almost
                            // coincide with the leader point to be kept.
                            if (leaderPoint.IsInVicinity(p, Accuracy.LengthAccuracy))
                            {
                                break;
                            }
                            else
                            {
                                bestResult = null;
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
            if (bestResult == null)
            {
                // Called with no entity, so the leader still gets an attachment point when no
                // referenced entity matched.
                bestResult = DerivedPointGeometryFactory.TryCreatePointGeometry(null, leaderPoint);
            }
            return bestResult;
        }

        /// <summary>
        /// Returns true when a point geometry derived on the entity at the given point lies within
        /// 100 × LengthAccuracy of it, which is a looser tolerance than the one used for attaching
        /// leaders.
        /// </summary>
        private static bool IsPointOnAnnotationReferenceEntity(IGeometric referenceEntity, Point3D point)
        {
            var leader = DerivedPointGeometryFactory.TryCreatePointGeometry(referenceEntity, point);
            if (leader != null)
            {
                Point3D p = leader.GetDerivedGeometry(referenceEntity.Context).Origin;
                if (point.IsInVicinity(p, Accuracy.LengthAccuracy * 100))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the master of each referenced face, in id order. Non-face entities and unknown
        /// ids are skipped, and two occurrences of the same face both add their master, so
        /// duplicates can appear.
        /// </summary>
        private IList<INominalFace> GetAnnotationReferenceNominalFaces(PmiAnnotation pmiAnnotation)
        {
            IList<INominalFace> referenceNominalFaces = new List<INominalFace>();
            foreach (var id in pmiAnnotation.EntitiesIds)
            {
                if (this.pmiImporter.Entities.ContainsKey(id))
                {
                    INominalFace iFace = this.pmiImporter.Entities[id] as INominalFace;
                    if (iFace != null)
                    {
                        referenceNominalFaces.Add(Occurrence.GetMaster(iFace));
                    }
                }
            }
            return referenceNominalFaces;
        }

        /// <summary>
        /// Returns every geometric entity an annotation refers to. Ids found in the entity table
        /// are taken directly; other ids are matched by their prefixed part.
        /// </summary>
        private List<IGeometric> GetAnnotationReferences(PmiAnnotation pmiAnnotation)
        {
            List<IGeometric> annotationReferences = new List<IGeometric>();
            foreach (var id in pmiAnnotation.EntitiesIds)
            {
                if (this.pmiImporter.Entities.ContainsKey(id))
                {
                    IGeometric geomet = this.pmiImporter.Entities[id] as IGeometric;
                    if (geomet != null)
                    {
                        annotationReferences.Add(geomet);
                    }
                }
                else
                {
                    //Ids with the attribute value prefix are matched against the entity keys by their prefixed part.
                    string id2 = string.Empty;
                    if (id.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                    {
                        int pos = id.IndexOf(PmiImporter.PmiAttributeValueSuffix());
                        // The cut keeps everything up to and including the first character of the
                        // suffix; for a suffix found at index 7 it keeps the first 8 characters.
                        id2 = id.Substring(0, pos + 1);
                        // Every entity key containing that text is added, so one id can yield
                        // several entities, and the same entity can be added more than once.
                        foreach (var id_ in this.pmiImporter.Entities.Keys)
                        {
                            if (id_.Contains(id2))
                            {
                                IGeometric geomet = this.pmiImporter.Entities[id_] as IGeometric;

                                if (geomet != null)
                                {
                                    annotationReferences.Add(geomet);
                                }
                            }
                        }
                    }
                }
            }
            return annotationReferences;
        }

        /// <summary>
        /// Creates a note on the main layer at the given point, replaces its text with t starting
        /// at position 1, and refreshes its layout.
        /// </summary>
        private void DebugShowPoint(Point3D point, string t)
        {
            INote note;
            OblaLio.Commands.CreateNoteCommand.Execute(this.datum, point, this.layer, out note);
            IText region = note.NoteText;
            region.DeleteAll();
            region.InsertText(1, t);
            region.UpdateLayout();
        }

        #endregion

    }
}
