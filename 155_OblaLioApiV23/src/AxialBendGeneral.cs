using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Occurrence of an axial bend in an assembly. Reads go to the master.
	/// </summary>
	class AxialBendGeneral : BendGeneral, IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle
	{
		internal AxialBendGeneral(ISheetMetalJunctionOcc subject) : base(subject)
		{
		}

		new ISheetMetalJunctionOcc Subject
		{
			get
			{
				return (ISheetMetalJunctionOcc) Unwrap("this", (IAxialBend) this);
			}
		}

		internal static new ISheetMetalJunction Unwrap(string argName, IAxialBend wrapper)
		{
			return (ISheetMetalJunction) BendGeneral.Unwrap(argName, (IBend) wrapper);
		}

		public new Moniker<IAxialBend> Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<IAxialBend>.GetMoniker(Subject);
			}
		}

		public new IAxialBend Original
		{
			get
			{
				return (IAxialBend) base.Original;
			}
		}

		new public AxialBend Master
		{
			get
			{
				return (AxialBend) base.Master;
			}
		}

		public new IAxialBend GetOccurrence(IList<Instance> instancePath)
		{
			return (IAxialBend) base.GetOccurrence(instancePath);
		}

		public new IAxialBend GetOccurrence(Instance instance)
		{
			return (IAxialBend) base.GetOccurrence(instance);
		}

		public new IAxialBend GetOccurrence(IDocObject companionOcc)
		{
			return (IAxialBend) base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// Returns the corners referenced by this feature.
		/// </summary>
		public ICollection<ISheetMetalCorner> Corners
		{
			get
			{
				// Each master corner is mapped into this occurrence's context, so callers get
				// corners in the same assembly path as this bend. The result is an array, a
				// snapshot that later model edits do not update.
				return Master.Corners.Select((corner) => corner.GetOccurrence((IDocObject) this)).ToArray();
			}
		}

		/// <summary>
		/// Returns the angle of the bend.
		/// </summary>
		public double Angle
		{
			get
			{
				// The angle does not depend on placement, so the master's value is returned
				// unchanged for every occurrence.
				return Master.Angle;
			}
		}
	}
}
