/*
 * Picks bolts in 3D; 2D always returns empty. Each visible bolt is turned into polylines by
 * GraphicsScene.CreateBoltPolyLines, using the active view's bolt graphics, and a null result
 * skips the bolt. With partial select, the bolt is picked when any polyline's segment hits the
 * box. Otherwise all polyline points are flattened into one array and tested together with
 * SelectPoints.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class BoltSelector : AbstractPickBoxSelector
	{
		public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
		{
			return EmptyCollection<IEvaluation>.Default;
		}

		public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
		{
			var ret = new LazyList<IEvaluation>();

			if (pickBoxInfo.Part != null)
			{
				foreach (var bolt in pickBoxInfo.Part.WalkChildren<IBolt>(pickBoxInfo.Part))
				{
					if (AppearanceHelper.IsVisible(bolt, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
					{
						var view = pickBoxInfo.Window.ActiveView;
						var polylines = GraphicsScene.CreateBoltPolyLines(bolt,
							bolt.GetProperties(), view.HostWindow.BoltGraphics, false);
						if (polylines != null)
						{
							if (pickBoxInfo.PartialSelect)
							{
								// Only the first two points of each polyline form the tested
								// segment; later points are not used in partial select.
								foreach (LineSegment lineSeg in polylines.Select(p => LineSegment.Create(p[0], p[1])))
								{
									if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, lineSeg))
									{
										ret.Add(bolt);
										break;
									}
								}
							}
							else
							{
								// A bolt is added at most once here, since the points from all its
								// polylines are tested in a single call.
								if (PickBoxHelper.SelectPoints(pickBoxInfo, polylines.SelectMany(p => p).ToArray()))
								{
									ret.Add(bolt);
								}
							}
						}
					}
				}
			}

			return ret.List;
		}
	}
}
