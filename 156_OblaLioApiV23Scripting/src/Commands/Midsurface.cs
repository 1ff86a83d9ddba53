/*
 * Builds and runs midsurface creation from pairs of opposite faces collected by a script. The Add
 * methods validate the selection, measure the offset between two faces, and place the discovered
 * pairs (plus tangential neighbours where allowed) into FacePairs. Remove and Flip act on the
 * first stored pair that holds a given face. Execute groups the pairs by owning body, turns each
 * into a MidsurfaceFaceItem with an offset, and hands them with Options to the midsurface command
 * initializer. The static Convert and ChangeOffsetType calls run their own initializers directly
 * on a selection and do not touch FacePairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
	public class Midsurface
	{
		#region Public methods
		/// <summary>
		/// Validation reads the SelectionValidationAttribute2 on this method through
		/// GetCurrentMethod (face type, count 2, Equals comparer), so the attribute must stay on
		/// the method that makes the call; the validated selection is rewrapped before its faces
		/// are taken.
		/// </summary>
		[SelectionValidationAttribute2("AddMatchingFacePairs", "selection", SelectionType.Face, 2, ValidationComparer.Equals, "ScriptSelection", null, "ScriptFaceSelectionError")]
		[ValueParameter("thicknessTolerance", ScriptValueType.Double, 1.0E-05, 1.0E-05, true, "ScriptThicknessTolerance", null)]
		public void AddMatchingFacePairs(OblaLio.Api.V23.Scripting.Selection.ISelection selection, double thicknessTolerance = 1.0E-05)
		{
			selection = new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(((System.Reflection.MethodInfo) System.Reflection.MethodBase.GetCurrentMethod()).GetCustomAttributes(typeof (OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), selection, null)));
			OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces midsurfaceOffsetFace = OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(selection);
			this.AddMatchingFacePairs(midsurfaceOffsetFace, thicknessTolerance, true);
		}

		/// <summary>
		/// Same validation and pairing as AddMatchingFacePairs, but with allowMissingFaces false,
		/// so tangential faces are not added and only pairs found from the two faces' offset
		/// relationship are kept.
		/// </summary>
		[SelectionValidationAttribute2("AddMatchingFacePairsByRelationship", "selection", SelectionType.Face, 2, ValidationComparer.Equals, "ScriptSelection", null, "ScriptFaceSelectionError")]
		[ValueParameter("thicknessTolerance", ScriptValueType.Double, 1.0E-05, 1.0E-05, true, "ScriptThicknessTolerance", null)]
		public void AddMatchingFacePairsByRelationship(OblaLio.Api.V23.Scripting.Selection.ISelection selection, double thicknessTolerance = 1.0E-05)
		{
			selection = new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(((System.Reflection.MethodInfo) System.Reflection.MethodBase.GetCurrentMethod()).GetCustomAttributes(typeof (OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), selection, null)));
			OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces midsurfaceOffsetFace = OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(selection);
			this.AddMatchingFacePairs(midsurfaceOffsetFace, thicknessTolerance, false);
		}

		public void AddMatchingFacePairs(OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces pair, double thicknessTolerance = 1.0E-05, bool allowMissingFaces = true)
		{
			this.AddMatchingFacePairs(pair.Face1, pair.Face2, thicknessTolerance, allowMissingFaces);
		}

		/// <summary>
		/// Only the first item of each wrapper is used, and an item that is not an IDesignFace
		/// becomes null, which sends the pair down the one-sided path of the next overload.
		/// </summary>
		public void AddMatchingFacePairs(OblaLio.Api.V23.Scripting.Selection.FaceSmartVariableWrapper face1, OblaLio.Api.V23.Scripting.Selection.FaceSmartVariableWrapper face2, double thicknessTolerance = 1.0E-05, bool allowMissingFaces = true)
		{
			IDesignFace designFace1 = null;
			IDesignFace designFace2 = null;
			if (face1 != null)
				designFace1 = face1.Items.FirstOrDefault<IDocObject>() as IDesignFace;
			if (face2 != null)
				designFace2 = face2.Items.FirstOrDefault<IDocObject>() as IDesignFace;
			this.AddMatchingFacePairs(designFace1, designFace2, thicknessTolerance, allowMissingFaces);
		}

		/// <summary>
		/// If either face is null, the pair is stored unchecked with no search result, and Execute
		/// later gives it an offset. With both faces present, nothing is stored unless an offset
		/// between them is found within thicknessTolerance.
		/// </summary>
		public void AddMatchingFacePairs(IDesignFace face1, IDesignFace face2, double thicknessTolerance = 1.0E-05, bool allowMissingFaces = true)
		{
			if (face1 == null || face2 == null)
			{
				this.FacePairs.Add(OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(face1, face2, (IFacePairSearchResult) null));
			}
			else
			{
				// Both faces are unwrapped to their nominal forms because the helper works on
				// nominal faces and their parent body.
				INominalFace nominalFace1 = DesignFaceGeneral.Unwrap(nameof(face1), face1);
				INominalFace nominalFace2 = DesignFaceGeneral.Unwrap(nameof(face2), face2);
				double offset;
				if (!CreateMidsurfaceHelper.TryGetOffset(nominalFace1, nominalFace2, thicknessTolerance, out offset))
					return;
				// Discovery searches the body that owns face1, seeded by the two faces as
				// selection points and constrained by the measured offset.
				ICollection<MidsurfaceFaceItem> collection = CreateMidsurfaceHelper.DiscoverMidsurfaceItemsAsCollection((IEvaluation) nominalFace1.Parent, new SelectionPoint((IEvaluation) nominalFace1, (ISelectionInfo) null), new SelectionPoint((IEvaluation) nominalFace2, (ISelectionInfo) null), thicknessTolerance, offset);
				// Discovered pairs are stored without a pair type or search result, so Execute
				// later promotes them to Offset and computes their offset again.
				foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces pair in collection.Select<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>((Func<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>) (item => OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).FirstFace), DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).SecondFace), (IFacePairSearchResult) null))))
					this.FacePairs.Add(pair);
				if (!allowMissingFaces)
					return;
				// Tangential pairs keep the type and search result the helper gave them, which
				// Execute then uses in place of a new OffsetSearchResult.
				foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces pair in CreateMidsurfaceHelper.AddTangentialFaces((IEnumerable<MidsurfaceFaceItem>) collection).Select<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>((Func<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>) (item => OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).FirstFace), DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).SecondFace), item.Type, item.SearchResult))))
					this.FacePairs.Add(pair);
			}
		}

		public void RemoveFacePair(OblaLio.Api.V23.Scripting.Selection.ISelection selection)
		{
			// Takes the first design face in the selection; a selection with no face yields null,
			// which the overload ignores.
			this.RemoveFacePair(((IScriptSelection) selection).Items.OfType<IDesignFace>().FirstOrDefault<IDesignFace>());
		}

		public void RemoveFacePair(IDesignFace face)
		{
			if (face == null)
				return;
			// The set is copied before the loop so the removal does not change the collection
			// being enumerated; only the first pair that holds the face on either side is removed.
			foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces facePair in CollectionHelper.ToList<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>(this.FacePairs))
			{
				if (facePair.Face1 == face || facePair.Face2 == face)
				{
					this.RemoveFacePair(facePair);
					break;
				}
			}
		}

		public void RemoveFacePair(OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces pair)
		{
			this.FacePairs.Remove(pair);
		}

		public void FlipFacePair(OblaLio.Api.V23.Scripting.Selection.ISelection selection)
		{
			this.FlipFacePair(((IScriptSelection) selection).Items.OfType<IDesignFace>().FirstOrDefault<IDesignFace>());
		}

		public void FlipFacePair(IDesignFace face)
		{
			if (face == null)
				return;
			// Only the first matching pair is flipped, even if the face appears in more than one
			// stored pair.
			foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces facePair in CollectionHelper.ToList<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>(this.FacePairs))
			{
				if (facePair.Face1 == face || facePair.Face2 == face)
				{
					this.FlipFacePair(facePair);
					break;
				}
			}
		}

		public void FlipFacePair(OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces pair)
		{
			pair.Flip();
		}

		/// <summary>
		/// Uses the first face in the selection; if there is none, the first face of the first
		/// selected body is taken instead, and with neither the call does nothing.
		/// </summary>
		public void AddFacePairsByRange(OblaLio.Api.V23.Scripting.Selection.ISelection selection, double min, double max)
		{
			INominalFace face = ((IEnumerable<object>) OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selection)).OfType<INominalFace>().FirstOrDefault<INominalFace>();
			if (face == null)
			{
				INominalBody body = ((IEnumerable<object>) OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selection)).OfType<INominalBody>().FirstOrDefault<INominalBody>();
				if (body == null)
					return;
				face = body.Faces.FirstOrDefault<INominalFace>();
				if (face == null)
					return;
			}
			IDesignFace face1 = DesignFaceGeneral.Wrap(face);
			this.AddFacePairsByRange(face1, min, max);
		}

		/// <summary>
		/// min equal to max passes the check; only min greater than max throws, and that happens
		/// before the null face check.
		/// </summary>
		public void AddFacePairsByRange(IDesignFace face, double min, double max)
		{
			if (min > max)
				throw new ArgumentException("Parameter \"min\" must be smaller than parameter \"max\".");
			if (face == null)
				return;
			INominalFace face1 = DesignFaceGeneral.Unwrap("face1", face);
			// Unlike AddMatchingFacePairs, pairs come from an offset range search over the face's
			// parent body, and tangential faces are always added afterwards.
			ICollection<MidsurfaceFaceItem> collection = CreateMidsurfaceHelper.DiscoverMidsurfaceItemsByRangeAsCollection((IEvaluation) face1.Parent, face1, min, max);
			foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces pair in collection.Select<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>((Func<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>) (item => OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).FirstFace), DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).SecondFace), item.SearchResult))))
				this.FacePairs.Add(pair);
			foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces pair in CreateMidsurfaceHelper.AddTangentialFaces((IEnumerable<MidsurfaceFaceItem>) collection).Select<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>((Func<MidsurfaceFaceItem, OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>) (item => OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).FirstFace), DesignFaceGeneral.Wrap(((SurrogateOffsetRelationship) item).SecondFace), item.Type, item.SearchResult))))
				this.FacePairs.Add(pair);
		}

		/// <summary>
		/// An empty FacePairs returns a failed result with no command info, before any temporary
		/// info is created.
		/// </summary>
		public OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult Execute(OblaLio.Commands.Script.ICommandInfo info = null)
		{
			if (this.FacePairs.Count == 0)
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult(false, (OblaLio.Commands.Script.ICommandInfo) null);
			Dictionary<IDesignBody, List<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>> dictionary = this.GroupFacePairs();
			List<MidsurfaceBodyItem> midsurfaceBodyItemList = new List<MidsurfaceBodyItem>();
			double fitTolerance = OblaLio.Geometry.Accuracy.FitTolerance;
			foreach (KeyValuePair<IDesignBody, List<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>> keyValuePair in dictionary)
			{
				INominalBody body = DesignBodyGeneral.Unwrap("body", keyValuePair.Key);
				List<MidsurfaceFaceItem> midsurfaceFaceItemList = new List<MidsurfaceFaceItem>();
				// lastOffset carries the offset of the most recent complete pair within the same
				// body, in the order FacePairs is enumerated.
				double? lastOffset = new double?();
				foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces mFace in keyValuePair.Value)
				{
					INominalFace face1 = mFace.Face1 == null ? (INominalFace) null : DesignFaceGeneral.Unwrap("face1", mFace.Face1);
					INominalFace face2 = mFace.Face2 == null ? (INominalFace) null : DesignFaceGeneral.Unwrap("face2", mFace.Face2);
					// A one-sided pair has no second face to measure, so it takes its stored
					// search result, else the last offset from this body, else the fit tolerance.
					// Example: a complete pair measuring 2.0 followed by a pair with only one face
					// gives the second an OffsetSearchResult of 2.0; if the one-sided pair is
					// first, it gets FitTolerance.
					if (face1 == null || face2 == null)
					{
						IFacePairSearchResult searchResult = (IFacePairSearchResult) mFace.SearchResult;
						IFacePairSearchResult facePairSearchResult = searchResult ?? (IFacePairSearchResult) new OffsetSearchResult(lastOffset.HasValue ? lastOffset.Value : fitTolerance);
						MidsurfaceFaceItem midsurfaceFaceItem = new MidsurfaceFaceItem(mFace.PairType, face1, face2, facePairSearchResult);
						midsurfaceFaceItemList.Add(midsurfaceFaceItem);
					}
					else
					{
						double offset;
						// The offset is measured with the fit tolerance rather than the tolerance
						// used when the pair was added; if no offset is found, the fit tolerance
						// itself stands in so the pair is still sent.
						if (!CreateMidsurfaceHelper.TryGetOffset(face1, face2, fitTolerance, out offset))
							offset = fitTolerance;
						lastOffset = new double?(offset);
						IFacePairSearchResult searchResult = (IFacePairSearchResult) mFace.SearchResult;
						IFacePairSearchResult facePairSearchResult = searchResult ?? (IFacePairSearchResult) new OffsetSearchResult(offset);
						// Pairs still of Default type are sent as Offset; any other type, such as
						// one set by the tangential search, is kept.
						MidsurfaceFaceItem midsurfaceFaceItem = new MidsurfaceFaceItem(mFace.PairType == MidsurfaceFaceItem.PairType.Default ? MidsurfaceFaceItem.PairType.Offset : mFace.PairType, face1, face2, facePairSearchResult);
						midsurfaceFaceItemList.Add(midsurfaceFaceItem);
					}
				}
				midsurfaceBodyItemList.Add(new MidsurfaceBodyItem(body, (ICollection<MidsurfaceFaceItem>) midsurfaceFaceItemList));
			}
			if (info == null)
				info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			// Any CreationLocation other than MidSurface is mapped to InsertBeforeCurrent.
			CreateMidsurfaceCommand.CreationLocation creationLocation = (CreateMidsurfaceCommand.CreationLocation)this.Options.CreationLocation == CreateMidsurfaceCommand.CreationLocation.MidSurface ? CreateMidsurfaceCommand.CreationLocation.MidSurface : CreateMidsurfaceCommand.CreationLocation.InsertBeforeCurrent;
			CreateMidsurfaceCommandInitializer midsurfaceCommandInitializer = new CreateMidsurfaceCommandInitializer(InteractionWindow.ActiveWindow, this.Options.AllowNonManifold, this.Options.ExtendSurfaces, this.Options.TrimSurfaces, creationLocation, true, (ICollection<MidsurfaceBodyItem>) midsurfaceBodyItemList, this.Options.Group, (IEvaluation) null, 0.0, false, 0.0, 0.0, MidSurfaceHelper.ToInternal(this.Options.OffsetType), info);
			((CommandInitializer) midsurfaceCommandInitializer).Execute();
			// Success requires at least one created body and a command info to record them in; the
			// created bodies are added to info before the result is returned.
			if (midsurfaceCommandInitializer.CreatedNomBodies.Any<INominalBody>() && info != null)
			{
				info.AddToCreated((ICollection<IEvaluation>) midsurfaceCommandInitializer.CreatedNomBodies.Cast<IEvaluation>().ToList<IEvaluation>());
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult(true, info);
			}
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult(false, info);
		}

		/// <summary>
		/// The result's success flag is the value returned by the convert initializer's Execute;
		/// the thickness is passed to it as the target value for every selected body.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult Convert(OblaLio.Api.V23.Scripting.Selection.ISelection bodies, double thickness, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			IList<IEvaluation> evaluationList = (IList<IEvaluation>) OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(bodies).ToList<IEvaluation>();
			if (info == null)
				info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult(((CommandInitializer) new ConvertMidsurfaceBodiesCommandInitializer(InteractionWindow.ActiveWindow, (ICollection<IEvaluation>) evaluationList, new double?(thickness), false, (OblaLio.Commands.Script.ICommandInfo) null)).Execute(), info);
		}

		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult ChangeOffsetType(OblaLio.Api.V23.Scripting.Selection.ISelection bodies, MidSurfaceOffsetType offsetType, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			List<IEvaluation> list = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(bodies).OfType<IEvaluation>().ToList<IEvaluation>();
			if (info == null)
				info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			// set1 holds selected items that are themselves midsurface bodies, set2 the midsurface
			// bodies that own selected items. Example: three selected items, two of them
			// midsurface bodies, give set1 a count of 2, less than 3, so the warning is shown. A
			// selection with no midsurface bodies or owners leaves both sets empty and gives no
			// warning.
			Set<INominalMidsurfaceBody> set1 = new Set<INominalMidsurfaceBody>(OblaLio.Occurrence.GetMasters<IEvaluation>((IEnumerable<IEvaluation>) list).OfType<INominalMidsurfaceBody>());
			Set<INominalMidsurfaceBody> set2 = new Set<INominalMidsurfaceBody>(OblaLio.Occurrence.GetMasters<IEvaluation>((IEnumerable<IEvaluation>) list).Where<IEvaluation>((Func<IEvaluation, bool>) (eval => eval.Parent is INominalMidsurfaceBody)).Select<IEvaluation, INominalMidsurfaceBody>((Func<IEvaluation, INominalMidsurfaceBody>) (eval => eval.Parent as INominalMidsurfaceBody)));
			if (list.Count > set1.Count && set1.Count > 0 || list.Count > set2.Count && set2.Count > 0)
				((IScriptEnvironmentBase) OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment).WarningMessage("Not all selected items are Midsurface bodies");
			// The warning does not stop the call; the whole selection still goes to the
			// change-offset-type initializer.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.MidsurfaceResult(((CommandInitializer) new ChangeMidsurfaceOffsetTypeCommandInitializer(InteractionWindow.ActiveWindow, (ICollection<IEvaluation>) list, MidSurfaceHelper.ToInternal(offsetType), true, (OblaLio.Commands.Script.ICommandInfo) null)).Execute(), info);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Each pair goes under the body of Face1, or of Face2 when Face1 is null; a pair with
		/// neither face, or whose faces have no parent body, is left out of Execute.
		/// </summary>
		private Dictionary<IDesignBody, List<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>> GroupFacePairs()
		{
			Dictionary<IDesignBody, List<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>> groups = new Dictionary<IDesignBody, List<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>>();
			foreach (OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces facePair in this.FacePairs)
			{
				IDesignBody body = facePair.Face1?.Parent ?? facePair.Face2?.Parent;
				if (body == null)
					continue;
				List<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces> bodyPairs;
				if (!groups.TryGetValue(body, out bodyPairs))
					groups[body] = bodyPairs = new List<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>();
				bodyPairs.Add(facePair);
			}
			return groups;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Backed by a HashSet, so pairs the set considers equal are stored once, and enumeration
		/// order is the set's order.
		/// </summary>
		public ICollection<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces> FacePairs
		{
			get;
			private set;
		}

		public OblaLio.Api.V23.Scripting.Commands.CommandOptions.MidsurfaceOptions Options
		{
			get;
			private set;
		}
		#endregion

		#region Constructor
		/// <summary>
		/// A null options argument is replaced by a default MidsurfaceOptions, so Execute can read
		/// Options without a null check.
		/// </summary>
		public Midsurface(OblaLio.Api.V23.Scripting.Commands.CommandOptions.MidsurfaceOptions options = null)
		{
			this.Options = options ?? new OblaLio.Api.V23.Scripting.Commands.CommandOptions.MidsurfaceOptions();
			this.FacePairs = (ICollection<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>) new HashSet<OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces>();
		}
		#endregion
	}
}
