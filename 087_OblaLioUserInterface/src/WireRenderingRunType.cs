/*
 * Numbers the sixteen wire rendering run types and maps each number to its Visibility flag through
 * a static table indexed by these constants.
 */
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	internal class WireRenderingRunType
	{
		/// <summary>
		/// Indexed by the constants below, so the array order must match them: for example,
		/// Visibility[HiddenTangent] is Visibility[12], which is HiddenTangent.
		/// </summary>
		internal static Visibility[] Visibility;

		internal const int VisibleRegular = 0;

		internal const int VisibleLaminar = 1;

		internal const int VisibleTangent = 2;

		internal const int VisibleFlatBend = 3;

		internal const int VisibleSilhouette = 4;

		/// <summary>
		/// Thin types 5 to 9 repeat the order of types 0 to 4, so type i plus 5 is the thin form of
		/// type i; hidden types 10 to 14 follow the same order.
		/// </summary>
		internal const int VisibleRegularThin = 5;

		internal const int VisibleLaminarThin = 6;

		internal const int VisibleTangentThin = 7;

		internal const int VisibleFlatBendThin = 8;

		internal const int VisibleSilhouetteThin = 9;

		internal const int HiddenRegular = 10;

		internal const int HiddenLaminar = 11;

		internal const int HiddenTangent = 12;

		internal const int HiddenFlatBend = 13;

		internal const int HiddenSilhouette = 14;

		/// <summary>
		/// Index 15 maps to Visibility.Clipped, not to a hidden type.
		/// </summary>
		internal const int DetailViewClippedEdges = 15;

		static WireRenderingRunType()
		{
			Visibility = new Visibility[16]
			{
				OblaLio.Modeler.Visibility.VisibleRegular,
				OblaLio.Modeler.Visibility.VisibleLaminar,
				OblaLio.Modeler.Visibility.VisibleTangent,
				OblaLio.Modeler.Visibility.VisibleFlatBend,
				OblaLio.Modeler.Visibility.VisibleSilhouette,
				OblaLio.Modeler.Visibility.VisibleThinRegular,
				OblaLio.Modeler.Visibility.VisibleThinLaminar,
				OblaLio.Modeler.Visibility.VisibleThinTangent,
				OblaLio.Modeler.Visibility.VisibleThinFlatBend,
				OblaLio.Modeler.Visibility.VisibleThinSilhouette,
				OblaLio.Modeler.Visibility.HiddenRegular,
				OblaLio.Modeler.Visibility.HiddenLaminar,
				OblaLio.Modeler.Visibility.HiddenTangent,
				OblaLio.Modeler.Visibility.HiddenFlatBend,
				OblaLio.Modeler.Visibility.HiddenSilhouette,
				OblaLio.Modeler.Visibility.Clipped
			};
		}
	}
}
