using System;
using System.Numerics;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation.Commands
{
	/// <summary>
	/// Base class for create/delete/update special results calculation undo actions.
	/// </summary>
	public class SpecialResultCalcUndoActionBase : IUndoAction
	{
		//calculator for deleted (after create) or restored (after delete) results calculation 
		private static IDictionary<IDocument, IDictionary<ISpecialResultsCalculation, IApolloMonitor>> replacementCalcs = new Dictionary<IDocument, IDictionary<ISpecialResultsCalculation, IApolloMonitor>>();

		#region calculation info for recreating calculator
		/// <summary>
		/// Info of special results calculation that has all properties including calculator domain itself
		/// </summary>
		public class SrCalcInfo
		{
			/// <summary>
			/// Creates calculation info for calculation definition 
			/// </summary>
			/// <param name="calcDef"> Source calculation definition </param>
			/// <returns> Calculation info </returns>
			public static SrCalcInfo GetCalcInfo(ISpecialResultsCalculationDef calcDef)
			{
				// Diff definitions are tested first, so a diff calculation always gets
				// SrDiffCalcInfo even if its calculator would also match a later check.
				var diffCalcDef = calcDef as ISpecialResultsDiffCalculationDef;
				if (diffCalcDef != null)
				{
					return new SrDiffCalcInfo(diffCalcDef);
				}
				// A modal frequency calculator carries no data domain, so its info keeps only the
				// frequency index besides name, location and display type.
				if (calcDef.Monitor.Calculator is IApolloModalFrequencyCalculator)
				{
					return new SrModalCalcInfo(calcDef);
				}
				return new SrCalcInfo(calcDef);
			}

			/// <summary>
			/// Calculation name
			/// </summary>
			public string Name { get; set; }
			/// <summary>
			/// Calculation point on screen 
			/// </summary>
			public Point ScreenPoint { get; set; }
			/// <summary>
			/// Domian for calculation 
			/// </summary>
			public IApolloCalculatorDomain Domain { get; set; }
			/// <summary>
			/// Domian type for calculation 
			/// </summary>
			public CalculationDomainType DomainType { get; set; }
			/// <summary>
			/// Result type for calculation 
			/// </summary>
			public ResultType ResultType { get; set; }
			/// <summary>
			/// Integrant type for calculation 
			/// </summary>
			public IntegrantType IntegrantType { get; set; }
			/// <summary>
			/// Component type for calculation 
			/// </summary>
			public ComponentType ComponentType { get; set; }
			/// <summary>
			/// Direction for calculation 
			/// </summary>
			public Vector3 Direction { get; set; }
			/// <summary>
			/// Discrete operator for calculation 
			/// </summary>
			public DiscreteOperatorType DiscreteOperator { get; set; }
			/// <summary>
			/// Statistical operator for calculation 
			/// </summary>
			public StatisticalOperatorType StatisticalOperator { get; set; }
			/// <summary>
			/// Display type for calculation 
			/// </summary>
			public CalculatorDisplayType DisplayType { get; set; }
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="calcDef"> Source calculation definition </param>
			protected SrCalcInfo(ISpecialResultsCalculationDef calcDef)
			{
				// Name and screen point are always captured, even when the monitor has no
				// calculator, so a recreated monitor keeps its label and place.
				this.Name = calcDef.Name;
				this.ScreenPoint = calcDef.Monitor.Location;

				// With no calculator, DisplayType and every data field stay at their defaults, and
				// RecreateCalc will then pass a null calculator to ApolloMonitor.Create.
				if (calcDef.Monitor.Calculator == null) return;

				this.DisplayType = calcDef.Monitor.CalcDisplayType;

				var dataCalc = calcDef.Monitor.Calculator as IApolloDataCalculator;

				// A calculator that is not a data calculator leaves Domain null, which
				// RecreateCalc treats as "build no data calculator".
				if (dataCalc == null) return;
				
				// The domain is copied rather than referenced, so the saved info does not depend
				// on the live calculator that undo later disposes.
				this.Domain = ApolloCalculatorDomainFactory.Copy(dataCalc.GetCalculationDomain());
				this.DomainType = (CalculationDomainType)calcDef.DomainType;
				this.ResultType = dataCalc.ResultType;
				this.IntegrantType = dataCalc.Integrant;
				this.ComponentType = dataCalc.Component;
				this.Direction = dataCalc.Direction;
				this.DiscreteOperator = dataCalc.DiscreteOperator;
				this.StatisticalOperator = dataCalc.StatisticalOperator;
			}
		}

		/// <summary>
		/// Info of special results modal frequency calculation that has all properties including calculator domain itself
		/// </summary>
		public class SrModalCalcInfo : SrCalcInfo
		{
			/// <summary>
			/// Modal frequency index for calculation 
			/// </summary>
			public int FrequencyIndex { get; set; } = -1;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="calcDef"> Source calculation definition </param>
			internal SrModalCalcInfo(ISpecialResultsCalculationDef calcDef) : base(calcDef)
			{
				var modalCalc = calcDef.Monitor.Calculator as IApolloModalFrequencyCalculator;

				if (modalCalc != null)
				{
					FrequencyIndex = modalCalc.FrequencyIndex;
				}
			}
		}

		/// <summary>
		/// Info of special results diff calculation that has all properties including calculator domains itself
		/// </summary>
		public class SrDiffCalcInfo : SrCalcInfo
		{
			/// <summary>
			/// A domain type for diff calculation 
			/// </summary>
			public CalculationDomainType DiffDomainType { get; set; }
			/// <summary>
			/// A domain for diff calculation 
			/// </summary>
			public IApolloCalculatorDomain DiffDomain { get; set; }
	
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="calcDef"> Source calculation definition </param>
			internal SrDiffCalcInfo(ISpecialResultsDiffCalculationDef calcDef)
				: base(calcDef)
			{
				var diffCalcDef = calcDef;
				var diffCalc = calcDef.Monitor.Calculator as IApolloDiffCalculator;

				// Without a diff calculator, DiffDomain stays null and RecreateCalc returns null
				// for this info instead of building a calculator.
				if (diffCalc == null) return;

				this.DiffDomainType = (CalculationDomainType)diffCalcDef.DiffDomainType;
				// The second domain is copied for the same reason as the first: the source
				// calculator may be disposed before redo.
				this.DiffDomain = ApolloCalculatorDomainFactory.Copy(diffCalc.GetCalculationDomain2());
			}
		}
		#endregion

		/// <summary>
		/// Records the monitor that undo or redo must dispose for this calculation, one entry per
		/// document and calculation; a later call for the same calculation replaces the earlier
		/// monitor.
		/// </summary>
		protected static void AddToReplacementTable(ISpecialResultsCalculation calc, IApolloMonitor monitor)
		{
			IDocument doc = calc.Context.Document;
			IDictionary<ISpecialResultsCalculation, IApolloMonitor> calcTable;

			if (!replacementCalcs.TryGetValue(doc, out calcTable))
			{
				replacementCalcs.Add(doc, new Dictionary<ISpecialResultsCalculation, IApolloMonitor>());
				replacementCalcs[doc].Add(calc, monitor);
				return;
			}

			IApolloMonitor oldMonitor;
			if (!calcTable.TryGetValue(calc, out oldMonitor))
			{
				calcTable.Add(calc, monitor);
				return;
			}

			calcTable[calc] = monitor;
		}
		/// <summary>
		/// Returns null when nothing was recorded for the document or the calculation, and callers
		/// then skip disposal.
		/// </summary>
		protected static IApolloMonitor GetReplacement(ISpecialResultsCalculation calc)
		{
			IDocument doc = calc.Context.Document;
			IDictionary<ISpecialResultsCalculation, IApolloMonitor> calcTable;

			if (!replacementCalcs.TryGetValue(doc, out calcTable))
			{
				return null;
			}

			IApolloMonitor monitor;
			if (!calcTable.TryGetValue(calc, out monitor))
			{
				return null;
			}

			return monitor;
		}

		/// <summary>
		/// The table is static, so it is emptied when undo history is purged or a document is
		/// removed; otherwise it would keep monitors that no action can reach.
		/// </summary>
		static SpecialResultCalcUndoActionBase()
		{
			UndoManagerBase.Instance.UndoPurged += UndoPurged;
			DocManager.DocumentRemoved += DocumentRemoved;
		}

		static void DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
		{
			// Every document's entries are cleared, not only the removed document's.
			replacementCalcs.Clear();
		}

		static void UndoPurged(object sender, EventArgs e)
		{
			replacementCalcs.Clear();
		}

		/// <summary>
		/// Applies the undo operation.
		/// </summary>
		public virtual void Apply()
		{ }

		/// <summary>
		/// Recreates calculator from information of calculation. Used for create/delete calc actions.
		/// </summary>
		/// <param name="calcDef"> Source calculation definition </param>
		/// <param name="calcInfo"> Source calculation info </param>
		/// <param name="solutionWrapper"> Source calculation solution wrapper</param>
		/// <returns> Calculator </returns>
		public static IApolloMonitor RecreateCalc(ISpecialResultsCalculationDef calcDef,
			SrCalcInfo calcInfo, SolutionWrapper solutionWrapper)
		{
			// Returns null when the definition's document has no context, before any calculator is
			// created.
			if (DocManager.Instance.GetContext(calcDef.Document) == null)
			{
				return null;
			}

			IApolloCalculator calculator = null;
			// The calculator is created in the current input document, not necessarily the
			// document of calcDef.
			IApolloCalcManager cm = ApolloInputManager.Instance.CurrentDocument.CalculatorManager;
			var modalInfo = calcInfo as SrModalCalcInfo;
			// Modal info is tested before diff info; the two subclasses never overlap because
			// GetCalcInfo picks only one.
			if (modalInfo != null)
			{
				calculator = cm.CreateModalFrequencyCalculator(modalInfo.FrequencyIndex);
			}
			else
			{
				var diffInfo = calcInfo as SrDiffCalcInfo;
				if (diffInfo != null)
				{
					// A diff calculator needs both domains; if either was not captured, no monitor
					// is recreated.
					if (diffInfo.Domain == null || diffInfo.DiffDomain == null) return null;
					var diffSettings = ApolloDataCalculatorSettings.Create(diffInfo.ResultType,
			diffInfo.DiscreteOperator, diffInfo.StatisticalOperator, diffInfo.IntegrantType, diffInfo.Direction, diffInfo.ComponentType);
					calculator = cm.CreateDiffCalculator(diffSettings, diffInfo.Domain, diffInfo.DiffDomain);
				}
				else if (calcInfo.Domain != null)
				{
					var calcSettings = ApolloDataCalculatorSettings.Create(calcInfo.ResultType,
			calcInfo.DiscreteOperator, calcInfo.StatisticalOperator, calcInfo.IntegrantType, calcInfo.Direction, calcInfo.ComponentType);
					calculator = cm.CreateCalculator(calcSettings, calcInfo.Domain);
				}
			}

			var mon = ApolloMonitor.Create(calculator, calcInfo.DisplayType, solutionWrapper);
			mon.Name = calcInfo.Name;
			mon.Location = new Point(calcInfo.ScreenPoint.X, calcInfo.ScreenPoint.Y);
			// The display type is derived from the statistical operator: None shows a single
			// value, anything else shows min and max.
			if (calcInfo.StatisticalOperator == StatisticalOperatorType.None)
			{
				mon.SetDisplayType(ApolloMonitor.DispType.Value);
			}
			else
			{
				mon.SetDisplayType(ApolloMonitor.DispType.MinMax);
			}
			return mon;
		}

		public virtual IUndoAction GetRedoAction()
		{
			return null;
		}
	}

	/// <summary>
	/// Undo action create calculation definition
	/// </summary>
	public class SpecialResultCreateCalcUndoAction : SpecialResultCalcUndoActionBase
	{
		/// <summary>
		/// Create and undo pair up: this action disposes the monitor recorded in the replacement
		/// table, and its redo action rebuilds a new one from calcInfo.
		/// </summary>
		private ISpecialResultsCalculation calc;
		private SrCalcInfo calcInfo;
		private SolutionWrapper solutionWrapper;

		/// <summary>
		/// Creates special results create calculation undo action.
		/// </summary>
		/// <param name="calc"> Calculation </param>
		/// <param name="type"> Undo action type </param>
		public static void AddUndoAction(ISpecialResultsCalculation calc, UndoActionType type = UndoActionType.Default)
		{
			// Info is captured at creation time so redo can rebuild the calculator after undo has
			// disposed it.
			UndoManagerBase.Instance.AddUndoAction(new SpecialResultCreateCalcUndoAction(calc, calc.Definition.Monitor, SrCalcInfo.GetCalcInfo(calc.Definition)), type);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="calc"> Calculation </param>
		/// <param name="monitor"> Calculation monitor </param>
		/// <param name="calcInfo"> Calculation info </param>
		public SpecialResultCreateCalcUndoAction(ISpecialResultsCalculation calc, IApolloMonitor monitor, SrCalcInfo calcInfo)
		{
			this.calc = calc;
			this.calcInfo = calcInfo;
			this.solutionWrapper = monitor.SolutionWrapper;
			// Registering the monitor here lets Apply find and dispose exactly the monitor this
			// action was built for.
			AddToReplacementTable(calc, monitor);
		}

		public override IUndoAction GetRedoAction()
		{
			return new SpecialResultCreateCalcRedoAction(this.calc, this.solutionWrapper, this.calcInfo);
		}

		public override void Apply()
		{
			IApolloMonitor mon = GetReplacement(calc);

			// When the creation of the special result calculation is undone, remove it from the mesh
			// and dispose the calculator and monitor as redo will create a new calculator
			// and monitor.
			if (mon != null)
			{
				ApolloCalculatorHelper.RemoveCalculator(mon.Calculator);
				mon.Calculator.Dispose();
				mon.Dispose();
			}
		}
	}	

	/// <summary>
	/// Redo action create calculation definition
	/// </summary>
	internal class SpecialResultCreateCalcRedoAction : SpecialResultCalcUndoActionBase
	{
		private ISpecialResultsCalculation calc;
		private IApolloMonitor monitor;
		private SrCalcInfo calcInfo;
		private SolutionWrapper solutionWrapper;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="calc"> Calculation </param>
		/// <param name="solutionWrapper"> Wrapper of solution </param>
		/// <param name="calcInfo"> Calculation info </param>
		public SpecialResultCreateCalcRedoAction(ISpecialResultsCalculation calc, SolutionWrapper solutionWrapper, SrCalcInfo calcInfo)
		{
			this.calc = calc;
			this.calcInfo = calcInfo;
			this.solutionWrapper = solutionWrapper;
		}

		public override IUndoAction GetRedoAction()
		{
			// The monitor is rebuilt when the redo action is requested, before Apply, and the
			// returned undo action registers it so a later undo disposes it.
			monitor = RecreateCalc(calc.DeletedDefinition, calcInfo, solutionWrapper);
			return new SpecialResultCreateCalcUndoAction(calc, monitor, calcInfo);
		}

		public override void Apply()
		{
			// Apply depends on GetRedoAction having run first; otherwise monitor is still null.
			calc.DeletedDefinition.SetMonitor(monitor);
		}
	}

	/// <summary>
	/// Undo action delete calculation definition
	/// </summary>
	public class SpecialResultDeleteCalcUndoAction : SpecialResultCalcUndoActionBase
	{
		private ISpecialResultsCalculation calc;
		private IApolloMonitor monitor;
		private SrCalcInfo calcInfo;
		private SolutionWrapper solutionWrapper;

		/// <summary>
		/// Creates special results delete calculation undo action.
		/// </summary>
		/// <param name="calc"> Calculation </param>
		/// <param name="type"> Undo action type </param>
		public static void AddUndoAction(ISpecialResultsCalculation calc, UndoActionType type = UndoActionType.Default)
		{
			// The solution wrapper is taken from the parent because the deleted calculation's
			// monitor is recreated later and the current one cannot be used.
			UndoManagerBase.Instance.AddUndoAction(new SpecialResultDeleteCalcUndoAction(calc, calc.Parent.SolutionWrapper.GetInternalType<SolutionWrapper>(), SrCalcInfo.GetCalcInfo(calc.Definition)), type);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="calc"> Calculation </param>
		/// <param name="solutionWrapper"> Wrapper of solution </param>
		/// <param name="calcInfo"> Calculation info </param>
		public SpecialResultDeleteCalcUndoAction(ISpecialResultsCalculation calc, SolutionWrapper solutionWrapper, SrCalcInfo calcInfo)
		{
			this.calc = calc;
			this.calcInfo = calcInfo;
			this.solutionWrapper = solutionWrapper;
		}

		public override IUndoAction GetRedoAction()
		{
			// The monitor that restores the deleted calculation is rebuilt here, and the redo
			// action registers it for disposal.
			monitor = RecreateCalc(calc.Definition, calcInfo, solutionWrapper);
			return new SpecialResultDeleteCalcRedoAction(calc, monitor, calcInfo);
		}

		public override void Apply()
		{
			// As in the create redo, this relies on GetRedoAction having set monitor.
			calc.Definition.SetMonitor(monitor);
		}
	}

	/// <summary>
	/// Redo action delete calculation definition
	/// </summary>
	internal class SpecialResultDeleteCalcRedoAction : SpecialResultCalcUndoActionBase
	{
		private ISpecialResultsCalculation calc;
		private SrCalcInfo calcInfo;
		private SolutionWrapper solutionWrapper;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="calc"> Calculation </param>
		/// <param name="monitor"> Calculation monitor </param>
		/// <param name="calcInfo"> Calculation info </param>
		public SpecialResultDeleteCalcRedoAction(ISpecialResultsCalculation calc, IApolloMonitor monitor, SrCalcInfo calcInfo)
		{
			this.calc = calc;
			this.calcInfo = calcInfo;
			this.solutionWrapper = monitor.SolutionWrapper;
			// Registering this monitor lets redoing the delete dispose the restored monitor.
			AddToReplacementTable(calc, monitor);
		}

		public override IUndoAction GetRedoAction()
		{
			return new SpecialResultDeleteCalcUndoAction(calc, solutionWrapper, calcInfo);
		}

		public override void Apply()
		{
			IApolloMonitor mon = GetReplacement(calc);

			// When the deletion of the special results calculation is redone, remove it from the mesh
			// and dispose the calculator and monitor
			if (mon != null)
			{
				ApolloCalculatorHelper.RemoveCalculator(mon.Calculator);
				mon.Calculator.Dispose();
				mon.Dispose();
			}
		}
	}	

	/// <summary>
	/// Undo action update calculation.
	/// </summary>
	public class SpecialResultUpdateCalcUndoAction : SpecialResultCalcUndoActionBase
	{
		private ISpecialResultsCalculation calc;
		private IApolloMonitor monitor;
		private SrCalcInfo calcInfo;
		private SrCalcInfo undoInfo;

		/// <summary>
		/// Creates special results update calculation undo action.
		/// </summary>
		/// <param name="calc"> Calculation </param>
		/// <param name="oldInfo"> Calculation info to return to </param>
		/// <param name="type"> Undo action type </param>
		public static void AddUndoAction(ISpecialResultsCalculation calc, SrCalcInfo oldInfo, UndoActionType type = UndoActionType.Default)
		{
			// The current definition is read after the edit, so calcInfo is the new state and
			// oldInfo is the state that undo restores.
			UndoManagerBase.Instance.AddUndoAction(new SpecialResultUpdateCalcUndoAction(calc, SrCalcInfo.GetCalcInfo(calc.Definition), oldInfo), type);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="calc"> udpated calculation.</param>
		/// <param name="calcInfo"> new calculation info  </param>
		/// <param name="undoInfo"> calculation info to return to </param>
		public SpecialResultUpdateCalcUndoAction(ISpecialResultsCalculation calc, SrCalcInfo calcInfo, SrCalcInfo undoInfo)
		{
			this.calc = calc;
			monitor = calc.Monitor;
			this.calcInfo = calcInfo;
			this.undoInfo = undoInfo;
		}

		public override IUndoAction GetRedoAction()
		{
			// Swapping the two infos makes redo restore the new state through the same Apply.
			return new SpecialResultUpdateCalcUndoAction(this.calc, this.undoInfo, this.calcInfo);
		}

		public override void Apply()
		{
			// Only integrant, operators, component, direction and name are restored; result type,
			// domains and display type are not changed by this action.
			SpecialResultsCalculationDef.UpdateApolloCalculator(calc,
				this.undoInfo.IntegrantType, this.undoInfo.DiscreteOperator, this.undoInfo.StatisticalOperator,
				this.undoInfo.ComponentType, this.undoInfo.Direction, this.undoInfo.Name);
		}
	}
}
