/*
 * Presents a remote force special result as a multi-field dimension whose labels, values and value
 * infos line up by index. Create picks one force magnitude field, or six fields in vector view:
 * three components followed by the origin coordinates. It then initializes the dimension and its
 * expand button. Values and ValueInfos rebuild their lists from the scheme on each read, in that
 * same order.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsRemoteForceDimension : SrMultiFieldDimenion
    {
        public static SpecialResultsRemoteForceDimension Create(SpecialResultsRemoteForceDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
        {
            SpecialResultsRemoteForceDimension dimension = new SpecialResultsRemoteForceDimension(scheme, parent, dimensionGeometry, expand);
            // Marked as a force dimension before the labels are added and Initialize runs.
            dimension.DimensionType = UIDimension.UIDimensionTypes.Force;
            if (!dimension.ShowVector)
                dimension.Labels.Add(Resources.SrDimLabelForce);
            else
            {
                // The component labels name directions, but Values fills them with the force
                // vector's X, Y and Z, formatted as forces.
                dimension.Labels.Add(Resources.SrDimLabelDirX);
                dimension.Labels.Add(Resources.SrDimLabelDirY);
                dimension.Labels.Add(Resources.SrDimLabelDirZ);
                dimension.Labels.Add(Resources.SrDimLabelOriginX);
                dimension.Labels.Add(Resources.SrDimLabelOriginY);
                dimension.Labels.Add(Resources.SrDimLabelOriginZ);
            }
            dimension.Initialize();
            dimension.InitializeExpandButton(dimension.DimensionText);
            return dimension;
        }

        private SpecialResultsRemoteForceDimension(SpecialResultsRemoteForceDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
            : base(scheme, parent, dimensionGeometry, expand) { }

        public SpecialResultsRemoteForceDimensioningScheme Scheme => (SpecialResultsRemoteForceDimensioningScheme)scheme;

        public override IList<object> Values
        {
            get
            {
                if (ShowVector)
                {
                    // A zero direction shows all three components as 0 instead of reading the
                    // vector's coordinates; a zero force gives 0, 0, 0 followed by the origin.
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
                }
                // Outside vector view only the magnitude is shown.
                return ListHelper.Create<object>(Scheme.Magnitude);
            }
        }

        public override IList<ValueInfo> ValueInfos
        {
            get
            {
                if (ShowVector)
                {
                    // Three force infos, then three length infos, one for each label in vector
                    // view.
                    return ListHelper.Create<ValueInfo>(
                        ForceValueInfo.Instance,
                        ForceValueInfo.Instance,
                        ForceValueInfo.Instance,
                        LengthValueInfo.Instance,
                        LengthValueInfo.Instance,
                        LengthValueInfo.Instance
                    );
                }
                return ListHelper.Create<ValueInfo>(ForceValueInfo.Instance);
            }
        }
    }
}
