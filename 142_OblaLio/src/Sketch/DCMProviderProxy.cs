/*
 * Wraps one DCMProvider for a single master datum. It stores only that datum's moniker and its
 * document's runtime key, and resolves the live datum again on each use through the document's
 * current evaluation context, so a removed document or a missing context simply yields no datum.
 * Most members pass straight through to the provider. The evaluate calls add follow-up steps that
 * run only when no command is current. PreSolve and PostSolve keep the document up to date and
 * record its update state, and NeedsSolve compares that record with the document's current state.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Numeric;
using static OblaLio.UserInterface.Session;

namespace OblaLio.Sketch
{
	public class DCMProviderProxy : IDCMProviderProxy, ISCProviderProxy
	{
		private OblaLio.DCMSketch.DCMProvider dcmProvider;
		/// <summary>
		/// Shared by every proxy, so InternalId values count up from 0 across all documents in the
		/// process and are not reused.
		/// </summary>
		private static int id;
		/// <summary>
		/// Document update state seen at the last solve, or null when no solve is recorded or the
		/// record was cleared; null makes NeedsSolve report true.
		/// </summary>
		private IUpdateState lastSolvedUpdateState;

		public IMoniker<IDatum> Datum { get; }

		private RuntimeDocumentKey docKey { get; }

		public IDocument Document => DocManager.Instance.GetDocumentByRuntimeKey(docKey);

		/// <summary>
		/// Null when the document is gone or removed or has no evaluation context; callers here
		/// handle that with null checks or empty results.
		/// </summary>
		private IDatum datumParent
		{
			get
			{
				var document = Document;
				if (document == null || document.IsRemoved)
				{
					return null;
				}

				var evalContext = DocManager.GetEvalContext(document);
				if (evalContext != null)
				{
					return Datum.Resolve(evalContext);
				}

				return null;
			}
		}

		public DCMProviderProxy(IDatum masterDatum)
		{
			this.Datum = masterDatum.Moniker;
			this.docKey = masterDatum.Definition.Document.RuntimeKey;

			var units = DocumentUnitHelper.GetUnits(masterDatum);
			// The provider is built with a back reference to this proxy and is told whether the
			// datum's document uses a small length scale.
			dcmProvider = new OblaLio.DCMSketch.DCMProvider(this, units.IsLengthScaleSmall);

			InternalId = id++;
			lastSolvedUpdateState = null;

			// Subscribes this proxy to the super-sketch solve events as soon as it exists.
			OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.SubscribeSolveEvents(this);
		}

		public int InternalId { get; private set; }

		public OblaLio.DCMSketch.IDCMProvider GetDCMProvider => dcmProvider;

		public DCMEvaluationStatus Evaluate()
		{
			var evaluationStatus = dcmProvider.Evaluate();

			// The modified-curve table is only gathered when no command is current; during a
			// command this step is skipped.
			if (((SessionCore.ISessionCore)UserInterface.Session.Current).CurrentCommand == null)
			{
				DCMSketchCurveProxyHelper.GetModifiedCurveTable(this);
			}

			return evaluationStatus;
		}

		public DCMEvaluationStatus EvaluateOnLoad(bool noUndo)
		{
			var evaluationStatus = dcmProvider.EvaluateOnLoad(noUndo);

			// Pending change sets are cleared after a load-time solve only outside a command;
			// during a command they are kept.
			if (((SessionCore.ISessionCore)UserInterface.Session.Current).CurrentCommand == null)
			{
				dcmProvider.ClearPendingChangeSets();
			}

			return evaluationStatus;
		}

		public DCMEvaluationStatus EvaluateSoftDCM(IList<ISCSketchConstraintProxy> scConstraints,
			DCMSolveMode dcmSolveMode = DCMSolveMode.ForceSoftDCM)
		{
			var evaluationStatus = dcmProvider.EvaluateSoftDCM(scConstraints, dcmSolveMode);

			if (((SessionCore.ISessionCore)UserInterface.Session.Current).CurrentCommand == null)
			{
				DCMSketchCurveProxyHelper.GetModifiedCurveTable(this);
			}

			return evaluationStatus;
		}

		public void UndoEvaluation(DCMUndoMode undoMode)
		{
			dcmProvider.UndoEvaluation(undoMode);
		}

		public DCMNodeStatus GetGeometryStatus(IDCMGeometry dcmGeom)
		{
			return dcmProvider.GetGeometryStatus(dcmGeom);
		}

		/// <summary>
		/// Returns Unknown when the helper finds no DCM geometry for the selection and for any node
		/// status other than the four mapped here.
		/// </summary>
		public SketchEntityStatus GetStatus(IEvaluation eval)
		{
			var selectionGeometry = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection(datumParent, eval);
			if (selectionGeometry == null)
			{
				return SketchEntityStatus.SketchEntityStatusUnknown;
			}

			var geometryStatus = GetGeometryStatus(selectionGeometry);

			switch (geometryStatus)
			{
				case DCMNodeStatus.Overdefined:
					return SketchEntityStatus.SketchEntityStatusOverDefined;
				case DCMNodeStatus.FrozenDoF:
					return SketchEntityStatus.SketchEntityStatusFrozen;
				case DCMNodeStatus.FixedDoF:
					return SketchEntityStatus.SketchEntityStatusFixed;
				case DCMNodeStatus.Underdefined:
					return SketchEntityStatus.SketchEntityStatusUnderDefined;
			}

			return SketchEntityStatus.SketchEntityStatusUnknown;
		}

		public Dictionary<ISCSketchCurveProxy, ITrimmedCurve> GetChangeCurves(bool noApply, bool isDrag = false)
		{
			return dcmProvider.GetChangeCurves(noApply, isDrag);
		}

		public void Reset()
		{
			dcmProvider.Reset();
		}

		public void DynamicEvaluate(DCMDragData dragData)
		{
			dcmProvider.DynamicEvaluate(dragData);
		}

		public DCMCheckResult CheckConstraintPossibility(ConstraintType constraintType, IList<IDCMGeometry> dcmGeometrys)
		{
			return dcmProvider.CheckConstraintPossibility((DCMConstraintType)constraintType, dcmGeometrys);
		}

		public IDCMConstraint GetConstraint(IList<IDCMGeometry> dcmGeometrys, DCMConstraintType conType)
		{
			return dcmProvider.GetConstraint(dcmGeometrys, conType);
		}

		public IDCMConstraint GetConstraint(IDCMConstraintProxy sketchConstraint)
		{
			return dcmProvider.GetConstraint(sketchConstraint);
		}

		public IList<IDCMGeometry> GetAllGeometry()
		{
			return dcmProvider.GetAllGeometry();
		}

		public IList<IDCMConstraint> GetAllConstraints()
		{
			return dcmProvider.GetAllConstraints();
		}

		/// <summary>
		/// After the provider takes the constraint, each geometry it references gets a link back to
		/// it, so both sides know about the constraint.
		/// </summary>
		public void AddConstraint(IDCMConstraint constraint)
		{
			dcmProvider.AddConstraint(constraint);
			for (var index = 0; index < constraint.GetNumGeoms(); ++index)
				constraint.GetGeom(index).AddConstraint(constraint);
		}

		public void RemoveConstraint(IDCMConstraint dcmConstraint)
		{
			dcmProvider.RemoveConstraint(dcmConstraint);
		}

		public IList<IDCMConstraint> GetConstraints(IDCMGeometry sketchCurve)
		{
			return dcmProvider.GetConstraints(sketchCurve);
		}

		public IList<IDCMConstraint> GetInternalConstraints(IDCMGeometry sketchCurve)
		{
			return dcmProvider.GetInternalConstraints(sketchCurve);
		}

		public IDCMDimension GetDimension(IList<IDCMGeometry> dcmGeometrys, DCMConstraintType dimensionType,
			ChiralityFlag chirality)
		{
			return dcmProvider.GetDimension(dcmGeometrys, dimensionType, chirality);
		}

		public IList<IDCMDimension> GetDimensions(IDCMGeometry sketchCurve)
		{
			return dcmProvider.GetDimensions(sketchCurve);
		}

		public void AddDimension(IDCMDimension dimension)
		{
			dcmProvider.AddDimension(dimension);
			// Dimensions are linked to their geometries through the same AddConstraint call that
			// constraints use.
			for (var index = 0; index < dimension.GetNumGeoms(); ++index)
				dimension.GetGeom(index).AddConstraint(dimension);
		}

		public void RemoveDimension(IDCMDimension dcmDimension)
		{
			dcmProvider.RemoveDimension(dcmDimension);
		}

		/// <summary>
		/// Empty when the datum cannot be resolved. Each child is cast, so every sketch curve proxy
		/// child must also be an ISCSketchCurveProxy.
		/// </summary>
		public IList<ISCSketchCurveProxy> GetAllCurveProxiesOnDatum => datumParent?.GetChildren<ISketchCurveProxy>()
			                                                              .Select(p => (ISCSketchCurveProxy)p)
			                                                              .ToList() ??
		                                                              new List<ISCSketchCurveProxy>();

		public IList<ISCSketchConstraintProxy> GetAllConstraintProxiesOnDatum => datumParent
			                                                                         ?.GetChildren<
				                                                                         ISketchConstraintProxy>()
			                                                                         .Select(p =>
				                                                                         (ISCSketchConstraintProxy)p)
			                                                                         .ToList() ??
		                                                                         new List<ISCSketchConstraintProxy>();

		/// <summary>
		/// Does nothing while the undo manager is rolling or when the document is gone or removed;
		/// otherwise it brings a document that needs an update up to date before solving.
		/// </summary>
		public void PreSolve()
		{
			if (UndoManagerBase.Instance.IsRolling)
			{
				return;
			}

			var document = Document;
			if (document == null || document.IsRemoved)
			{
				return;
			}

			if (document.NeedsUpdate)
			{
				SessionCore.SessionCore.UpdateDocument(document);
			}
		}

		public void PostSolve(bool noUndo)
		{
			var document = Document;
			if (document == null || document.IsRemoved)
			{
				return;
			}

			// Snapshot of the document's update state, so NeedsSolve reads false until the
			// document's state changes again.
			lastSolvedUpdateState = new UpdateState(document.UpdateState);

			var sketchCurveContainerEvaluation = datumParent;

			// An undo backup of the container's definition is forced only when undo is wanted, the
			// undo manager is not rolling and the resolved datum has a definition.
			if (!noUndo && !UndoManagerBase.Instance.IsRolling &&
			    sketchCurveContainerEvaluation?.Definition != null)
			{
				document.ForceBackupDefinition(sketchCurveContainerEvaluation.Definition,
					new DCMEvaluateUndoAction(sketchCurveContainerEvaluation, false));
			}
		}

		/// <summary>
		/// Reads false, and drops the record, when the document is gone or removed or the datum is
		/// not alive. Otherwise it reads true when no solve is recorded or when the recorded state
		/// differs from the document's current one. For example, right after PostSolve the states
		/// match and it reads false, and a later document change makes it read true.
		/// </summary>
		public bool NeedsSolve
		{
			get
			{
				var document = Document;
				if (document == null || document.IsRemoved ||
				    !NominalHelper.IsAlive(datumParent))
				{
					lastSolvedUpdateState = null;
					return false;
				}

				var subjectState = lastSolvedUpdateState?.SubjectState;
				var objectId = document.UpdateState;
				if (subjectState == null)
				{
					return true;
				}

				return subjectState != objectId;
			}
			set
			{
				var document = Document;
				if (document == null || document.IsRemoved)
				{
					lastSolvedUpdateState = null;
					return;
				}

				// Setting false records the current state as solved, and setting true drops the
				// record so the next read reports true.
				if (value == false)
				{
					lastSolvedUpdateState = new UpdateState(document.UpdateState);
				}
				else
				{
					lastSolvedUpdateState = null;
				}
			}
		}
	}
}
