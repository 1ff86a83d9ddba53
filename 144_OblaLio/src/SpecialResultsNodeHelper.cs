/*
 * Two static helpers: AddImageOverlay draws an overlay over a copy of a base image, and
 * GetSuspendTreeUpdateFlagValue returns true only when topology optimization is enabled and the
 * current solution is a load case.
 */
using System.Drawing;

namespace OblaLio
{
	static class SpecialResultsNodeHelper
	{
		public static Image AddImageOverlay(this Image image, Image overlayImage)
		{
			var result = new Bitmap(image);
			using (
				var g = Graphics.FromImage(result)
				)
			{
				// Clearing first stops semi-transparent pixels being drawn over their own copy,
				// which would raise their opacity.
				g.Clear(Color.Transparent);
				g.DrawImage(image, 0, 0);
				// The overlay keeps its own size at the top-left corner and is clipped if larger
				// than the base.
				g.DrawImage(overlayImage, 0, 0, overlayImage.Width, overlayImage.Height);
			}
			// The caller owns the new bitmap and must dispose it.
			return result;
		}

		public static bool GetSuspendTreeUpdateFlagValue()
		{
			if (OblaLio.SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.IsEnabled)
			{
				var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
				ISpecialResultsLoadCase currentLoadCase;
				if (currentSolution != null &&
					SpecialResultsLoadCase.IsLoadCase(currentSolution.Parent, currentSolution, out currentLoadCase))
				{
					return true;
				}
			}
			return false;
		}
	}
}
