using System.Collections.Generic;

using OblaLio.Commands;
using OblaLio.Modeler;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio;
using OblaLio.Tools;

using IModelerBody = OblaLio.Modeler.IBody;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Pull handle used for drafting faces.
    /// </summary>
    internal class PullDrapeHandle : PullHandle
    {
        /// <summary>
        /// Static, so the draft angle, 10 degrees by default, is shared by all drape handles.
        /// </summary>
        private static double draftAngle = Angle.ToRadians(10);
        double distance;

        /// <summary>
        /// The handle pulls along the face's track like any pull handle and shows the distance and
        /// draft angle fields. The target body is the puller's: it reads it again when it builds
        /// the draft command.
        /// </summary>
        public PullDrapeHandle(IInteractionWindow window, Point3D location, INominalFace nomFace, INominalBody body, IFrame frame, Direction? direction, double? forcedDistanceSnap)
            : base(window, location, nomFace, direction, frame, forcedDistanceSnap)
        {
            Add(new DrapeDimension(this));
        }

        public double Distance
        {
            // When there is no drag, this falls back to the distance last typed into the
            // dimension.
            get { return Accuracy.LengthIsZero(DragValue) ? distance : DragValue; }
        }

        public double DraftAngle
        {
            get { return draftAngle; }
        }

        protected override bool UnlockOnControlKey
        {
            get { return false; }
        }

        private class DistanceValueInfo : LengthValueInfo
        {
            public override string ShortName => Properties.Resources.Distance;
        }

        private class DraftAngleValueInfo : AngleValueInfo
        {
            public override string ShortName => Properties.Resources.DraftAngle;
        }

        /// <summary>
        /// Contains the distance and draft angle fields.
        /// </summary>
        private class DrapeDimension : MultiFieldUIDimension
        {
            public DrapeDimension(PullDrapeHandle parent)
                : base(parent, new ShortestDistanceUIDimensionGeometry(parent.Location))
            {
                SetValue += DimensionValueSet;
            }

            public override IList<ValueInfo> ValueInfos
            {
                get
                {
                    return ListHelper.Create<ValueInfo>(
                        new DistanceValueInfo(),
                        new DraftAngleValueInfo());
                }
            }

            public override IList<object> Values
            {
                get
                {
                    return ListHelper.Create<object>(
                        Parent.Distance,
                        Parent.DraftAngle);
                }
            }

            /// <summary>
            /// Where the draft dimension store the data.
            /// </summary>
            public PullDrapeHandle Parent
            {
                get { return (PullDrapeHandle)base.Parent; }
            }

            /// <summary>
            /// Called when the user does something with the dimension.
            /// </summary>
            private void DimensionValueSet(object sender, DimensionChangedEventArgs e)
            {
                // The distance is stored on this handle. A zero draft angle is ignored and the
                // previous angle is kept.
                if (e.FieldIndex == 0)
                    Parent.distance = e.NewValue;
                else if (e.FieldIndex == 1 && e.NewValue != 0)
                    draftAngle = e.NewValue;

                // On cancel or dismiss, the handle returns to the current Distance.
                if (e.Result == SnapEditFormResult.Cancel || e.Result == SnapEditFormResult.Dismissed)
                    Parent.GoToValueInDrag(Parent.Distance);

                ((IHostWindow)base.Window).UpdateScenes(UpdateSceneType.Grid, false, true);
            }
        }
    }
}
