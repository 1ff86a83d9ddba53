using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Replaces one or more tangent surfaces with a single tangent surface.
    /// </summary>
    public class ReplaceFacesWithFace
    {
        #region Static Fields
        #endregion

        #region Class Methods

        /// <summary>
        /// Replaces one or more tangent surfaces with a single tangent surface.
        /// </summary>
        /// <param name="faces">Faces to be replaced by a single face </param>
        /// <param name="options">Optional ReplaceFacesWithFaceOptions</param>
        /// <returns>ReplaceFacesWithFaceResult on success, throws exception otherwise</returns>
        public static ReplaceFacesWithFaceResult Execute(ICollection faces, ReplaceFacesWithFaceOptions options = default(ReplaceFacesWithFaceOptions))
        {
            // Faces may arrive as raw evaluations or as wrapped document objects; both are
            // normalised to evaluations before the command runs.
            ICollection<OblaLio.IEvaluation> nominalFaces = new List<OblaLio.IEvaluation>();

            // A limitation of the API implementation, we need to get all the evaluations
            foreach (object item in faces)
            {
                OblaLio.IEvaluation face = item as OblaLio.IEvaluation;

                // Items that are already evaluations are taken as they are, with no unwrapping.
                if (face != null)
                {
                    nominalFaces.Add(face);
                }
                else
                {
                    // A null item, or one that is not a document object, reaches Unwrap as null
                    // and makes it throw, so the whole call fails rather than skipping the item.
                    IDocObject docObject = item as IDocObject;
                    
                    // Unwrap will throw an exception if the argument is not the desired type.
                    nominalFaces.Add(DocObjectGeneral.Unwrap("object", docObject));
                }
            }

            return RunCommand(nominalFaces, options);  
        }

        /// <summary>
        /// Replaces one or more tangent surfaces with a single tangent surface.
        /// </summary>
        /// <param name="selection">object contianing the seleced objects</param>
        /// <param name="options">Optional ReplaceFacesWithFaceOptions</param>
        /// <returns>ReplaceFacesWithFaceResult on success, throws exception otherwise</returns>
        public static ReplaceFacesWithFaceResult Execute(Scripting.Selection.ISelection selection, ReplaceFacesWithFaceOptions options = default(ReplaceFacesWithFaceOptions))
        {
            return RunCommand(selection.GetEvaluations(), options);
        }

        private static ReplaceFacesWithFaceResult RunCommand(ICollection<OblaLio.IEvaluation> evals,
            ReplaceFacesWithFaceOptions options = null)
        {
            // The tracker must be initialised before the command executes, so that GetChanges can
            // tell which evaluations the command created.
            ObjectTracker<OblaLio.IEvaluation> tracker = new ObjectTracker<OblaLio.IEvaluation>(InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();

            // Perform the command
            if (options == null)
            {
                options = new ReplaceFacesWithFaceOptions();
            }

            // With no tangent faces given, an empty list is passed instead of null.
            ICollection<OblaLio.IEvaluation> tangentFaces = options.TangentFaces != null ? options.TangentFaces.GetEvaluations() : new List<OblaLio.IEvaluation>();
            new OblaLio.Commands.ReplaceFaceSingleFaceInitializer(InteractionWindow.ActiveWindow.RootContext,
                evals, tangentFaces, false, false, false, null).Execute();

            // Track changed objects to find the one to return
            List<OblaLio.IEvaluation> created = new List<OblaLio.IEvaluation>();
            List<OblaLio.IEvaluation> changed = new List<OblaLio.IEvaluation>();
            List<OblaLio.IEvaluation> deleted = new List<OblaLio.IEvaluation>();
            tracker.GetChanges(created, changed, deleted);

            // Success needs exactly one created evaluation; zero or several created objects give a
            // failed result with no face.
            if(created.Count == 1)
            {
                // If the created object is not a nominal face, the cast yields null while success
                // is still reported as true.
                return new ReplaceFacesWithFaceResult(true, created.First() as OblaLio.INominalFace);
            }

            return new ReplaceFacesWithFaceResult(false, null);
        }
        #endregion
    }
}
