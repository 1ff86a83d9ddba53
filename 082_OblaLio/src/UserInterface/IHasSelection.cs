/*
 * Declares selection state kept per kind: primary selection, secondary selection, highlight and
 * preselection. Each kind is paired with selection points and an update state, and buckets map to
 * their own selections and points. The rest of the interface covers single-selection and
 * preselection-or-single shortcuts, clearing and deselect calls, and type filters. It also
 * converts evaluations, hits and points between context and window, and reverts or traverses the
 * selection.
 */
using System.Collections.Generic;
using OblaLio.Sketch;
using Microsoft.Win32;
using OblaLio.Inference;
using OblaLio.Collections;
using DevComponents.DotNetBar.Ribbon;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Context that has presentation and selection information.
    /// </summary>
    public interface IHasSelection
    {
        /// <summary>
        /// Active buckets in selection.
        /// </summary>
        ICollection<SelectionBucket> SelectionBuckets
        {
            get;
        }

        /// <summary>
        /// Map from bucket to selection points.
        /// </summary>
        IDictionary<SelectionBucket, ICollection<SelectionPoint>> BucketSelectionPoints
        {
            get;
        }

        /// <summary>
        /// Map from bucket to selections.
        /// </summary>
        IDictionary<SelectionBucket, ICollection<IEvaluation>> BucketSelections
        {
            get;
        }
        /// <summary>
        /// Returns the update state for one bucket; it is the per-bucket counterpart of the state
        /// properties below.
        /// </summary>
        SelectionUpdateState GetUpdateState(SelectionBucket bucket);

        /// <summary>
        /// The preselection is exposed as a hit, its update state, a point, an evaluation and a
        /// list. Only the evaluation is settable.
        /// </summary>
        SelectionHit PreselectionHit
        {
            get;
        }

        SelectionUpdateState PreselectionHitUpdateState
        {
            get;
        }

        SelectionPoint PreselectionPoint
        {
            get;
        }

        IEvaluation Preselection
        {
            get; set;
        }

        SelectionUpdateState PreselectionUpdateState
        {
            get;
        }

        IEnumerable<IEvaluation> PreselectionList
        {
            get;
        }

        /// <summary>
        /// Selection, SecondarySelection and Highlight each come with a settable point collection
        /// and a read-only update state.
        /// </summary>
        ICollection<IEvaluation> Selection
        {
            get; set;
        }

        /// <summary>
        /// Power selections are held as inferred relation groups rather than as evaluations.
        /// </summary>
        ICollection<IInferredRelationGroup> PowerSelections
        {
            get; set;
        }

        SelectionUpdateState SelectionUpdateState
        {
            get;
        }

        ICollection<SelectionPoint> SelectionPoints
        {
            get; set;
        }

        ICollection<IEvaluation> SecondarySelection
        {
            get; set;
        }

        SelectionUpdateState SecondarySelectionUpdateState
        {
            get;
        }

        ICollection<SelectionPoint> SecondarySelectionPoints
        {
            get; set;
        }

        ICollection<IEvaluation> Highlight
        {
            get; set;
        }

        SelectionUpdateState HighlightUpdateState
        {
            get;
        }

        ICollection<SelectionPoint> HighlightPoints
        {
            get; set;
        }

        /// <summary>
        /// SingleSelection and SingleSelectionPoint are settable, while the PreselectionOrSingle
        /// pair below is read-only.
        /// </summary>
        IEvaluation SingleSelection
        {
            get; set;
        }

        SelectionPoint SingleSelectionPoint
        {
            get; set;
        }

        IEvaluation PreselectionOrSingleSelection
        {
            get;
        }

        SelectionPoint PreselectionOrSingleSelectionPoint
        {
            get;
        }

        void Deselect(IEvaluation obj);
        void UpdateSelections();


        // FilterSelection helpers
        void ClearSelection();
        void ClearSecondarySelection();
        void ClearHighlight();
        /// <summary>
        /// These filters return collections narrowed to a class type implementing IEvaluation,
        /// taken from the primary or the secondary selection.
        /// </summary>
        ICollection<TEvaluation> FilterSelection<TEvaluation>() where TEvaluation : class, IEvaluation;
        ICollection<TEvaluation> FilterSecondarySelection<TEvaluation>() where TEvaluation : class, IEvaluation;
        /// <summary>
        /// Context conversion has overloads for evaluations, hits and points. Window conversion
        /// adds a Try form for evaluations, which reports success through its return value and
        /// passes the result out.
        /// </summary>
        TEvaluation ConvertToContext<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation;
        SelectionHit ConvertToContext(SelectionHit hit);
        SelectionPoint ConvertToContext(SelectionPoint sel);
        bool TryConvertToWindow<TEvaluation>(TEvaluation eval, out TEvaluation windowEval) where TEvaluation : class, IEvaluation;
        TEvaluation ConvertToWindow<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation;
        SelectionHit ConvertToWindow(SelectionHit hit);
        SelectionPoint ConvertToWindow(SelectionPoint sel);

        /// <summary>
        /// CanRevertSelection and CanTraverseSelection are the queries paired with RevertSelection
        /// and TraverseSelection; both traversal calls take a direction.
        /// </summary>
        bool CanRevertSelection { get; }
        void RevertSelection();
        bool CanTraverseSelection(SelectionTraversalDirection dir);
        void TraverseSelection(SelectionTraversalDirection dir);
    }
}
