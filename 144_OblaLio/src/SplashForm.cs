/*
 * Shows a borderless, per-pixel-alpha splash screen on its own background thread while the
 * application starts, and advances a progress bar each time an assembly loads into the current
 * AppDomain. Start subscribes to AssemblyLoad and launches a thread that runs a message loop on a
 * new SplashForm. Each load event is marshalled onto that thread with Invoke, bumps the shared
 * static count and calls SetBitmap. SetBitmap composes the background image, label texts and bar
 * into a fresh bitmap and pushes it to the layered window with UpdateLayeredWindow. End waits for
 * the form's handle, unsubscribes, closes the form asynchronously and stores the final count in
 * user settings.
 */
namespace OblaLio
{
    public class SplashForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// When true, Start puts the splash thread in the multithreaded apartment; while it is
        /// false, the apartment is not set here.
        /// </summary>
        private static bool testBackgroundProgress = false;
        /// <summary>
        /// Shared by the starting thread, the splash thread and any thread that loads assemblies;
        /// it is set in ThreadStart and cleared by the close delegate on the splash thread.
        /// </summary>
        private static SplashForm splashInstance;
        private static System.Threading.Thread splashThread;
        private System.Drawing.Bitmap splashBitmap;
        private int anticipatedAssemblyCount;
        /// <summary>
        /// Accumulated width in pixels of the red bar drawn by SetBitmap; it grows by increment on
        /// each redraw and is clamped to the progress bar width.
        /// </summary>
        private int currentWidth;
        private int increment;
        /// <summary>
        /// Static so the count carries across handler calls; it is only incremented inside the
        /// Invoke delegate, so every increment runs on the splash thread.
        /// </summary>
        private static int assemblyCount;
        private bool showCopyRightLabel = true;
        private bool showConfidentialLabel = true;
        private bool usingMelmedexSplash = false;
        private System.Drawing.Size defaultProgressBarSize;

        /// <summary>
        /// Uses the splash image from the install directory when that file exists and otherwise
        /// falls back to the embedded resource; the loop body runs once, and break serves as an
        /// early exit once the file image is set up.
        /// </summary>
        private void IntializeMelmedexSplash()
        {
            while (true)
            {
                string installRootDir = FileHelper.MelmedexInstallDir;

                // Try to use Melmedex' image.
                if (!string.IsNullOrEmpty(installRootDir))
                {
                    string splashImagePath;

                    // Apollo-specific image.
                    if (CommandLine.Instance.RunApollo)
                        splashImagePath = System.IO.Path.Combine(installRootDir, @"commonfiles\images\DiscoveryLive_splash.png");
                    else
                        splashImagePath = System.IO.Path.Combine(installRootDir, @"commonfiles\images\splash.png");

                    System.Diagnostics.Trace.WriteLine("Splash is " + splashImagePath);

                    if (System.IO.File.Exists(splashImagePath))
                    {
                        // Image.FromFile keeps the file open until the bitmap is disposed, which
                        // happens in OnClosed or Dispose. The bar placement below follows the
                        // image height: for a 400-pixel-high image, the command-line branch puts
                        // the bar at y 355 (400 - 45), and the other branch puts it at y 389, so
                        // an 11-pixel bar ends flush with the bottom edge.
                        splashBitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(splashImagePath);

                        // Hide confidential label
                        this.confidentialLabel.Visible = false;

                        // Hide copyright label
                        this.showCopyRightLabel = false;

                        // Update progress bar location.
                        if (CommandLine.Instance.RunApollo)
                            this.progressBar.Location = new System.Drawing.Point(68, splashBitmap.Height - 34 - 11);
                        else
                            this.progressBar.Location = new System.Drawing.Point(0, splashBitmap.Height - 11);

                        // This flag makes OnLoad center the form on the primary screen.
                        this.usingMelmedexSplash = true;

                        break;
                    }
                }

                // Embedded splash.         
                splashBitmap = Properties.ImageResources.Splash_MELMEDEX;
                // This path keeps the confidential label visible and only moves it, so SetBitmap
                // still draws it with its shadow.
                this.confidentialLabel.Location = new System.Drawing.Point(618, 247);

                // Hide the copy right label.
                this.showCopyRightLabel = false;

                break;
            }
        }

        /// <summary>
        /// Fits the bar to the given bitmap as a 4-pixel strip starting 6 pixels above the bottom
        /// and 100 pixels narrower than the image, for example 700 wide at y 394 for an 800x400
        /// image. It sets the centering flag but does not assign splashBitmap.
        /// </summary>
        private void IntializeEngineerSplash(System.Drawing.Bitmap bmp)
        {
            while (true)
            {

                this.progressBar.Location = new System.Drawing.Point(0, bmp.Height - 6);
                this.progressBar.Size = new System.Drawing.Size(bmp.Width - 100, 4);

                this.usingMelmedexSplash = true;
                this.confidentialLabel.Location = new System.Drawing.Point(470, 346);

                break;
            }
        }

        /// <summary>
        /// WS_EX_LAYERED lets SetBitmap's UpdateLayeredWindow call supply the whole window image
        /// with per-pixel alpha, and WS_EX_TOOLWINDOW keeps the window out of the taskbar and
        /// Alt+Tab. In design mode the styles are left off, so the designer can render the form
        /// normally.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;

                if (!DesignMode)
                {
                    // WS_EX_LAYERED | WS_EX_TOOLWINDOW
                    cp.ExStyle |= 0x00080000 | 0x00000080;
                }

                return cp;
            }
        }

        /// <summary>
        /// The backing field is reassigned on every read, so OnLoad must read this property before
        /// it divides by anticipatedAssemblyCount; reading the field first would divide by zero.
        /// </summary>
        private int AnticipatedAssemblyCount
        {
            get
            {
                // Anticipated assemblies to load after Engineer splash.
                anticipatedAssemblyCount = 55;
                return anticipatedAssemblyCount;
            }
        }

        // implement truecolor transparency
        // http://www.codeproject.com/aspnet/TransparentFormsinCSharp2.asp

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
            {
                return;
            }

            // splashBitmap must already be assigned when the form loads, because its Size is read
            // on the next line.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Set the initial form size to the size of the splash bitmap.
            this.Size = this.splashBitmap.Size;

            if (!string.IsNullOrEmpty(OEMConfig.Instance.OEMSplashImage) || usingMelmedexSplash == true)
            {
                System.Drawing.Rectangle screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                // Centers using integer halves: an 800x400 image on a 1920x1080 screen lands at
                // (560, 340). Otherwise the form keeps the position set by its start position.
                this.Location = new System.Drawing.Point(screen.Width / 2 - this.Size.Width / 2, screen.Height / 2 - this.Size.Height / 2);
            }

            // Copyright
            this.copyrightLabel.Text = Properties.Resources.Copyright;

            // progress bar
            this.progressBar.Maximum = this.AnticipatedAssemblyCount;
            this.progressBar.Minimum = 0;
            // This is integer division: 516 / 55 gives 9 pixels per red-bar step and drops the
            // remainder, so 55 steps reach 495 pixels before the width clamp in SetBitmap.
            this.increment = 516 / this.anticipatedAssemblyCount;

            // The first render happens here, before any assembly event, so the red bar already
            // starts one increment wide.
            SetBitmap();
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Reapplied on every move so the wait cursor stays while the pointer is over the
            // splash.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }

        protected override void OnClosed(System.EventArgs e)
        {
            // Disposing here releases the image, and its file if it was loaded from disk, as soon
            // as the form closes.
            base.OnClosed(e);

            // release the bitmap resources used by the splash form.
            this.splashBitmap.Dispose();
        }

        public static void Start()
        {
            while (true)
            {
                // Subscription is skipped when NO_ASSEMBLY_LOAD2 is set; End checks the same
                // variable, so the unsubscribe matches.
                if (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("NO_ASSEMBLY_LOAD2")))
                    System.AppDomain.CurrentDomain.AssemblyLoad += new System.AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);

                splashThread = new System.Threading.Thread(ThreadStart);
                splashThread.Name = "SplashForm Thread";
                // A background thread does not keep the process alive if the main thread exits
                // without calling End.
                splashThread.IsBackground = true;

                if (testBackgroundProgress)
                {
                    // set the thread to ApartmentState.MTA to enable progress indication support during loading.
                    splashThread.SetApartmentState(System.Threading.ApartmentState.MTA);
                }

                // Start returns immediately, and the form and its handle appear later on the
                // splash thread; End and the load handler both allow for that delay.
                splashThread.Start();

                break;
            }
        }

        public static void End()
        {
            while (true)
            {
                // Wait until the splash thread has created the form and its handle.
                while (splashThread != null && splashThread.IsAlive && (splashInstance == null || !splashInstance.IsHandleCreated))
                    System.Threading.Thread.Sleep(10);

                // The instance can be null here only if the thread never started, or ended, before
                // creating the form.
                if (splashInstance == null)
                    return;

                if (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("NO_ASSEMBLY_LOAD2")))
                    System.AppDomain.CurrentDomain.AssemblyLoad -= new System.AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);


                // BeginInvoke queues the close on the splash thread and returns at once, so End
                // does not wait for the form to disappear; closing the form ends its
                // Application.Run loop and lets the thread finish.
                splashInstance.BeginInvoke(new System.Windows.Forms.MethodInvoker(
                    delegate
                    {
                        splashInstance.Close();
                        splashInstance = null;
                    }
                    ));

                // The thread reference is dropped right away, and the count saved next is whatever
                // the handler had reached by this point.
                splashThread = null;

                // Save the assembly count so we can use it for the next startup
                UserSettings.Default.SplashAssemblyCount = assemblyCount;

                break;
            }
        }

        /// <summary>
        /// Runs on the splash thread, so the form is created here and bound to this thread; this is
        /// why other threads reach it only through Invoke or BeginInvoke.
        /// </summary>
        public static void ThreadStart()
        {
            splashInstance = new SplashForm();
            System.Windows.Forms.Application.Run(splashInstance);
        }

        private static void CurrentDomain_AssemblyLoad(object sender, System.AssemblyLoadEventArgs args)
        {
            while (true)
            {
                // Loads that happen before the handle exists are ignored and not counted, because
                // Invoke needs a created handle.
                if (splashInstance == null || !splashInstance.IsHandleCreated)
                    return;

                // NO_ASSEMBLY_LOAD suppresses updates even while the handler is subscribed.
                if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("NO_ASSEMBLY_LOAD")))
                    return;

                // Invoke is synchronous, so the thread loading the assembly waits until the bar
                // and window image have been redrawn, which keeps the splash in step with loading.
                splashInstance.Invoke(new System.Windows.Forms.MethodInvoker(
                    delegate
                    {
                        assemblyCount++;
                        splashInstance.progressBar.Value = assemblyCount;

                        // make sure the progress bar is painted before we redraw the bitmap.
                        splashInstance.progressBar.Refresh();

                        // redraw the bitmap.
                        splashInstance.SetBitmap();
                    }
                ));

                break;
            }
        }


        /// <summary>
        /// Rebuilds the window image from scratch on each call: it copies splashBitmap, draws the
        /// label texts at the label controls' bounds, draws the bar, then hands the result to
        /// UpdateLayeredWindow at the form's current Left and Top. Working on a copy leaves
        /// splashBitmap untouched for the next redraw.
        /// </summary>
        private void SetBitmap()
        {
            while (true)
            {
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(this.splashBitmap))
                {
                    using (System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bmp))
                    {
                        System.Drawing.StringFormat stringFormat = System.Drawing.StringFormat.GenericDefault;

                        // copyright
                        if (this.showCopyRightLabel)
                        {
                            using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(this.copyrightLabel.ForeColor))
                            {
                                System.Drawing.RectangleF drawingRect = new System.Drawing.RectangleF(this.copyrightLabel.Location.X, this.copyrightLabel.Location.Y, this.copyrightLabel.Width, this.copyrightLabel.Height);
                                gfx.DrawString(this.copyrightLabel.Text, this.copyrightLabel.Font, b, drawingRect, stringFormat);
                            }
                        }

                        // A translucent black copy offset by one pixel right and down is drawn
                        // first, and the real text goes on top of it.
                        if (this.confidentialLabel.Visible)
                        {
                            // shadow (trick to enhance text visibility)
                            System.Drawing.RectangleF secondDrawingRect = new System.Drawing.RectangleF(this.confidentialLabel.Location.X + 1, this.confidentialLabel.Location.Y + 1, this.confidentialLabel.Width, this.confidentialLabel.Height);
                            using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black)))
                            {
                                gfx.DrawString(this.confidentialLabel.Text, this.confidentialLabel.Font, b, secondDrawingRect, stringFormat);
                            }

                            // confidential label
                            secondDrawingRect = new System.Drawing.RectangleF(this.confidentialLabel.Location.X, this.confidentialLabel.Location.Y, this.confidentialLabel.Width, this.confidentialLabel.Height);
                            using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(this.confidentialLabel.ForeColor))
                            {
                                gfx.DrawString(this.confidentialLabel.Text, this.confidentialLabel.Font, b, secondDrawingRect, stringFormat);
                            }
                        }
                    }

                    // In this branch the width grows with each call rather than following
                    // progressBar.Value; with the designer width of 263, the 30th call reaches 270
                    // and is clamped to 263.
                    if (License.Instance.IsSyreVex)
                    {
                        this.currentWidth += this.increment;
                        this.currentWidth = System.Math.Min(this.currentWidth, this.progressBar.Width);

                        // make the bar red and animate the bar (really a rectangle) during loading.
                        using (System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bmp))
                        {
                            using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(249, 0, 0)))
                            {
                                gfx.FillRectangle(b, this.progressBar.Location.X, this.progressBar.Location.Y, this.currentWidth, this.progressBar.Height);
                            }
                        }
                    }
                    else
                    {
                        System.Drawing.Rectangle bar = new System.Drawing.Rectangle(this.progressBar.Location.X, this.progressBar.Location.Y, this.progressBar.Width, this.progressBar.Height);
                        // Otherwise the bar control renders itself into the bitmap at its own
                        // bounds, showing its current Value.
                        this.progressBar.DrawToBitmap(bmp, bar);
                    }

                    // set the bitmap
                    Win32.UnsafeNativeMethods.Point ptSource = new Win32.UnsafeNativeMethods.Point(0, 0);
                    Win32.UnsafeNativeMethods.Point ptDest = new Win32.UnsafeNativeMethods.Point(this.Left, this.Top);
                    Win32.UnsafeNativeMethods.Size size = new Win32.UnsafeNativeMethods.Size(bmp.Width, bmp.Height);
                    System.IntPtr hdcScreen = Win32.UnsafeNativeMethods.GetDC(System.IntPtr.Zero);
                    System.IntPtr hdcMem = Win32.UnsafeNativeMethods.CreateCompatibleDC(hdcScreen);

                    // The fully transparent background color is passed so transparent pixels are
                    // not filled with an opaque color before UpdateLayeredWindow reads the alpha
                    // channel.
                    System.IntPtr ptrBitmap = bmp.GetHbitmap(System.Drawing.Color.FromArgb(0));
                    System.IntPtr ptrPrev = Win32.UnsafeNativeMethods.SelectObject(hdcMem, ptrBitmap);

                    // SourceConstantAlpha 255 applies each pixel's own alpha without further
                    // scaling.
                    Win32.UnsafeNativeMethods.BLENDFUNCTION blend = new Win32.UnsafeNativeMethods.BLENDFUNCTION
                    {
                        BlendOp = 0, // AC_SRC_OVER
                        BlendFlags = 0,
                        SourceConstantAlpha = 255,
                        AlphaFormat = 1, // AC_SRC_ALPHA
                    };

                    // ULW_ALPHA
                    Win32.UnsafeNativeMethods.UpdateLayeredWindow(this.Handle, hdcScreen, ref ptDest, ref size, hdcMem, ref ptSource, 0, ref blend, 2);

                    // The previous object is selected back before the bitmap is deleted, since GDI
                    // cannot delete a bitmap while it is selected into a DC; then the memory DC
                    // and the screen DC are released in reverse order of acquisition.
                    Win32.UnsafeNativeMethods.SelectObject(hdcMem, ptrPrev);
                    Win32.UnsafeNativeMethods.DeleteObject(ptrBitmap);
                    Win32.UnsafeNativeMethods.DeleteDC(hdcMem);
                    Win32.UnsafeNativeMethods.ReleaseDC(System.IntPtr.Zero, hdcScreen);
                }

                break;
            }
        }

        private void confidentialLabel_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // splashBitmap is nulled after disposal, so a repeated Dispose call skips it.
            if (disposing && splashBitmap != null)
            {
                this.splashBitmap.Dispose();
                this.splashBitmap = null;
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            while (true)
            {
                this.confidentialLabel = new OblaLio.AntiAliasLabel();
                this.copyrightLabel = new OblaLio.AntiAliasLabel();
                this.progressBar = new OblaLio.SplashProgressBar();
                this.SuspendLayout();

                //
                // confidentialLabel
                //
                this.confidentialLabel.BackColor = System.Drawing.Color.Transparent;
                this.confidentialLabel.Font = new System.Drawing.Font("Segoe UI", 18, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.confidentialLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.confidentialLabel.Location = new System.Drawing.Point(608, 249);
                this.confidentialLabel.Name = "confidentialLabel";
                this.confidentialLabel.Size = new System.Drawing.Size(140, 32);
                this.confidentialLabel.TabIndex = 5;
                this.confidentialLabel.Text = "Confidential";
                this.confidentialLabel.Click += new System.EventHandler(this.confidentialLabel_Click);

                //
                // copyrightLabel
                //
                this.copyrightLabel.BackColor = System.Drawing.Color.Transparent;
                this.copyrightLabel.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.copyrightLabel.ForeColor = System.Drawing.Color.LightGray;
                this.copyrightLabel.Location = new System.Drawing.Point(281, 426);
                this.copyrightLabel.Name = "copyrightLabel";
                this.copyrightLabel.Size = new System.Drawing.Size(180, 57);
                this.copyrightLabel.TabIndex = 4;
                this.copyrightLabel.Text = "© Copyright 2007 Contoso Software Ltd.  All rights reserved. Please see the abou" +
                    "t box for additional copyright information.";

                //
                // progressBar
                //
                this.progressBar.AntiAlias = false;
                this.progressBar.BackColor = System.Drawing.Color.Transparent;
                this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.progressBar.ChunkColor = System.Drawing.Color.FromArgb(38, 8, 89);
                this.progressBar.ChunkColor2 = System.Drawing.Color.White;
                this.progressBar.FocusCuesEnabled = false;
                this.progressBar.Location = new System.Drawing.Point(261, 496);
                this.progressBar.Margin = new System.Windows.Forms.Padding(4);
                this.progressBar.Name = "progressBar";
                this.progressBar.Size = new System.Drawing.Size(263, 11);
                this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
                this.progressBar.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(38, 8, 89);
                this.progressBar.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;
                this.progressBar.TabIndex = 2;
                this.progressBar.Text = "progressBar";

                //
                // SplashForm
                //
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                this.ClientSize = new System.Drawing.Size(1108, 586);
                this.Controls.Add(this.confidentialLabel);
                this.Controls.Add(this.copyrightLabel);
                this.Controls.Add(this.progressBar);
                this.DoubleBuffered = true;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Margin = new System.Windows.Forms.Padding(4);
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "SplashForm";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "OblaLio";
                this.ResumeLayout(false);

                break;
            }
        }

        #endregion

        #region Member fields
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Its pixels reach the screen only through SetBitmap, either via DrawToBitmap or, in the
        /// red-bar branch, by its location and height; the load handler sets its Value.
        /// </summary>
        private SplashProgressBar progressBar;

        private AntiAliasLabel copyrightLabel;

        private AntiAliasLabel confidentialLabel;
        #endregion
    }
}
