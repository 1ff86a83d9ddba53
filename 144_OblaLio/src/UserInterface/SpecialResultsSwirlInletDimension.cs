/*
 * Presents a swirl inlet special result as a multi-field dimension that combines rotation and
 * inlet speed. Create adds either one rotational velocity label or three direction labels, and
 * always follows them with a speed label. It adds origin labels only in vector view with a custom
 * origin, then initializes. Values and ValueInfos mirror those labels in order, so the field count
 * is 2, 4 or 7.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsSwirlInletDimension : SrMultiFieldDimenion
    {
        public static SpecialResultsSwirlInletDimension Create(SpecialResultsSwirlInletDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
        {
            SpecialResultsSwirlInletDimension dimension = new SpecialResultsSwirlInletDimension(scheme, parent, dimensionGeometry, expand);
            dimension.DimensionType = UIDimension.UIDimensionTypes.SpecialResults;
            if (!dimension.ShowVector)
                dimension.Labels.Add(Resources.SrDimLabelRotationalVelocity);
            else
            {
                dimension.Labels.Add(Resources.SrDimLabelDirX);
                dimension.Labels.Add(Resources.SrDimLabelDirY);
                dimension.Labels.Add(Resources.SrDimLabelDirZ);
            }
            // Added in both views, so speed is always the field right after the rotation fields.
            dimension.Labels.Add(Resources.SrDimLabelSpeed);
            // Origin fields need both the vector view and a custom origin.
            if (dimension.ShowVector && scheme.HasCustomOrigin)
            {
                dimension.Labels.Add(Resources.SrDimLabelOriginX);
                dimension.Labels.Add(Resources.SrDimLabelOriginY);
                dimension.Labels.Add(Resources.SrDimLabelOriginZ);
            }
            dimension.Initialize();
            dimension.InitializeExpandButton(dimension.DimensionText);
            return dimension;
        }

        private SpecialResultsSwirlInletDimension(SpecialResultsSwirlInletDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
            : base(scheme, parent, dimensionGeometry, expand) { }

        public SpecialResultsSwirlInletDimensioningScheme Scheme => (SpecialResultsSwirlInletDimensioningScheme)scheme;

        public override IList<object> Values
        {
            get
            {
                if (ShowVector)
                {
                    // Seven values: the rotation components (each 0 when the direction is zero),
                    // the inlet velocity, then origin X, Y and Z.
                    if (Scheme.HasCustomOrigin)
                        return ListHelper.Create<object>(
                            Scheme.Vector.Direction.IsZero
                                ? 0
                                : Scheme.Vector.X,
                            Scheme.Vector.Direction.IsZero
                                ? 0
                                : Scheme.Vector.Y,
                            Scheme.Vector.Direction.IsZero
                                ? 0
                                : Scheme.Vector.Z,
                            Scheme.Velocity,
                            Scheme.Origin.X,
                            Scheme.Origin.Y,
                            Scheme.Origin.Z);
                    // Four values without a custom origin: the three components, then the
                    // velocity.
                    return ListHelper.Create<object>(
                        Scheme.Vector.Direction.IsZero
                            ? 0
                            : Scheme.Vector.X,
                        Scheme.Vector.Direction.IsZero
                            ? 0
                            : Scheme.Vector.Y,
                        Scheme.Vector.Direction.IsZero
                            ? 0
                            : Scheme.Vector.Z,
                        Scheme.Velocity
                    );
                }
                // The plain view gives the rotation magnitude, then the velocity, matching its two
                // labels.
                return ListHelper.Create<object>(Scheme.Magnitude, Scheme.Velocity);
            }
        }

        public override IList<ValueInfo> ValueInfos
        {
            get
            {
                if (ShowVector)
                {
                    // Rotation entries use angular velocity, speed uses velocity and the origin
                    // uses length, in the order of Values.
                    if (Scheme.HasCustomOrigin)
                        return ListHelper.Create<ValueInfo>(
                            AngularVelocityValueInfo.Instance,
                            AngularVelocityValueInfo.Instance,
                            AngularVelocityValueInfo.Instance,
                            VelocityValueInfo.Instance,
                            LengthValueInfo.Instance,
                            LengthValueInfo.Instance,
                            LengthValueInfo.Instance);
                    return ListHelper.Create<ValueInfo>(
                        AngularVelocityValueInfo.Instance,
                        AngularVelocityValueInfo.Instance,
                        AngularVelocityValueInfo.Instance,
                        VelocityValueInfo.Instance);
                }
                // Two infos for the plain view, in the order of its two labels.
                return ListHelper.Create<ValueInfo>(AngularVelocityValueInfo.Instance, VelocityValueInfo.Instance);
            }
        }
    }
}
