namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Linq;
	using OblaLio.Collections;
	using ApolloAdapter;

	/// <summary>
	/// A special results calculation: an evaluation that wraps an Apollo monitor and its calculation domain.
	/// </summary>
	public partial class SpecialResultsCalculation : Evaluation, ISpecialResultsCalculation
	{
		private OblaLio.Geometry.IFrame startFrame;

		/// <summary>
		/// Creates a new special results calculation.
		/// </summary>
		/// <param name="parent"> The parent solution. </param>
		/// <param name="evals"> The input evaluations. </param>
		/// <param name="monitor"> The Apollo monitor. </param>
		/// <exception cref="ArgumentNullException"> Thrown when the parent is null. </exception>
		public static ISpecialResultsCalculation Create(ISpecialResultsSolution parent, ICollection<IEvaluation> evals, IApolloMonitor monitor)
		{
			Argument.IsNotNull("parent", parent);
			// A null input collection is treated as empty, so the definition always gets a
			// collection.
			var evals2 = evals ?? new Collection<IEvaluation>();
			ISpecialResultsCalculation specialResultsCalculation = new SpecialResultsCalculationDef(parent.Definition, evals2, monitor).GetEvaluation(parent.Context);

			// The domain is computed once right after creation so the new calculation starts with
			// a domain matching its inputs.
			specialResultsCalculation.UpdateCalcDomain();
			return specialResultsCalculation;
		}

		/// <summary>
		/// Reconnects saved calculator definitions to live monitors after a document is reopened.
		/// Each monitor is given to at most one definition, the first that matches in document
		/// order.
		/// </summary>
		public static void AssignSRCalculationsOnResume(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
		{
			// Lightweight loads and inactive archiver loads leave definitions and monitors
			// untouched.
			if (isLightweight)
			{
				return;
			}

			if (ApplicationHelper.Instance.IsInactiveSrArchiverLoad)
			{
				return;
			}

			var monitors = ApolloMonitor.GetAllMonitors().ToList();
			var scCalculators = Walk.Filter<ISpecialResultsCalculationDef>(doc.Definitions).ToList();
			HashSet<IApolloMonitor> reassigned = new HashSet<IApolloMonitor>();

			// A count mismatch is only traced; matching still runs, and surplus definitions or
			// monitors stay unmatched.
			if (scCalculators.Count != monitors.Count)
			{
				Trace.WriteLine(string.Format("WARNING: SC Calculator Count = {0} ; Apollo Monitor Count = {1}",scCalculators.Count, monitors.Count));
			}

			// reestablish the monitor <- calculator based on SavedId
			foreach (var sc in scCalculators)
			{
				if(sc.Monitor == null)
				{
					foreach (var monitor in monitors)
					{
						// only assign this monitor to one calculator
						if (reassigned.Contains(monitor))
							continue;

						// With no saved id but a saved name, a match needs both the same name and
						// the same domain type for the saved region.
						if (sc.SavedId == 0 && !string.IsNullOrEmpty(sc.SavedName))
						{
							if(sc.SavedName != monitor.Name)
								continue;

							if(sc.SavedDomainType != SpecialResultsCalculationDef.GetDomainType(monitor.Calculator as IApolloDataCalculator, sc.Region))
								continue;
						}
						else if(sc.SavedId != monitor.Calculator.Id)
						{
							continue;
						}
						sc.SetMonitor(monitor);
						reassigned.Add(monitor);
						break;
					}
				}
			}

			// Only when this option is set are unmatched monitors, their calculators and unmatched
			// definitions removed.
			if (IncubatorOptions.SrDeleteApolloDataWithNoMatch)
			{
				var manager = ApolloInputManager.Instance.CurrentDocument.CalculatorManager;

				// we need to clear out the unassigned calcs
				foreach (var monitor in monitors)
				{
					if(!reassigned.Contains(monitor))
					{
						var calculator = monitor.Calculator;
						// manage this one first to avoid unnecessary notifications
						manager.RemoveCalculator(calculator);

						calculator.Dispose();
					}
				}

				// dispose anything we missed
				foreach(var monitor in monitors)
				{
					if(!reassigned.Contains(monitor))
					{
						monitor.Dispose();
					}
				}

				// delete any defs that didn't get monitors
				foreach (var sc in scCalculators)
				{
					if(sc.Monitor == null)
					{
						sc.Delete();
					}
				}
			}
		}
	}
}
