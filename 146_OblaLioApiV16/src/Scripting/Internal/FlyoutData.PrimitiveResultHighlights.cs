/*
 * Turns each kind of successful command result into UI objects: created bodies, faces, sketches or
 * pasted objects are unwrapped with RemoveWrapper and passed to whichever AddUI overload matches
 * their static type. Failed results give an empty list. The smart-variable overload reaches
 * evaluations through the variable's bound match. GetAllCompEvals searches a part tree for
 * occurrences equivalent to a master evaluation, within a time budget.
 */
#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Internal
{
    using IPart = OblaLio.IPart;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.Commands.ScriptObject.Legacy;
using OblaLio.Scripting.Legacy;
using System;
using System.Collections.Generic;

    public partial class FlyoutData
    {
        private IEnumerable<object> AddUI(ISmartVariable_Legacy obj)
        {
            // A variable still in the Created state yields nothing, and its bound match is never
            // queried.
            if (obj.State == SmartVariableState_Legacy.Created)
                return new List<object>();
            // Only evaluation-type matches contribute; a null match or any other match type gives
            // an empty list.
            var match = obj.BoundMatch() as IEvalSmartVariableMatch_Legacy;
            if (null == match)
                return new List<object>();
            return AddUI(match.Evaluations);
        }

        /// <summary>
        /// start is a SwissClock.SecondsTick reading taken by the caller; once more than 0.1
        /// seconds have passed, every further call returns null, so a deep tree may yield only
        /// partial results.
        /// </summary>
        private IEnumerable<IEvaluation> GetAllCompEvals(IPart part, IEvaluation master, double start)
        {
            if (SwissClock.SecondsTick - start > 0.1)
                return null;
            if (null == part)
                return null;
            var eq = part.GetEquivalentOccurrence<IEvaluation>(master);
            // When the part's equivalent occurrence differs from master, that occurrence alone is
            // returned and the part's children aren't searched; otherwise the children are
            // searched recursively.
            if (! object.Equals(eq, master))
                return ListHelper.List(eq);
            var children = part.GetChildren<IPart>();
            var ret = new List<IEvaluation>();
            foreach(var child in children)
            {
                var view = GetAllCompEvals(child, master, start);
                // A null from a child (a timeout or a null part) is skipped, so the loop carries
                // on with the other children.
                if (null != view)
                    ret.AddRange(view);
            }
            return ret;
        }

        private IEnumerable<object> AddUI(PasteResult result)
        {
            var ret = new List<object>();
            // Pasted objects from a failed paste are ignored; each successful item may add several
            // UI objects.
            if (result.Success)
                foreach (var item in result.PastedObjects)
                    ret.AddRange(AddUI(RemoveWrapper(item)));
            return ret;
        }
        
        private IEnumerable<object> AddUI(SphereResult result)
        {
            // ret is returned only when the command failed, giving an empty list.
            var ret = new List<object>();
            if (result.Success)
                return AddUI(RemoveWrapper(result.CreatedBody));
            return ret;
        }
        
        private IEnumerable<object> AddUI(BlockBodyResult result)
        {
            var ret = new List<object>();
            if (result.Success)
                return AddUI(RemoveWrapper(result.CreatedBody));
            return ret;
        }
     
        private IEnumerable<object> AddUI(CircularSurfaceResult result)
        {
            var ret = new List<object>();
            if (result.Success)
                return AddUI(RemoveWrapper(result.CreatedBody));
            return ret;
        }
        
        private IEnumerable<object> AddUI(CylinderBodyResult result)
        {
            var ret = new List<object>();
            if (result.Success)
                return AddUI(RemoveWrapper(result.CreatedBody));
            return ret;
        }
        
        private IEnumerable<object> AddUI(ExtrudeFacesResult result)
        {
            var ret = new List<object>();
            if (result.Success)
                foreach (var body in result.CreatedBodies)
                    ret.AddRange(AddUI(RemoveWrapper(body)));
            return ret;
        }
        
        private IEnumerable<object> AddUI(ConstantRoundResult result)
        {
            var ret = new List<object>();
            if (result.Success)
                foreach (var body in result.CreatedFaces)
                    ret.AddRange(AddUI(RemoveWrapper(body)));
            return ret;
        }

        private IEnumerable<object> AddUI(SetViewModeCommandResult result)
        {
            var ret = new List<object>();
            if (result.Success)
            {
                // Bodies are added before sketches, so the returned UI objects keep that order.
                foreach (var body in result.CreatedBodies)
                    ret.AddRange(AddUI(RemoveWrapper(body)));
                foreach (var body in result.CreatedSketches)
                    ret.AddRange(AddUI(RemoveWrapper(body)));
            }
            return ret;
        }

        private IEnumerable<object> AddUI(ExtrudeSolidBodyResult result)
        {
            var ret = new List<object>();
            if (result.Success)
                return AddUI(RemoveWrapper(result.CreatedBody));
            return ret;
        }       
    }
}
