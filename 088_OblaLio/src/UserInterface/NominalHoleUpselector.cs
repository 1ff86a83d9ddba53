/*
 * Adds nominal holes to the preselection hit list. While subscribed to a window's
 * PreselectionHitListChanged, each hit on a nominal face whose lookup yields a hole gets a
 * companion hit on that hole. The companion has the same point and distance and is appended after
 * the original hits. Dispose unsubscribes.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
	public class NominalHoleUpselector : Disposable
	{
		public NominalHoleUpselector(IInteractionWindow window)
		{
			this.window = window;

			window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(HandlePreselectionHitListChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(HandlePreselectionHitListChanged);
			}

			base.Dispose(disposing);
		}

		public static void HandlePreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
		{
			if (e.Hitlist.Count == 0)
				return;

			// New hits are collected here and appended once at the end, so the loop only reads the
			// original hits.
			LazyList<SelectionHit> newHits = new LazyList<SelectionHit>();
			foreach (SelectionHit hit in e.Hitlist)
			{
				INominalFace face = hit.Target as INominalFace;
				if (face != null)
				{
					INominalHole nominalHole = NominalHole.GetNominalHole(face);

					if (nominalHole != null)
					{
						newHits.Add(new SelectionHit(nominalHole, hit.ApproximatePoint, hit.DistanceAlong));
					}
				}
			}

			if (newHits.Count > 0)
			{
				e.Hitlist.AddRange(newHits.List);
			}
		}

		#region Fields

		private readonly IInteractionWindow window;

		#endregion
	}
}
