/*
 * Holds the options for a power selection search: whether to search every visible body, extra
 * bodies to search, an optional seed selection, and whether the seed's items stay in the result.
 * The constructor keeps only the design bodies of the given selection. Seed reads back an empty
 * selection when none is set. GetAllBodies walks the active window's current part and its
 * components for visible bodies. ConvertToSearchInfo builds a SearchInfo from these options and
 * passes GetAllBodies as a callback only when all bodies are searched. DeepCopy gives a copy with
 * its own seed selection and body set.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Inference;
using OblaLio.UserInterface;

using SelectionMethods = OblaLio.Api.V23.Scripting.Selection.SelectionMethods;

#pragma warning disable 1591

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    public class PowerSelectOptions
    {
        public PowerSelectOptions(bool searchAllBodies = true, ISelection otherBodies = null, bool selectSeed = true)
        {
            SearchAllBodies = searchAllBodies;
            // Only IDesignBody items of the given selection are kept; a null selection gives an
            // empty set, never a null one.
            OtherBodies = new Set<IDesignBody>(otherBodies != null ? ((IScriptSelection)otherBodies).Items.OfType<IDesignBody>() : new List<IDesignBody>());
            SelectSeed = selectSeed;
        }

        public bool SearchAllBodies { get; private set; }

        public Set<IDesignBody> OtherBodies { get; private set; }

        private ISelection _seed;
        public ISelection Seed
        {
            // An unset seed reads as a new empty Selection, so callers need not test for null; the
            // field itself stays null, and DeepCopy and ConvertToSearchInfo test the field, not
            // this property.
            get { return _seed ?? new Selection.Selection(); }
            internal set { _seed = value; }
        }

        public bool SelectSeed { get; set; }

        internal static ICollection<OblaLio.INominalBody> GetAllBodies()
        {
            var window = UserInterface.InteractionWindow.ActiveWindow;

            if (window != null)
            {
                var context = window.GetActiveContext<IDesignContext>();
                if (context != null)
                {
                    return GetAllBodies(context.CurrentPart);
                }
            }

            // Null means there is no active window or no design context; callers get null, not an
            // empty collection.
            return null;
        }

        static Set<OblaLio.INominalBody> GetAllBodies(OblaLio.IPart part)
        {
            if (part == null)
            {
                return null;
            }

            // Only bodies visible under the active window's visual overrides are taken; each
            // component adds the bodies of its source part by recursion, and a null part ends that
            // branch.
            var result = new Set<OblaLio.INominalBody>(part.GetChildren<OblaLio.INominalBody>().Where(nomBody => nomBody.IsVisible(UserInterface.InteractionWindow.ActiveWindow.VisualOverrides)));
            var components = part.Components;
            foreach (var component in components)
            {
                var internalBodies = GetAllBodies((OblaLio.IPart)component.SourceOccurrence);
                if (internalBodies != null)
                {
                    result.AddRange(internalBodies);
                }
            }

            return result;
        }

        internal PowerSelectOptions DeepCopy()
        {
            // The constructor's empty OtherBodies is replaced by a copy of this set; a null seed
            // stays null, so the copy's Seed also reads as empty.
            return new PowerSelectOptions(SearchAllBodies)
            {
                _seed = _seed != null ? Selection.Selection.Create(((IScriptSelection)_seed).Items) : null,
                OtherBodies = new Set<IDesignBody>(OtherBodies),
                SelectSeed = SelectSeed,
            };
        }

        internal SearchInfo ConvertToSearchInfo()
        {
            System.Func<ICollection<OblaLio.INominalBody>> getAllBodiesFunction = null;
            // With SearchAllBodies false the callback stays null, and the flag itself is also
            // passed on to SearchInfo.
            if (SearchAllBodies)
            {
                getAllBodiesFunction = GetAllBodies;
            }

            var searchInfo = new SearchInfo(Traversal.Children, DesignBodyGeneral.Unwrap("bodies", OtherBodies), getAllBodiesFunction, SearchAllBodies);
            if (_seed != null)
            {
                searchInfo.Seed = SelectionMethods.GetEvaluations(_seed);
            }

            return searchInfo;
        }
    }
}
