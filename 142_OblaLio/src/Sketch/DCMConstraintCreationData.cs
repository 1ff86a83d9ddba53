/*
 * Holds a request to create a sketch constraint: a seed selection, its partner selections, the
 * constraint type, a transform and two flags. The static factories fill in an identity transform
 * when none is given and split a flat list into seed and partners. AreConstraintsValid,
 * CheckForAlreadyExistingConstraintsAndRemoveThem and UnitizeConstraintCreationData branch the
 * same way: fixed treats each selection alone, equal distance groups partners in threes, symmetric
 * groups them in twos, and other types pair the seed with each partner. Pruning edits the partner
 * list in place, so it changes what later validation and unitizing see. CheckConstraintPossibility
 * unitizes the request and tests each unit against the solver provider.
 */
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class DCMConstraintCreationData
    {
        /// <summary>
        /// Stores the partner list by reference, so later removals in this class act on the list
        /// the caller passed in.
        /// </summary>
        DCMConstraintCreationData(SketchSelection seedSelection,
            IList<SketchSelection> constraintSelections,
            ConstraintType constraintType, Matrix transform,
            bool swapSelection,
            bool doScriptRecord=false)
        {
            SeedSelection = seedSelection;
            ConstraintSelections = constraintSelections;
            ConstraintType = constraintType;
            Transform = transform;
            SwapSelection = swapSelection;
            DoScriptRecord = doScriptRecord;
        }

        /// <summary>
        /// Used for the single units built by the unitize methods, which therefore always get
        /// SwapSelection and DoScriptRecord false.
        /// </summary>
        DCMConstraintCreationData(SketchSelection seedSelection,
                                   IList<SketchSelection> constraintSelections,
                                   ConstraintType constraintType)
        {
            SeedSelection = seedSelection;
            ConstraintSelections = constraintSelections;
            ConstraintType = constraintType;
            Transform = Matrix.Identity;
            // The transform comes from the seed's curve container when its parent is a DCM sketch
            // curve container; otherwise it stays the identity.
            IDCMSketchCurveContainer container = seedSelection.CurveEval.Parent as IDCMSketchCurveContainer;
            if (container != null)
            {
                Transform = container.TransformToDCMPlane;
            }
            SwapSelection = false;
            DoScriptRecord = false;
        }

        /// <summary>
        /// Builds a request with an empty partner list, so CombinedList holds only the given
        /// selection.
        /// </summary>
        public static DCMConstraintCreationData CreateSingleSinglectionConstraintData(SketchSelection selection, ConstraintType constraintType, Matrix transform = null, bool swapSelection = true, bool doScriptRecord = false)
        {
            if (transform == null)
            {
                transform = Matrix.Identity;
            }
            return new DCMConstraintCreationData(selection, new List<SketchSelection>(), constraintType, transform, swapSelection, doScriptRecord);
        }

        /// <summary>
        /// Keeps the caller's partner list as given when it has entries, so later pruning edits
        /// that list.
        /// </summary>
        public static DCMConstraintCreationData CreateConstraintCreationData(SketchSelection seedSelection, IList<SketchSelection> constraintSelections,
            ConstraintType constraintType, Matrix transform = null, bool swapSelection = true, bool doScriptRecord=false)
        {
            if (transform == null)
            {
                transform = Matrix.Identity;
            }

            // An empty partner list falls back to a single-selection request, and doScriptRecord
            // is passed on there.
            if (!CollectionHelper.IsEmpty(constraintSelections))
            {
                return new DCMConstraintCreationData(seedSelection, constraintSelections,constraintType, transform, swapSelection, doScriptRecord);
            }

            return CreateSingleSinglectionConstraintData(seedSelection, constraintType , transform, swapSelection, doScriptRecord);
        }

        /// <summary>
        /// Splits a flat list into seed and partners, for example [A, B, C] becomes seed A with
        /// partners [B, C]; it returns null when the count does not fit the type.
        /// </summary>
        public static DCMConstraintCreationData Create(IList<SketchSelection> constraintSelections,
            ConstraintType constraintType, Matrix transform = null, bool swapSelection = true, bool doScriptRecord=false)
        {
            if (transform == null)
            {
                transform = Matrix.Identity;
            }

            if (constraintType == ConstraintType.constraintFixed)
            {
                // A fixed constraint takes exactly one selection; zero or several give null.
                if (constraintSelections.Count != 1)
                {
                    return null;
                }

                return CreateSingleSinglectionConstraintData(constraintSelections.GetFirstMember(), constraintType, transform, swapSelection, doScriptRecord);
            }
            
            // Every other type needs a seed and at least one partner.
            if (constraintSelections.Count < 2)
            {
                return null;
            }

            SketchSelection seedSelection = constraintSelections.GetFirstMember();
            // A fresh partner list is built here, so pruning later does not touch the caller's
            // list.
            List<SketchSelection> selections = new List<SketchSelection>();
            for (int i = 1; i < constraintSelections.Count; i++)
            {
                selections.Add(constraintSelections[i]);
            }
            return CreateConstraintCreationData(seedSelection, selections, constraintType, transform, swapSelection, doScriptRecord);
        }
        
        public SketchSelection SeedSelection { get; }

        public IList<SketchSelection> ConstraintSelections { get; }

        public ConstraintType ConstraintType { get; }

        public Matrix Transform { get; }

        /// <summary>
        /// Read from the seed only; partners are not consulted.
        /// </summary>
        public IDatum Datum
        {
            get
            {
                return SeedSelection.Datum;
            }
        }

        /// <summary>
        /// When true, the default unitizing path makes each partner the seed of its unit and the
        /// original seed its partner.
        /// </summary>
        bool SwapSelection { get; }

        public bool DoScriptRecord { get; }

        /// <summary>
        /// True when the types match and every selection in this CombinedList is contained in the
        /// other's CombinedList; the other's extra selections are not checked.
        /// </summary>
        public override bool Equals(object obj)
        {
            DCMConstraintCreationData otherConstraintData = obj as DCMConstraintCreationData;
            if (otherConstraintData == null || otherConstraintData.ConstraintType != ConstraintType)
            {
                return false;
            }

            return CombinedList.Select(sketchSelection => otherConstraintData.CombinedList.Contains(sketchSelection)).All(selectionFound => selectionFound);
        }

        public override int GetHashCode()
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Built fresh on each read, seed first and then the partners in order, so changes to the
        /// result do not reach this object.
        /// </summary>
        public IList<SketchSelection> CombinedList
        {
            get
            {
                List<SketchSelection> combinedList = new List<SketchSelection> { SeedSelection };
                combinedList.AddRange(ConstraintSelections);
                return combinedList;
            }
        }

        /// <summary>
        /// An enum-to-enum cast keeps the underlying integer, so this relies on both enums sharing
        /// values.
        /// </summary>
        DCMConstraintType DCMConstraintType
        {
            get { return (DCMConstraintType)ConstraintType; }
        }

        /// <summary>
        /// Checks, in order, that every selection has a live evaluation, that fixed selections are
        /// each valid alone, that all curve containers sit on one datum with every evaluation below
        /// it, and finally the type-specific grouping; a request with no partners fails unless it
        /// is fixed.
        /// </summary>
        public bool AreConstraintsValid()
        {
            foreach (SketchSelection selection in CombinedList)
            {
                if (selection.Evaluation == null || selection.Evaluation.IsDeleted)
                {
                    return false;
                }
            }

            if (SingleSelectionConstraint)
            {
                foreach (SketchSelection selection in CombinedList)
                {
                    if (!DCMConstraintHelper.ValidateConstraintInputs(new List<SketchSelection> { selection }, DCMConstraintType))
                    {
                        return false;
                    }
                }

                return true;
            }

            // The first curve container whose parent is a datum sets the reference datum;
            // selections without a container are skipped here and below.
            IDatum datum = null;
            foreach (SketchSelection selection in CombinedList)
            {
                if (selection.CurveContainer != null)
                {
                    datum = selection.CurveContainer?.Parent as IDatum;
                    if (datum != null)
                    {
                        break;
                    }
                }
            }

            if (datum == null)
            {
                return false;
            }

            foreach (SketchSelection selection in CombinedList)
            {
                if (selection.CurveContainer != null)
                {
                    IDatum datum2 = selection.CurveContainer?.Parent as IDatum;
                    // Selections whose container parent is not a datum are not compared, but they
                    // still must lie below the reference datum's path.
                    if (datum2 != null && !datum.Equals(datum2))
                    {
                        return false;
                    }

                    if (!DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(selection.Evaluation, datum))
                    {
                        return false;
                    }
                }
            }

            if (ConstraintType == ConstraintType.constraintEqualDistance)
            {
                return ValidateEqualDistanceConstraint();
            }

            if (ConstraintType == ConstraintType.constraintSymmetric)
            {
                return ValidateSymmetricConstraint();
            }

            foreach (SketchSelection selection in ConstraintSelections)
            {
                if (!DCMConstraintHelper.ValidateConstraintInputs(new List<SketchSelection> { SeedSelection, selection }, DCMConstraintType))
                {
                    return false;
                }
            }

            // Reached with zero partners only for types that need a pair, so an empty list fails.
            return ConstraintSelections.Count > 0;
        }

        /// <summary>
        /// Each triple of partners is checked together with the seed, for example six partners give
        /// two checks of four selections each.
        /// </summary>
        bool ValidateEqualDistanceConstraint()
        {
            if ((ConstraintSelections.Count % 3) != 0)
            {
                return false;
            }

            for (int i = 0; i < ConstraintSelections.Count; i += 3)
            {
                if (!DCMConstraintHelper.ValidateConstraintInputs(new List<SketchSelection> { SeedSelection, ConstraintSelections[i], ConstraintSelections[i + 1], ConstraintSelections[i + 2] }, DCMConstraintType))
                {
                    return false;
                }
            }

            // A count of zero passes the modulus test, so this line rejects it.
            return ConstraintSelections.Count > 0;
        }
        /// <summary>
        /// Each pair of partners is checked with the seed as a set of three selections.
        /// </summary>
        bool ValidateSymmetricConstraint()
        {
            if ((ConstraintSelections.Count % 2) != 0)
            {
                return false;
            }

            for (int i = 0; i < ConstraintSelections.Count; i += 2)
            {
                if (!DCMConstraintHelper.ValidateConstraintInputs(new List<SketchSelection> { SeedSelection, ConstraintSelections[i], ConstraintSelections[i + 1] }, DCMConstraintType))
                {
                    return false;
                }
            }

            return ConstraintSelections.Count > 0;
        }

        /// <summary>
        /// Drops partners, or groups of partners, whose constraint already exists and returns true
        /// when nothing is left to create.
        /// </summary>
        public bool CheckForAlreadyExistingConstraintsAndRemoveThem()
        {
            List<SketchSelection> selectionsToRemove = new List<SketchSelection>();
            List<SketchSelection> selectionCheckTracker = new List<SketchSelection>();
            // The tracker also holds the seed, so the fixed case returns true only when every
            // selection, seed included, already has the constraint.
            selectionCheckTracker.AddRange(CombinedList);

            if (SingleSelectionConstraint)
            {
                foreach (SketchSelection selection in CombinedList)
                {
                    if (DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection> { selection }, ConstraintType))
                    {
                        selectionsToRemove.Add(selection);
                    }
                }

                foreach (SketchSelection selection in selectionsToRemove)
                {
                    ConstraintSelections.Remove(selection);
                    selectionCheckTracker.Remove(selection);
                }

                return selectionCheckTracker.Count == 0;
            }

            if (ConstraintType == ConstraintType.constraintEqualDistance)
            {
                return CheckForDuplicateEqualDistanceConstraint();
            }

            if (ConstraintType == ConstraintType.constraintSymmetric)
            {
                if ((ConstraintSelections.Count % 2) != 0)
                {
                    return false;
                }

                // Walking pairs from the end keeps the indices of unvisited pairs valid after
                // RemoveAt; with four partners it checks i = 2 and then i = 0.
                for (int i = ConstraintSelections.Count - 2; i >= 0; i -= 2)
                {
                    if (DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection> { SeedSelection, ConstraintSelections[i], ConstraintSelections[i + 1] }, ConstraintType))
                    {
                        // The higher index is removed first so that i still points at the pair's
                        // first member.
                        ConstraintSelections.RemoveAt(i + 1);
                        ConstraintSelections.RemoveAt(i);
                    }
                }

                return ConstraintSelections.Count == 0;
            }

            // Matches are collected first and removed afterwards, since removing from
            // ConstraintSelections while enumerating it would throw.
            foreach (SketchSelection selection in ConstraintSelections)
            {
                if (DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection> { SeedSelection, selection }, ConstraintType))
                {
                    selectionsToRemove.Add(selection);
                }
            }

            foreach (SketchSelection selection in selectionsToRemove)
            {
                ConstraintSelections.Remove(selection);
            }

            return ConstraintSelections.Count == 0;
        }

        /// <summary>
        /// Removes whole triples that already exist, by position, so a selection repeated in
        /// another triple is left there.
        /// </summary>
        bool CheckForDuplicateEqualDistanceConstraint()
        {
            if ((ConstraintSelections.Count % 3) != 0)
            {
                // invalid count. Not a Multiple of 3
                return false;
            }

            // Start indices are collected in ascending order during the scan so that no index
            // shifts while checking.
            List<int> triplesToRemove = new List<int>();
            for (int i = 0; i < ConstraintSelections.Count; i += 3)
            {
                if (DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection> { SeedSelection, ConstraintSelections[i], ConstraintSelections[i + 1], ConstraintSelections[i + 2] }, ConstraintType))
                {
                    triplesToRemove.Add(i);
                }
            }

            // Triples are removed from the last one back, and within a triple from its highest
            // index down; with matches at 0 and 3 it removes 5, 4, 3 and then 2, 1, 0.
            for (int k = triplesToRemove.Count - 1; k >= 0; k--)
            {
                ConstraintSelections.RemoveAt(triplesToRemove[k] + 2);
                ConstraintSelections.RemoveAt(triplesToRemove[k] + 1);
                ConstraintSelections.RemoveAt(triplesToRemove[k]);
            }

            return ConstraintSelections.Count == 0;
        }

        /// <summary>
        /// Splits the request into units that each create one constraint; units use the constructor
        /// that reads their transform from the seed's container.
        /// </summary>
        public IList<DCMConstraintCreationData> UnitizeConstraintCreationData()
        {
            List<DCMConstraintCreationData> dataList = new List<DCMConstraintCreationData>();
            if (SingleSelectionConstraint)
            {
                // Each fixed unit is built with the factory defaults: identity transform and
                // SwapSelection true.
                foreach (SketchSelection sel in CombinedList)
                {
                    dataList.Add(CreateSingleSinglectionConstraintData(sel, ConstraintType));
                }
                return dataList;
            }

            // Each selection that is not itself a datum line is paired with the datum line in its
            // container whose master axis is X for horizontal or Y for vertical.
            if (ConstraintType == ConstraintType.constraintHorizontal || ConstraintType == ConstraintType.constraintVertical)
            {
                foreach (SketchSelection selection in CombinedList)
                {
                    if (selection.Evaluation is IDatumLine)
                    {
                        continue;
                    }

                    IDatumLine line = selection.CurveContainer.GetChildren<IDatumLine>().FirstOrDefault(p => Occurrence.GetMaster(p).Definition.AxisType == ((ConstraintType == ConstraintType.constraintHorizontal) ? AxisType.X : AxisType.Y ));
                    dataList.Add(new DCMConstraintCreationData(selection, new List<SketchSelection> { new SketchSelection(selection.Datum, line) }, ConstraintType));
                }

                return dataList;
            }

            if (ConstraintType == ConstraintType.constraintEqualDistance)
            {
                return UnitizeEqualDistanceConstraints();
            }

            if (ConstraintType == ConstraintType.constraintSymmetric)
            {
                return UnitizeSymmetricConstraints();
            }

            if (ConstraintType == ConstraintType.constraintPatterned)
            {
                return UnitizePatternConstraints();
            }

            // With seed A and partners B and C this gives (A, B) and (A, C), or (B, A) and (C, A)
            // when SwapSelection is set.
            foreach (SketchSelection other in ConstraintSelections)
            {
                dataList.Add(SwapSelection ? 
                    new DCMConstraintCreationData(other, new List<SketchSelection> { SeedSelection }, ConstraintType)
                    : new DCMConstraintCreationData(SeedSelection, new List<SketchSelection> { other }, ConstraintType)
                    );
            }

            return dataList;
        }

        /// <summary>
        /// Returns an empty list when the partner count is not a multiple of three, otherwise one
        /// unit per triple with the seed added.
        /// </summary>
        IList<DCMConstraintCreationData> UnitizeEqualDistanceConstraints()
        {
            List<DCMConstraintCreationData> dataList = new List<DCMConstraintCreationData>();
            if ((ConstraintSelections.Count % 3) != 0)
            {
                return dataList;
            }

            for (int i = 0; i < ConstraintSelections.Count; i+=3)
            {
                dataList.Add(new DCMConstraintCreationData(SeedSelection, new List<SketchSelection> { ConstraintSelections[i], ConstraintSelections[i+1], ConstraintSelections[i+2] }
                    , ConstraintType)
                    );
            }
            return dataList;
        }

        /// <summary>
        /// Returns an empty list for an odd partner count, otherwise one unit per consecutive pair
        /// with the seed added.
        /// </summary>
        IList<DCMConstraintCreationData> UnitizeSymmetricConstraints()
        {
            List<DCMConstraintCreationData> dataList = new List<DCMConstraintCreationData>();
            if ((ConstraintSelections.Count % 2) != 0)
            {
                return dataList;
            }

            for (int i = 0; i < ConstraintSelections.Count; i+=2)
            {
                dataList.Add(new DCMConstraintCreationData(SeedSelection, new List<SketchSelection> { ConstraintSelections[i], ConstraintSelections[i + 1] }
                    , ConstraintType)
                    );
            }
            return dataList;
        }

        IList<DCMConstraintCreationData> UnitizePatternConstraints()
        {
            // Keeps all partners in one unit, on a copy of the list so that pruning the unit
            // leaves this object untouched.
            return new List<DCMConstraintCreationData> { new DCMConstraintCreationData(SeedSelection, new List<SketchSelection>(ConstraintSelections), ConstraintType) };
        }

        /// <summary>
        /// Only the fixed type is handled one selection at a time.
        /// </summary>
        bool SingleSelectionConstraint
        {
            get
            {
                return (ConstraintType == ConstraintType.constraintFixed);
            }
        }

        /// <summary>
        /// Returns the points in CombinedList order, seed first, leaving out selections without a
        /// selection point.
        /// </summary>
        public IList<Point3D> ExtractHelpPoints()
        {
            List<Point3D> points = new List<Point3D>();
            foreach (SketchSelection selection in CombinedList)
            {
                if (selection.SelectionPoint.HasValue)
                {
                    points.Add(selection.SelectionPoint.Value);
                }
            }

            return points;
        }

        /// <summary>
        /// Fails when no provider exists for the seed's datum, when any unit's constraint already
        /// exists, or when a unit fails both the provider check and a trial definition; an empty
        /// unit list also fails.
        /// </summary>
        public bool CheckConstraintPossibility()
        {
            IDCMProviderProxy providerProxy = DCMProviderManager.Instance.GetDcmProvider(SeedSelection.Evaluation.GetParent<IDatum>());
            if (providerProxy == null)
            {
                return false;
            }

            IList<DCMConstraintCreationData> dataList = UnitizeConstraintCreationData();
            foreach (DCMConstraintCreationData data in dataList)
            {
                if (DCMConstraintHelper.DoesConstraintExist(data.CombinedList, ConstraintType))
                {
                    return false;
                }

                // The geometry for the provider check comes from the unit's own selections, in
                // CombinedList order.
                IList<IDCMGeometry> geoList = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelections(data.CombinedList, null);
                if (providerProxy?.CheckConstraintPossibility(ConstraintType, geoList) == DCMCheckResult.dcmCheckError)
                {
                    // The provider's error is not final: the constraint is defined for a trial
                    // solve, and only an over-defined result rejects it.
                    if (DefineConstraintAndValidate(data) == DCMCheckResult.dcmCheckError)
                    {
                        return false;
                    }
                }
            }

            return dataList.Any();
        }

        /// <summary>
        /// Creates a temporary constraint proxy, runs a validation solve on it, reports an error
        /// when any of its selections comes out over-defined, and deletes the proxy before
        /// returning.
        /// </summary>
        static DCMCheckResult DefineConstraintAndValidate(DCMConstraintCreationData constraintCreationData)
        {
            ISketchConstraintProxy proxy = SketchConstraintProxy.Create(constraintCreationData.CombinedList, constraintCreationData.ConstraintType);
            IDCMProviderProxy provider = DCMProviderManager.Instance.GetDcmProvider(proxy);
            provider.EvaluateSoftDCM(new List<ISCSketchConstraintProxy> { (ISCSketchConstraintProxy)proxy }, DCMSolveMode.DCMSolve_DEED_Validation);

            if (proxy == null || provider == null)
            {
                return DCMCheckResult.dcmCheckError;
            }

            DCMCheckResult res = DCMCheckResult.dcmCheckNormal;
            if (proxy.DimensionSelections.Any(dimensionSelection => provider.GetStatus(dimensionSelection.Evaluation) == SketchEntityStatus.SketchEntityStatusOverDefined))
            {
                res = DCMCheckResult.dcmCheckError;
            }

            proxy.Delete();
            return res;
        }
    }
}
