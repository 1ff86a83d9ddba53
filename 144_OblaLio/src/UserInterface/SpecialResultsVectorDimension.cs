/*
 * Builds a vector dimension whose unit kind follows the scheme's boundary-condition type. Create
 * starts from Force and changes the dimension type for displacement, velocity, acceleration,
 * moment and rotational velocity. It then adds either one magnitude label or three direction
 * labels, depending on ShowVector. Values reads the scheme's vector components or its magnitude.
 * ValueInfos maps the dimension type to one value info, repeated three times in vector mode or
 * used once otherwise.
 */
using System.Collections.Generic;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	internal class SpecialResultsVectorDimension : SrMultiFieldDimenion
	{
		public static SpecialResultsVectorDimension Create(
				SpecialResultsVectorDimensioningScheme scheme,
				UIObject parent,
				IUIDimensionGeometry dimensionGeometry,
				bool expand)
		{

			// Force is the starting type. Any scheme type the switch below does not list, Force
			// included, keeps it.
			var dim =
				new SpecialResultsVectorDimension(scheme, parent, dimensionGeometry, expand)
				{
					DimensionType = UIDimensionTypes.Force,
				};

			switch (scheme.DimensionSchemeType)
			{
				case BoundaryConditionType.Displacement:
					dim.DimensionType = UIDimensionTypes.Length;
					break;
				case BoundaryConditionType.Velocity:
					dim.DimensionType = UIDimensionTypes.Velocity;
					break;
				case BoundaryConditionType.Acceleration:
					dim.DimensionType = UIDimensionTypes.Acceleration;
					break;
				case BoundaryConditionType.Moment:
					dim.DimensionType = UIDimensionTypes.Moment;
					break;
				case BoundaryConditionType.RotationalVelocity:
					dim.DimensionType = UIDimensionTypes.RotationalVelocity;
					break;
			}

			// The label count here, one or three, must equal the count that Values and
			// CreateValueInfos return for the same ShowVector state.
			if (!dim.ShowVector)
			{
				dim.Labels.Add(GetMagnitudeLabel(scheme.DimensionSchemeType));
			}
			else
			{
				dim.Labels.Add(Properties.Resources.SrDimLabelDirX);
				dim.Labels.Add(Properties.Resources.SrDimLabelDirY);
				dim.Labels.Add(Properties.Resources.SrDimLabelDirZ);
			}

			dim.Initialize();
			dim.InitializeExpandButton(dim.DimensionText);

			return dim;
		}

		/// <summary>
		/// Maps the condition type to its magnitude label. Any type not listed gets an empty label.
		/// </summary>
		static string GetMagnitudeLabel(BoundaryConditionType type)
		{
			switch (type)
			{
				case BoundaryConditionType.Force:
					return Properties.Resources.SrDimLabelForce;
				case BoundaryConditionType.Displacement:
					return Properties.Resources.SrDimLabelDisplacement;
				case BoundaryConditionType.Velocity:
					return Properties.Resources.SrDimLabelSpeed;
				case BoundaryConditionType.Acceleration:
					return Properties.Resources.SrDimLabelAcceleration;
				case BoundaryConditionType.Moment:
					return Properties.Resources.SrDimLabelMoment;
				case BoundaryConditionType.RotationalVelocity:
					return Properties.Resources.SrDimLabelRotationalVelocity;
				default:
					return string.Empty;
			}
		}

		private SpecialResultsVectorDimension(SpecialResultsVectorDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
			: base(scheme, parent, dimensionGeometry, expand)
		{
		}

		public SpecialResultsVectorDimensioningScheme Scheme => (SpecialResultsVectorDimensioningScheme)scheme;

		public override IList<object> Values
		{
			get
			{
				if (ShowVector)
				{
					// A zero direction shows all three components as 0 instead of the raw vector
					// coordinates.
					return Collections.ListHelper.Create(new object[]
					{
						Scheme.Vector.Direction.IsZero ? (double)0 : Scheme.Vector.X,
						Scheme.Vector.Direction.IsZero ? (double)0 : Scheme.Vector.Y,
						Scheme.Vector.Direction.IsZero ? (double)0 : Scheme.Vector.Z,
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
				// Switches on the DimensionType set in Create, not on the scheme type. For
				// example, a Displacement scheme gets Length in Create, so vector mode here yields
				// three LengthValueInfo entries.
				switch (DimensionType)
				{
					case UIDimensionTypes.Velocity:
						return CreateValueInfos(VelocityValueInfo.Instance);
					case UIDimensionTypes.Force:
						return CreateValueInfos(ForceValueInfo.Instance);
					case UIDimensionTypes.Length:
						return CreateValueInfos(LengthValueInfo.Instance);
					case UIDimensionTypes.Acceleration:
						return CreateValueInfos(AccelerationValueInfo.Instance);
					case UIDimensionTypes.Moment:
						return CreateValueInfos(MomentValueInfo.Instance);
					case UIDimensionTypes.RotationalVelocity:
						return CreateValueInfos(AngularVelocityValueInfo.Instance);
					// Reached only when DimensionType holds a type outside these six. It returns
					// three ForceValueInfo entries whatever the ShowVector state.
					default:
						return Collections.ListHelper.Create<ValueInfo>(
							ForceValueInfo.Instance,
							ForceValueInfo.Instance,
							ForceValueInfo.Instance
						);
				}
			}
		}

		/// <summary>
		/// Returns three copies of the value info in vector mode, one for each axis, or a single
		/// entry for the magnitude.
		/// </summary>
		IList<ValueInfo> CreateValueInfos(ValueInfo valueInfo)
		{
			if (ShowVector)
				return Collections.ListHelper.Create<ValueInfo>(valueInfo, valueInfo, valueInfo);
			return Collections.ListHelper.Create<ValueInfo>(valueInfo);
		}
	}
}
