/*
 * Shows a hover tip for the evaluated object under the mouse in the active graphics view, using
 * text that registered extensions supply through ObjectTooltipManager. ShowTooltip parses that
 * text into plain text, an image name and a help topic, then opens either a MelmedexToolTip or a
 * WinForms ToolTip, and closes the current tip when nothing was shown. For the WinForms tip,
 * TryGetToolTipImage loads and caches the named image and reads its frame delays. OnToolTipPopup
 * then sizes the tip and schedules ToolTipAnimation, which steps through frames while
 * OnToolTipDraw paints each one and records the tip's window handle. The image, frame and handle
 * fields are the state these handlers share.
 */
using Melmedex.Toolkit.Wpf.Controls;
using OblaLio.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Hover tooltip for drawing annotations in the graphics view, shared through Instance. It
    /// shows either a WPF MelmedexToolTip (when IsDisco) or a WinForms ToolTip that can owner-draw and
    /// animate a multi-frame image.
    /// </summary>
    public class ObjectTooltip
    {
        private ToolTip toolTip;
        private MelmedexToolTip melmedexTooltip;
        /// <summary>
        /// Images loaded from the image resources, keyed by the name given in an image tag, so each
        /// name is looked up in the resources only once after it is found.
        /// </summary>
        private Dictionary<string, Image> toolTipImages;

        /// <summary>
        /// Image painted by the owner-drawn tip; null when the tip is text only. The frame fields
        /// below describe it and are reset together whenever it is dropped.
        /// </summary>
        private Image image;
        /// <summary>
        /// True only for a multi-frame image that carries the loop property; ToolTipAnimation keeps
        /// running while this holds, and clearing it stops the loop.
        /// </summary>
        private bool frameLoop;
        private int frameIndex;
        private int frameCount;
        private FrameDimension frameDimension;
        /// <summary>
        /// Per-frame delays read from the image, in the units ToolTipAnimation multiplies by 10 to
        /// get milliseconds for Thread.Sleep.
        /// </summary>
        private List<int> delayTime;

        private string toolTipText = string.Empty;
        private string helpTopic = string.Empty;
        private string imageName = string.Empty;
        /// <summary>
        /// Handle of the tip window, taken from the device context during a draw. ToolTipAnimation
        /// clears it after each invalidation and the next draw sets it again, so a closed tip that
        /// no longer draws ends the animation.
        /// </summary>
        private IntPtr hwnd;


        /// <summary>
        /// Registers the tooltip extensions that ObjectTooltipManager consults when ShowTooltip
        /// asks it for text and a title.
        /// </summary>
        static void InitializeObjectTooltips()
        {
            ObjectTooltipManager.Instance.AddExtension(new WeldHandleObjectTooltipExtension());
            ObjectTooltipManager.Instance.AddExtension(new WeldDimensionHandleObjectTooltipExtension());
            ObjectTooltipManager.Instance.AddExtension(new TailHandleObjectTooltipExtension());
            ObjectTooltipManager.Instance.AddExtension(new GeometricCharacteristicSymbolHandleObjectTooltipExtension());
            ObjectTooltipManager.Instance.AddExtension(new ToleranceValueHandleObjectTooltipExtension());
            ObjectTooltipManager.Instance.AddExtension(new DatumFeatureWithModifierHandleObjectTooltipExtension());
            ObjectTooltipManager.Instance.AddExtension(new FeatureControlFrameSymbolTextHandleObjectTooltipExtension());
            ObjectTooltipManager.Instance.AddExtension(new NoteObjectTooltipExtension());
        }

        public static ObjectTooltip Instance => Singleton<ObjectTooltip>.Instance;

        public void LoadGdtTopic(IEvaluation eval)
        {
        }

        public void LoadGdtIntroTopicPage()
        {
        }

        /// <summary>
        /// Fills the image and frame fields for imageName and returns true. Returns false with all
        /// those fields cleared when the name is empty or no image resource has that name. A
        /// single-frame image still returns true, with delayTime null and frameLoop false.
        /// </summary>
        private bool TryGetToolTipImage(string imageName)
        {
            // Cleared first so that a failed lookup cannot leave the previous image's frames
            // behind.
            this.image = null;
            this.frameLoop = false;
            this.frameIndex = 0;
            this.frameCount = 0;
            this.frameDimension = null;
            this.delayTime = null;

            if (string.IsNullOrEmpty(imageName))
            {
                return false;
            }

            if (toolTipImages == null)
            {
                toolTipImages = new Dictionary<string, Image>();
            }

            if (!toolTipImages.TryGetValue(imageName, out this.image))
            {
                // A resource that is missing or isn't an Image gives null through the as cast and
                // is not cached, so it is looked up again on the next call.
                this.image = Properties.ImageResources.ResourceManager.GetObject(imageName, Properties.ImageResources.Culture) as Image;
                if (this.image == null)
                {
                    return false;
                }
                toolTipImages[imageName] = this.image;
            }

            if (this.image.FrameDimensionsList != null)
            {
                // Each dimension overwrites the previous one, so frameDimension and frameCount end
                // up describing the last entry of the list.
                foreach (Guid dimension in this.image.FrameDimensionsList)
                {
                    this.frameDimension = new FrameDimension(dimension);
                    this.frameCount = this.image.GetFrameCount(this.frameDimension);
                }
            }

            if (this.frameCount > 1)
            {
                this.delayTime = new List<int>();
                foreach (PropertyItem propertyItem in this.image.PropertyItems)
                {
                    // This property's value holds one 4-byte integer per frame, read in order; for
                    // example, three frames are read from byte offsets 0, 4 and 8.
                    if (propertyItem.Id == 0x5100)
                    {
                        for (int i = 0; i < this.frameCount; i++)
                        {
                            this.delayTime.Add(BitConverter.ToInt32(propertyItem.Value, 4 * i));
                        }
                    }
                    else if (propertyItem.Id == 0x5101)
                    {
                        // Only the presence of this property matters: it turns looping on, and its
                        // value is not read.
                        this.frameLoop = true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Splits a tooltip string into plain text plus "image NAME" and "topic NAME" tags, with
        /// the keyword matched case-insensitively. Any other tag, and a '&lt;' with no later
        /// '&gt;', stays in the text, and a later tag of the same kind replaces an earlier one. For
        /// example, "Weld &lt;image Foo&gt; size &lt;topic Bar&gt; &lt;b&gt;" gives the text "Weld
        /// size  &lt;b&gt;", the image "Foo" and the topic "Bar".
        /// </summary>
        private void ParseToolTip(string str)
        {
            this.toolTipText = string.Empty;
            this.helpTopic = string.Empty;
            this.imageName = string.Empty;

            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            str = str.Trim();
            if (str.Length == 0)
            {
                return;
            }

            while (true)
            {
                int indexOfL = str.IndexOf("<");
                if (indexOfL < 0)
                {
                    this.toolTipText += str;
                    break;
                }

                int indexOfR = str.IndexOf(">", indexOfL);
                if (indexOfR < 0)
                {
                    this.toolTipText += str;
                    break;
                }

                string strBefore = str.Substring(0, indexOfL);
                string strInsideTag = str.Substring(indexOfL + 1, indexOfR - indexOfL - 1);
                string strAfter = str.Substring(indexOfR + 1);

                this.toolTipText += strBefore;
                // A length above 6 requires a name after the keyword and its space, so a bare
                // "image " tag falls to the else branch and is kept as text.
                if (strInsideTag.Length > 6 && strInsideTag.ToLower().StartsWith("image "))
                {
                    this.imageName = strInsideTag.Substring(6);
                }
                else if (strInsideTag.Length > 6 && strInsideTag.ToLower().StartsWith("topic "))
                {
                    this.helpTopic = strInsideTag.Substring(6);
                }
                else
                {
                    this.toolTipText += '<' + strInsideTag + '>';
                }

                str = strAfter;
            }

            // Only the ends are trimmed, so spaces left inside the text where tags were removed
            // remain.
            this.toolTipText = this.toolTipText.Trim();
            this.helpTopic = this.helpTopic.Trim();
            this.imageName = this.imageName.Trim();
        }

        /// <summary>
        /// Shows the tip for eval, or hides any open tip when eval is null or no text comes back.
        /// The shown flag records whether a tip was opened, so the closing block at the end runs
        /// only otherwise. Returning early when there is no active view skips that block and leaves
        /// any current tip as it is.
        /// </summary>
        internal void ShowTooltip(IEvaluation eval)
        {
            bool shown = false;
            if (eval != null)
            {
                string tooltip = null;
                // The text comes from the extension manager for the active tool, and every branch
                // below uses it unchanged.
                var tooltipFromExtension = ObjectTooltipManager.Instance.GetTooltip(eval, OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveTool as IDocumentationProvider);

                if (License.Instance.IsMelmedexInstallation == false)
                {
                    if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveTool is OblaLio.UserInterface.GDTDecodingTool)
                    {
                        tooltip = tooltipFromExtension;
                    }
                    else
                    {
                        tooltip = tooltipFromExtension;
                    }
                }
                else
                {
                    tooltip = tooltipFromExtension;
                }

                if (!string.IsNullOrEmpty(tooltip))
                {
                    var ipGraphicsScene = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveView;
                    if (ipGraphicsScene == null)
                    {
                        return;
                    }

                    // Fills toolTipText, helpTopic and imageName, which both display paths read.
                    ParseToolTip(tooltip);

                    if (ApplicationHelper.Instance.IsDisco)
                    {
                        if (melmedexTooltip == null)
                        {
                            melmedexTooltip = new MelmedexToolTip() { Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse };
                        }
                        // Closed before the content changes, so that opening it again below places
                        // it at the current mouse position.
                        if (melmedexTooltip.IsOpen)
                        {
                            melmedexTooltip.IsOpen = false;
                        }

                        string title = ObjectTooltipManager.Instance.GetTooltipTitle(eval, OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveTool as IDocumentationProvider);
                        if (!string.IsNullOrEmpty(title))
                        {
                            melmedexTooltip.Header = title;
                        }
                        else
                        {
                            melmedexTooltip.Header = null;
                        }
                        melmedexTooltip.Content = toolTipText;
                        melmedexTooltip.IsOpen = true;
                        shown = true;
                    }
                    else
                    {
                        if (toolTip == null)
                        {
                            // Created once and reused. The 10-second pop delay is the value
                            // restored whenever an animated image is dropped, and owner drawing is
                            // switched per tip below.
                            toolTip = new ToolTip();
                            toolTip.ShowAlways = true;
                            toolTip.AutoPopDelay = 10000;
                            toolTip.InitialDelay = 1000;
                            toolTip.ReshowDelay = 500;
                            toolTip.Popup += new PopupEventHandler(OnToolTipPopup);
                            toolTip.Draw += new DrawToolTipEventHandler(OnToolTipDraw);
                        }

                        // An active tip is torn down first so the new text and image replace it.
                        // The reset clears the fields that ParseToolTip just filled, so the string
                        // is parsed again.
                        if (toolTip.Active)
                        {
                            toolTip.ToolTipTitle = string.Empty;
                            toolTip.RemoveAll();
                            toolTip.Active = false;
                            if (this.image != null)
                            {
                                this.image = null;
                                this.frameLoop = false;
                                this.frameIndex = 0;
                                this.frameCount = 0;
                                this.frameDimension = null;
                                this.delayTime = null;
                                toolTip.OwnerDraw = false;
                                toolTip.AutoPopDelay = 10000;
                            }
                            this.toolTipText = string.Empty;
                            this.helpTopic = string.Empty;
                            this.imageName = string.Empty;
                            ParseToolTip(tooltip);
                        }

                        if (this.TryGetToolTipImage(imageName))
                        {
                            if (frameLoop)
                            {
                                // Keeps the tip up for twice one pass of the animation. With
                                // delays 5, 5 and 10, ToolTipAnimation sleeps 200 ms per pass, and
                                // AutoPopDelay becomes 20 × 20 = 400 ms.
                                int toolTipAnimationDuration = 0;
                                foreach (int timeInternal in this.delayTime)
                                {
                                    toolTipAnimationDuration += 20 * timeInternal;
                                }
                                toolTip.AutoPopDelay = toolTipAnimationDuration;
                            }
                            // Owner drawing makes OnToolTipDraw paint the image in place of the
                            // text.
                            toolTip.OwnerDraw = true;
                        }
                        else
                        {
                            // A title is applied only to text tips, since the owner-drawn tip
                            // paints only the image.
                            string title = ObjectTooltipManager.Instance.GetTooltipTitle(eval, OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveTool as IDocumentationProvider);
                            if (!string.IsNullOrEmpty(title))
                            {
                                toolTip.ToolTipTitle = title;
                            }
                            toolTip.OwnerDraw = false;
                        }

                        // The tip is attached to the view's host control. When there is no text,
                        // the placeholder string is passed instead; OnToolTipDraw never paints the
                        // text, only the image.
                        toolTip.SetToolTip(ipGraphicsScene.Host.Control, this.toolTipText.Length > 0 ? this.toolTipText : "dummy");
                        toolTip.Active = true;

                        shown = true;

                    }

                }
            }
            // Nothing was shown: close the WPF tip, or deactivate the WinForms tip and drop its
            // image and parsed fields. Clearing frameLoop also ends a running ToolTipAnimation at
            // its next check.
            if (ApplicationHelper.Instance.IsDisco)
            {
                if (melmedexTooltip != null && !shown)
                {
                    melmedexTooltip.IsOpen = false;
                }

            }
            else
            {
                if (toolTip != null && !shown)
                {
                    if (toolTip.Active)
                    {
                        toolTip.ToolTipTitle = string.Empty;
                        toolTip.RemoveAll();
                        toolTip.Active = false;
                    }

                    if (this.image != null)
                    {
                        this.image = null;
                        this.frameLoop = false;
                        this.frameIndex = 0;
                        this.frameCount = 0;
                        this.frameDimension = null;
                        this.delayTime = null;
                        toolTip.OwnerDraw = false;
                        toolTip.AutoPopDelay = 10000;
                    }
                    this.toolTipText = string.Empty;
                    this.helpTopic = string.Empty;
                    this.imageName = string.Empty;
                }
            }

        }


        /// <summary>
        /// Runs as the WinForms tip opens. An image tip is sized to the image, and a looping one
        /// starts ToolTipAnimation through BeginInvoke, so the loop runs after this handler returns
        /// rather than inside it.
        /// </summary>
        private void OnToolTipPopup(object sender, PopupEventArgs e)
        {
            if (this.image != null)
            {
                e.ToolTipSize = new System.Drawing.Size(this.image.Size.Width, this.image.Size.Height);

                if (this.frameLoop)
                {
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveView.BeginInvoke(new EventHandler(this.ToolTipAnimation));
                }
            }
        }

        /// <summary>
        /// Background and border are painted only for frame 0, and later frames are drawn over
        /// them. The first draw after hwnd is cleared records the tip window from the Graphics'
        /// device context, which ToolTipAnimation needs in order to invalidate it.
        /// </summary>
        private void OnToolTipDraw(object sender, DrawToolTipEventArgs e)
        {
            if (this.frameIndex == 0)
            {
                e.DrawBackground();
                e.DrawBorder();
            }
            e.Graphics.DrawImage(this.image, 0, 0);

            if (this.hwnd == IntPtr.Zero)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                hwnd = UnsafeNativeMethods.WindowFromDC(hdc);
                e.Graphics.ReleaseHdc(hdc);
            }
        }
        /// <summary>
        /// Steps through the frames on the UI thread. For each frame it selects the frame,
        /// invalidates the tip window, pumps messages with DoEvents so OnToolTipDraw repaints and
        /// sets hwnd again, then sleeps for the frame's delay. It returns when frameLoop is cleared
        /// or no draw restored hwnd, and after the last frame it wraps back to frame 0.
        /// </summary>
        private void ToolTipAnimation(object sender, EventArgs e)
        {
            while (true)
            {
                if (!this.frameLoop || this.hwnd == IntPtr.Zero)
                {
                    return;
                }
                this.image.SelectActiveFrame(this.frameDimension, this.frameIndex);
                UnsafeNativeMethods.InvalidateRect(this.hwnd, IntPtr.Zero, 1);
                this.hwnd = IntPtr.Zero;
                System.Windows.Forms.Application.DoEvents();
                if (!this.frameLoop)
                {
                    return;
                }
                // Delays are multiplied by 10 to get milliseconds, so a delay of 5 sleeps 50 ms;
                // the post-increment moves to the next frame.
                System.Threading.Thread.Sleep(10 * this.delayTime[this.frameIndex++]);
                if (this.frameIndex < this.frameCount)
                {
                    continue;
                }

                if (this.frameLoop)
                {
                    this.frameIndex = 0;
                    continue;
                }
                return;
            }
        }

    }


}
