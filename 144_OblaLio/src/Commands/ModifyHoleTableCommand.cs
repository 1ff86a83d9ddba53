using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Changes a hole table as one undoable command: either a task (a change of its columns or
    /// text), or one step of dragging handles of the table by a translation in model coordinates.
    /// A dragged origin handle moves the table's origin to the origin of measurement nearest to
    /// where it is dragged; an axis arrow or axis label handle lengthens its axis, an extension
    /// handle its extension line, by the part of the translation along them; a hole label handle
    /// moves its label.
    /// </summary>
    public class ModifyHoleTableCommand : ModifyCommand
    {
        private readonly Vector translation;
        private readonly double? selectionEps;
        private readonly ICollection<IHoleTableHandle> holeTableHandles;
        private readonly ICollection<OriginOfMeasurement> originsOfMeasurement;

        public ModifyHoleTableCommand(ChangeHoleTableColumnTypeCommandTask task)
            : base(task == null ? null : new ModifyCommandTask(task), "Modify Hole Table")
        {
            holeTableHandles = new List<IHoleTableHandle>();
        }

        public ModifyHoleTableCommand(Vector translation, double? selectionEps, ICollection<IHoleTableHandle> holeTableHandles,
            ICollection<OriginOfMeasurement> originsOfMeasurement)
            : base(null, "Modify Hole Table")
        {
            Argument.IsNotNull("holeTableHandles", holeTableHandles);
            this.translation = translation;
            this.selectionEps = selectionEps;
            this.holeTableHandles = holeTableHandles;
            this.originsOfMeasurement = originsOfMeasurement;
        }

        /// <summary>
        /// Runs the task as a hole table command; false when the session did not execute it.
        /// </summary>
        public static bool Execute(ChangeHoleTableColumnTypeCommandTask task)
        {
            return Session.Current.ExecuteCommand(new ModifyHoleTableCommand(task));
        }

        /// <summary>The translation the handles move by.</summary>
        public Vector Translation
        {
            get { return translation; }
        }

        /// <summary>The pick tolerance in model length the drag was made with, when known.</summary>
        public double? SelectionEps
        {
            get { return selectionEps; }
        }

        /// <summary>The handles dragged.</summary>
        public ICollection<IHoleTableHandle> HoleTableHandles
        {
            get { return holeTableHandles; }
        }

        public override void Apply()
        {
            base.Apply();
            foreach (IHoleTableHandle handle in holeTableHandles)
            {
                if (handle == null || handle.IsDeleted)
                    continue;
                IHoleTable holeTable = handle.Parent;
                if (holeTable == null || holeTable.IsDeleted)
                    continue;

                double dx = Vector.Dot(translation, holeTable.AxisX.UnitVector);
                double dy = Vector.Dot(translation, holeTable.AxisY.UnitVector);
                IRectangularCoordinateOrigin coordinateOrigin = holeTable.RectangularCoordinateOrigin;

                if (handle is IHoleTableOriginHandle)
                {
                    MoveOrigin(holeTable);
                }
                else if (handle is IHoleTableAxisArrowHandle arrow)
                {
                    if (arrow.IsX)
                        coordinateOrigin.AxisX += dx;
                    else
                        coordinateOrigin.AxisY += dy;
                }
                else if (handle is IHoleTableAxisLabelHandle axisLabel)
                {
                    if (axisLabel.IsX)
                        coordinateOrigin.AxisX += dx;
                    else
                        coordinateOrigin.AxisY += dy;
                }
                else if (handle is IHoleTableExtensionHandle extension)
                {
                    // The X extension line runs along the Y axis and the Y one along the X axis.
                    if (extension.IsX)
                        coordinateOrigin.ExtX += dy;
                    else
                        coordinateOrigin.ExtY += dx;
                }
                else if (handle is IHoleTableHoleLabelHandle holeLabel && holeLabel.Label != null)
                {
                    IHoleTableLabel label = holeLabel.Label;
                    Vector offset = label.Direction * label.Distance + translation;
                    if (offset.Magnitude > Accuracy.LinearResolution)
                    {
                        label.Direction = offset.Direction;
                        label.Distance = offset.Magnitude;
                    }
                }
            }
        }

        /// <summary>
        /// The table takes the faces, pattern or datum features of the origin of measurement
        /// nearest to the table's origin moved by the translation.
        /// </summary>
        private void MoveOrigin(IHoleTable holeTable)
        {
            if (originsOfMeasurement == null || originsOfMeasurement.Count == 0)
                return;
            Point3D target = holeTable.TransformToModel * Point3D.Origin + translation;
            OriginOfMeasurement? nearest = null;
            double nearestDistance = double.MaxValue;
            foreach (OriginOfMeasurement origin in originsOfMeasurement)
            {
                double distance = (origin.Origin - target).Magnitude;
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearest = origin;
                }
            }
            if (nearest == null)
                return;

            holeTable.FaceX = nearest.Value.FaceX;
            holeTable.FaceY = nearest.Value.FaceY;
            holeTable.CircularPattern = nearest.Value.CircularPattern;
            holeTable.DatumFeatures = nearest.Value.DatumFeatures;
            holeTable.RectangularCoordinateOrigin.SetToRebuild();
        }
    }
}
