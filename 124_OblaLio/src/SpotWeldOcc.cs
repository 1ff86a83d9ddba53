#region Using directives

using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

#endregion Using directives

namespace OblaLio
{
	/*********************************************************************/

	#region SpotWeldOcc class definition

	/// <include file='Docs/OblaLio.Api.V20.xml' path='docs/interface[@name="SpotWeldOcc"]/*' />
	public class SpotWeldOcc : LayeredTransformOcc, ISpotWeldOcc, IOccurrence<IHasLayer>
	{
		#region ISpotWeldOcc Members

		public bool UseNumberOfPoints
		{
			// Settings are read from and written to the master, so a change through one occurrence
			// applies to all occurrences of that spot weld.
			get { return Master.UseNumberOfPoints; }
		}

		public void UpdateCreatedInVersionToLatest()
		{
			Master.UpdateCreatedInVersionToLatest();
		}

		public ISpotWeldGeometry Geometry
		{
			get
			{
				ISpotWeldGeometry data = Master.Geometry;
				// A new transformed copy is made on each call. It is null when the master has no
				// geometry.
				return data == null ? null : data.CreateTransformedCopy(this);
			}
		}

		/// <summary>
		/// Explicitly call for the spot welds mating evaluation 
		/// </summary>
		public bool ExplicitMating { get => Master.ExplicitMating; set => Master.ExplicitMating = value; }

		/// <summary>
		/// The lists start from Original rather than Master and are mapped through GetOccurrences,
		/// so the returned entities belong to this occurrence.
		/// </summary>
		public IList<INominalEdge> GuidingEdges { get => GetOccurrences(Original.GuidingEdges); }

		public IList<INominalFace> BaseFaces { get => GetOccurrences(Original.BaseFaces); }

		public IList<INominalFace> MatingFaces { get => GetOccurrences(Original.MatingFaces); }

		public double StartOffset { get => Master.StartOffset; set => Master.StartOffset = value; }

		public double EndOffset { get => Master.EndOffset; set => Master.EndOffset = value; }

		public double SearchRange { get => Master.SearchRange; set => Master.SearchRange = value; }

		public double EdgeOffset { get => Master.EdgeOffset; set => Master.EdgeOffset = value; }

		public double? Increment { get => Master.Increment; set => Master.Increment = value; }

		public int? NumberOfPoints { get => Master.NumberOfPoints; set => Master.NumberOfPoints = value; }


		/// <summary>
		/// The master's box is computed with TransformFromMaster applied first, and transf applied
		/// after it.
		/// </summary>
		public Box GetBoundingBox(Matrix transf)
		{
			Matrix totalTransf = transf * TransformFromMaster;
			Box box = Master.GetBoundingBox(totalTransf);
			return box;
		}

		public void TryResetCaches()
		{
			Master.TryResetCaches();
		}

		public bool CanSuppress { get { return Master.CanSuppress; } }
		#endregion ISpotWeldOcc Members

		#region SpotWeldOcc Members

		#region Constructors

		/// <devdoc>
		///		Constructor used to create an occurrence of the view
		/// </devdoc>
		public SpotWeldOcc(ITransformInstance instance, ISpotWeld original)
			: base(instance, original)
		{
		}
		/// <devdoc>
		///   Gets the original <see cref="ISpotWeld"/> that this occurrence is associated with
		/// </devdoc>
		public new ISpotWeld Original
		{
			get { return (ISpotWeld)base.Original; }
		}

		#endregion Constructors

		/// <devdoc>
		///   Gets the current <see cref="Master"/> of this ocurrance
		/// </devdoc>
		public new ISpotWeld Master
		{
			get { return (ISpotWeld)base.Master; }
		}

		/// <summary>
		/// These explicit members make IOccurrence&lt;IHasLayer&gt; return the ISpotWeld-typed
		/// master and original.
		/// </summary>
		IHasLayer IOccurrence<IHasLayer>.Master { get => Master; }

		IHasLayer IOccurrence<IHasLayer>.Original { get => Original; }

		#region IWrapper Members

		/// <devdoc>
		///     The target moniker is updated to point in the assembly hierarchy that the source moniker's context belongs to.
		/// </devdoc>
		public IMoniker<ISpotWeld> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISpotWeld>(sourceContext);
		}

		/// <devdoc>
		///     The target moniker is updated to point in the assembly hierarchy that the source moniker's context belongs to.
		/// </devdoc>
		public IMoniker<ISpotWeld> Moniker
		{
			get { return GetMoniker<ISpotWeld>(Context); }
		}

		/// <devdoc>
		///     Gets the definition of this spot weld.
		/// </devdoc>
		public new ISpotWeldDef Definition
		{
			get { return (ISpotWeldDef)base.Definition; }
		}

		#endregion IWrapper Members

		/// <summary>
		/// An occurrence of this occurrence takes this object as its original, which forms the
		/// chain that TransformFromMaster walks.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new SpotWeldOcc((ITransformInstance)instance, this);
		}

		#endregion SpotWeldOcc Members
	}
	#endregion Implementation
}
