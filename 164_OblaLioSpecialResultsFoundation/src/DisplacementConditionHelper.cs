/*
 * Reads and sets the per-axis displacement of a boundary condition by casting its solution item to
 * a displacement wrapper. When the item is not a displacement wrapper, each setter silently does
 * nothing and each free-axis check returns false.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;
	using UnitsNet;

	public class DisplacementConditionHelper
	{
		public static Length Free => DisplacementDataWrapper.Free;

		public static bool IsDisplacement(INominalBoundaryCondition bc)
		{
			// Checks only the declared type; the setters and checks below rely instead on the
			// solution item's runtime type.
			return bc.Type == BoundaryConditionType.Displacement;
		}

		public static void SetX(INominalBoundaryCondition bc, Length value)
		{
			var wrapper = GetDisplacementWrapper(bc);
			if (wrapper == null)
			{
				return;
			}

			wrapper.X = value;
		}

		public static void SetY(INominalBoundaryCondition bc, Length value)
		{
			var wrapper = GetDisplacementWrapper(bc);
			if (wrapper == null)
			{
				return;
			}

			wrapper.Y = value;
		}

		public static void SetZ(INominalBoundaryCondition bc, Length value)
		{
			var wrapper = GetDisplacementWrapper(bc);
			if (wrapper == null)
			{
				return;
			}

			wrapper.Z = value;
		}

		public static bool IsXFree(INominalBoundaryCondition bc)
		{
			var wrapper = GetDisplacementWrapper(bc);
			if (wrapper == null)
			{
				// A condition without a displacement wrapper counts as not free.
				return false;
			}

			return wrapper.IsXFree();
		}

		public static bool IsYFree(INominalBoundaryCondition bc)
		{
			var wrapper = GetDisplacementWrapper(bc);
			if (wrapper == null)
			{
				return false;
			}

			return wrapper.IsYFree();
		}

		public static bool IsZFree(INominalBoundaryCondition bc)
		{
			var wrapper = GetDisplacementWrapper(bc);
			if (wrapper == null)
			{
				return false;
			}

			return wrapper.IsZFree();
		}

		/// <summary>
		/// Gives null rather than throwing when the item is another kind; bc itself is dereferenced
		/// without a null check.
		/// </summary>
		private static DisplacementWrapper GetDisplacementWrapper(INominalBoundaryCondition bc)
		{
			return bc.SolutionItem as DisplacementWrapper;
		}
	}
}
