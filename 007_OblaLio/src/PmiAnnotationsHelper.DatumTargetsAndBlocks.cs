/*
 * Converts imported PMI datum feature symbols, datum targets, free leaders and block instances
 * into annotation objects on the part. Several methods map PMI coordinates through the transform
 * built from the shared plane field, place the result on the shared datum, and pick the
 * hidden-annotation layer or the regular layer from the PMI Hidden flag. Leaders are built the
 * same way in several methods: the last PMI leader point becomes the tip through
 * GetDerivedPointGeometry, and nonzero arrow sizes override the defaults. CreateBlocks must run
 * before InsertBlockInstance, because it builds the block dictionary that InsertBlockInstance
 * looks up by BlockID. CreateBlocks also resets plane and clears datum, so both must be set again
 * before the other insert methods run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Pmi;
using AnchorPosition = OblaLio.Pmi.AnchorPosition;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// A helper class to import PMI Annotations.
    /// </summary>
    public partial class PmiAnnotationsHelper
    {
        /// <summary>
        /// Creates a note holding a datum feature symbol, or appends the symbol on a new line of an
        /// existing text when intoThisText is given, and returns the text that holds it. Leaders
        /// are added only to a newly created note, so a symbol appended to an existing text gets
        /// none.
        /// </summary>
        private OblaLio.Annotations.IText InsertDatumFeatureSymbol(OblaLio.Pmi.PmiAnnotationDatumFeatureSymbol pmiDatumFeatureSymbol, IText intoThisText)
        {
            // The PMI origin is read as plane-local coordinates and mapped into model space by the
            // shared plane's frame transform. The same matrix later maps the offset vector and the
            // leader tips.
            Point3D insertionPoint = new Point3D(pmiDatumFeatureSymbol.Origin[0], pmiDatumFeatureSymbol.Origin[1], pmiDatumFeatureSymbol.Origin[2]);
            Matrix planeMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            insertionPoint = planeMatrix * insertionPoint;
            IText text;
            INote note;
            // With no target text, a fresh note is created at the insertion point and its default
            // content is cleared, so the datum symbol is its only content.
            if (intoThisText == null)
            {
                OblaLio.Commands.CreateNoteCommand.Execute(datum, insertionPoint, pmiDatumFeatureSymbol.Hidden ? importedHiddenAnnotations : layer, out note);
                text = note.NoteText;
                text.DeleteAll();
            }
            else
            {
                text = intoThisText;
                // Inserting at -1 appends, so the newline puts the new symbol on its own line
                // after the existing content. The note that owns that text is reused for sizing
                // and offsetting.
                text.InsertText(-1, "\n");
                note = text.ParentNote;
            }

            IDatumSymbolPresentation datumPresentation;
            ITextReference datumReference;
            // Position 1 places the symbol at the start of the emptied text, and -1 places it
            // after the newline just appended. The label is written only if the symbol was
            // inserted.
            if (DatumSymbolPresentation.InsertDatumSymbol(note, intoThisText == null ? 1 : -1, out datumPresentation, out datumReference))
            {
                datumPresentation.DatumIdentifier = pmiDatumFeatureSymbol.Label;
            }

            // Width and height are read after the symbol is inserted, so they include it.
            double width = note.Width;
            double height = note.Height;

            double offsetx = 0;
            double offsety = 0;
            // The anchor position selects how far the note is shifted. For example,
            // FrameCenterCenter on a note 10 wide and 4 high gives offsets (-5, 2). Anchor values
            // not listed leave both offsets at zero.
            switch (pmiDatumFeatureSymbol.AnchorPosition)
            {
                case OblaLio.Pmi.AnchorPosition.FrameBottomLeft:
                    offsetx = 0; offsety = 0;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameBottomCenter:
                    offsetx = 0; offsety = height / 2;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameBottomRight:
                    offsetx = 0; offsety = height;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameCenterLeft:
                    offsetx = -width / 2; offsety = 0;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameCenterCenter:
                    offsetx = -width / 2; offsety = height / 2;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameCenterRight:
                    offsetx = -width / 2; offsety = height;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameTopLeft:
                    offsetx = -width; offsety = 0;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameTopCenter:
                    offsetx = -width; offsety = offsety = height / 2;
                    break;
                case OblaLio.Pmi.AnchorPosition.FrameTopRight:
                    offsetx = -width; offsety = height;
                    break;
            }

            Vector offsetVector = new Vector(offsetx, offsety, 0);
            // The offset is given in plane axes, so it is mapped by the plane matrix before the
            // translation is applied to the note's frame.
            offsetVector = planeMatrix * offsetVector;

            note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(offsetVector));

            if (intoThisText == null)
            {
                foreach (OblaLio.Pmi.PmiLeader pmiLeader in pmiDatumFeatureSymbol.Leaders)
                {
                    if (pmiLeader.Count < 1)
                        continue;

                    // Bottom is the default connect edge and is kept when the angle below can't be
                    // obtained.
                    IAnnotationConnectPointTag tag = TextConnectPointTagHelper.CreateVerticalConnectTag(OblaLio.Annotations.TextConnectPointEdge.Bottom);

                    Point3D leaderStart = new Point3D(pmiLeader[0][0], pmiLeader[0][1], pmiLeader[0][2]);
                    Point3D leaderEnd = new Point3D(pmiLeader[pmiLeader.Count - 1][0], pmiLeader[pmiLeader.Count - 1][1], pmiLeader[pmiLeader.Count - 1][2]);
                    double angle;
                    // The leader's angle, from its first to its last point, is taken clockwise
                    // from the X axis viewed along -Z, using the untransformed PMI points. Quarter
                    // turns centred on each axis choose the edge: (π/4, 3π/4] gives Top, (3π/4,
                    // 5π/4] Left, (5π/4, 7π/4] Bottom, and the rest Right. A leader pointing along
                    // -X has angle π and attaches at the centre of the left side.
                    if (Vector.TryGetAngleClockwiseViewedInDir((leaderEnd - leaderStart).Direction, Direction.DirX, -Direction.DirZ, out angle))
                    {
                        if (angle > Math.PI / 4 && angle <= 3 * Math.PI / 4)
                            tag = TextConnectPointTagHelper.CreateVerticalConnectTag(OblaLio.Annotations.TextConnectPointEdge.Top);
                        else if (angle > 3 * (Math.PI / 4) && angle <= 5 * Math.PI / 4)
                            tag = TextConnectPointTagHelper.CreateSideConnectTag(OblaLio.Annotations.TextConnectPointEdge.Left, OblaLio.TextSideConnectPointLocation.Center);
                        else if (angle > 5 * (Math.PI / 4) && angle <= 7 * Math.PI / 4)
                            tag = TextConnectPointTagHelper.CreateVerticalConnectTag(OblaLio.Annotations.TextConnectPointEdge.Bottom);
                        else
                            tag = TextConnectPointTagHelper.CreateSideConnectTag(OblaLio.Annotations.TextConnectPointEdge.Right, OblaLio.TextSideConnectPointLocation.Center);
                    }

                    // Only the last point becomes the tip; intermediate PMI points are not carried
                    // over as jogs here.
                    leaderEnd = planeMatrix * leaderEnd;
                    IDerivedPointGeometry endPointGeometry = GetDerivedPointGeometry(pmiDatumFeatureSymbol, leaderEnd);
                    ILeader leader = LeaderHelper.AddLeader(note, tag, endPointGeometry);

                    // Zero arrow sizes are treated as unset, so the leader keeps its default
                    // length and width.
                    if (pmiLeader.Arrow.ArrowLength != 0)
                        leader.EndArrowOverrideLength = pmiLeader.Arrow.ArrowLength;
                    if (pmiLeader.Arrow.ArrowWidth != 0)
                        leader.EndArrowOverrideWidth = pmiLeader.Arrow.ArrowWidth;
                    leader.EndStyle = new LeaderTerminatorStyle(pmiLeader.Arrow.ArrowShape, pmiLeader.Arrow.ArrowFillStyle);
                    // For a dot terminator the arrow length also sets the dot size, again only
                    // when it is nonzero.
                    if (leader.EndStyle.Shape == LeaderTerminatorShape.Dot)
                    {
                        if (pmiLeader.Arrow.ArrowLength != 0)
                            leader.EndTerminatorOverrideSize = pmiLeader.Arrow.ArrowLength;
                    }
                    leader.AllAround = pmiLeader.AllAround;
                }
            }

            return text;
        }

        /// <summary>
        /// Builds a datum callout at the PMI origin with upper and lower texts and one leader to
        /// the referenced geometry. The callout is passed back through the out parameter as soon as
        /// it is created, so it is set even when a later step stops early. The return value is null
        /// on every path.
        /// </summary>
        private IText InsertDatumTarget(OblaLio.Pmi.PmiAnnotationDatumTarget pmiAnnotationDatumTarget, out IDatumCallout callout)
        {
            callout = null;
            if (pmiAnnotationDatumTarget == null)
                return null;
            Matrix planeMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            Point3D insertionPoint = new Point3D(pmiAnnotationDatumTarget.Origin[0], pmiAnnotationDatumTarget.Origin[1], pmiAnnotationDatumTarget.Origin[2]);
            insertionPoint = planeMatrix * insertionPoint;

            // The callout size comes from the default paragraph font size rather than from PMI
            // data.
            double height = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
            IEvaluatedAnnotationFrame annotationFrame = AnnotationFrameFactory.CreateFreeFrame(datum, insertionPoint);
            callout = DatumCallout.Create(datum, annotationFrame, RectangleSide.Right, height, 1, DatumCalloutTextPosition.Automatic);
            // The note fetched with true receives the upper text, and the one fetched with false
            // receives the lower text.
            IDatumCalloutNote note = callout.GetNote(new OblaLio.Collections.Pair<int, bool>(0, true));
            if (note == null)
                return null;
            IText upperText = note.NoteText;
            string upperString = pmiAnnotationDatumTarget.UpperText;
            if (pmiAnnotationDatumTarget.IsDiameter)
            {
                // Diameter targets get the dimension prefix string placed before the upper text.
                upperString = DimensionPrefixTextReference.DimensionString + upperString;
            }
            upperText.InsertText(1, upperString);
            note = callout.GetNote(new OblaLio.Collections.Pair<int, bool>(0, false));
            if (note == null)
                return null;
            IText lowerText = note.NoteText;
            string lowerString = pmiAnnotationDatumTarget.LowerText;
            lowerText.InsertText(1, lowerString);

            // Without referenced geometry or leaders no leader is added, but the texts already
            // written stay in the callout.
            List<IGeometric> geomList = GetAnnotationReferences(pmiAnnotationDatumTarget);
            if (geomList == null || geomList.Count < 1)
                return null;

            var pmiLeaderList = pmiAnnotationDatumTarget.Leaders;
            if (pmiLeaderList == null || pmiLeaderList.Count < 1)
                return null;
            // Only the last PMI leader is used, and only its last point, which becomes the tip.
            var pmiLeader = pmiLeaderList[pmiLeaderList.Count - 1];
            if (pmiLeader == null || pmiLeader.Count < 1)
                return null;

            Point3D leaderEnd = new Point3D(pmiLeader[pmiLeader.Count - 1][0], pmiLeader[pmiLeader.Count - 1][1], pmiLeader[pmiLeader.Count - 1][2]);
            leaderEnd = planeMatrix * leaderEnd;
            IDerivedPointGeometry tip = GetDerivedPointGeometry(pmiAnnotationDatumTarget, leaderEnd);
            IAnnotationConnectPointTag target = null;
            // The first connect point tag of the callout is taken as the leader's start; a callout
            // with no tags gets no leader.
            foreach (IAnnotationConnectPointTag tag in callout.ConnectPointTags)
            {
                target = tag; break;
            }

            if (target == null)
                return null;
            LeaderHelper.AddLeader(callout, target, tip);

            return null;
        }

        /// <summary>
        /// Creates a point datum target on the first referenced entity that is a face. Entity ids
        /// missing from the importer's map, or mapping to other objects, are skipped. Null is
        /// returned when no face is found or when the origin can't be projected onto the face
        /// surface.
        /// </summary>
        private IDatumTarget InsertDatumTargetPoint(OblaLio.Pmi.PmiAnnotationDatumTargetPoint pmiAnnotationDatumTargetPoint)
        {
            INominalFace face = null;
            foreach (string entityId in pmiAnnotationDatumTargetPoint.EntitiesIds)
            {
                if (pmiImporter.Entities.ContainsKey(entityId))
                {
                    object entity = pmiImporter.Entities[entityId];
                    if (entity is INominalFace)
                    {
                        face = entity as INominalFace; break;
                    }
                }
            }
            if (face == null)
                return null;

            // The PMI origin is used as it stands, without the plane transform, and projected onto
            // the face to get the surface parameters for the target.
            Point3D insertionPoint = new Point3D(pmiAnnotationDatumTargetPoint.Origin[0], pmiAnnotationDatumTargetPoint.Origin[1], pmiAnnotationDatumTargetPoint.Origin[2]);
            var uv = face.ModelerFace.ProjectPointToSurface(insertionPoint);
            if (uv == null)
                return null;
            var param = uv.Param;

            IDatumTargetPoint datumTarget = DatumTargetPoint.Create(face, param, pmiAnnotationDatumTargetPoint.Radius, pmiAnnotationDatumTargetPoint.Width, pmiAnnotationDatumTargetPoint.Height, pmiAnnotationDatumTargetPoint.DatumTargetPointType, false);
            // Size, rotation and hatch values of zero are treated as unset and leave the values
            // set by Create.
            if (pmiAnnotationDatumTargetPoint.PointSize != 0)
                datumTarget.PointSize = pmiAnnotationDatumTargetPoint.PointSize;
            if (pmiAnnotationDatumTargetPoint.Rotation != 0)
                datumTarget.Rotation = pmiAnnotationDatumTargetPoint.Rotation;
            if (pmiAnnotationDatumTargetPoint.HatchAngle != 0)
                datumTarget.HatchAngle = pmiAnnotationDatumTargetPoint.HatchAngle;
            if (pmiAnnotationDatumTargetPoint.HatchSpacing != 0)
                datumTarget.HatchSpacing = pmiAnnotationDatumTargetPoint.HatchSpacing;

            return datumTarget;
        }

        /// <summary>
        /// Uses the same face lookup and projection as InsertDatumTargetPoint but creates a line
        /// target. Unlike the point target, point size and point visibility are always copied, zero
        /// included.
        /// </summary>
        private IDatumTarget InsertDatumTargetLine(OblaLio.Pmi.PmiAnnotationDatumTargetLine pmiAnnotationDatumTargetLine)
        {
            INominalFace face = null;
            foreach (string entityId in pmiAnnotationDatumTargetLine.EntitiesIds)
            {
                if (pmiImporter.Entities.ContainsKey(entityId))
                {
                    object entity = pmiImporter.Entities[entityId];
                    if (entity is INominalFace)
                    {
                        face = entity as INominalFace; break;
                    }
                }
            }
            if (face == null)
                return null;

            Point3D insertionPoint = new Point3D(pmiAnnotationDatumTargetLine.Origin[0], pmiAnnotationDatumTargetLine.Origin[1], pmiAnnotationDatumTargetLine.Origin[2]);
            var uv = face.ModelerFace.ProjectPointToSurface(insertionPoint);
            if (uv == null)
                return null;
            var param = uv.Param;

            IDatumTargetLine datumTarget = DatumTargetLine.Create(face, param, pmiAnnotationDatumTargetLine.Rotation);
            datumTarget.PointSize = pmiAnnotationDatumTargetLine.PointSize;
            datumTarget.ShowPoints = pmiAnnotationDatumTargetLine.ShowPoints;
            return datumTarget;
        }

        /// <summary>
        /// Uses the same face lookup and projection as the point and line targets and creates a
        /// standard circle target. Point size and visibility are copied unconditionally.
        /// </summary>
        private IDatumTarget InsertDatumTargetCircle(OblaLio.Pmi.PmiAnnotationDatumTargetCircle pmiAnnotationDatumTargetCircle)
        {
            INominalFace face = null;
            foreach (string entityId in pmiAnnotationDatumTargetCircle.EntitiesIds)
            {
                if (pmiImporter.Entities.ContainsKey(entityId))
                {
                    object entity = pmiImporter.Entities[entityId];
                    if (entity is INominalFace)
                    {
                        face = entity as INominalFace; break;
                    }
                }
            }
            if (face == null)
                return null;

            Point3D insertionPoint = new Point3D(pmiAnnotationDatumTargetCircle.Origin[0], pmiAnnotationDatumTargetCircle.Origin[1], pmiAnnotationDatumTargetCircle.Origin[2]);
            var uv = face.ModelerFace.ProjectPointToSurface(insertionPoint);
            if (uv == null)
                return null;
            var param = uv.Param;

            IDatumTargetCircle datumTarget = DatumTargetCircle.Create(face, param, pmiAnnotationDatumTargetCircle.Rotation, DatumTargetCircleType.Standard);
            datumTarget.PointSize = pmiAnnotationDatumTargetCircle.PointSize;
            datumTarget.ShowPoints = pmiAnnotationDatumTargetCircle.ShowPoints;
            return datumTarget;
        }

        /// <summary>
        /// Creates a leader that is not attached to any note, built from the first PMI leader of a
        /// free-leader annotation. Returns null when there is no leader or when it has fewer than
        /// two points.
        /// </summary>
        private ILeader InsertFreeLeader(OblaLio.Pmi.PmiAnnotationFreeLeader pmiFreeLeader)
        {
            if (pmiFreeLeader.Leaders.Count == 0)
                return null;

            Matrix planeMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);

            OblaLio.Pmi.PmiLeader pmiLeader = pmiFreeLeader.Leaders.GetFirstMember();
            IList<Point3D> leaderPoints = new List<Point3D>();

            // Every point is mapped into model space, so the list holds the start, the jog points
            // and the tip, in order.
            foreach (double[] leaderPoint in pmiLeader)
            {
                Point3D leaderEnd = new Point3D(leaderPoint[0], leaderPoint[1], leaderPoint[2]);
                leaderEnd = planeMatrix * leaderEnd;
                leaderPoints.Add(leaderEnd);
            }

            if (leaderPoints.Count < 2)
                return null;

            // The start is a free point with no owning object, while the tip is built from the
            // annotation by GetDerivedPointGeometry.
            IDerivedPointGeometry startPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(null, leaderPoints[0]);

            IDerivedPointGeometry endPointGeometry = GetDerivedPointGeometry(pmiFreeLeader, leaderPoints[leaderPoints.Count - 1]);

            ILeader leader = LeaderHelper.AddLeader(datum, startPointGeometry, endPointGeometry, false);

            // Interior points become jogs, numbered from 1 in order. For example, four points give
            // jogs at indices 1 and 2 between the start and the tip.
            for (int i = 1; i < leaderPoints.Count - 1; i++)
            {
                IJogLeaderPoint leaderPoint;
                LeaderHelper.AddJog(leader, i, leaderPoints[i], out leaderPoint);
            }

            // Arrow values are copied even when zero, unlike the leaders built by the other
            // methods here.
            leader.EndArrowOverrideLength = pmiLeader.Arrow.ArrowLength;
            leader.EndArrowOverrideWidth = pmiLeader.Arrow.ArrowWidth;
            leader.EndStyle = new LeaderTerminatorStyle(pmiLeader.Arrow.ArrowShape, pmiLeader.Arrow.ArrowFillStyle);
            if (leader.EndStyle.Shape == LeaderTerminatorShape.Dot)
            {
                leader.EndTerminatorOverrideSize = pmiLeader.Arrow.ArrowLength;
            }
            leader.AllAround = pmiLeader.AllAround;

            return leader; 
        }

        /// <summary>
        /// Places an instance of a block built earlier, using the PMI frame and scale, then adds
        /// each PMI leader from the instance's nearest connect point. The BlockID must be a key of
        /// blocks, because the Dictionary built by CreateBlocks throws on a missing key. A null
        /// entry makes the method return without doing anything.
        /// </summary>
        private void InsertBlockInstance(OblaLio.Pmi.PmiAnnotationBlockInstance pmiBlockInstance, IDictionary<int, IBlock> blocks)
        {
            IBlock block = blocks[pmiBlockInstance.BlockID];
            if (block == null)
                return;

            Matrix planeMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            Point3D origin = new Point3D(pmiBlockInstance.Origin[0], pmiBlockInstance.Origin[1], pmiBlockInstance.Origin[2]);
            Direction dirx = new Direction(pmiBlockInstance.DirX[0], pmiBlockInstance.DirX[1], pmiBlockInstance.DirX[2]);
            Direction diry = new Direction(pmiBlockInstance.DirY[0], pmiBlockInstance.DirY[1], pmiBlockInstance.DirY[2]);
            // Origin and axes are mapped with the inverse of the plane transform, the opposite
            // direction from the leader tips, which use the plane matrix itself.
            IFrame pFrame = new Frame(planeMatrix.Inverse * origin, planeMatrix.Inverse * dirx, planeMatrix.Inverse * diry);
            double scale = pmiBlockInstance.Scale;
            IBlockInstance blockInstance = 
                BlockInstance.Create(datum, block, AnnotationOnPlaneFrame.CreateChildFrame(datum, pFrame), scale, false, null, Color.Black, AttachmentMethod.Free, pmiBlockInstance.Hidden ? importedHiddenAnnotations : layer);

            foreach (OblaLio.Pmi.PmiLeader pmiLeader in pmiBlockInstance.Leaders)
            {
                // Leaders without points are skipped.
                if (pmiLeader.Count < 1)
                    continue;

                Point3D leaderEnd = new Point3D(pmiLeader[pmiLeader.Count - 1][0], pmiLeader[pmiLeader.Count - 1][1], pmiLeader[pmiLeader.Count - 1][2]);
                leaderEnd = planeMatrix * leaderEnd;
                IDerivedPointGeometry endPointGeometry = GetDerivedPointGeometry(pmiBlockInstance, leaderEnd);
                // The connect tag whose outer point lies nearest the tip starts the leader.
                // Squared distances order the same way as distances, so no square root is needed.
                // The nullable minimum lets the first tag win until a nearer one is found.
                IAnnotationConnectPointTag closestTag = null;
                double? minDistance = null;
                foreach (IAnnotationConnectPointTag tag in blockInstance.ConnectPointTags)
                {
                    Point3D outerPoint;
                    blockInstance.TryEvaluateOuterPoint(tag, out outerPoint);
                    double dist = (outerPoint - leaderEnd).MagnitudeSquared;
                    if (!minDistance.HasValue || dist < minDistance.Value)
                    {
                        closestTag = tag;
                        minDistance = dist;
                    }
                }
                ILeader leader = LeaderHelper.AddLeader(blockInstance, closestTag, endPointGeometry, true);
                if (pmiLeader.Arrow.ArrowLength != 0)
                    leader.EndArrowOverrideLength = pmiLeader.Arrow.ArrowLength;
                if (pmiLeader.Arrow.ArrowWidth != 0)
                    leader.EndArrowOverrideWidth = pmiLeader.Arrow.ArrowWidth;
                leader.EndStyle = new LeaderTerminatorStyle(pmiLeader.Arrow.ArrowShape, pmiLeader.Arrow.ArrowFillStyle);
                if (leader.EndStyle.Shape == LeaderTerminatorShape.Dot)
                {
                    if (pmiLeader.Arrow.ArrowLength != 0)
                        leader.EndTerminatorOverrideSize = pmiLeader.Arrow.ArrowLength;
                }
                leader.AllAround = pmiLeader.AllAround;
            }
        }

        /// <summary>
        /// Builds a block for every block instance that carries a note list and keys it by BlockID;
        /// a repeated BlockID makes Dictionary.Add throw. The shared plane is switched to XY, and a
        /// temporary construction datum is created for CreateBlock to place its notes on. That
        /// datum is then deleted and the field cleared, so callers must set datum again before
        /// inserting annotations.
        /// </summary>
        private IDictionary<int, IBlock> CreateBlocks(PmiImporter pmiImporter)
        {
            IDictionary<int, IBlock> blocks = new Dictionary<int, IBlock>();
            plane = OblaLio.Geometry.Plane.PlaneXY;
            datum = Datum.CreateComplete(part, plane, DatumType.Construction, importedAnnotationPlanes, OblaLio.Annotations.AnnotationHelper.AnnotationPlaneDefaultName);
            foreach (KeyValuePair<int, OblaLio.Pmi.PmiAnnotation> annotation in pmiImporter.Annotations)
            {
                OblaLio.Pmi.PmiAnnotationBlockInstance pmiBlockInstance = annotation.Value as OblaLio.Pmi.PmiAnnotationBlockInstance;
                if (pmiBlockInstance != null)
                {
                    if (HasBlock(pmiBlockInstance))
                    {
                        IBlock block = CreateBlock(pmiBlockInstance);
                        if (block != null)
                        {
                            blocks.Add(pmiBlockInstance.BlockID, block);
                        }
                    }
                }
            }
            OblaLio.Commands.DeleteHelper.DeleteObjects(OblaLio.Collections.CollectionHelper.Create(datum));
            datum = null;
            return blocks;
        }

        /// <summary>
        /// A block is built only when the instance has a note list, which CreateBlock iterates and
        /// needs to be non-null.
        /// </summary>
        private bool HasBlock(OblaLio.Pmi.PmiAnnotationBlockInstance pmiBlockInstance)
        {
            if (pmiBlockInstance.BlockNoteList != null)
                return true;
            return false;
        }

        /// <summary>
        /// Creates a world-space block and fills it with line segments and notes from the PMI
        /// instance, expressed in block-local coordinates.
        /// </summary>
        private IBlock CreateBlock(OblaLio.Pmi.PmiAnnotationBlockInstance pmiBlockInstance)
        {
            IPresentation presentation = Presentation.GetPresentation(part);

            CosmeticSpaceType cosmeticSpaceType = CosmeticSpaceType.World;
            AttachmentMethod attachmentMethod = AttachmentMethod.Free;
            IBlock newBlock = Block.Create(presentation, cosmeticSpaceType, null, true, attachmentMethod);

            if (newBlock == null)
                return null;

            double scale = pmiBlockInstance.Scale;
            Point3D origin = new Point3D(pmiBlockInstance.Origin[0], pmiBlockInstance.Origin[1], pmiBlockInstance.Origin[2]);
            Direction dirx = new Direction(pmiBlockInstance.DirX[0], pmiBlockInstance.DirX[1], pmiBlockInstance.DirX[2]);
            Direction diry = new Direction(pmiBlockInstance.DirY[0], pmiBlockInstance.DirY[1], pmiBlockInstance.DirY[2]);
            // The transform to the instance frame is inverted below to bring points from model
            // space into the block's own axes.
            Matrix rotation = Matrix.CreateTransformToFrame(new Frame(origin,
                                                                dirx,
                                                                diry));

            foreach (OblaLio.Pmi.PmiPolylineList pmiPolyLineList in pmiBlockInstance.PolylineLists)
            {
                // Only polyline lists of type 5 are turned into geometry; all other lists are
                // ignored.
                if (pmiPolyLineList.Type != 5)
                    continue;
                foreach (OblaLio.Pmi.PmiPolyline pmiPolyLine in pmiPolyLineList)
                {
                    // Each pair of consecutive points forms one segment, so a polyline of n points
                    // gives up to n-1 segments. Zero-length segments are skipped.
                    for (int i = 0; i < pmiPolyLine.Count - 1; i++)
                    {
                        Point3D pStart = new Point3D(pmiPolyLine[i][0], pmiPolyLine[i][1], pmiPolyLine[i][2]);
                        Point3D pEnd = new Point3D(pmiPolyLine[i + 1][0], pmiPolyLine[i + 1][1], pmiPolyLine[i + 1][2]);
                        if (pStart != pEnd)
                        {
                            LineSegment seg = new LineSegment(pStart, pEnd);
                            // Points are first brought into the instance frame and then divided by
                            // the scale. For example, at scale 2 a 10-unit world segment becomes a
                            // 5-unit block segment.
                            TryAddSketchCurveToBlock(seg, newBlock, presentation, Matrix.CreateScale(1 / scale) * rotation.Inverse);
                        }
                    }
                }
            }

            IList<INote> notesToExport = new List<INote>();
            foreach (OblaLio.Pmi.BlockNote blockNote in pmiBlockInstance.BlockNoteList)
            {
                Point3D noteOrigin = new Point3D(blockNote.Origin[0], blockNote.Origin[1], blockNote.Origin[2]);
                INote note;
                // Notes are created on the temporary datum at the untransformed note origin. Their
                // text is replaced by the PMI text and laid out before each note is added to the
                // block with the identity transform.
                OblaLio.Commands.CreateNoteCommand.Execute(datum, noteOrigin, pmiBlockInstance.Hidden ? importedHiddenAnnotations : layer, out note);

                if (note != null)
                {
                    note.NoteText.DeleteAll();
                    InsertText(note.NoteText, (int)note.NoteText.TextLength, blockNote.Text, false);
                    note.NoteText.UpdateLayout();
                    TryAddNoteToBlock(note, newBlock, Matrix.Identity, 1);
                    notesToExport.Add(note);
                }
            }

            // The notes created here are deleted after being added to the block, so none stay on
            // the temporary datum.
            OblaLio.Commands.DeleteHelper.DeleteObjects(notesToExport);
            return newBlock;
        }
    }
}
