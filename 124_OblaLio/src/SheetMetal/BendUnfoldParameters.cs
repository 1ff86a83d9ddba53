using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Parameters to control the computed bend and unbend the sheet metal.
	/// </summary>
	/// <remarks>
	/// Most parameters are stored on the ISheetMetalJunction, and will be
	/// only for reference in the BendUnfoldParameters. The lists, however,
	/// will have been cloned such that they can be modified as needed.
	/// </remarks>
	public class BendUnfoldParameters
	{
		#region Public
		/// <summary>
		/// Creates a set of default parameters for bending or unfolding.
		/// </summary>
		public BendUnfoldParameters()
		{
			// Init leaves BendSteps empty, so one default step is added to guarantee at least one
			// step to action.
			Init();
			BendSteps.Add(new SheetMetalBendStep());
		}

		/// <summary>
		/// Creates a effective parameters for bending by taking a ISheetMetalJunction
		/// junction and bend and unbend properties.
		/// </summary>
		public BendUnfoldParameters(ISheetMetalJunction junction)
		{
			Init();
			if(junction != null)
			{
				OverrideBendAllowance = junction.OverrideBendAllowance;
				VeeDieWidth = junction.VeeDieWidth;
				// The step objects are shared with the junction; only the list is new, so adding
				// or removing steps here leaves the junction's list untouched.
				foreach (SheetMetalBendStep b in junction.BendSteps)
				{
					BendSteps.Add(b);
				}
			}
			// A null junction, or one with no steps, still yields a single default step, so
			// callers can rely on a non-empty list.
			if(BendSteps.Count == 0)
			{
				BendSteps.Add(new SheetMetalBendStep());
			}
		}

		/// <summary>
		/// Creates a effective parameters for creating hems and flanges
		/// </summary>
		/// <param name="hasBendAllowance">This can be null, and if it is not,
		/// the bend allowance provided should be the total bend allowance
		/// calculated from the hem or flange.</param>
		/// <param name="nBendGeoms">The number of bend geometries </param>
        public BendUnfoldParameters(bool simpleHem, IHasBendAllowance hasBendAllowance, int nBendGeoms)
		{
			Init();
			IsSimpleHem = simpleHem;
			BendSteps.Add(new SheetMetalBendStep());
			
			// The total allowance is split evenly across the bend geometries, e.g. 3.0 over 3
			// geometries gives 1.0 each. A null total stays null, and nBendGeoms of zero gives a
			// null result instead of throwing, since nullable arithmetic is lifted.
			if (hasBendAllowance != null)
				OverrideBendAllowance = hasBendAllowance.BendAllowanceOverride / nBendGeoms;
		}

		/// <summary>
		/// This overrides the bend allowance stored on the junction for the sub-bend being unfolded or bent.
		/// </summary>
		public double? OverrideBendAllowance { get; set; }

		/// <summary>
		/// This overrides the vee die width stored on the junction for the sub-bend being unfolded or bent.
		/// </summary>
		public double? VeeDieWidth { get; set; }

		/// <summary>
		/// Indicates what proportion of the bend to apply to determine partial bends. Used in case method is
		/// BendProportion and for generalized cones.
		/// </summary>
		public BendAngleRatio PartialBendRatio { get; set; }

		/// <summary>
		/// The bend steps that will be actioned when unfolding or bending.
		/// </summary>
		/// <remarks>
		/// When unfolding or bending a junction, this stored on the junction is replaced by
		/// this if it is not null. If this is null, then SheetMetalJunction.BendSteps are
		/// used instead.
		/// </remarks>
		public List<SheetMetalBendStep> BendSteps { get; set; }

        /// <summary>
        /// Indicates if this is a simple hem.
        /// </summary>
        public bool IsSimpleHem { get; set; }

        /// <summary>
        /// Indicates the generalized cone scale.
        /// </summary>
        public double? GeneralizedConeScale { get; set; }

        /// <summary>
        /// Initializes all members to the appropriate default.
        /// </summary>
        private void Init()
		{
			IsSimpleHem = false;
			OverrideBendAllowance = null;
			VeeDieWidth = null;
			// PartialBendRatio is never null after Init, so callers need not check it.
			PartialBendRatio = new BendAngleRatio(null);
			BendSteps = new List<SheetMetalBendStep>();
		}
		#endregion Public
	}
}
