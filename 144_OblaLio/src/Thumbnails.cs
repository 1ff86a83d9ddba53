/*
 * Renders preview images of documents, drawing sheets and views from windows already open for
 * them, falling back to a temporary hidden design window for a document that has none. A lazily
 * resolved singleton keeps a list of pre-generated DocThumbnail holders: GenerateThumbnail adds
 * one, GetThumbnail hands out its image once and removes it, and ClearGeneratedThumbnails drops
 * them all.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.IoC;
using OblaLio.UserInterface;
using Unity;

namespace OblaLio
{
    public class Thumbnails
    {
        readonly List<DocThumbnail> generatedThumbnails = new List<DocThumbnail>();
        private static Thumbnails instance;

        /// <summary>
        /// Resolved from the root container on first use and cached in the static field after that.
        /// </summary>
        static Thumbnails Instance
        {
            get
            {
             
                if (instance != null)
                    return instance;
                return instance = ContainerRepository.RootContainer.Resolve<Thumbnails>();
            }
        }

        /// <summary>
        /// With a null window, a DesignWindow on the design's root part is built and initialized
        /// for this call only; its scene count is popped and the window disposed in finally, so
        /// both happen even when rendering throws, and a window passed in is never disposed.
        /// </summary>
        static Image CreateThumbnail(IInteractionWindow window, IDocument doc)
        {
            Image image = null;

            GraphicsWindow localWindow = null;
            try
            {

                if (window == null)
                {
                    IEvalContext context = DocManager.Instance.GetContext(doc);
                    IDesign design = Design.GetDesign(context);
                    GraphicsScene.PushSceneCount();
                    window = localWindow = new DesignWindow(design.RootPart.Moniker, context, ToolContext.Instance);
                    localWindow.Initialize(true, false, false);
                }
                // Trimetric projection by default; a window whose root context is a redline uses
                // its selected view projection instead.
                Matrix m = window.ViewProjection.Trimetric;
                if (window.RootContext is IRedlineContext)
                    m = window.SelectedViewProjection;

                var options = new CreateThumbNailOptions() { TransparentBack = true };
                if (!ApplicationHelper.Instance.IsDisco)
                {
                    options.ShowDatums = true;
                }
                // 256 by 256 with a transparent background; datums are included unless IsDisco is
                // set.
                image = window.GetThumbNail(new Size(256, 256), m, ref options);
                // The length type description is added only to a rendered image and only when
                // SmallUnitsModeling is on.
                if (image != null && IncubatorOptions.SmallUnitsModeling)
                {
                    DocFile.AddLengthTypeDescription(image, doc);
                }
            }
            finally
            {
                if (localWindow != null)
                {
                    GraphicsScene.PopSceneCount();
                    localWindow.Dispose();
                }
            }
            return image;
        }

        /// <summary>
        /// Prefers the active window when it shows this document, else the first window open on the
        /// design's root part; when neither exists the null window makes the private overload build
        /// a temporary one.
        /// </summary>
        internal static Image CreateThumbnail(IDocument doc)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window.Document != doc)
                window = FindRootWindow(DocManager.GetEvalContext(doc));
            return CreateThumbnail(window, doc);
        }
        /// <summary>
        /// No temporary window here: a sheet without an open window gets null. Images are 128 by
        /// 128 with an identity matrix.
        /// </summary>
        internal static Image CreateThumbnail(IDrawingSheet sheet)
        {
            var window = MainForm.GetFirstObjectWindow(sheet);
            var options = new CreateThumbNailOptions { TransparentBack = true };
            if (!ApplicationHelper.Instance.IsDisco)
            {
                options.ShowDatums = true;
            }
            if (window != null)
                return window.GetThumbNail(new Size(128, 128), Matrix.Identity, ref options);
            return null;
        }

        /// <summary>
        /// Null when there is no window; otherwise the snapshot is taken at the active view's
        /// current size.
        /// </summary>
        static Image CreateSnapshot(IInteractionWindow window)
        {
            if (window == null)
                return null;
            var view = window.ActiveView;
            return view.CreateSnapshot(false, false, false, true, view.Size, null, -1, true,true, false);
        }

        internal static Image CreateSnapshot(IDocument doc)
        {
            return CreateSnapshot(FindRootWindow(DocManager.GetEvalContext(doc)));
        }

        /// <summary>
        /// Paths are compared case-insensitively and the first matching holder is returned;
        /// GenerateThumbnail adds holders without checking for duplicates.
        /// </summary>
        internal static DocThumbnail FindGeneratedThumbnail(string path)
        {
            return Instance.generatedThumbnails.Find(holder => { return (string.Compare(path, holder.DocumentPath, true) == 0); });
        }

        internal static DocThumbnail GenerateThumbnail(IDocument doc)
        {
            DocThumbnail holder = new DocThumbnail(doc);
            Instance.generatedThumbnails.Add(holder);
            return holder;
        }

        /// <summary>
        /// Each holder's Image is set to null before the list is emptied.
        /// </summary>
        internal static void ClearGeneratedThumbnails()
        {
            var instance = Instance;
            foreach (DocThumbnail holder in instance.generatedThumbnails)
                holder.Image = null;
            instance.generatedThumbnails.Clear();
        }

        /// <summary>
        /// A pre-generated holder is removed once found, so its image is served once and a later
        /// call for the same path builds a fresh holder from the path.
        /// </summary>
        internal static Image GetThumbnail(string path)
        {
            DocThumbnail holder = FindGeneratedThumbnail(path);
            if (holder == null)
                holder = new DocThumbnail(path);
            else
                Instance.generatedThumbnails.Remove(holder);
            return holder.Image;
        }

        /// <summary>
        /// Null for a null context or when no window shows the root part; otherwise the first such
        /// window.
        /// </summary>
        static IInteractionWindow FindRootWindow(IEvalContext context)
        {
            if (context != null)
            {
                var windows = MainForm.GetObjectWindows(Design.GetDesign(context).RootPart);
                if (windows.Count > 0)
                    return windows[0];
            }
            return null;
        }
    }
}
