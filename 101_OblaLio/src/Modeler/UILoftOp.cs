/*
 * Runs a loft over prepared sections with the given options, optionally checking guide curves
 * first. Callers construct it, may call AddGuideCurves and set the copy trackers, and then call
 * Execute, which reports the outcome, the bodies and a message in a Result.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	public class UILoftOp
	{
		#region Constructor
		private readonly UILoftOptions _opts;
		private readonly List<NewLoftSection> _sections;
		private IList<CompositeCurve> _guideCurves;
		private bool _isPeriodic;

		public UILoftOptions Options
		{
			get { return _opts; }
		}

		public UILoftOp(List<NewLoftSection> sections, UILoftOptions options)
		{
			// The list is kept by reference, not copied, so later changes by the caller reach
			// Execute.
			_sections = sections;
			_opts = options;
		}

		public void AddGuideCurves(IList<CompositeCurve> guideCurves, bool isPeriodic)
		{
			// Replaces any earlier guide curves; Execute checks them only when a non-null list was
			// given here.
			_guideCurves = guideCurves;
			_isPeriodic = isPeriodic;
		}
		#endregion
		#region Optional Copy Trackers
		public CopyTracker StartTracker { get; set; }
		public CopyTracker EndTracker { get; set; }
		#endregion
		#region Execute
		/// <summary>
		/// GenericFailure is the first member, so a default Result reports it.
		/// </summary>
		public enum OutcomeType
		{
			GenericFailure,
			Success,
			BadGuidesFailure
		}

		public struct Result
		{
			public OutcomeType Outcome;
			public IList<ISolidBody> Bodies;
			public string Message;
		}




		/// <summary>
		/// Everything runs inside one transaction; it is committed only when the loft produces
		/// bodies and no exception is thrown, and any exception leaves the result at its defaults.
		/// </summary>
		public Result Execute()
		{
			// A fresh Result has Outcome GenericFailure and null Bodies and Message, and Outcome
			// stays GenericFailure unless the loft yields bodies.
			Result result = new Result();
			using (var transaction = new Transaction())
			{
				try
				{
					var loftUnit = new LoftUnit(_sections);
					string errorMessage;
					if (_guideCurves != null)
					{
						// Bad guides stop the run before lofting, and returning here leaves the
						// transaction uncommitted.
						if (!loftUnit.CheckGuideCurves(_guideCurves, out errorMessage, _isPeriodic))
						{
							result.Message = errorMessage;
							result.Outcome = OutcomeType.BadGuidesFailure;
							return result;
						}
					}
					var isBody = loftUnit.DoLoft(_opts, StartTracker, EndTracker, out errorMessage);
					//if we are here, it is success
					if (isBody != null && isBody.Count > 0)
					{
						result.Bodies = isBody;
						result.Message = errorMessage;
						result.Outcome = OutcomeType.Success;
						transaction.Commit();
					}
					else
					{
						// When no bodies come back, the message is passed on, but Outcome stays
						// GenericFailure and the transaction is not committed.
						result.Message = errorMessage;
					}
				}
				catch
				{
				}
			}
			return result;
		}
		#endregion
	}
}
