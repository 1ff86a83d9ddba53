/*
 * Carries an InflationOptions value plus two integer and six double settings for the
 * boundary-layer command. Every numeric property is declared with the full range of its type, so
 * the attribute bounds exclude no value, and each one starts at zero until assigned.
 */
using OblaLio.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class CreateBoundaryLayersOptions
	{
		[LocalizedParameter("InflationOptions", "ScriptInflationOptions")]
		public InflationOptions InflationOptions
		{
			get;
			set;
		}

		/// <summary>
		/// The declared bounds run from int.MinValue to int.MaxValue, so this attribute rejects no
		/// count, whether zero or negative; MaxLayers is declared the same way.
		/// </summary>
		[IntValidation("NumLayers", int.MinValue, int.MaxValue, true, "ScriptNumLayers", null)]
		public int NumLayers
		{
			get;
			set;
		}

		[IntValidation("MaxLayers", int.MinValue, int.MaxValue, true, "ScriptMaxLayers", null)]
		public int MaxLayers
		{
			get;
			set;
		}

		/// <summary>
		/// Declared with the Distance value type, as MaxThickness is.
		/// </summary>
		[ValueParameter("FirstLayerHeight", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptFirstLayerHeight", null)]
		public double FirstLayerHeight
		{
			get;
			set;
		}

		/// <summary>
		/// This property and the next three ratios are declared with the Length value type, not
		/// Distance.
		/// </summary>
		[ValueParameter("FirstAspectRatio", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptFirstAspectRatio", null)]
		public double FirstAspectRatio
		{
			get;
			set;
		}

		[ValueParameter("AspectRatio", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptAspectRatio", null)]
		public double AspectRatio
		{
			get;
			set;
		}

		[ValueParameter("InflationGrowthRate", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptInflationGrowthRate", null)]
		public double InflationGrowthRate
		{
			get;
			set;
		}

		[ValueParameter("TransitionRatio", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTransitionRatio", null)]
		public double TransitionRatio
		{
			get;
			set;
		}

		[ValueParameter("MaxThickness", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptMaxThickness", null)]
		public double MaxThickness
		{
			get;
			set;
		}
	}
}
