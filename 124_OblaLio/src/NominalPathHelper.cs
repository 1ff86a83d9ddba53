using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    public static class NominalPathHelper
    {
        #region ID Paths

        // Returns a string that can be used to get any descendant of the specified evaluation.
        // Internally, the string consists of one or more ObjectIds separated by a '/' character.
        // An evaluation that is not an occurrence will consistent of one string like "1:0".
        // An ascendant of a part/backcast will be of the form "ObjectId/AscendentId" like "374:5/2:0/1:0".
        public static string ToIdPath(IEvaluation eval)
        {
            // Throws for null input and for implicit masters, which have no definition id to write
            // into the path.
            if (eval == null)
                throw new ArgumentNullException("eval");

            IEvaluation master = eval.GetMaster();
            if (master.Definition == null)
                throw new ArgumentException("Implicit objects are not supported.");

            List<string> names = new List<string>();

            IOccurrence occ = eval as IOccurrence;
            if (occ == null)
            {
                // this is not an occurrence, so just reference it directly
                names.Add(FormatId(eval));
            }
            else
            {
                // The master's own id is the last path segment; instance ids are inserted in front
                // of it below.
                names.Insert(0, FormatId(master));

                // find the part container
                IEvaluation parent = eval.Parent;
                // Walks up to the nearest part occurrence; if none is found, parent is null and
                // the following call fails.
                while (parent != null && !(parent is IPartOcc))
                    parent = parent.Parent;

                // Reversed and inserted at the front so the outermost instance comes first, as in
                // "374:5/2:0/1:0".
                foreach (IInstance instance in parent.GetPathToMaster().Reverse())
                {
                    names.Insert(0, FormatId(instance.GetMaster()));
                }
            }

            return StringHelper.CreateList(names, "/");
        }

        // Returns a valid evaluation associated with the specified path string based on the current GC deletion count within the provided IEvalContext.
        // The returned evaluation is not guaranteed to have the specified path string - it is a best-effort first approximation that can be used
        // as unresolved-data if needed.
        public static IEvaluation FromIdPath(IEvalContext evalContext, string path)
        {
            if (evalContext == null)
                throw new ArgumentNullException("evalContext");

            // Segments that are not exactly "a:b" are dropped, so a malformed path silently
            // shortens instead of failing.
            IList<ObjectId> ids = StringPathToIdList(path);

            // find the existing occurrence path and evaluation
            IList<IComponent> occPath = new List<IComponent>();

            IEvalContext currentContext = evalContext;

            foreach (ObjectId id in ids)
            {
                IEvaluation eval = currentContext.GetEvaluation(id);
                
                IComponent comp = eval as IComponent;
                if (comp != null)
                {
                    occPath.Add(comp);
                    // Each component id is looked up in the context of the previous component's
                    // source, so segment order must match the path written by ToIdPath.
                    currentContext = comp.Source.Context;
                }
                else
                {
                    // The first non-component id ends the walk and is mapped through the collected
                    // components; later segments are ignored.
                    eval = Occurrence.GetEquivalentOccurrence(occPath, eval);
                    return eval;
                }
            }

            // Returned when every segment was a component or the path held no parsable ids.
            return null;
        }

        private static string FormatId(IEvaluation eval)
        {
            // Written as VersionIndex:Value, e.g. version 1 and value 0 give "1:0";
            // StringPathToIdList reads the same order.
            return string.Format("{0}:{1}", eval.Id.VersionIndex, eval.Id.Value);
        }

        private static IList<ObjectId> StringPathToIdList(string path)
        {
            // Split never returns an empty array, so an empty path gives one empty segment that is
            // later skipped.
            string[] strings = path.Split('/');
            if (strings.Length == 0)
                return EmptyList<ObjectId>.Default;

            var ids = new List<ObjectId>();

            foreach (string str in strings)
            {
                string[] numbers = str.Split(':');
                if (numbers.Length == 2)
                {
                    // Convert.ToInt32 throws on non-numeric text inside a two-part segment.
                    int version = Convert.ToInt32(numbers[0]);
                    int value = Convert.ToInt32(numbers[1]);
                    ObjectId id = new ObjectId(version, value);
                    ids.Add(id);
                }

            }
            return ids;
        }

        #endregion
    }
}
