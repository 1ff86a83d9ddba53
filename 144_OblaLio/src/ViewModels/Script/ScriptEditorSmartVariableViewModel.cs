/*
 * Backs an editor for one smart variable: it shows the variable's search and refine
 * characteristics as weighted criteria and the objects its last search matched as result rows, and
 * reruns the search when the user edits them. The constructor keeps the variable's search info and
 * backs up its characteristics so Restore can put both back. Criteria and results are built from
 * one search-info object, and every criterion and result view model created here is wired to a
 * property-changed handler. Those handlers write edits back to the characteristic, or unbind the
 * variable, and then call UpdateSearch. UpdateSearch resolves the variable, reads fresh search
 * info and rebuilds both collections. Previewing a criterion, a result, the parent or internal
 * variables replaces the active context's highlight list, and an empty list clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Scripting.Utils;

namespace OblaLio.ViewModels.Script
{
    internal class ScriptEditorSmartVariableViewModel : BaseViewModel, RalvoLio.ViewModels.Script.IScriptEditorSmartVariableViewModel
    {
        #region Delegates

        public delegate void CharacteristicPropertyChangedHandler (object sender, System.ComponentModel.PropertyChangedEventArgs args, object newValue);

        public delegate void OpenInternalHandler (IMasterSmartVariable smartVariable);

        public delegate void SelectMatchHandler (System.Collections.Generic.ICollection<IEvaluation> evals);

        #endregion

        #region Events

        /// <summary>
        /// Raised by SelectEvals, which every result row receives as its action, with all
        /// evaluations behind that row; with no subscriber nothing happens.
        /// </summary>
        public event SelectMatchHandler SelectMatch;

        #endregion

        #region Private Methods

        /// <summary>
        /// Backups of the script characteristics taken in the constructor; Restore replays them in
        /// list order.
        /// </summary>
        readonly System.Collections.Generic.List<IScriptCharacteristicBackup> _backups;

        /// <summary>
        /// Search info the current Criteria and Results were built from; UpdateSearch replaces it
        /// after each resolve.
        /// </summary>
        ISmartVariableSearchAndRefineInfo _info;

        /// <summary>
        /// Sets the text above the results from the variable's state; initial picks the separate
        /// wording used only when the editor first opens.
        /// </summary>
        private void SetResultString (SmartVariableState state, bool initial)
        {
            switch (state)
            {
                case SmartVariableState.Bound:
                    {
                        this.ResultsDescription = string.Format (initial ? Properties.Resources.SmartVariableBoundInital : Properties.Resources.SmartVariableBound, Title);
                    }
                    break;
                case SmartVariableState.Unbound:
                case SmartVariableState.NotFound:
                    {
                        this.ResultsDescription = string.Format (Properties.Resources.SmartVariableUnbound, Title);
                    }
                    break;
                // The previous description stays, so after an Undefined resolve the text still
                // reflects the last Bound or Unbound state.
                case SmartVariableState.Undefined:
                // Do not change ResultString
                    break;
                default:
                    // Any state without a case throws, so a new SmartVariableState value needs a
                    // branch here.
                    throw new ArgumentOutOfRangeException ();
            }
        }

        /// <summary>
        /// Builds a criterion's tooltip: the characteristic's description, a blank line, then one
        /// of three endings: search not run (null list), no matches (empty list), or a list of
        /// matches with their normalized weights.
        /// </summary>
        private string GetHint (IWeightedCharacteristicIntellisense characteristic, System.Collections.Generic.IList<ISmartVariableMatch> matches)
        {
            var message = new System.Text.StringBuilder (characteristic.Description + "\n\n");
            if (matches == null)
            {
                message.AppendLine (Properties.Resources.SmartVariableHintSearchNotPerformed);
                return message.ToString ();
            }
            if (matches.Count == 0)
            {
                message.AppendLine (Properties.Resources.SmartVariableHintNoMatches);
                return message.ToString ();
            }
            message.AppendLine (Properties.Resources.SmartVariableHintMatches);
            var matchCount = 1;
            foreach (var match in matches)
            {
                // Zero-weight matches, judged with the geometry tolerance, are skipped and do not
                // advance matchCount, as are matches without evaluations.
                if (Geometry.Accuracy.EqualDoubles (match.Weight, 0))
                    continue;
                var evals = Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations (match);
                if (evals == null || evals.Count == 0)
                    continue;
                var id = GetEvalIdString (evals.First ());
                // Once four weighted matches are listed and the list holds more than six, the rest
                // collapse into one summary line. That line shows the weight of the current match
                // with a '≤' sign. Example: with 9 matches the fifth counted one prints a summary
                // of 9 - 4 = 5.
                if (matchCount >= 5 && matches.Count > 6)
                {
                    message.AppendLine (string.Format (Properties.Resources.SmartVariableHintOtherMatchesAndWeight, matches.Count - 4, match.NormalizedWeight, '≤'));
                    break;
                }
                message.AppendLine (string.Format (Properties.Resources.SmartVariableHintIdAndWeight, id, match.NormalizedWeight, evals.Count > 1 ? "..." : string.Empty));
                ++matchCount;
            }
            return message.ToString ();
        }

        /// <summary>
        /// Makes one criterion view model per characteristic, search characteristics first and
        /// refine characteristics after, each labelled with its group.
        /// </summary>
        private System.Collections.Generic.ICollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableCriteriaViewModel> CreateCriteria (ISmartVariableSearchAndRefineInfo info)
        {
            System.Collections.Generic.ICollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableCriteriaViewModel> criteria = new System.Collections.Generic.List<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableCriteriaViewModel> ();
            foreach (var pair in info.SearchResults)
            {
                var characteristic = pair.Key;
                var matches = pair.Value;
                // The characteristic's weight is rounded half up to an int for the slider, whose
                // range is 1 to 11: 3.5 becomes 4 and 3.4 becomes 3.
                var criterion = new ScriptEditorSmartVariableCriteriaViewModel (this, characteristic)
                    {
                        UnBound = _variable.State (_Criterion) != SmartVariableState.Bound, Title = characteristic.Name, Enabled = characteristic.State != CharacteristicState.DefaultDisabled,
                        Weight = (int)(characteristic.Weight + 0.5),
                        MaxWeight = 11, MinWeight = 1, SearchOrder = characteristic.SearchOrder, Hint = GetHint (characteristic, matches), Group = Properties.Resources.SmartVariableCriteriaSearchGroupLabel
                    };
                // The handler captures this characteristic and the info it came from, so
                // previewing later looks up matches in that same info.
                criterion.PropertyChanged += (sender, args) => CriteriaPropertyChanged (sender, args, characteristic, info);
                criteria.Add (criterion);
            }
            foreach (var pair in info.RefineResults)
            {
                var characteristic = pair.Key;
                var matches = pair.Value;
                var criterion = new ScriptEditorSmartVariableCriteriaViewModel (this, characteristic)
                    {
                        UnBound = _variable.State (_Criterion) != SmartVariableState.Bound, Title = characteristic.Name, Enabled = characteristic.State != CharacteristicState.DefaultDisabled,
                        Weight = (int)(characteristic.Weight + 0.5),
                        MaxWeight = 11, MinWeight = 1, SearchOrder = characteristic.SearchOrder, Hint = GetHint (characteristic, matches), Group = Properties.Resources.SmartVariableCriteriaRefineGroupLabel
                    };
                criterion.PropertyChanged += (sender, args) => CriteriaPropertyChanged (sender, args, characteristic, info);
                criteria.Add (criterion);
            }
            return criteria;
        }

        /// <summary>
        /// Describes a face by surface type and edge count, with "id = X, " inserted when the
        /// master's id can be found.
        /// </summary>
        private string GetText (INominalFace face)
        {
            if (face.IsDeleted)
                return Properties.Resources.SmartVariableDeletedFaceText;
            string id;
            // Any exception from the master lookup only drops the id fragment; the rest of the
            // text is still produced. The same holds in the other GetText overloads and
            // GetEvalIdString.
            try
            {
                id = Occurrence.GetMaster (face).Id.ToString ();
            }
            catch
            {
                id = null;
            }
            return string.Format (Properties.Resources.SmartVariableFaceInfoText, face.ModelerFace.Geometry.Surface.SurfaceType, face.Edges.Count, id == null ? string.Empty : string.Format ("id = {0}, ", id));
        }

        /// <summary>
        /// Describes a sketch curve by the type name of its trimmed geometry, plus the id fragment
        /// when known.
        /// </summary>
        private string GetText (Sketch.ISketchCurve curve)
        {
            if (curve.IsDeleted)
                return Properties.Resources.SmartVariableDeletedCurveText;
            string id;
            try
            {
                id = Occurrence.GetMaster (curve).Id.ToString ();
            }
            catch
            {
                id = null;
            }
            return string.Format (Properties.Resources.SmartVariableCurveInfoText, curve.TrimmedCurve.Geometry.GetType ().Name, id == null ? string.Empty : string.Format ("id = {0}, ", id));
        }

        /// <summary>
        /// Describes an edge by the type name of its curve geometry and its face count, plus the id
        /// fragment when known.
        /// </summary>
        private string GetText (INominalEdge edge)
        {
            if (edge.IsDeleted)
                return Properties.Resources.SmartVariableDeletedEdgeText;
            string id;
            try
            {
                id = Occurrence.GetMaster (edge).Id.ToString ();
            }
            catch
            {
                id = null;
            }
            return string.Format (Properties.Resources.SmartVariableEdgeInfoText, edge.ModelerEdge.Geometry.Curve.Geometry.GetType ().Name, edge.Faces.Count, id == null ? string.Empty : string.Format ("id = {0}, ", id));
        }

        /// <summary>
        /// Describes a body by its face and edge counts, plus the id fragment when known.
        /// </summary>
        private string GetText (INominalBody body)
        {
            if (body.IsDeleted)
                return Properties.Resources.SmartVariableDeletedBodyText;
            string id;
            try
            {
                id = Occurrence.GetMaster (body).Id.ToString ();
            }
            catch
            {
                id = null;
            }
            return string.Format (Properties.Resources.SmartVariableBodyInfoText, body.Faces.Count, body.Edges.Count, id == null ? string.Empty : string.Format ("id = {0}, ", id));
        }

        /// <summary>
        /// Short label for hints: the variable's type name, followed by ", id = X" when the master
        /// id is found, or the deleted text built from the type name.
        /// </summary>
        private string GetEvalIdString (IEvaluation eval)
        {
            if (eval.IsDeleted)
                return string.Format (Properties.Resources.SmartVariableDeletedText, _typeName);
            string id;
            try
            {
                id = Occurrence.GetMaster (eval).Id.ToString ();
            }
            catch
            {
                id = null;
            }
            return id == null ? _typeName : _typeName + ", id = " + id;
        }

        /// <summary>
        /// Row title for one evaluation; the type patterns are tested in order, so an object
        /// matching several gets the first one's text.
        /// </summary>
        private string GetEvalString (IEvaluation eval)
        {
            switch (eval)
            {
                case INominalFace face:
                    return GetText (face);
                case INominalEdge edge:
                    return GetText (edge);
                case INominalBody body:
                    return GetText (body);
                case Sketch.ISketchCurve curve:
                    return GetText (curve);
                default:
                    var result = eval.ToString ();
                    // The first word starting with "nom" is removed, ignoring case, and the rest
                    // trimmed: "Nominal Point" becomes "Point". Later such words stay.
                    var replace = System.Text.RegularExpressions.Regex.Match (result, @"\bnom\w*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (replace.Success)
                        result = result.Remove (replace.Index, replace.Length).Trim ();
                    return result;
            }
        }

        /// <summary>
        /// Builds at most six result rows: one per match for the first five, then either the sixth
        /// match itself or one summary row for all the rest.
        /// </summary>
        private System.Collections.Generic.ICollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableResultViewModel> CreateResults (ISmartVariableSearchAndRefineInfo info, object bound)
        {
            System.Collections.Generic.ICollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableResultViewModel> results = new System.Collections.Generic.List<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableResultViewModel> ();
            System.Collections.Generic.IList<ISmartVariableMatch> matches = info.Matches;
            // The bound match is moved to the front of info.Matches so it always appears among the
            // first five rows. This reorders that list in place. When the bound object is not
            // among the matches, the order is left as it is.
            if (bound != null)
            {
                var boundMatch = matches.FirstOrDefault (m => info.EqualMatches (m, bound));
                // A bound object not found among the matches is dropped, so no row is marked as
                // bound.
                if (boundMatch == null)
                    bound = null;
                else if (matches.First () != boundMatch)
                {
                    matches.Remove (boundMatch);
                    matches.Insert (0, boundMatch);
                }
            }
            // Matches without a first evaluation are skipped, so there can be fewer than five rows
            // even when five or more matches exist.
            foreach (var match in matches.Take (5))
            {
                var evals = Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations (match);
                var eval = evals.FirstOrDefault ();
                var count = evals.Count;
                if (eval == null)
                    continue;
                // The row's action selects every evaluation of the match, while the title names
                // only the first and appends "..." when there are more.
                var result = new ScriptEditorSmartVariableResultViewModel (() => SelectEvals (evals))
                {
                    Title = string.Format ("{0}{1}", GetEvalString (eval), count > 1 ? "..." : string.Empty), Weight = match.NormalizedWeight, IsBound = bound != null && info.EqualMatches (match, bound)
                };
                result.PropertyChanged += (sender, args) => ResultOnPropertyChanged (sender, args, evals);
                results.Add (result);
            }
            // With exactly six matches the sixth gets an ordinary row; with eight, for example,
            // one summary row stands for the 8 - 5 = 3 remaining matches.
            if (matches.Count > 5)
            {
                if (matches.Count == 6)
                {
                    var evals = Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations (matches [5]);
                    var eval = evals.FirstOrDefault ();
                    var count = evals.Count;
                    if (eval != null)
                    {
                        var result = new ScriptEditorSmartVariableResultViewModel (() => SelectEvals (evals))
                        {
                            Title = string.Format ("{0}{1}", GetEvalString (eval), count > 1 ? "..." : string.Empty), Weight = matches [5].NormalizedWeight, IsBound = bound != null && info.EqualMatches (matches [5], bound) 
                        };
                        result.PropertyChanged += (sender, args) => ResultOnPropertyChanged (sender, args, evals);
                        results.Add (result);
                    }
                }
                else
                {
                    // The summary row selects the evaluations of every remaining match, shows the
                    // sixth match's weight, and counts as bound if any remaining match equals the
                    // bound object.
                    var evals = matches.Skip (5).SelectMany (Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations).ToList ();
                    var result = new ScriptEditorSmartVariableResultViewModel (() => SelectEvals (evals))
                    {
                        Title = string.Format (Properties.Resources.SmartVariableResultsMatchCountText, matches.Count - 5), Weight = matches [5].NormalizedWeight,
                        IsBound = bound != null && matches.Skip (5).Any (m => info.EqualMatches (m, bound))
                    };
                    result.PropertyChanged += (sender, args) => ResultOnPropertyChanged (sender, args, evals);
                    results.Add (result);
                }
            }
            return results;
        }

        private void SelectEvals (System.Collections.Generic.ICollection<IEvaluation> evals)
        {
            if (evals == null || SelectMatch == null)
                return;
            SelectMatch (evals);
        }

        /// <summary>
        /// Reacts to a result row: previewing drives the highlight, and a change of IsBound
        /// triggers a new search.
        /// </summary>
        private void ResultOnPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e, System.Collections.Generic.ICollection<IEvaluation> matches)
        {
            if (!(sender is RalvoLio.ViewModels.Script.IScriptEditorSmartVariableResultViewModel viewModel))
                return;
            switch (e.PropertyName)
            {
                case "Previewing":
                {
                    // Deleted evaluations are left out of the highlight; turning preview off sets
                    // an empty list, which clears it.
                    UserInterface.InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = viewModel.Previewing ? matches.Where (m => !m.IsDeleted).ToList () : new System.Collections.Generic.List<IEvaluation> ();
                }
                    break;
                // Any IsBound change, to true or false, unbinds and reruns the search, and
                // UpdateSearch then replaces this row with new ones.
                case "IsBound":
                {
                    _variable.Unbind ();
                    UpdateSearch ();
                }
                    break;
            }
        }

        /// <summary>
        /// Applies one edit from a criterion row to its characteristic and reruns the search for
        /// every property except Weight and Previewing.
        /// </summary>
        private void CriteriaPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs args, IWeightedCharacteristicIntellisense characteristic, ISmartVariableSearchAndRefineInfo info)
        {
            if (!(sender is RalvoLio.ViewModels.Script.IScriptEditorSmartVariableCriteriaViewModel criterion))
                return;
            switch (args.PropertyName)
            {
                case "Criterion":
                {
                    this.UpdateSearch ();
                }
                break;
                case "Slider_DragCompleted":
                {
                    this.UpdateSearch ();
                }
                break;
                // Only the characteristic's weight is stored here; the search reruns when the
                // slider's Slider_DragCompleted arrives, not on every step of the drag.
                case "Weight":
                {
                    characteristic.Weight = criterion.Weight;
                }
                break;
                case "Enabled":
                {
                    // Enabled maps to DefaultEnabled and disabled to DefaultDisabled, the same
                    // value CreateCriteria reads back as Enabled.
                    characteristic.State = criterion.Enabled ? CharacteristicState.DefaultEnabled : CharacteristicState.DefaultDisabled;
                    UpdateSearch ();
                }
                break;
                case "SearchOrder":
                {
                    // The new order is stored on the characteristic, then the master variable
                    // re-sorts: an occurrence variable's Master is used, otherwise the variable
                    // itself if it is a master; if neither, the re-sort is skipped.
                    characteristic.SearchOrder = (ushort)criterion.SearchOrder;
                    var smartVariable = _variable as IOccurrenceSmartVariable;
                    var masterSmartVar = _variable as IMasterSmartVariable;
                    if (smartVariable != null)
                        masterSmartVar = smartVariable.Master;
                    masterSmartVar?.UpdateSearchOrder ();
                    UpdateSearch ();
                }
                break;
                case "Previewing":
                {
                    IList<ISmartVariableMatch> matches = null;
                    // A search characteristic is looked up in the captured info's search results
                    // and a refine characteristic in its refine results; with no entry, or a null
                    // list, the highlight is left as it is.
                    if (!((characteristic as ISearchCharacteristic != null && info.SearchResults.TryGetValue (characteristic as ISearchCharacteristic, out matches)) || (characteristic as IRefineCharacteristic != null && info.RefineResults.TryGetValue (characteristic as IRefineCharacteristic, out matches))))
                        return;
                    if (matches == null)
                        return;
                    // Only evaluations of matches with positive weight that are not deleted are
                    // highlighted.
                    UserInterface.InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = criterion.Previewing ? matches.Where (m => m.Weight > 0).SelectMany (m => Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations (m).Where (e => !e.IsDeleted)).ToList () : new System.Collections.Generic.List<IEvaluation> ();
                }
                break;
            }
        }

        /// <summary>
        /// Reruns the search for the current criterion and rebuilds every displayed value from the
        /// result.
        /// </summary>
        private void UpdateSearch ()
        {
            // The wait cursor object lives through the resolve and both rebuilds and is disposed
            // when the using block ends.
            using (new SetWaitCursor (false))
            {
                _variable.Unbind ();
                var acceptCrit = _Criterion as ISmartVariableAcceptanceCriteria;
                Commands.ScriptObject.SmartVariableResolveManager.Instance.Resolve (_variable, acceptCrit, null, null, null, true);
                // The info has to be read after Resolve so the rebuilt criteria and results
                // reflect the new search.
                _info = _variable.GetSearchInfo ();
                Criteria.Clear ();
                Criteria.AddRange (CreateCriteria (_info));
                var state = _variable.State (_Criterion);
                SetResultString (state, false);
                ISmartVariableMatchIntellisense bound = null;
                if (state == SmartVariableState.Bound)
                    bound = _variable.Match (_Criterion);
                Results.Clear ();
                Results.AddRange (CreateResults (_info, bound));
                // UnBound is set to true after every search, whatever state the resolve left.
                UnBound = true;
            }
        }
        #endregion

        /// <summary>
        /// Search info as it stood when the editor opened; Restore writes it back to the variable.
        /// </summary>
        readonly ISmartVariableSearchAndRefineInfo _infoOrig;

        /// <summary>
        /// Callback that opens another editor for the given variable under the given window title.
        /// </summary>
        readonly Action<ISmartVariable, string> _openInternal;

        readonly ISmartVariable _variable;

        /// <summary>
        /// The variable's type name, used in the hint labels built by GetEvalIdString.
        /// </summary>
        readonly string _typeName;

        /// <summary>
        /// Opens the parent in its own editor titled, for example, "Part - Parent (Face)" from
        /// Title "Part" and parent type name "Face".
        /// </summary>
        public void OpenParent ()
        {
            _openInternal (_variable.Parent, Title + " - Parent (" + _variable.Parent.TypeName + ")");
        }

        /// <summary>
        /// Highlights the parent's single evaluation as matched under fresh internal acceptance
        /// criteria; without a parent, match or live evaluation the highlight is left unchanged.
        /// </summary>
        public void HighlightParent ()
        {
            var parent = _variable.Parent;
            if (parent == null)
                return;
            var match = parent.Match (new Commands.ScriptObject.V1.InternalAcceptanceCriteria ()) as ISmartVariableMatch;
            if (match == null)
                return;
            var eval = match.Object as IEvaluation;
            if (eval == null || eval.IsDeleted)
                return;
            UserInterface.InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = Collections.ListHelper.List (eval);
        }

        /// <summary>
        /// An empty list clears the highlight.
        /// </summary>
        public void UnHighlight ()
        {
            UserInterface.InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = new System.Collections.Generic.List<IEvaluation> ();
        }

        /// <summary>
        /// Opens one editor per element that is a smart variable, all with the same title; other
        /// elements are ignored.
        /// </summary>
        public void OpenInternal (System.Collections.Generic.IEnumerable<object> internalVariables, string name)
        {
            foreach (var var in internalVariables.OfType<ISmartVariable> ())
            {
                _openInternal (var, Title + " - Internal (" + name + ")");
            }
        }

        /// <summary>
        /// Unlike HighlightParent, the highlight is always replaced, so when no variable yields a
        /// live evaluation it is cleared.
        /// </summary>
        public void HighlightInternal (System.Collections.Generic.IEnumerable<object> internalVariables)
        {
            var evals = new System.Collections.Generic.List<IEvaluation> ();
            foreach (var var in internalVariables.OfType<ISmartVariable> ())
            {
                var match = var.Match (new Commands.ScriptObject.V1.InternalAcceptanceCriteria ()) as ISmartVariableMatch;
                if (match == null)
                    continue;
                var eval = match.Object as IEvaluation;
                if (eval == null || eval.IsDeleted)
                    continue;
                evals.Add (eval);
            }
            UserInterface.InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = evals;
        }

        /// <summary>
        /// Undoes the editor's changes: characteristic backups first, then the search info held
        /// since construction.
        /// </summary>
        public void Restore ()
        {
            foreach (var backup in _backups)
                backup.Restore ();
            _variable.SetSearchInfo (_infoOrig);
        }

        /// <summary>
        /// Rebuilt wholesale by UpdateSearch; the view sees a Clear followed by the added criteria.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableCriteriaViewModel> Criteria { get; private set; }

        public System.Collections.ObjectModel.ObservableCollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableResultViewModel> Results { get; private set; }

        bool _UnBound;

        /// <summary>
        /// Like the other properties here, it notifies only when the value actually changes.
        /// </summary>
        public bool UnBound
        {
            get => _UnBound;
            set
            {
                if (_UnBound == value)
                    return;
                _UnBound = value;
                Notify ("UnBound");
            }
        }

        public Action FormClose { get; set; }

        /// <summary>
        /// Used in the window titles of parent and internal editors and formatted into the results
        /// description.
        /// </summary>
        string _Title;

        public string Title
        {
            get => _Title;
            set
            {
                if (_Title == value)
                    return;
                _Title = value;
                Notify ("Title");
            }
        }

        /// <summary>
        /// Set once in the constructor from whether the variable has a parent.
        /// </summary>
        bool _HasParent;

        public bool HasParent
        {
            get => _HasParent;
            set
            {
                if (_HasParent == value)
                    return;
                _HasParent = value;
                Notify ("HasParent");
            }
        }

        string _ResultsDescription;

        /// <summary>
        /// Written by SetResultString from the variable's state.
        /// </summary>
        public string ResultsDescription
        {
            get => _ResultsDescription;
            set
            {
                if (_ResultsDescription == value)
                    return;
                _ResultsDescription = value;
                Notify ("ResultsDescription");
            }
        }

        public System.Collections.Generic.IList<object> AcceptanceCriteria { get; set; }

        /// <summary>
        /// Acceptance criteria every state and match query uses; it always holds an instance,
        /// internal criteria by default.
        /// </summary>
        ISmartVariableAcceptanceCriteria _Criterion;

        /// <summary>
        /// Setting a different value reruns the search right away.
        /// </summary>
        public object Criterion
        {
            get => _Criterion;
            set
            {
                if (_Criterion == value)
                    return;
                // A value that is not acceptance criteria, null included, is replaced by new
                // internal criteria; such a value never equals the stored one, so each such set
                // reruns the search.
                _Criterion = value as ISmartVariableAcceptanceCriteria ?? new Commands.ScriptObject.V1.InternalAcceptanceCriteria ();
                Notify ("Criterion");
                UpdateSearch ();
            }
        }

        /// <summary>
        /// The editor of a smart variable, titled <paramref name="title"/>: its criteria and the objects they
        /// find, as the variable's last search left them (both empty before any search), judged by the internal
        /// acceptance criteria until the view picks others. The characteristics are backed up and the search info
        /// kept, so that Restore undoes the edits; openInternal opens the editor of a parent or internal variable.
        /// </summary>
        public ScriptEditorSmartVariableViewModel (ISmartVariable variable, string title, Action<ISmartVariable, string> openInternal)
        {
            _variable = variable;
            _openInternal = openInternal;
            _typeName = variable.TypeName;
            _Title = title;
            _HasParent = variable.Parent != null;
            _Criterion = new Commands.ScriptObject.V1.InternalAcceptanceCriteria ();
            _info = variable.GetSearchInfo ();
            _infoOrig = _info;
            // Only characteristics that are script characteristics are backed up; the others are
            // not restored by Restore.
            _backups = variable.SearchCharacteristics.Cast<object> ().Concat (variable.RefineCharacteristics)
                .OfType<IScriptCharacteristic> ().Select (c => c.Backup ()).ToList ();
            Criteria = new System.Collections.ObjectModel.ObservableCollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableCriteriaViewModel> ();
            Results = new System.Collections.ObjectModel.ObservableCollection<RalvoLio.ViewModels.Script.IScriptEditorSmartVariableResultViewModel> ();
            // The state is judged under the internal criteria set just above, and the initial
            // wording is used for the description.
            var state = variable.State (_Criterion);
            SetResultString (state, true);
            // Without search info, Criteria and Results stay empty until a search runs.
            if (_info == null)
                return;
            Criteria.AddRange (CreateCriteria (_info));
            Results.AddRange (CreateResults (_info, state == SmartVariableState.Bound ? variable.Match (_Criterion) : null));
        }

        /// <summary>
        /// The editor of a script's smart variable: the occurrence variable it stands on, titled with the script
        /// variable's name.
        /// </summary>
        public ScriptEditorSmartVariableViewModel (IScriptSmartVariable scriptVariable, Action<ISmartVariable, string> openInternal)
            : this (scriptVariable.OccurrenceSmartVariable, scriptVariable.Name, openInternal)
        {
        }
    }
}
