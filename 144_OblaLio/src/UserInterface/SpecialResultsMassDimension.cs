/*
 * Builds the on-screen mass dimension of a special results scheme as a multi-field dimension whose
 * labels, values and value infos are parallel lists. Create adds a label for mass alone or, in
 * vector view, for mass plus the three origin coordinates. Only after that does it call Initialize
 * and set up the expand button from the dimension text. Values and ValueInfos read the scheme on
 * every access and keep the same order and count as those labels.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsMassDimension : SrMultiFieldDimenion
    {
        public static SpecialResultsMassDimension Create(SpecialResultsMassDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
        {
            SpecialResultsMassDimension dimension = new SpecialResultsMassDimension(scheme, parent, dimensionGeometry, expand);
            // The Mass type is set before the labels are added and before initialization.
            dimension.DimensionType = UIDimension.UIDimensionTypes.Mass;

            string massString = SpecialResultsMassValueInfo.Instance.LongName;
            if (!dimension.ShowVector)
                dimension.Labels.Add(massString);
            else
            {
                dimension.Labels.Add(massString);
                dimension.Labels.Add(Resources.SrDimLabelOriginX);
                dimension.Labels.Add(Resources.SrDimLabelOriginY);
                dimension.Labels.Add(Resources.SrDimLabelOriginZ);
            }
            dimension.Initialize();
            dimension.InitializeExpandButton(dimension.DimensionText);
            return dimension;
        }

        private SpecialResultsMassDimension(SpecialResultsMassDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
            : base(scheme, parent, dimensionGeometry, expand) { }

        /// <summary>
        /// Casts the base scheme back to the mass scheme type that Create passed in.
        /// </summary>
        public SpecialResultsMassDimensioningScheme Scheme => (SpecialResultsMassDimensioningScheme)scheme;

        public override IList<object> Values
        {
            get
            {
                // Vector view gives four entries, the mass and then origin X, Y and Z; otherwise
                // there is one entry, the mass.
                if (ShowVector)
                {
                    return ListHelper.Create<object>(
                        Scheme.Mass,
                        Scheme.Origin.X,
                        Scheme.Origin.Y,
                        Scheme.Origin.Z);
                }
                return ListHelper.Create<object>(Scheme.Mass);
            }
        }

        public override IList<ValueInfo> ValueInfos
        {
            get
            {
                // The origin coordinates are formatted as lengths, in the same order as Values.
                if (ShowVector)
                {
                    return ListHelper.Create<ValueInfo>(
                        SpecialResultsMassValueInfo.Instance,
                        LengthValueInfo.Instance,
                        LengthValueInfo.Instance,
                        LengthValueInfo.Instance
                    );
                }
                return ListHelper.Create<ValueInfo>(SpecialResultsMassValueInfo.Instance);
            }
        }
    }
}
