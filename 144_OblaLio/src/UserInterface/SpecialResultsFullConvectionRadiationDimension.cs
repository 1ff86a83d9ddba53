/*
 * Builds a four-field convection-and-radiation dimension. It reads the film coefficient, ambient
 * temperature, emissivity and far-field temperature from its scheme, and keeps labels, values and
 * value infos in matching order.
 */
using System.Collections.Generic;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	internal class SpecialResultsFullConvectionRadiationDimension : SrMultiFieldDimenion
	{
		public static SpecialResultsFullConvectionRadiationDimension Create(
				SpecialResultsFullConvectionRadiationDimensioningScheme scheme,
				UIObject parent,
				IUIDimensionGeometry dimensionGeometry)
		{

			// Labels are added before Initialize. Index i of Labels, Values and ValueInfos
			// describes the same field, so all three lists must keep this order.
			var dim =
				new SpecialResultsFullConvectionRadiationDimension(scheme, parent, dimensionGeometry)
				{
					Labels =
					{
						Properties.Resources.SrDimLabelFilmCoefficient,
						Properties.Resources.SrDimLabelAmbientTemp,
						Properties.Resources.SrDimLabelEmissivity,
						Properties.Resources.SrDimLabelFarfieldTemp
					}
				};

			dim.Initialize();

			return dim;
		}

		protected SpecialResultsFullConvectionRadiationDimension(SpecialResultsFullConvectionRadiationDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry)
			: base(scheme, parent, dimensionGeometry, true)
		{
		}

		public SpecialResultsFullConvectionRadiationDimensioningScheme Scheme => (SpecialResultsFullConvectionRadiationDimensioningScheme)scheme;

		public override IList<object> Values
		{
			get
			{
				// A new list is built on every read, so it reflects the scheme's current values.
				return Collections.ListHelper.Create(new object[]
				{
					Scheme.FilmCoeficient,
					Scheme.AmbientTemperature,
					Scheme.Emissivity,
					Scheme.FarfieldTemperature,
				});
			}
		}

		/// <summary>
		/// Both temperature fields, at positions 1 and 3, share TemperatureValueInfo.
		/// </summary>
		public override IList<ValueInfo> ValueInfos => Collections.ListHelper.Create<ValueInfo>(
			ConvectionValueInfo.Instance,
			TemperatureValueInfo.Instance,
			EmissivityValueInfo.Instance,
			TemperatureValueInfo.Instance
		);
	}
}
