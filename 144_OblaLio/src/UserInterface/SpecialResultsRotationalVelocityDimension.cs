/*
 * Builds a rotational-velocity dimension that shows either one magnitude field or six fields,
 * depending on ShowVector. The six fields are three angular components and three origin
 * coordinates. Create sets the dimension type and the labels, then initializes the dimension and
 * adds an expand button on its text. Values and ValueInfos branch on ShowVector in the same way as
 * Create, so the label, value and value-info counts stay equal.
 */
using System.Collections.Generic;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	internal class SpecialResultsRotationalVelocityDimension : SrMultiFieldDimenion
	{
		public static SpecialResultsRotationalVelocityDimension Create(
				SpecialResultsRotationalVelocityDimensioningScheme scheme,
				UIObject parent,
				IUIDimensionGeometry dimensionGeometry, 
				bool expand)
		{

			var dim =
				new SpecialResultsRotationalVelocityDimension(scheme, parent, dimensionGeometry, expand)
				{
					DimensionType = UIDimensionTypes.RotationalVelocity,
				};

			// The label set chosen here, one label or six, must match the branch that Values and
			// ValueInfos take for the same ShowVector state.
			if (!dim.ShowVector)
			{
				dim.Labels.Add(Properties.Resources.SrDimLabelRotationalVelocity);
			}
			else
			{
				dim.Labels.Add(Properties.Resources.SrDimLabelAboutX);
				dim.Labels.Add(Properties.Resources.SrDimLabelAboutY);
				dim.Labels.Add(Properties.Resources.SrDimLabelAboutZ);
				dim.Labels.Add(Properties.Resources.SrDimLabelOriginX);
				dim.Labels.Add(Properties.Resources.SrDimLabelOriginY);
				dim.Labels.Add(Properties.Resources.SrDimLabelOriginZ);
			}

			dim.Initialize();
			// Called after Initialize and after all labels are in place.
			dim.InitializeExpandButton(dim.DimensionText);

			return dim;
		}

		private SpecialResultsRotationalVelocityDimension(SpecialResultsRotationalVelocityDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand) 
			: base(scheme, parent, dimensionGeometry, expand) 
		{
		}
		public SpecialResultsRotationalVelocityDimensioningScheme Scheme => (SpecialResultsRotationalVelocityDimensioningScheme)scheme;

		public override IList<object> Values
		{
			get
			{
				if (ShowVector)
				{
					// When the rotation direction is zero, all three components show 0 instead of
					// the raw X, Y and Z. The origin coordinates are always shown as they are.
					return Collections.ListHelper.Create(new object[]
					{
						Scheme.RotationalVelocity.Direction.IsZero ? (double)0 : Scheme.RotationalVelocity.X,
						Scheme.RotationalVelocity.Direction.IsZero ? (double)0 : Scheme.RotationalVelocity.Y,
						Scheme.RotationalVelocity.Direction.IsZero ? (double)0 : Scheme.RotationalVelocity.Z,
						Scheme.Origin.X,
						Scheme.Origin.Y,
						Scheme.Origin.Z,
					});
				}
				else
				{
					return Collections.ListHelper.Create(new object[]
					{
						Scheme.Magnitude
					});
				}
			}
		}

		public override IList<ValueInfo> ValueInfos
		{
			get
			{
				// Mirrors the Values branch so that each value has a value info: three
				// angular-velocity and three length entries in vector mode, otherwise one
				// angular-velocity entry.
				if (ShowVector)
				{
					return Collections.ListHelper.Create<ValueInfo>(
						AngularVelocityValueInfo.Instance,
						AngularVelocityValueInfo.Instance,
						AngularVelocityValueInfo.Instance,
						LengthValueInfo.Instance,
						LengthValueInfo.Instance,
						LengthValueInfo.Instance
					);
				}
				else
				{
					return Collections.ListHelper.Create<ValueInfo>(
						AngularVelocityValueInfo.Instance
					);
				}
			}
		}
		
	}
}
