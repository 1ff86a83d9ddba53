/*
 * Describes one batch of wire rendering by its visibility and by start-and-count pairs into the
 * vertex, index, curve, poly and dx rendering ranges.
 */
using OblaLio;
using OblaLio.Modeler;
using System;
using System.Text;

namespace OblaLio.UserInterface
{
	internal class WireRenderingSet : IDebugToString
	{
		/// <summary>The visibility bits of a set's visible, hidden and detail-view-clipped edges.</summary>
		internal const int VisibleMask = (int)Visibility.Visible;

		internal const int HiddenMask = (int)Visibility.Hidden;

		internal const int DetailViewMask = (int)Visibility.DetailViewClippedEdges;

		internal Visibility visibility;

		internal int vertexStart;

		internal int vertexCount;

		internal int indexStart;

		internal int indexCount;

		internal int curveStart;

		internal int curveCount;

		internal int polyStart;

		internal int polyCount;

		internal int dxRenderingStart;

		internal int dxRenderingCount;

		internal WireRenderingSet(Visibility visibility)
		{
			this.visibility = visibility;
		}

		/// <summary>
		/// Copies only the start offsets from a run; the counts are left for the caller to set.
		/// </summary>
		internal void UpdateStart(WireRenderingRun run)
		{
			vertexStart = run.vertexStart;
			indexStart = run.indexStart;
			polyStart = run.polyStart;
			curveStart = run.curveStart;
			dxRenderingStart = run.dxRenderingStart;
		}

		/// <summary>
		/// Lists the object's properties and members for debugging, and returns the exception
		/// message if that fails.
		/// </summary>
		public string DebugToString()
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				StringHelper.DebugAppendPropertiesAndMembers(sb, this, ToString() + ": ", true, false);
				return sb.ToString();
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		public void DebugWrite()
		{
		}
	}
}
