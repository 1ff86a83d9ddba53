/*
 * Keeps a process-wide registry of dialogs per GraphicsScene and a cache of textures keyed by
 * integer ids, reached through the Singleton-backed Instance. Each frame, Render draws the scene's
 * status text and then every visible, undisposed dialog of that scene under a temporary blend and
 * depth state. Device events keep GPU resources in step: creation builds every cached texture,
 * reset rebuilds disposed ones and notifies dialogs, and loss only notifies dialogs. Destruction
 * disposes textures but keeps their nodes for rebuilding, while Dispose also unhooks the device
 * handlers and clears the cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using OblaLio.Geometry;

namespace OblaLio.UserInterface.DxUI
{
    public sealed class DialogResourceManager : Disposable
    {
        private DialogMessageFilter messageFilter;
        /// <summary>
        /// Owns the TextureNode objects; their ids come from textureCount.
        /// </summary>
        private readonly Dictionary<int, TextureNode> textureCache;
        /// <summary>
        /// Next id to hand out. It only ever increases, so removed ids are not reused.
        /// </summary>
        private int textureCount;

        public readonly ColorValue WhiteColorValue;
        public readonly ColorValue TransparentWhite;
        public readonly ColorValue BlackColorValue;

        /// <summary>
        /// A scene's list is created on its first AddDialog and dropped by RemoveDialog once it is
        /// empty.
        /// </summary>
        Dictionary<GraphicsScene, List<Dialog>> parentDialogs;

        /// <summary>
        /// Registers a new DialogMessageFilter with the global input watch and keeps it in
        /// messageFilter.
        /// </summary>
        private void AddMessageFilter()
        {
            messageFilter = new DialogMessageFilter();
            GraphicsScene.InputEventWatch.Add(messageFilter);
        }

        public static DialogResourceManager Instance
        {
            get { return Singleton<DialogResourceManager>.Instance; }
        }

        /// <summary>
        /// The texture cache is cleared only here; OnDestroyDevice keeps the nodes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DxWrapper.Gx.DeviceCreated -= OnCreateDevice;
                DxWrapper.Device.DeviceLost -= Instance.OnLostDevice;
                DxWrapper.Device.DeviceReset -= Instance.OnResetDevice;
                DestroyResources(true);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public TextureNode GetTextureNode(int textureId)
        {
            TextureNode tn;
            textureCache.TryGetValue(textureId, out tn);
            return tn;
        }

        /// <summary>
        /// Returns the stored list itself, so later AddDialog calls show through it; unknown scenes
        /// get a shared empty list.
        /// </summary>
        public ICollection<Dialog> GetDialogs(GraphicsScene parent)
        {
            List<Dialog> list;
            if (parentDialogs.TryGetValue(parent, out list))
                return list;
            return Collections.EmptyList<Dialog>.Default;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same dialog twice stores it twice.
        /// </summary>
        public void AddDialog(GraphicsScene parent, Dialog dialog)
        {
            List<Dialog> list;
            if (!parentDialogs.TryGetValue(parent, out list))
            {
                list = new List<Dialog>();
                parentDialogs.Add(parent, list);
            }
            list.Add(dialog);
        }

        /// <summary>
        /// Removes only the first occurrence of the dialog from each scene's list. Emptied scenes
        /// are collected and removed after the loop, because the dictionary cannot change while its
        /// keys are enumerated. Scenes whose lists were already empty are dropped too.
        /// </summary>
        public void RemoveDialog(Dialog dialog)
        {
            while (true)
            {
                List<GraphicsScene> delete = new List<GraphicsScene>();
                foreach (GraphicsScene window in parentDialogs.Keys)
                {
                    List<Dialog> diaglogList = parentDialogs[window];
                    if (diaglogList.Contains(dialog))
                        diaglogList.Remove(dialog);
                    if (diaglogList.Count == 0)
                        delete.Add(window);
                }
                foreach (GraphicsScene window in delete)
                    parentDialogs.Remove(window);
                return;
            }
        }

        public void OnMouseHover(GraphicsScene control)
        {
            while (true)
            {
                foreach (Dialog dialog in GetDialogs(control))
                {
                    if (dialog.Visible)
                        dialog.OnMouseHover();
                }
                return;
            }
        }

        /// <summary>
        /// Minimum status band height, in the same units as the status rectangle.
        /// </summary>
        const int defaultHeightAllowance = 25;

        Rectangle statusRectangle;
        /// <summary>
        /// Example: a status rectangle with bottom 40 gives 40, while bottom 10, or no status drawn
        /// yet, gives 25. The rectangle keeps its last value after the text disappears.
        /// </summary>
        public int StatusHeightAllowance
        {
            get { return statusRectangle.IsEmpty ? defaultHeightAllowance : Math.Max(defaultHeightAllowance, statusRectangle.Bottom); }
        }

        public void Render(GraphicsScene scene, string statusText, Point statusMessageOffset, bool queryTime)
        {
            while (true)
            {
                // draw status 
                if (!String.IsNullOrEmpty(statusText) && !CommandLine.Instance.ModeOverlay)
                {
                    Rectangle rect;
                    DrawScreenText(scene, statusText, statusMessageOffset.X, statusMessageOffset.Y, false, 0, out rect);
                    // Only a non-empty result updates statusRectangle, so a failed or empty draw
                    // keeps the previous band.
                    if (!rect.IsEmpty)
                        statusRectangle = rect;
                }

                // The timer is read on every call, but dialogs get -1 instead of the time when
                // queryTime is false.
                double elapsedTime = PerformanceTimer.GetElapsedTime();
                float elapsedTimef = queryTime ? (float)elapsedTime : -1;
                ICollection<Dialog> dialogList = GetDialogs(scene);
                // Blend and depth states are saved and restored around dialog drawing so later
                // rendering is unaffected; with no dialogs the device state is not touched.
                if (dialogList.Count > 0)
                {
                    int prevBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                    int prevDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);

                    foreach (Dialog dialog in dialogList)
                    {
                        if (!dialog.IsDisposed && dialog.Visible)
                            dialog.Render(elapsedTimef);
                    }

                    DxWrapper.Gx.Device.SetBlendState(prevBlendState);
                    DxWrapper.Gx.Device.SetDepthState(prevDepthState);
                }
                return;
            }
        }

        /// <summary>
        /// Draws with a transparent format and returns the drawn rectangle, vertically centered on
        /// y. The rectangle is Empty for null or empty text, or when drawing throws, in which case
        /// the exception is only traced.
        /// </summary>
        void DrawScreenText(GraphicsScene scene, string text, int x, int y, bool rightJustified, int windowWidth, out Rectangle rect)
        {
            while (true)
            {
                rect = Rectangle.Empty;
                if (String.IsNullOrEmpty(text))
                    return;

                try
                {
                    // Uses bold Arial when special results are active and regular Arial otherwise,
                    // both scaled by the scene's DPI.
                    DxWrapper.Font font = ApplicationHelper.Instance.SpecialResultsActive ? DxWrapper.Gx.Device.GetFont(DxWrapper.Device.Arial10Bold, scene.DpiScale) : DxWrapper.Gx.Device.GetFont(DxWrapper.Device.Arial10, scene.DpiScale);
                    Color textColor;
                    float backgroundBrightness = UserSettings.Default.DesignBackGroundColor.GetBrightness();
                    // With special results, text is translucent black only on a bright background
                    // that is not the Light setting, and opaque white otherwise. Without them,
                    // text is translucent black on a bright background and translucent white on a
                    // dark one.
                    if (ApplicationHelper.Instance.SpecialResultsActive)
                    {
                        if ( (backgroundBrightness > 0.5) && (UserSettings.Default.DesignBackground != SceneBackground.Light) )
                            textColor = Color.FromArgb(150, Color.Black);
                        else
                            textColor = Color.FromArgb(255, Color.White);
                    }
                    else if (backgroundBrightness > 0.5)
                        textColor = Color.FromArgb(150, Color.Black);
                    else
                        textColor = Color.FromArgb(150, Color.White);

                    DxWrapper.DrawStringFormat fmt = DxWrapper.DrawStringFormat.Transparent;
                    Rectangle dimension = DxWrapper.Gx.Device.MeasureString(font, text, fmt);
                    // Right-justified text is placed x in from the right edge: windowWidth 800,
                    // width 120 and x 10 give a left edge of 670. Render passes false, so the
                    // status always uses the left-aligned form.
                    rect = rightJustified ? new Rectangle((int)(windowWidth - dimension.Width - x), y - dimension.Height / 2, dimension.Width, dimension.Height) : new Rectangle(x, y - dimension.Height / 2, dimension.Width, dimension.Height);
                    DxWrapper.Gx.Device.DrawString(font, text, rect, DxWrapper.DrawStringFormat.Transparent, textColor);
                }
                catch (Exception ex)
                {
                    rect = Rectangle.Empty;
                    Trace.WriteLine(ex.Message);
                    Trace.WriteLine(ex.StackTrace);
                }
                return;
            }
        }

        /// <summary>
        /// Only stores the image; the GPU texture is built later by CreateTexture or
        /// OnCreateDevice. It returns the id before incrementing, so the first texture gets 0.
        /// </summary>
        public int AddTexture(Image image)
        {
            TextureNode tex = new TextureNode();
            textureCache[textureCount] = tex;
            tex.Image = image;
            return textureCount++;
        }

        /// <summary>
        /// Unknown ids are ignored, and the node is taken out of the cache before it is disposed.
        /// </summary>
        public void RemoveTexture(int textureID)
        {
            TextureNode node;
            if (textureCache.TryGetValue(textureID, out node))
            {
                textureCache.Remove(textureID);
                node.Dispose();
            }
        }

        public void CreateTexture(int tex)
        {
            GetTextureNode(tex).CreateTexture();
        }

        /// <summary>
        /// Builds a texture for every cached id.
        /// </summary>
        public void OnCreateDevice(object sender, EventArgs e)
        {
            while (true)
            {
                foreach (int id in textureCache.Keys)
                    CreateTexture(id);
                return;
            }
        }

        public void OnResetDevice(bool resetShader)
        {
            while (true)
            {
                // Only textures that exist and were disposed are rebuilt; nodes with no texture
                // yet are left untouched.
                foreach (TextureNode node in textureCache.Values)
                {
                    if (node.texture != null && node.texture.IsDisposed)
                        node.CreateTexture();
                }
                foreach (List<Dialog> list in parentDialogs.Values)
                {
                    foreach (Dialog dialog in list)
                        dialog.OnResetDevice();
                }
                return;
            }
        }

        /// <summary>
        /// Only dialogs are notified; textures are left for OnResetDevice to rebuild.
        /// </summary>
        public void OnLostDevice(DxWrapper.DeviceResetType resetType)
        {
            while (true)
            {
                foreach (List<Dialog> list in parentDialogs.Values)
                {
                    foreach (Dialog dialog in list)
                        dialog.OnLostDevice();
                }
                return;
            }
        }

        /// <summary>
        /// Keeps the nodes and their images so a later OnCreateDevice can rebuild the textures.
        /// </summary>
        public void OnDestroyDevice(object sender, EventArgs e)
        {
            DestroyResources(false);
        }

        void DestroyResources(bool clear)
        {
            while (true)
            {
                foreach (TextureNode node in textureCache.Values)
                {
                    if (node.texture != null)
                        node.texture.Dispose();
                }
                if (clear)
                    textureCache.Clear();
                return;
            }
        }
    }
}
