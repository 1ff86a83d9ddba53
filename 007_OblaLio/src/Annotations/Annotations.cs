/*
 * Models two serializable annotation parts that belong to a hole table: an origin marker drawn as
 * two extension lines, two axis lines and two labels, and a text label tied to a set of hole
 * features. Both keep a non-serialized provider and reach the hole table through its Evaluation,
 * so SetParent must reattach them after deserialization before any member that uses the parent is
 * read. The origin computes its line segments and label positions lazily: each setter first calls
 * the backup delegate and raises the rebuild flag, and each getter runs Rebuild first. The feature
 * label records its backups through the table's origin.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.Annotations
{
    [Serializable]
    public class RectangularCoordinateOrigin : IRectangularCoordinateOrigin
    {
        /// <summary>
        /// Not serialized, so it is null after deserialization until SetParent is called; Rebuild
        /// and SetDefaultDirections dereference it.
        /// </summary>
        [NonSerialized] private IEvaluationProvider<IHoleTable> parent;
        /// <summary>
        /// Called before each change so the caller can record the prior state.
        /// </summary>
        [NonSerialized] private ParentBackup backup;
        private Text labelX;
        private Text labelY;
        /// <summary>
        /// Derived from the lengths below and the table's axes, so they are not saved and are
        /// recomputed by Rebuild.
        /// </summary>
        [NonSerialized] private LineSegment extXLine;
        [NonSerialized] private LineSegment extYLine;
        [NonSerialized] private LineSegment axisXLine;
        [NonSerialized] private LineSegment axisYLine;
        /// <summary>
        /// Starts true so the first getter builds the geometry; after that it is raised only by a
        /// setter, SetToRebuild or SetParent.
        /// </summary>
        [NonSerialized] private bool rebuild = true;
        /// <summary>
        /// Model-scale offsets: the sign of ExtX picks the side of the origin, along the table's Y
        /// axis, where the X axis line sits, and ExtY does the same along the X axis; AxisX and
        /// AxisY are the signed axis line lengths.
        /// </summary>
        private double extX = -0.01;
        private double extY = -0.01;
        private double axisX = 0.01;
        private double axisY = 0.01;

        /// <summary>
        /// Leaves parent, backup and both labels unset.
        /// </summary>
        public RectangularCoordinateOrigin()
        {

        }

        /// <summary>
        /// Both labels are created against the same parent and filled with the localized column
        /// names.
        /// </summary>
        public RectangularCoordinateOrigin(IEvaluationProvider<IHoleTable> parent, ParentBackup backup)
        {
            this.parent = parent;
            this.backup = backup;
            labelX = Text.MakeText(parent, true, true);
            labelY = Text.MakeText(parent, true, true);
            labelX.InsertText(1, Resources.XColumnName);
            labelY.InsertText(1, Resources.YColumnName);
        }

        /// <summary>
        /// Copies the four lengths and builds new label texts against the new parent; the segments
        /// are not copied, and rebuild keeps its initial true value, so they are computed again on
        /// first access.
        /// </summary>
        public RectangularCoordinateOrigin(RectangularCoordinateOrigin other, IEvaluationProvider<IHoleTable> parent, ParentBackup backup)
        {
            this.parent = parent;
            this.backup = backup;
            extX = other.extX;
            extY = other.extY;
            axisX = other.axisX;
            axisY = other.axisY;
            labelX = new Text(other.labelX, parent);
            labelY = new Text(other.labelY, parent);
        }

        /// <summary>
        /// Fills only missing references, so an origin that is already attached keeps its owner.
        /// </summary>
        internal void SetParent(IEvaluationProvider<IHoleTable> parent, ParentBackup backup)
        {
            if (this.parent == null)
                this.parent = parent;
            if (this.backup == null)
                this.backup = backup;
            // Marked for rebuild on reattach, since the drawn lines are not serialized.
            rebuild = true;
        }

        /// <summary>
        /// Lets HoleTableLabel record its changes through the same backup callback as the origin.
        /// </summary>
        internal void BackupHoleTableDef()
        {
            backup();
        }

        /// <summary>
        /// The backup runs before the field changes, so it captures the old value.
        /// </summary>
        private void BackupAndMarkForRebuild()
        {
            backup();
            rebuild = true;
        }

        public double ExtX
        {
            get
            {
                Rebuild();
                return extX;
            }
            set
            {
                BackupAndMarkForRebuild();
                extX = value;
            }
        }

        public double ExtY
        {
            get
            {
                Rebuild();
                return extY;
            }
            set
            {
                BackupAndMarkForRebuild();
                extY = value;
            }
        }

        public double AxisX
        {
            get
            {
                Rebuild();
                return axisX;
            }
            set
            {
                // A zero-length axis is ignored without a backup, so the setter can never make an
                // axis length zero or lose its sign.
                if (Accuracy.LengthIsZero(value))
                    return;
                BackupAndMarkForRebuild();
                axisX = value;
            }
        }
        public double AxisY
        {
            get
            {
                Rebuild();
                return axisY;
            }
            set
            {
                if (Accuracy.LengthIsZero(value))
                    return;
                BackupAndMarkForRebuild();
                axisY = value;
            }
        }

        public IText LabelX
        {
            get
            {
                Rebuild();
                return labelX;
            }
        }
        public IText LabelY
        {
            get
            {
                Rebuild();
                return labelY;
            }
        }

        /// <summary>
        /// Setters are used only by Rebuild; if the table is degenerate and nothing was built yet,
        /// these getters return null.
        /// </summary>
        public LineSegment ExtXLine { get { Rebuild(); return extXLine; } private set { extXLine = value; } }
        public LineSegment ExtYLine { get { Rebuild(); return extYLine; } private set { extYLine = value; } }
        public LineSegment AxisXLine { get { Rebuild(); return axisXLine; } private set { axisXLine = value; } }
        public LineSegment AxisYLine { get { Rebuild(); return axisYLine; } private set { axisYLine = value; } }

        public void SetToRebuild()
        {
            rebuild = true;
        }

        /// <summary>
        /// Chooses the table's X and Y directions from the negated normals of FaceX and FaceY if
        /// they exist, otherwise from the world axes for a circular pattern, otherwise from planes
        /// 1 and 2 of the datum reference frame, and gives up if none applies. It then sets the
        /// sign of each offset and length by comparing those directions with the annotation plane.
        /// Each assignment goes through a setter, so one call records four backups.
        /// </summary>
        public void SetDefaultDirections()
        {
            var parent = this.parent.Evaluation;
            if (parent.IsDegenerate)
                return;
            var planarParent = AnnotationOnPlaneFrame.GetPlanarParent(parent.Parent);
            var plane = planarParent.Plane;
            Direction dirX, dirY;
            var geometry = parent.FirstFace.GetGeometry<IPlane>();
            List<IPlane> localCoordinates = null;
            // localCoordinates is filled only when DatumFeatures is set, which is also the only
            // case where the branches below index it.
            if (parent.DatumFeatures != null && !geometry.TryGetDatumReferenceFrame(parent.DatumFeatures, out localCoordinates))
                return;
            if (parent.FaceX != null)
                dirX = -parent.FaceX.ModelerFace.Normal();
            else if (parent.CircularPattern != null)
                dirX = Direction.DirX;
            else if (parent.DatumFeatures != null)
                dirX = localCoordinates[1].Direction;
            else
                return;
            if (parent.FaceY != null)
                dirY = -parent.FaceY.ModelerFace.Normal();
            else if (parent.CircularPattern != null)
                dirY = Direction.DirY;
            else if (parent.DatumFeatures != null)
                dirY = localCoordinates[2].Direction;
            else
                return;
            // Example: dirX points against plane.DirX and dirY along plane.DirY, so this branch
            // and then the else branch give ExtX and AxisX negative and ExtY and AxisY positive.
            if (dirX.UnitVector.GetProjection(plane.DirX) < -Accuracy.DoubleAccuracy)
            {
                if (dirY.UnitVector.GetProjection(plane.DirY) < -Accuracy.DoubleAccuracy)
                {
                    ExtX = Math.Abs(ExtX);
                    AxisX = -Math.Abs(AxisX);
                    ExtY = Math.Abs(ExtY);
                    AxisY = -Math.Abs(AxisY);
                }
                else
                {
                    ExtX = -Math.Abs(ExtX);
                    AxisX = -Math.Abs(AxisX);
                    ExtY = Math.Abs(ExtY);
                    AxisY = Math.Abs(AxisY);
                }
            }
            else
            {
                if (dirY.UnitVector.GetProjection(plane.DirY) < -Accuracy.DoubleAccuracy)
                {
                    ExtX = Math.Abs(ExtX);
                    AxisX = Math.Abs(AxisX);
                    ExtY = -Math.Abs(ExtY);
                    AxisY = -Math.Abs(AxisY);
                }
                else
                {
                    ExtX = -Math.Abs(ExtX);
                    AxisX = Math.Abs(AxisX);
                    ExtY = -Math.Abs(ExtY);
                    AxisY = Math.Abs(AxisY);
                }
            }
        }

        private void Rebuild()
        {
            // A degenerate table returns before the flag is cleared, so the build is retried on
            // the next access.
            if (!rebuild)
                return;
            var parent = this.parent.Evaluation;
            if (parent.IsDegenerate)
                return;
            // Cleared before ExtX and the other getters are read below, so their own Rebuild calls
            // return at once instead of recursing.
            rebuild = false;
            var detailSettings = DetailSettingsHelper.GetSettings(parent);
            var transformFromModelScale = ((IAnnotation)parent).TransformFromModelScale;
            var extGap = detailSettings.ExtensionLineGap * transformFromModelScale;
            if (parent.CircularPattern != null)
                extGap *= 3;
            var extExtend = detailSettings.ExtensionLineExtend * transformFromModelScale;
            // Converts the stored model-scale values to annotation scale.
            var extX = ExtX * transformFromModelScale;
            var extY = ExtY * transformFromModelScale;
            var axisX = AxisX * transformFromModelScale;
            var axisY = AxisY * transformFromModelScale;
            // The table's axes in annotation space; the X extension line runs along dirY and the Y
            // one along dirX.
            var dirX = ((IAnnotation)parent).TransformFromModel * parent.AxisX;
            var dirY = ((IAnnotation)parent).TransformFromModel * parent.AxisY;
            double dist;
            // dist is the opposite of the offset's sign. Example: extX = 0.01 gives dist = -1, so
            // the line runs from extGap*dirY to (0.01 + extExtend)*dirY. It starts a gap away from
            // the origin on the offset's side and runs past the axis line by extExtend.
            dist = extX > 0 ? -1 : 1;
            ExtXLine = new LineSegment(Point3D.Origin - dist * extGap * dirY, Point3D.Origin + (extX - dist * extExtend) * dirY);

            // The X axis line starts at the end of the offset along dirY and runs axisX along
            // dirX.
            AxisXLine = new LineSegment(Point3D.Origin + extX * dirY, Point3D.Origin + extX * dirY + axisX * dirX);
            dist = extY > 0 ? -1 : 1;
            ExtYLine = new LineSegment(Point3D.Origin - dist * extGap * dirX, Point3D.Origin + (extY - dist * extExtend) * dirX);
            AxisYLine = new LineSegment(Point3D.Origin + extY * dirX, Point3D.Origin + extY * dirX + axisY * dirY);

            var labelX = LabelX;
            // The label starts one gap past the end of the axis line; for a negative axis it also
            // moves back by its width, so it ends one gap before the line's end.
            var distX = axisX < 0 ? (-extGap - labelX.Width) : extGap;
            // The origin is reset first so the left-middle point is measured with the text at the
            // origin.
            labelX.Origin = Point3D.Origin;
            labelX.TryEvaluateOuterPoint(LeftMiddleOfNominalText.StandardTag, out Point3D xExtendedBox);
            var labelOriginX = Point3D.Origin + extX * dirY + axisX * dirX + distX * dirX;
            // Only the Y component is changed: the label drops by its height less half the
            // left-middle point's Y.
            labelOriginX.Y -= labelX.Height - xExtendedBox.Y / 2;
            
            labelX.Origin = labelOriginX;

            var labelY = LabelY;
            // Placed below the axis when AxisY is negative, the Y label is moved by its own
            // height and baseline offset.
            var distY = axisY < 0 ? (-extGap - labelY.Height - labelY.NominalBaseLineOffset) : extGap;
            labelY.Origin = Point3D.Origin;
            labelY.TryEvaluateOuterPoint(CenterConnectPointTag.StandardTag, out Point3D yExtendedBox);
            var labelOriginY = Point3D.Origin + extY * dirX + axisY * dirY + distY * dirY;
            // Centers the Y label on the axis end by moving it left half its width.
            labelOriginY.X -= labelY.Width / 2;
            
            labelY.Origin = labelOriginY;
        }
        /// <summary>
        /// The backup callback type; it takes no arguments and returns nothing.
        /// </summary>
        public delegate void ParentBackup();
    }

    [Serializable]
    public class HoleTableLabel : IHoleTableLabel
    {
        [NonSerialized] private IEvaluationProvider<IHoleTable> parent;
        private ulong id;
        private Text label;
        /// <summary>
        /// Identifies the features this label annotates; they are resolved against the table's
        /// context when read.
        /// </summary>
        private List<IMoniker<IEvaluation>> featureMonikers;
        private bool labelWasCustomized;
        private Direction direction;
        private double distance;

        public HoleTableLabel()
        { }

        public HoleTableLabel(IEvaluationProvider<IHoleTable> parent, string label, IEnumerable<IMoniker<IEvaluation>> featureMonikers, Point3D origin)
        {
            this.parent = parent;
            // Takes the next id from the owning HoleTableDef, so the provider must be that type.
            id = ((HoleTableDef)parent).NextId;
            this.label = Text.MakeText(parent, true, true);
            this.label.InsertText(1, label);
            this.featureMonikers = new List<IMoniker<IEvaluation>>(featureMonikers);
            this.label.Origin = origin;
            // Parent reads the provider assigned above; the default direction is the diagonal of
            // the plane's axes, and distance stays 0.
            var plane = AnnotationOnPlaneFrame.GetPlanarParent(Parent).Plane;
            direction = new Direction(plane.DirX + plane.DirY);
        }

        public HoleTableLabel(IHoleTableLabel other, IEvaluationProvider<IHoleTable> parent)
        {
            this.parent = parent;
            // Keeps the source's Id, so a copy has the same identity as the original.
            id = other.Id;
            label = new Text((Text)other.Label, parent);
            featureMonikers = new List<IMoniker<IEvaluation>>(other.FeatureMonikers);
            label.Origin = other.Label.Origin;
            direction = other.Direction;
            distance = other.Distance;
            labelWasCustomized = other.LabelWasCustomized;
        }

        internal void SetParent(IEvaluationProvider<IHoleTable> parent)
        {
            if (this.parent == null)
                this.parent = parent;
        }
        /// <summary>
        /// Requires the table's origin to have its backup delegate set.
        /// </summary>
        private void Backup()
        {
            ((RectangularCoordinateOrigin)parent.Evaluation.RectangularCoordinateOrigin).BackupHoleTableDef();
        }
        public IHoleTable Parent
        {
            get
            {
                return parent.Evaluation;
            }
        }

        public ulong Id
        {
            get
            {
                return id;
            }
        }

        public IText Label
        {
            get
            {
                return label;
            }
        }

        public IList<IMoniker<IEvaluation>> FeatureMonikers
        {
            get
            {
                return featureMonikers;
            }
        }

        /// <summary>
        /// Resolves every moniker again on each enumeration and skips those that do not resolve or
        /// whose feature is deleted.
        /// </summary>
        public IEnumerable<IEvaluation> FeatureEvaluations
        {
            get
            {
                foreach (var moniker in featureMonikers)
                {
                    var evaluation = moniker.Resolve(parent.Evaluation.Context);
                    if(evaluation != null && !evaluation.IsDeleted)
                        yield return evaluation;
                }
            }
        }

        /// <summary>
        /// Compares by count and containment only. Example: monikers [a, a] against a feature with
        /// [a, b] have equal counts, and a is contained, so the result is true.
        /// </summary>
        public bool CreatedFrom(IHoleTableFeature holeTableFeature)
        {
            if (featureMonikers.Count != holeTableFeature.FeatureMonikers.Count)
                return false;
            foreach (var featureMoniker in featureMonikers)
            {
                if (!holeTableFeature.FeatureMonikers.Contains(featureMoniker))
                    return false;
            }
            return true;
        }

        public bool LabelWasCustomized
        {
            get
            {
                return labelWasCustomized;
            }
            set
            {
                // Each setter below backs up before it assigns, like the origin's setters.
                Backup();
                labelWasCustomized = value;
            }
        }

        public Direction Direction
        {
            get
            {
                return direction;
            }
            set
            {
                Backup();
                direction = value;
            }
        }

        public double Distance
        {
            get
            {
                return distance;
            }
            set
            {
                Backup();
                distance = value;
            }
        }
    }
}
