using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    /// <summary>
    /// Methods to get commonly needed parts of the document API
    /// </summary>
    public static class DocumentHelper
    {
        /// <summary>
        /// Retrieves the Document object whose window is active
        /// </summary>
        /// <returns>The Document object whose window is active</returns>
        public static Document GetActiveDocument()
        {
            return Window.ActiveWindow.Document;
        }

        /// <summary>
        /// Retrieves the top-level Part in the active Window
        /// </summary>
        /// <returns>The top level Part in the active Window</returns>
        public static IPart GetRootPart()
        {
            return Window.ActiveWindow.ActiveContext.Root as IPart;
        }

        /// <summary>
        /// Retrieves the active Part in the active Window
        /// </summary>
        /// <returns>The active Part</returns>
        public static IPart GetActivePart()
        {
            return Window.ActiveWindow.ActiveContext.ActivePart;
        }

        /// <summary>
        /// Creates a new, unsaved document
        /// </summary>
        /// <returns>the new Document</returns>
        public static Document CreateNewDocument()
        {
            // Document.Create's result is not kept; the new document is read back from the active
            // window after creation.
            Document.Create();
            return Window.ActiveWindow.Document;
        }

        /// <summary>
        /// Closes the active window
        /// </summary>
        public static void CloseDocument()
        {
            Window.ActiveWindow.Close();
        }

        /// <summary>
        /// Gets all DocObjects in the active window
        /// </summary>
        /// <returns>all DocObjects in the window</returns>
        public static List<IDocObject> GetAllDocObjects()
        {
            // Passes true, so objects are gathered from master parts under the master root rather
            // than from the parts visible in the view.
            return DocObjectHelper.CreateWrapper(GetAllEvals(true));
        }

        /// <summary>
        /// Import a script from file
        /// </summary>
        /// <param name="filePath">the file path to a script file (.py)</param>
        /// <returns>the command results of the imported script</returns>
        public static CommandResult ImportScript(string filePath)
        {
            Argument.PathIsValid("File", filePath);

            var extension = System.IO.Path.GetExtension(filePath);
            // The comparison is case-sensitive and exact, so ".PY" and files with no extension are
            // both rejected.
            if (extension != null && !extension.Equals(".py"))
            {
                throw new ArgumentException("Not a valid file extension");
            }

            var script = File.ReadAllText(filePath);

            // An empty file runs nothing and still returns a successful result.
            if (!string.IsNullOrEmpty(script))
            {
                var currentEnvironment = (IScriptEnvironmentBase)OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment;

                var commandResult = currentEnvironment.RunCommand(script);

                if (commandResult.HasError)
                {
                    // A script error becomes an exception; the message is null when the result
                    // carries no Error object.
                    throw new Exception(commandResult.Error?.Message);
                }
            }

            return new CommandResult(true);
        }

        /// <summary>
        /// Returns the eval itself if it is a curve container, the sketch of a datum, or null for
        /// anything else.
        /// </summary>
        private static ISketchCurveContainer GetSketchCurveContainer(IEvaluation eval)
        {
            ISketchCurveContainer container = eval as ISketchCurveContainer;
            if (container != null)
            {
                return container;
            }

            OblaLio.IDatum datum = eval as OblaLio.IDatum;
            if (datum != null)
            {
                return global::OblaLio.Sketch.SketchHelper.GetSketch(datum);
            }

            // no valid container here
            return null;
        }

        /// <summary>
        /// Collects every sketch curve and layered object of the non-derived master parts under the
        /// root part; master selects the master root instead of the view root.
        /// </summary>
        private static OblaLio.Collections.Set<IEvaluation> GetAllEvals(bool master)
        {
            // walk through the whole document, gathering up
            OblaLio.Collections.Set<IEvaluation> results = new OblaLio.Collections.Set<IEvaluation>();

            var rootPart = master
                ? OblaLio.CurrentPartHelper.GetRootPartMaster(InteractionWindow.ActiveWindow)
                : OblaLio.CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            // No root part yields an empty set rather than null.
            if (rootPart == null)
            {
                return results;
            }

            ICollection<OblaLio.IPart> visibilityContainers = null;

            if (master)
            {
                // In master mode the root is the only container; otherwise the view's visibility
                // objects are used, and failure to get them yields an empty set.
                visibilityContainers = OblaLio.Collections.ListHelper.Create(rootPart);
            }
            else if (!OblaLio.Commands.ChangeObjectVisibilityCommand.TryGetVisibilityObjectsForView(rootPart, true, out visibilityContainers))
            {
                return results;
            }

            foreach (OblaLio.IPart container in visibilityContainers)
            {
                foreach (OblaLio.IPart part in container.WalkParts)
                {
                    OblaLio.PartPathHelper pathHelper = new OblaLio.PartPathHelper();
                    // The path must be stored before GetOriginal is called, so objects found on
                    // the master map back to this occurrence.
                    pathHelper.StorePath(part);
                    OblaLio.IPart masterPart = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(part);

                    // exclude any derived parts, as scripts will only effect masters for now
                    if (masterPart.Type == OblaLio.PartType.Derived)
                    {
                        continue;
                    }

                    foreach (IEvaluation eval in masterPart.GetChildren<IEvaluation>())
                    {
                        // some objects will be returned to us as their own objects, and some will have their own evals
                        // first, check to see if there are any containers that I need to get the items out of
                        ISketchCurveContainer curveContainer = GetSketchCurveContainer(eval);

                        // I have an item or group of items that have containers; get the items out of the container
                        if (curveContainer != null)
                        {
                            // Only the curves are added; the container itself never appears in the
                            // results.
                            foreach (ISketchCurve curve in pathHelper.GetOriginal(curveContainer).SketchCurves)
                            {
                                results.Add(curve);
                            }

                            continue;
                        }

                        OblaLio.ICoordinateSystem systemEval = eval as OblaLio.ICoordinateSystem;
                        // Default coordinate systems are skipped.
                        if (systemEval != null && systemEval.IsDefault)
                        {
                            continue;
                        }

                        // Only objects that carry a layer are added; every other eval is dropped.
                        if (eval is OblaLio.IHasLayer)
                        {
                            IEvaluation copiedThing = pathHelper.GetOriginal(eval);
                            results.Add(copiedThing);
                        }
                    }
                }
            }
            return results;
        }
    }
}
