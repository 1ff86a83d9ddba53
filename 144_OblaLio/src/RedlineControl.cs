/*
 * Keeps a strip of thumbnail buttons in step with the parts of the redline design shown in the
 * active window, and exports those thumbnails as slides to XPS or PowerPoint. A change of active
 * window runs UpdateEvent, which shows or hides the preview dock bar and then rebuilds or clears
 * the strip. UpdateThumbnails wraps each design part in a lazily rendering RedlineImageHolder,
 * matches the holders against the buttons already shown, drops stale buttons and adds numbered
 * commands for new parts. Each command's Update and Execute handlers refresh its image and checked
 * state and activate or open the part's window. GetSlideImages renders one image per button's
 * window for both exporters.
 */
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Xps.Packaging;
using DevComponents.DotNetBar;
using System.Windows.Media.Imaging;
using OblaLio.Geometry;
using OblaLio.Properties;
using System.IO;
using OblaLio.Collections;
using OblaLio.Journal;

namespace OblaLio
{
    /// <summary>
    /// Thumbnail strip whose buttons are UICommands tagged with RedlineImageHolder objects;
    /// redlinedPart records the part the strip was last built for, so repeated updates for the same
    /// part do no work.
    /// </summary>
    public class RedlineControl : ThumbnailListControl, INotifyDisposed
    {
        #region Private Variables

        /// <summary>
        /// Disposed together with the control in RedlineControl_Disposed.
        /// </summary>
        private readonly WatchCurrentPart watchCurrentPart;
        /// <summary>
        /// Prefix of every thumbnail command name; the rest of the name is a decimal number that
        /// UpdateThumbnails reads back to number new commands.
        /// </summary>
        private static readonly string redlineThumbnailCommandName = "redlineThumbnail";

        /// <summary>
        /// Current part of the redline context when the strip was last rebuilt; setting it to null
        /// forces the next UpdateThumbnails call to rebuild.
        /// </summary>
        private IPart redlinedPart;

        /// <summary>
        /// Designer container, disposed in Dispose(bool).
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructors
        /// <summary>
        /// Explicit interface member that forwards to the control's own IsDisposed.
        /// </summary>
        bool INotifyDisposed.IsDisposed => IsDisposed;

        /// <summary>
        /// Detaches the active-window handler and disposes the part watcher so neither acts on a
        /// disposed control.
        /// </summary>
        private void RedlineControl_Disposed(object sender, EventArgs e)
        {
            InteractionWindow.ActiveWindowChanged -= UpdateEvent;
            watchCurrentPart.Dispose();
        }
        #endregion

        #region Static Methods

        private static void Instance_ContextMenuOpening(object sender, MenuEventArgs e)
        {
            // Only the redline-files menu is rebuilt; any other menu id is left as it is.
            switch (e.MenuInfo.Id)
            {
                case MenuId.RedlineFiles:
                    ContextMenuStrip menu = e.MenuInfo.ContextMenu;
                    // Clears the menu first so the single item below is the only entry, however
                    // often the menu opens.
                    MenuManager.ResetMenu(menu);
#pragma warning disable CA1303 // Do not pass literals as localized parameters
                    UICommandHelper.AddMenuItem(menu, 0, "NewRedline2", null);
#pragma warning restore CA1303 // Do not pass literals as localized parameters
                    // Clearing Cancel lets the menu open.
                    e.Cancel = false;
                    break;
                default:
                    break;
            }
        }

        private static void Instance_ContextMenuClosed(object sender, MenuEventArgs e)
        {
            switch (e.MenuInfo.Id)
            {
                case MenuId.RedlineFiles:
                    break;
                default:
                    break;
            }
        }

        private void UpdateEvent(object sender, EventArgs e)
        {
            MainForm frame = Application.Instance.ApplicationForm;

            // The preview dock bar is present only while the active window has a redline context.
            if (InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow.GetActiveContext<IRedlineContext>() != null)
            {
                MainForm.AttachPreviewDockBar();
            }
            else
            {
                MainForm.RemovePreviewDockBar();
            }

            // Both branches reset redlinedPart, so a window change always forces a full rebuild
            // rather than hitting the same-part early return.
            if (Visible)
            {
                redlinedPart = null;
                UpdateThumbnails();
            }
            else
            {
                redlinedPart = null;
                RemoveThumbnails();
            }
        }

        protected override void UpdateImages()
        {
            // A hidden strip is left as it is; the next visible update rebuilds it.
            if (Visible)
            {
                redlinedPart = null;
                UpdateThumbnails();
            }
        }


        public void RemoveThumbnails()
        {
            bool removed = false;
            // ToArray takes a snapshot, so buttons can be removed from Thumbnails while looping;
            // each button's command is unregistered before the button goes.
            foreach (ButtonItem button in Thumbnails.OfType<ButtonItem>().ToArray())
            {
                UICommand command = UICommandManager.Instance.GetUICommand(button);
                if (command != null)
                    UICommandManager.Instance.RemoveUICommand(command);
                Thumbnails.Remove(button);
                removed = true;
            }
            // Repaints only when at least one button was removed.
            if (removed)
                Refresh();
        }

        public void UpdateThumbnails()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // With no active window the strip is emptied; for an incomplete window or one with no
            // redline context or design it is kept as it is.
            if (window == null)
            {
                RemoveThumbnails();
                return;
            }
            // Returns without touching redlinedPart, so a later call for the same part still
            // rebuilds once the window is complete.
            if (window.IsComplete == false)
                return;

            IRedlineContext redlineContext = window.GetActiveContext<IRedlineContext>();
            if (redlineContext == null)
                return;
            IRedlineDesign redlineDesign = redlineContext.RootPart.Parent as IRedlineDesign;
            if (redlineDesign == null)
                return;
            // Skips the rebuild when the current part has not changed since the last one.
            if (redlinedPart == redlineContext.CurrentPart)
                return;

            redlinedPart = redlineContext.CurrentPart;

            IList<RedlineImageHolder> redlineImages = new List<RedlineImageHolder>();
            // One new holder per design part; holders matched to existing buttons are removed from
            // this list, so what remains are parts that still need a button.
            foreach (IPart part in redlineDesign.Parts)
            {
                redlineImages.Add(new RedlineImageHolder(part as IRedlinePart));
            }

            List<ButtonItem> removeButtons = new List<ButtonItem>();
            bool removed = false;
            int max = 0;
            // Buttons whose Tag is not a RedlineImageHolder are neither matched nor removed.
            foreach (ButtonItem button in Thumbnails.Filter<ButtonItem>())
            {
                RedlineImageHolder buttonHolder = button.Tag as RedlineImageHolder;
                if (buttonHolder != null)
                {
                    // attempt to find in redline images
                    bool found = false;
                    for (int i = 0; i < redlineImages.Count; i++)
                    {
                        // Equals matches by holder or by part reference; the new holder renders a
                        // fresh image at ImageSize and the existing button's command takes it,
                        // while a non-Bitmap result leaves the old image in place.
                        if (buttonHolder.Equals(redlineImages[i]))
                        {
                            found = true;
                            redlineImages[i].Size = ImageSize;
                            Bitmap bitmap = ThumbnailToImage(redlineImages[i].Image);
                            if (bitmap != null)
                            {
                                UICommand command = UICommandManager.Instance.GetUICommand(button);
                                if (command != null)
                                    command.Image = bitmap;
                            }
                            // Removing the match stops a second button for the same part from
                            // matching it, so that button is removed as a duplicate.
                            redlineImages.RemoveAt(i);
                            break;
                        }
                    }

                    if (found)
                    {
                        UICommand command = UICommandManager.Instance.GetUICommand(button);
                        // Tracks the highest numeric suffix among kept commands; for example kept
                        // redlineThumbnail1 and redlineThumbnail3 give max 3, so new commands are
                        // numbered from 4.
                        if ((command != null) && !string.IsNullOrEmpty(command.CommandName)
                            && command.CommandName.StartsWith(redlineThumbnailCommandName))
                        {
                            string suffix = command.CommandName.Substring(redlineThumbnailCommandName.Length);
                            int index;
                            try
                            {
                                // An empty, non-numeric or out-of-range suffix throws, and that
                                // command is then left out of the maximum.
                                index = Convert.ToInt16(suffix);
                            }
                            catch
                            {
                                continue;
                            }
                            if (index > max)
                                max = index;
                        }
                        continue;
                    }
                    // Buttons with no matching part are removed.
                    removeButtons.Add(button);
                }
            }
            foreach (ButtonItem button in removeButtons)
            {
                UICommand command = UICommandManager.Instance.GetUICommand(button);
                if (command != null)
                    UICommandManager.Instance.RemoveUICommand(command);
                Thumbnails.Remove(button);
                removed = true;
            }

            // Numbering starts after the highest kept number, so new names do not reuse the name
            // of a command still on the strip.
            int index2 = max + 1;
            foreach (RedlineImageHolder holder in redlineImages)
            {
                string name = redlineThumbnailCommandName + index2;
                // Asks the manager to remove any command registered under this name before the new
                // command with the same name is added.
                UICommandManager.Instance.RemoveUICommand(name);
                UICommand command = new UICommand {CommandName = name, Text = index2.ToString()};
                command.Execute += command_Execute;
                command.Update += command_Update;
                command.Tag = holder;
                holder.Size = ImageSize;
                Bitmap bitmap = ThumbnailToImage(holder.Image);
                if (bitmap != null)
                    command.Image = bitmap;
                AddThumbNail(command);
                // Set for additions as well, so the strip repaints whenever buttons were added or
                // removed.
                removed = true;
                index2++;
            }


            // Lays out the panel after buttons were added or removed.
            ItemPanel.RecalcLayout();

            if (removed)
                Refresh();
        }


        static Bitmap ThumbnailToImage(Image thumbnail)
        {
            // Returns null for any image that is not a Bitmap.
            return thumbnail as Bitmap;
        }

        private void command_Update(object sender, EventArgs e)
        {
            // Does nothing while hidden or with no active window.
            if (!Visible)
                return;

            if (InteractionWindow.ActiveWindow == null)
                return;

            UICommand command = sender as UICommand;
            RedlineImageHolder thumbData = command.Tag as RedlineImageHolder;
            IDesignContext designContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();

            // Re-renders only when the shown image no longer matches ImageSize; a command with no
            // image is not re-rendered here.
            if (command.Image != null && command.Image.Size != ImageSize)
            {
                // Setting Size disposes the holder's old image, which the command shows, so the
                // command takes the new image even when none could be rendered.
                thumbData.Size = ImageSize;
                command.Image = ThumbnailToImage(thumbData.Image);
                Refresh();
            }

            // Update the checked state
            command.Checked = (thumbData.Part != null) && designContext != null && designContext.CurrentPart == thumbData.Part;
        }

        private static void command_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = sender as UICommand;
            RedlineImageHolder thumbData = command.Tag as RedlineImageHolder;

            // Activates the first window already showing the part; only when none exists is a
            // design window for the part created inside the session command.
            IInteractionWindow window = MainForm.GetFirstObjectWindow(thumbData.Part);
            if (window != null)
            {
                if (InteractionWindow.ActiveWindow != window)
                    InteractionWindow.ActiveWindow = window;
            }
            else
            {
                Session.Current.ExecuteCommand
                    (Resources.New3DMarkupCommandName, delegate
                        {
                            CreateDesignWindowInfo info = new CreateDesignWindowInfo(thumbData.Part);
                            MainForm.MainFormManager.CreateDesignWindow(info, false);
                        }
                     );
            }
        }

        #endregion

        #region Public Methods

        private IList<Image> GetSlideImages(Size imageSize)
        {
            List<Image> images = new List<Image>();
            // Images come out in button order; buttons whose part has no window are skipped, so
            // there can be fewer images than buttons.
            foreach (ButtonItem button in Thumbnails.Filter<ButtonItem>())
            {
                IInteractionWindow window = MainForm.GetFirstObjectWindow((button.Tag as RedlineImageHolder).Part);
                if (window == null)
                    continue;
                Size size = window.ActiveView.ClientSize;
                // An empty imageSize keeps the view's client size; otherwise the client aspect
                // ratio is fitted inside imageSize.
                if (!imageSize.IsEmpty)
                {
                    double width, height;
                    // Example with a 900x700 box: client 800x400 gives 900x450; client 1000x900
                    // first gives 900x810, then a scale of 700/810 gives about 778x700.
                    if (size.Width > size.Height)
                    {
                        width = imageSize.Width;
                        height = ((double)size.Height / size.Width) * imageSize.Width;
                        if (height > imageSize.Height)
                        {
                            double scale = imageSize.Height / height;
                            height *= scale;
                            width *= scale;
                        }
                    }
                    else
                    {
                        // Square or portrait views are fitted to the height first: client 400x800
                        // in 900x700 gives 350x700.
                        height = imageSize.Height;
                        width = ((double)size.Width / size.Height) * imageSize.Height;
                        if (width > imageSize.Width)
                        {
                            double scale = imageSize.Width / width;
                            height *= scale;
                            width *= scale;
                        }
                    }
                    // Adding 0.5 before truncating rounds the positive sizes to the nearest pixel.
                    size = new Size((int)(width + 0.5), (int)(height + 0.5));
                }
                // Slide images always have a transparent background; datums are shown outside
                // Disco, and design windows keep their scale.
                CreateThumbNailOptions options = new CreateThumbNailOptions { TransparentBack = true };
                if(!ApplicationHelper.Instance.IsDisco)
                {
                    // this doesn't seem like a very good way to determine
                    // we're in IDisco. -- and yet it is in many places...
                    options.ShowDatums = true;
                }
                if (window is IDesignWindow)
                    options.KeepScale = true;
                images.Add(window.GetThumbNail(size, window.SelectedView.Projection, ref options));
            }
            return images;
        }

        private void SaveAsXps(Object sender, UICommandEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "XPS Document|*.xps";
            dialog.DefaultExt = "xps";

            // Nothing is rendered or written if the dialog is cancelled.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            List<string> tempFiles = new List<string>();

            FixedDocument fixedDoc = new FixedDocument();

            // Size.Empty renders every slide at its window's client size.
            foreach (Image image in GetSlideImages(Size.Empty))
            {
                int width = image.Width;
                int height = image.Height;

                // save the image as a temparory file so we can use it as an image
                // (setting the walkthrough as the image source doesn't seem to work)
                string path = System.IO.Path.GetTempFileName();
                tempFiles.Add(path);
                image.Save(path);
                // The source image is disposed once saved; only the temporary file is used from
                // here on.
                image.Dispose();

                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad reads the whole file at EndInit, so the page keeps no open handle on the
                // temporary file.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = new Uri(path);
                bitmap.EndInit();

                System.Windows.Controls.Image xpsImage = new System.Windows.Controls.Image {Source = bitmap};
                // Each page takes its image's pixel width and height.
                FixedPage page = new FixedPage {Width = width, Height = height};
                page.Children.Add(xpsImage);

                PageContent pageContent = new PageContent();
                pageContent.BeginInit();
                ((System.Windows.Markup.IAddChild)pageContent).AddChild(page);
                pageContent.EndInit();
                ((System.Windows.Markup.IAddChild)fixedDoc).AddChild(pageContent);
            }
            // The pages are wrapped in a document sequence because the writer is given a
            // FixedDocumentSequence.
            System.Windows.Documents.DocumentReference docRef = new System.Windows.Documents.DocumentReference();
            docRef.BeginInit();
            docRef.SetDocument(fixedDoc);
            docRef.EndInit();
            FixedDocumentSequence fixedDocSequence = new FixedDocumentSequence();
            ((System.Windows.Markup.IAddChild) fixedDocSequence).AddChild(docRef);

            // delete the output file if it already exists
            File.Delete(dialog.FileName);
            // The writer writes the sequence into the package, and Close finishes the file on
            // disk.
            XpsDocument document = new XpsDocument(dialog.FileName, FileAccess.ReadWrite);
            XpsDocument.CreateXpsDocumentWriter(document).Write(fixedDocSequence);
            document.Close();

            // Temporary images are deleted only after the XPS file has been written.
            foreach (string tempFile in tempFiles)
                File.Delete(tempFile);
        }

        private void SaveAsPpt(Object sender, UICommandEventArgs e)
        {
            // Without a PowerPoint type nothing happens and no message is shown.
            if (Session.PowerPointType == null)
                return;

            Size newSize = new Size(900, 700);
            bool anyFailures = false;
            // Slides are rendered to fit a 900x700 box before the dialog opens.
            IList<Image> images = GetSlideImages(newSize);
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = Resources.FileFilterPowerPoint;
            dialog.DefaultExt = "ppt";

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            var outputFilename = dialog.FileName;

            // Need to use late binding to invoke PowerPoint since it might not exist as an available dll
            try
            {
                // PowerPoint is created through the type found at runtime and driven with dynamic
                // calls.
                var ppType = Session.PowerPointType;
                dynamic powerPointApplication = Activator.CreateInstance(ppType);

                int ppLayoutBlank = 12;
                // Enum values are read from the interop assembly when it has the enum type;
                // otherwise the literal defaults above are kept.
                var ppSlideLayoutType = ppType.Assembly.GetType("Microsoft.Office.Interop.PowerPoint.PpSlideLayout");
                if (ppSlideLayoutType != null)
                    ppLayoutBlank = (int)ppSlideLayoutType.GetField("ppLayoutBlank").GetRawConstantValue();

                int ppPasteBitmap = 1;
                var ppPasteDataType = ppType.Assembly.GetType("Microsoft.Office.Interop.PowerPoint.PpPasteDataType");
                if (ppPasteDataType != null)
                    ppPasteBitmap = (int)ppPasteDataType.GetField("ppPasteBitmap").GetRawConstantValue();

                int ppSaveAsDefault = 11;
                var ppSaveAsFileType = ppType.Assembly.GetType("Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType");
                if (ppSaveAsFileType != null)
                    ppSaveAsDefault = (int)ppSaveAsFileType.GetField("ppSaveAsDefault").GetRawConstantValue();

                var presentations = powerPointApplication.Presentations;
                var presentation = presentations.Add(true);
                var slides = presentation.Slides;

                int index = 1;
                // Each image goes through the clipboard: copied with copy set to true, then pasted
                // as a bitmap onto a new blank slide at the next 1-based index.
                foreach (var image in images)
                {
                    JournalClipboard.RetryClear();
                    Clipboard.SetDataObject(image, true);

                    var slideDyn = slides.Add(index, ppLayoutBlank);
                    slideDyn.Name = string.Format("Slide #{0}", index);
                    slideDyn.Shapes.PasteSpecial(ppPasteBitmap, false, "x", 0, "x", false);
                    index++;
                }
                // Clears the clipboard once more so the last slide image is not left on it.
                JournalClipboard.RetryClear();

                presentation.SaveAs(outputFilename, ppSaveAsDefault, false);
                presentation.Close();
                // PowerPoint is quit only when it has no windows open; otherwise it keeps running.
                if (powerPointApplication.Windows.Count == 0)
                    powerPointApplication.Quit();
            }
            catch
            {
                // Any exception during the export is reported with one message; files or slides
                // already made are left as they are.
                anyFailures = true;
            }

            if (anyFailures)
                UIMessageBox.Show(Resources.FailedToSavePowerPoint);
        }

        private static void SaveAsPdf(Object sender, UICommandEventArgs e)
        {
            UIMessageBox.Show("Save As 3D PDF coming soon...");
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on explicit disposal, then lets the base class
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #region Private and Internal nested classes
        /// <summary>
        /// This class ensures that the images are only generated when we need them.
        /// If we have two thumnails for the same part then we only need to generate the image once.
        /// </summary>
        private class RedlineImageHolder
        {
            /// <summary>
            /// The holder's identity for Equals; never null once constructed.
            /// </summary>
            private readonly IRedlinePart part;
            /// <summary>
            /// Cached rendering, or null when not yet rendered or invalidated by a size change.
            /// </summary>
            private Image image;
            private Size size;
            /// <summary>
            /// Renders the part's thumbnail; it ignores its argument and uses Part, and gives null
            /// while size is empty or no window shows the part.
            /// </summary>
            private readonly Converter<IRedlinePart, Image> getImage;

            public RedlineImageHolder(IRedlinePart part)
            {
                Argument.IsNotNull("part", part);
                this.part = part;
                getImage = a =>
                {
                    if (size.IsEmpty)
                        return null;

                    OblaLio.UserInterface.GraphicsWindow window = MainForm.GetFirstObjectWindow(Part);
                    if (window == null)
                        return null;
                    // Keeps scale and shows datums, and uses a transparent background only in
                    // Disco.
                    CreateThumbNailOptions options = new CreateThumbNailOptions {KeepScale = true, ShowDatums = true};
                    if (ApplicationHelper.Instance.IsDisco)
                    {
                        // this doesn't seem like a very good way to determine
                        // we're in IDisco. -- and yet it is in many places...
                        options.TransparentBack = true;
                    }
                    return window.ActiveView.CreateThumbNail(size, window.ActiveView.Projection, ref options);
                };
            }

            public Size Size
            {
                set
                {
                    // Setting the same size keeps the cached image; a new size disposes it so the
                    // next Image read renders at that size.
                    if (size == value)
                        return;
                    size = value;
                    if (image != null)
                    {
                        image.Dispose();
                        image = null;
                    }
                }
            }

            private Image DemandImage()
            {
                if (getImage != null)
                    return getImage(part);
                return null;
            }

            public Image Image
            {
                get
                {
                    // A null rendering is not cached, so every read tries again, for example until
                    // a window for the part exists.
                    if (image == null)
                        image = DemandImage();
                    return image;
                }
            }

            public IRedlinePart Part
            {
                get { return part; }
            }

            /// <summary>
            /// Overload rather than override of object.Equals, so it takes effect only where a
            /// RedlineImageHolder is passed, as UpdateThumbnails does.
            /// </summary>
            public bool Equals(RedlineImageHolder other)
            {
                if (other == null)
                    return false;
                // This widget is not that caring about having two images of the same thing.
                // What it cares about more is not having two widgets referencing the same item
                // as a different item provides a unique command name
                if (this == other)
                    return true;

                // Two holders for the same part are equal, so one part never gets two buttons.
                if (part != null && part == other.Part)
                    return true;
                
                return false;
            }
        }

#endregion
    }
}
