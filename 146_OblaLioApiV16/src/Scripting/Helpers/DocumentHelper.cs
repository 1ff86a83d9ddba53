/*
 * Gives scripts access to the active window's document and root part, lets them create and close
 * documents, and collects document objects for wrapping. GetAllDocObjects calls GetAllEvals with
 * master set to true, so it walks every part under the root part's master. From each part's master
 * it gathers the sketch curves of sketch containers and datums, plus every other child that has a
 * layer, skipping default coordinate systems. The collected set is then wrapped by
 * DocObjectHelper.CreateWrapper into a list of IDocObject.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Drawing;
using ViewHelper = OblaLio.Api.V16.Scripting.Helpers.ViewHelper;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    /// <summary>
    /// Helper functions for documents
    /// </summary>
    public static class DocumentHelper
    {
        /// <summary>
        /// Gets the active document.
        /// </summary>
        /// <returns>Document.</returns>
        public static Document GetActiveDocument()
        {
            return Window.ActiveWindow.Document;
        }

        /// <summary>
        /// Gets the root part.
        /// </summary>
        /// <returns>IPart.</returns>
        public static IPart GetRootPart()
        {
            return Window.ActiveWindow.ActiveContext.Root as IPart;
        }

        /// <summary>
        /// Creates the new document.
        /// </summary>
        /// <returns>Document.</returns>
        public static Document CreateNewDocument() 
        {
            // The result is read from the active window after creation rather than taken from the
            // Create call, so it is whichever document that window shows afterwards.
            Document.Create();

            return Window.ActiveWindow.Document;
        }
        /// <summary>
        /// Closes the document.
        /// </summary>
        public static void CloseDocument()
        {
            // This closes the active window itself, not a document passed in, so it acts on
            // whatever window is active when called.
            Window.ActiveWindow.Close();
        }


        /// <summary>
        /// Gets all doc objects.
        /// </summary>
        /// <returns>List of IDocObject.</returns>
        public static List<IDocObject> GetAllDocObjects()
        {
            return DocObjectHelper.CreateWrapper(GetAllEvals(true));
        }



        /// <summary>
        /// Gets the sketch curve container.
        /// </summary>
        /// <param name="eval">The evaluation.</param>
        /// <returns>OblaLio.Sketch.ISketchCurveContainer.</returns>
        private static OblaLio.Sketch.ISketchCurveContainer GetSketchCurveContainer(IEvaluation eval)
        {
            // An object that already holds sketch curves is returned as it is, a datum yields its
            // sketch through SketchHelper, and any other object gives null, which tells the caller
            // to treat it as a plain child.
            var container = eval as OblaLio.Sketch.ISketchCurveContainer;
            if (container != null)
                return container;

            var datum = eval as OblaLio.IDatum;
            if (datum != null)
                return OblaLio.Sketch.SketchHelper.GetSketch(datum);

            return null;
        }

        /// <summary>
        /// Gets all evals main or view.
        /// </summary>
        /// <param name="master">if set to <c>true</c> [master].</param>
        /// <returns>OblaLio.Collections.Set{IEvaluation}.</returns>
        private static OblaLio.Collections.Set<IEvaluation> GetAllEvals(bool master)
        {
            var set = new OblaLio.Collections.Set<IEvaluation>();
            var root = master
    ? CurrentPartHelper.GetRootPartMaster(InteractionWindow.ActiveWindow)
    : CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);

            // With no root part the caller gets an empty set, never null.
            if (root == null)
                return set;

            ICollection<OblaLio.IPart> parts;
            // In master mode only the root master is walked; otherwise the walk starts from the
            // parts visible in the view, and if they cannot be found the result is empty.
            if (master)
                parts = OblaLio.Collections.ListHelper.Create(new[] { root });
            else
            {
                if (!OblaLio.Commands.ChangeObjectVisibilityCommand.TryGetVisibilityObjectsForView(root, true, out parts))
                    return set;
            }

            foreach (var item in parts)
            {
                foreach (var part in item.WalkParts)
                {
                    // The path of the walked part is stored here, and GetOriginal then applies it
                    // to children that are read from that part's master.
                    var helper = new OblaLio.PartPathHelper();
                    helper.StorePath(part);

                    var master2 = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(part);

                    // Masters of type AssemblyOccurs are skipped, so none of their children are
                    // collected.
                    if (master2.Type == OblaLio.PartType.AssemblyOccurs)
                        continue;
                    foreach (var child in master2.GetChildren<IEvaluation>())
                    {
                        // A sketch container adds its individual curves to the set, never the
                        // container itself.
                        var container = GetSketchCurveContainer(child);
                        if (container != null)
                        {
                            var curveContainer = helper.GetOriginal<OblaLio.Sketch.ISketchCurveContainer>(container);
                            foreach (var curve in curveContainer.SketchCurves)
                            {
                                set.Add(curve);
                            }
                        }
                        else
                        {
                            var system = child as OblaLio.ICoordinateSystem;
                            // Default coordinate systems are left out; other coordinate systems
                            // still pass on to the layer check.
                            if (system != null && system.IsDefault)
                                continue;

                            var hasLayer = child as OblaLio.IHasLayer;
                            // Only children that have a layer are kept, so non-sketch objects
                            // without one never reach the result.
                            if (hasLayer != null)
                            {
                                var container2 = helper.GetOriginal(child);
                                set.Add(container2);
                            }
                        }
                    }
                }
            }

            return set;
        }



    }
}
