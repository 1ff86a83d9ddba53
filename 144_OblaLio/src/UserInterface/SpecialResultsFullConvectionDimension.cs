/*
 * Builds a two-field convection dimension that shows the film coefficient and the ambient
 * temperature read from its scheme.
 */
using System.Collections.Generic;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	internal class SpecialResultsFullConvectionDimension : SrMultiFieldDimenion
	{
		public static SpecialResultsFullConvectionDimension Create(
				SpecialResultsFullConvectionDimensioningScheme scheme,
				UIObject parent,
				IUIDimensionGeometry dimensionGeometry)
		{

			// Labels are added before Initialize runs. Their order matches Values and ValueInfos:
			// film coefficient first, then ambient temperature. The constructor is protected, so
			// instances come from Create.
			var dim =
				new SpecialResultsFullConvectionDimension(scheme, parent, dimensionGeometry)
				{
					Labels =
					{
						Properties.Resources.SrDimLabelFilmCoefficient,
						Properties.Resources.SrDimLabelAmbientTemp
					}
				};

			dim.Initialize();
			return dim;
		}

		protected SpecialResultsFullConvectionDimension(SpecialResultsFullConvectionDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry) 
			: base(scheme, parent, dimensionGeometry, true) 
		{

		}
		/// <summary>
		/// Casts the inherited scheme field to the convection scheme type, so the values below can
		/// read its properties.
		/// </summary>
		public SpecialResultsFullConvectionDimensioningScheme Scheme => (SpecialResultsFullConvectionDimensioningScheme)scheme;

		public override IList<object> Values => Collections.ListHelper.Create(new object[]
			{
				Scheme.FilmCoeficient,
				Scheme.AmbientTemperature,
			});

		public override IList<ValueInfo> ValueInfos => Collections.ListHelper.Create<ValueInfo>(
			ConvectionValueInfo.Instance,
			TemperatureValueInfo.Instance
		);
	}
}
