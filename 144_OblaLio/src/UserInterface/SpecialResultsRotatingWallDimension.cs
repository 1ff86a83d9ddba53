/*
 * Presents a rotating wall special result as a multi-field dimension of rotational velocity.
 * Create adds one label for the speed. In vector view it adds three labels for rotation about X, Y
 * and Z instead, plus three origin labels when the scheme has a custom origin, and then
 * initializes. Values and ValueInfos follow the same three cases, giving 1, 3 or 6 entries in step
 * with the labels.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsRotatingWallDimension : SrMultiFieldDimenion
    {
        public static SpecialResultsRotatingWallDimension Create(SpecialResultsRotatingWallDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
        {
            SpecialResultsRotatingWallDimension dimension = new SpecialResultsRotatingWallDimension(scheme, parent, dimensionGeometry, expand);
            // Uses the general special results dimension type rather than a specific physical
            // type.
            dimension.DimensionType = UIDimension.UIDimensionTypes.SpecialResults;
            if (!dimension.ShowVector)
                dimension.Labels.Add(Resources.SrDimLabelRotationalVelocity);
            else
            {
                dimension.Labels.Add(Resources.SrDimLabelAboutX);
                dimension.Labels.Add(Resources.SrDimLabelAboutY);
                dimension.Labels.Add(Resources.SrDimLabelAboutZ);
                // Origin fields are added only in vector view; the plain view never shows an
                // origin.
                if (scheme.HasCustomOrigin)
                {
                    dimension.Labels.Add(Resources.SrDimLabelOriginX);
                    dimension.Labels.Add(Resources.SrDimLabelOriginY);
                    dimension.Labels.Add(Resources.SrDimLabelOriginZ);
                }
            }
            dimension.Initialize();
            dimension.InitializeExpandButton(dimension.DimensionText);
            return dimension;
        }

        private SpecialResultsRotatingWallDimension(SpecialResultsRotatingWallDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
            : base(scheme, parent, dimensionGeometry, expand) { }

        public SpecialResultsRotatingWallDimensioningScheme Scheme => (SpecialResultsRotatingWallDimensioningScheme)scheme;

        public override IList<object> Values
        {
            get
            {
                if (ShowVector)
                {
                    // With a custom origin there are three rotation components, each 0 when the
                    // direction is zero, then origin X, Y and Z; no rotation gives 0, 0, 0 and the
                    // origin.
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
                            Scheme.Origin.X,
                            Scheme.Origin.Y,
                            Scheme.Origin.Z);
                    // Without a custom origin only the three components are returned.
                    return ListHelper.Create<object>(
                        Scheme.Vector.Direction.IsZero
                            ? 0
                            : Scheme.Vector.X,
                        Scheme.Vector.Direction.IsZero
                            ? 0
                            : Scheme.Vector.Y,
                        Scheme.Vector.Direction.IsZero
                            ? 0
                            : Scheme.Vector.Z
                    );
                }
                // The plain view returns the magnitude alone, matching its single label.
                return ListHelper.Create<object>(Scheme.Magnitude);
            }
        }

        public override IList<ValueInfo> ValueInfos
        {
            get
            {
                if (ShowVector)
                {
                    // Angular velocity formats the components and length formats the origin,
                    // mirroring the branches of Values.
                    if (Scheme.HasCustomOrigin)
                        return ListHelper.Create<ValueInfo>(
                            AngularVelocityValueInfo.Instance,
                            AngularVelocityValueInfo.Instance,
                            AngularVelocityValueInfo.Instance,
                            LengthValueInfo.Instance,
                            LengthValueInfo.Instance,
                            LengthValueInfo.Instance);
                    return ListHelper.Create<ValueInfo>(
                        AngularVelocityValueInfo.Instance,
                        AngularVelocityValueInfo.Instance,
                        AngularVelocityValueInfo.Instance);
                }
                return ListHelper.Create<ValueInfo>(AngularVelocityValueInfo.Instance);
            }
        }
    }
}
