/*
 * Shows one shared window of rendering and process statistics for a graphics scene, laid out in a
 * PropertyGrid. ShowReport creates the form on first use and copies counters from the scene and
 * the process into the nested Report through UpdateReport. It opens the form modally only the
 * first time; while the form is open, F9 reruns the performance test and refreshes the rows.
 * Report implements ICustomTypeDescriptor, so the grid lists its ReportProperty rows, in the order
 * Initialize adds them, through ReportPropertyDescriptor, whose values come from getter and setter
 * delegates. Closing the form disposes it and clears the static instance, so the next ShowReport
 * builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using OblaLio;
using OblaLio.Properties;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
    public partial class PerformanceReport : Form
    {
        /// <summary>
        /// Scene whose counters UpdateReport reads on each refresh; OnClosed sets it to null.
        /// </summary>
        internal GraphicsScene scene;
        internal Report report;
        /// <summary>
        /// Current process, whose handle UpdateReport uses to count GDI and USER objects.
        /// </summary>
        internal Process process;
        /// <summary>
        /// Backing value for the static Busy property; only that setter changes it, and it changes
        /// the form's icon at the same time.
        /// </summary>
        bool busy;
        /// <summary>
        /// True until the form is first shown; ShowReport opens the modal dialog only while this is
        /// set, so later calls only refresh the open form.
        /// </summary>
        internal bool showDialog;

        /// <summary>
        /// The one open report, or null when there is none; IsOpen, Busy and ShowReport all go
        /// through it.
        /// </summary>
        internal static PerformanceReport instance;
        /// <summary>
        /// Icons that the Busy setter switches between.
        /// </summary>
        internal static Icon readyIcon;
        internal static Icon busyIcon;

        /// <summary>
        /// The report of the scene's rendering, shown as a grid of read-mostly rows; it is shown
        /// modal on the first ShowReport.
        /// </summary>
        internal PerformanceReport(GraphicsScene scene)
        {
            InitializeComponent();
            this.scene = scene;
            this.process = Process.GetCurrentProcess();
            this.showDialog = true;
            this.report = new Report(this);
            // The rows must be added before the grid receives the report, because GetProperties
            // caches the row list on its first call.
            this.report.Initialize(scene);
            this.propertyGrid.SelectedObject = this.report;
        }

        /// <summary>
        /// Clearing showDialog once the form is on screen keeps a repeated ShowReport from calling
        /// ShowDialog on a form that is already modal. The grid's background color is applied after
        /// base.OnShown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            Text = "Performance report";
            instance.showDialog = false;
            base.OnShown(e);
            OblaLio.ApplicationHelper.SetPropertyGridBackgroundColor(propertyGrid);
        }

        public static bool IsOpen
        {
            get { return instance != null; }
        }

        /// <summary>
        /// Setting is ignored when no report is open or the value is unchanged; otherwise the
        /// form's icon follows the new state.
        /// </summary>
        internal static bool Busy
        {
            get { return instance != null && instance.busy; }
            set
            {
                if (instance != null && instance.busy != value)
                {
                    instance.busy = value;
                    instance.Icon = value ? busyIcon : readyIcon;
                }
            }
        }

        /// <summary>
        /// Creates the form on the first call, and every call copies the given frame rate and the
        /// current counters into it. ShowDialog blocks until the form closes, so only the first
        /// call opens it; a call made while the form is already shown just refreshes it and
        /// returns.
        /// </summary>
        internal static void ShowReport(GraphicsScene scene, double fps)
        {
            if (instance == null)
            {
                instance = new PerformanceReport(scene);
            }
            instance.UpdateReport(fps);
            if (instance.showDialog)
                instance.ShowDialog(scene.Host.Control);
        }

        void CloseButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// F9 reruns the performance test with the configured run count. The async path does not
        /// refresh the grid here, while the sync path feeds its returned frame rate straight into
        /// the report. Escape closes the form, and returning true marks both keys as handled.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keys)
        {
            if (keys == Keys.F9)
            {
                if (GraphicsSceneContext.IsTestPerformanceAsync)
                    scene.TestPerformanceAsync(GraphicsSceneContext.TestPerformanceRunCount, true);
                else
                {
                    var fps = scene.TestPerformance(false, GraphicsSceneContext.TestPerformanceRunCount, false);
                    UpdateReport(fps);
                }
                return true;
            }
            if (keys == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keys);
        }

        /// <summary>
        /// Attaches the Copy context menu to the grid's inner edit box so that right-clicking a
        /// value offers Copy. The box is found by the internal type names of the PropertyGrid's
        /// child controls. The break leaves only the inner loop.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            foreach (Control control in propertyGrid.Controls)
            {
                if (control.GetType().Name == "PropertyGridView")
                {
                    foreach (object editorcontrol in control.Controls)
                    {
                        if (editorcontrol.GetType().Name == "GridViewEdit")
                        {
                            TextBox tb = editorcontrol as TextBox;
                            if (tb != null)
                            {
                                tb.ContextMenuStrip = contextMenuStrip;
                                break; // found the TextBox, no need to continue
                            }
                        }
                    }

                }
            }

            // Sizes the height to one row per property: with a 13-pixel font and 12 rows, (13 + 3)
            // * 12 + 3 = 195. The minimum and maximum sizes set in InitializeComponent still bound
            // the form.
            int cyMin = (propertyGrid.Font.Height+3) * report.properties.Count + 3;
            Size size = this.ClientSize;
            this.ClientSize = new Size(size.Width, cyMin);
        }

        /// <summary>
        /// Drops the scene and clears the static instance so that the next ShowReport constructs a
        /// new form and report.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            scene = null;
            instance.Dispose();
            instance = null;
            base.OnClosed(e);
        }

        /// <summary>
        /// Copies a snapshot of the scene, document and process counters into the report fields.
        /// The grid reads those fields only through the getters, so the final Refresh is what makes
        /// the new values visible.
        /// </summary>
        void UpdateReport(double fps)
        {
            report.fps = fps;
            var doc = scene.HostWindow.Document;
            report.documentName = DocManager.Instance.GetDocumentName(doc);
            report.documentPath = DocManager.Instance.GetDocumentPath(doc);
            report.renderedBodyCount = scene.renderedBodyCnt;
            report.renderedFacetCount = scene.renderedFacetCnt;
            report.wpfInterop = scene.wpfInterop;
            report.memSize = GetMemSize();
            report.gdiHandlesCount = UnsafeNativeMethods.GetGuiResources(process.Handle, UnsafeNativeMethods.GR_GDIOBJECTS);
            report.userHandlesCount = UnsafeNativeMethods.GetGuiResources(process.Handle, UnsafeNativeMethods.GR_USEROBJECTS);
            propertyGrid.Refresh();
        }

        /// <summary>
        /// Returns the working set in bytes, as a double for GetMemInfo. PROCESS_MEMORY_COUNTERS
        /// needs cb set to the structure's size before the call.
        /// </summary>
        double GetMemSize()
        {
            UnsafeNativeMethods.PROCESS_MEMORY_COUNTERS memCounters = new UnsafeNativeMethods.PROCESS_MEMORY_COUNTERS();
            memCounters.cb = (uint)Marshal.SizeOf(memCounters);
            UnsafeNativeMethods.GetProcessMemoryInfo(Process.GetCurrentProcess().Handle, out memCounters, (uint)Marshal.SizeOf(memCounters));
            return memCounters.WorkingSetSize.ToUInt64();
        }

        /// <summary>
        /// Puts the selected row on the clipboard as its label and value, for example "Frames per
        /// second: 59.94".
        /// </summary>
        void CopyStripMenuItem_Click(object sender, EventArgs e)
        {
            GridItem item = propertyGrid.SelectedGridItem;
            System.Windows.Forms.Clipboard.SetText(string.Format("{0}: {1}", item.Label, item.Value));
        }

        /// <summary>
        /// Disposes designer-created components, such as the context menu, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.ContextMenuStrip = this.contextMenuStrip;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid.Size = new System.Drawing.Size(284, 211);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.ViewBorderColor = System.Drawing.SystemColors.InactiveBorder;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip.Size = new System.Drawing.Size(145, 26);
            // 
            // copyStripMenuItem
            // 
            this.copyStripMenuItem.Image = global::OblaLio.Properties.Resources.copy;
            this.copyStripMenuItem.Name = "copyStripMenuItem";
            this.copyStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.copyStripMenuItem.Text = "Copy";
            this.copyStripMenuItem.Click += new System.EventHandler(this.CopyStripMenuItem_Click);
            // 
            // PerformanceReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 211);
            this.Controls.Add(this.propertyGrid);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "PerformanceReport";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public partial class Report : ICustomTypeDescriptor
        {
            internal PerformanceReport parent;
            /// <summary>
            /// Rows in display order. GetProperties turns them into descriptors only once, so every
            /// Add must happen before the grid first asks for properties.
            /// </summary>
            internal List<ReportProperty> properties = new List<ReportProperty>();

            /// <summary>
            /// Snapshot fields written by UpdateReport and Initialize and formatted by the getters
            /// below.
            /// </summary>
            internal double fps;
            internal bool wpfInterop;
            RefreshPriority refreshPriority;
            internal string documentName;
            internal string documentPath;
            internal int renderedBodyCount;
            internal int renderedFacetCount;
            internal double memSize;
            internal uint gdiHandlesCount;
            internal uint userHandlesCount;
            /// <summary>
            /// Invariant number format with a space as the group separator, built in Initialize for
            /// the count rows.
            /// </summary>
            internal NumberFormatInfo format;

            /// <summary>
            /// The values mirror the device renderer numbers, so GetRenderer and SetRenderer can
            /// cast between the two enums. The grid offers these names as the Renderer row's
            /// choices.
            /// </summary>
            internal enum RendererProxy
            {
                Disabled = 1,
                Direct3D11 = 3,
                WARP = 4,
                OpenGL = 5,
            }

            internal Report(PerformanceReport parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// Two decimals in the current culture, so 59.9412 gives "59.94". Zero, which
            /// SetRenderer stores, gives an empty cell instead of a stale rate.
            /// </summary>
            internal object GetFps()
            {
                return fps != 0 ? fps.ToString("F2") : string.Empty;
            }

            internal string os;
            /// <summary>
            /// Built once and cached; a remote session gets a suffix that tells RemoteFX apart from
            /// a plain remote session.
            /// </summary>
            internal object GetOs()
            {
                if (this.os == null)
                {
                    os = GraphicsSceneContext.GetOsVersionDetails();

                    if (GraphicsSceneContext.isRemote)
                        os += GraphicsSceneContext.isRemoteFX ? " (remoteFX)" : " (remote)";

                }
                return os;
            }

            internal object GetModeler()
            {
                return Modeler.DefaultModeler.Type.ToString();
            }

            /// <summary>
            /// The device's renderer, as the grid's RendererProxy of the same number.
            /// </summary>
            internal object GetRenderer()
            {
                return (RendererProxy)(int)DxWrapper.Gx.Device.Renderer;
            }

            /// <summary>
            /// Zeroes the frame rate first, so the grid shows an empty rate until a new test runs
            /// on the changed device.
            /// </summary>
            internal void SetRenderer(object renderer)
            {
                fps = 0;
                GraphicsSceneContext.ChangeDevice((Renderer)renderer);
            }

            internal object GetGpu()
            {
                return DxWrapper.Gx.Device.DeviceInfo.Description;
            }

            /// <summary>
            /// Maps the setting 1 to 3 onto Low, Medium and High; any other value, including 0,
            /// shows as Off.
            /// </summary>
            internal object GetAntialiasing()
            {
                switch (OblaLio.UserSettings.Default.AntiAliasing)
                {
                    case 1: return "Low";
                    case 2: return "Medium";
                    case 3: return "High";
                    default: return "Off";
                }
            }

            /// <summary>
            /// Reports Mixed when tessellation quality is not uniform; otherwise it reports the
            /// single quality value.
            /// </summary>
            internal object GetQuality()
            {
                if (!GraphicsSceneContext.OneTessellationQuality)
                    return "Mixed";

                return GraphicsSceneContext.TessellationQuality;
            }

            /// <summary>
            /// Unit names, indexed by power of 1024.
            /// </summary>
            internal static string[] memSuffix = new string[] { "bytes", "KB", "MB", "GB", "TB" };
            /// <summary>
            /// Picks the unit from the base-1024 logarithm. For 150,000,000 bytes the log is about
            /// 2.70, so i = 2, the value divided by 2^20 is about 143.05, and the result is "143.05
            /// MB". Zero skips the scaling and prints "0.00 bytes".
            /// </summary>
            internal object GetMemInfo()
            {
                double value = memSize;
                string suffix = memSuffix[0];
                if (value > 0)
                {
                    int i = (int)Math.Log(value, 1024.0);
                    value /= 1L << (i * 10);
                    suffix = memSuffix[i];
                }
                return string.Format("{0:F2} {1}", value, suffix);
            }

            internal object GetDesignName()
            {
                return documentName;
            }

            /// <summary>
            /// Groups digits with the space separator, so 1234567 gives "1 234 567". With the "#,#"
            /// pattern, a count of zero gives an empty string.
            /// </summary>
            internal object GetBodyCount()
            {
                return renderedBodyCount.ToString("#,#", format);
            }

            internal object GetTriangleCount()
            {
                return renderedFacetCount.ToString("#,#", format);
            }

            internal object GetUserHandlesCount()
            {
                return userHandlesCount;
            }

            internal object GetGdiHandlesCount()
            {
                return gdiHandlesCount;
            }

            internal object GetAsync()
            {
                return GraphicsSceneContext.IsTestPerformanceAsync;
            }

            /// <summary>
            /// Any value that is not a bool turns async testing off.
            /// </summary>
            internal void SetAsync(object value)
            {
                if (value is bool)
                {
                    bool b = (bool)value;
                    GraphicsSceneContext.IsTestPerformanceAsync = b;
                }
                else
                    GraphicsSceneContext.IsTestPerformanceAsync = false;
            }

            internal object GetRunCount()
            {
                return GraphicsSceneContext.TestPerformanceRunCount;
            }

            /// <summary>
            /// The Run row is typed string, so the grid passes text. Empty, unparsable, or
            /// out-of-range input (outside 1 to 1000) falls back to 1; for example, "5000" stores
            /// 1.
            /// </summary>
            internal void SetRunCount(object value)
            {
                string s = value as string;
                int i;
                if (string.IsNullOrEmpty(s) || !int.TryParse(s, out i) ||
                    i < 1 || i > 1000)
                    GraphicsSceneContext.TestPerformanceRunCount = 1;	// default
                else
                    GraphicsSceneContext.TestPerformanceRunCount = i;
            }

            internal object GetTimePeriod()
            {
                return GraphicsSceneContext.TimePeriod;
            }

            internal void SetTimePeriod(object value)
            {
                string s = value as string;
                uint i;
                if (string.IsNullOrEmpty(s) || !uint.TryParse(s, out i) || 
                    i < 1 || i > 20)
                    GraphicsSceneContext.SetTimePeriod(0);
                else
                    GraphicsSceneContext.SetTimePeriod(i);
            }

            object GetRefreshPriority()
            {
                return refreshPriority;
            }

            void SetRefreshPriority(object value)
            {
                refreshPriority = (RefreshPriority)value;
                parent.scene.wpfImage.RefreshPriority = refreshPriority;
            }

            /// <summary>
            /// Builds the rows in display order, which the grid keeps because sorting is off. Every
            /// row is read-only except Async, Run, and Renderer when wpfInterop is false. Renderer
            /// is left out when IsDisco is set, so there are 12 or 11 rows, and OnLoad uses that
            /// count for the height.
            /// </summary>
            internal void Initialize(GraphicsScene scene)
            {
                wpfInterop = scene.wpfInterop;
                format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                format.NumberGroupSeparator = " ";

                Add(new ReportProperty("Frames per second", "", GetFps, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("System", "", GetOs, null, null, false, typeof(string), null, true));
                if (!ApplicationHelper.Instance.IsDisco)
                    Add(new ReportProperty("Renderer", "", GetRenderer, SetRenderer, null, false, typeof(RendererProxy), null, wpfInterop));
                Add(new ReportProperty("Adapter", "", GetGpu, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("Antialiasing", "", GetAntialiasing, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("Tessellation Quality", "", GetQuality, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("Design", "", GetDesignName, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("Bodies rendered", "", GetBodyCount, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("Triangles rendered", "", GetTriangleCount, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("Memory usage", "", GetMemInfo, null, null, false, typeof(string), null, true));
                Add(new ReportProperty("Async", "", GetAsync, SetAsync, null, false, typeof(bool), null, false));
                Add(new ReportProperty("Run", "", GetRunCount, SetRunCount, null, false, typeof(string), null, false));
            }

            /// <summary>
            /// The descriptor members other than GetProperties(attributes) and GetPropertyOwner
            /// fall back to the default reflection-based descriptions, with this custom descriptor
            /// bypassed.
            /// </summary>
            public string GetClassName()
            {
                return TypeDescriptor.GetClassName(this, true);

            }

            public string GetComponentName()
            {
                return TypeDescriptor.GetComponentName(this, true);
            }

            public TypeConverter GetConverter()
            {
                return TypeDescriptor.GetConverter(this, true);
            }

            public AttributeCollection GetAttributes()
            {
                return TypeDescriptor.GetAttributes(this, true);
            }

            public EventDescriptor GetDefaultEvent()
            {
                return TypeDescriptor.GetDefaultEvent(this, true);
            }

            public PropertyDescriptor GetDefaultProperty()
            {
                return TypeDescriptor.GetDefaultProperty(this, true);
            }

            public object GetEditor(Type editorBaseType)
            {
                return TypeDescriptor.GetEditor(this, editorBaseType, true);
            }

            public EventDescriptorCollection GetEvents()
            {
                return TypeDescriptor.GetEvents(this, true);
            }

            public EventDescriptorCollection GetEvents(System.Attribute[] attributes)
            {
                return TypeDescriptor.GetEvents(this, attributes, true);
            }

            /// <summary>
            /// Descriptors read and write through delegates already bound to this report, so the
            /// report itself owns every property.
            /// </summary>
            public object GetPropertyOwner(PropertyDescriptor descriptor)
            {
                return this;
            }

            internal PropertyDescriptor[] propertyDescriptors;
            public PropertyDescriptorCollection GetProperties()
            {
                return TypeDescriptor.GetProperties(this, true);
            }

            /// <summary>
            /// Builds the descriptors once and reuses them, keeping the attributes from the first
            /// call; later Add calls or different attribute filters do not change the cached set.
            /// </summary>
            public PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
            {
                if (propertyDescriptors == null)
                {
                    propertyDescriptors = new PropertyDescriptor[properties.Count];

                    int i = 0;
                    foreach (var prop in properties)
                    {
                        propertyDescriptors[i++] = new ReportPropertyDescriptor(prop, attributes);
                    }
                }
                return new PropertyDescriptorCollection(propertyDescriptors);
            }

            public void Add(ReportProperty property)
            {
                properties.Add(property);
            }

            /// <summary>
            /// Adapts a ReportProperty to the grid: name, type, read-only state and value all come
            /// from it. The component argument is ignored because each row's delegates are already
            /// bound to the report.
            /// </summary>
            public class ReportPropertyDescriptor : PropertyDescriptor
            {
                private ReportProperty property;
                public ReportPropertyDescriptor(ReportProperty property, System.Attribute[] attributes)
                    : base(property.Name, attributes)
                {
                    this.property = property;
                }

                public override Type ComponentType
                {
                    get { return null; }
                }

                /// <summary>
                /// Rows cannot be reset, and ResetValue below does nothing.
                /// </summary>
                public override bool CanResetValue(object component)
                {
                    return false;
                }

                public override string Category
                {
                    get
                    {
                        return string.Empty;
                    }
                }

                public override string DisplayName
                {
                    get
                    {
                        return property.Name;
                    }
                }

                public override bool IsReadOnly
                {
                    get
                    {
                        return property.ReadOnly;
                    }
                }

                public override Object GetValue(Object component)
                {
                    return property.Object;
                }

                public override string Description
                {
                    get { return property.Description; }
                }

                /// <summary>
                /// Every row built in Initialize passes false with no delegate, so no value is
                /// marked for serialization.
                /// </summary>
                public override bool ShouldSerializeValue(object component)
                {
                    return property.ShouldSerialize;
                }

                public override void SetValue(Object component, Object value)
                {
                    property.Object = value;
                }

                public override Type PropertyType
                {
                    get { return property.Type; }
                }

                public override void ResetValue(object component)
                {

                }
            }
            /// <summary>
            /// Delegate shapes that ReportProperty uses to get and set values and to decide
            /// serialization and read-only state when queried.
            /// </summary>
            public delegate void SetObject(object value);
            public delegate object GetObject();
            public delegate bool ShouldSerialize();
            public delegate bool GetIsReadOnly();

            public partial class ReportProperty
            {
                private string name;
                private string description;
                private Type type;
                private bool readOnly;
                private bool serialize;

                public GetObject getObject;
                public SetObject setObject;
                public ShouldSerialize shouldSerialize;
                public GetIsReadOnly getIsReadOnly;

                /// <summary>
                /// A report row: name and description, the value's getter and setter, serializing
                /// as a delegate or a flag, the value's type, and read-only as a delegate or a flag.
                /// </summary>
                public ReportProperty(string name, string description, GetObject getObject, SetObject setObject, ShouldSerialize shouldSerialize, bool serialize, Type type, GetIsReadOnly getIsReadOnly, bool readOnly)
                {
                    this.name = name;
                    this.description = description;
                    this.getObject = getObject;
                    this.setObject = setObject;
                    this.shouldSerialize = shouldSerialize;
                    this.serialize = serialize;
                    this.type = type;
                    this.getIsReadOnly = getIsReadOnly;
                    this.readOnly = readOnly;
                }

                public Type Type
                {
                    get { return type; }
                }

                /// <summary>
                /// A delegate, when one is given, overrides the fixed flag. Every row in Initialize
                /// passes null, so the flag decides.
                /// </summary>
                public bool ReadOnly
                {
                    get
                    {
                        if (getIsReadOnly != null) return getIsReadOnly();
                        return readOnly;
                    }
                }

                /// <summary>
                /// Same precedence as ReadOnly: the delegate when present, otherwise the stored
                /// flag.
                /// </summary>
                public bool ShouldSerialize
                {
                    get
                    {
                        if (shouldSerialize != null) return shouldSerialize();
                        return serialize;
                    }
                }

                public string Name
                {
                    get
                    {
                        return name;
                    }
                }

                public string Description
                {
                    get
                    {
                        return description;
                    }
                }

                /// <summary>
                /// Reading without a getter yields null, and writing without a setter is silently
                /// dropped, which is how rows without setters ignore edits.
                /// </summary>
                public object Object
                {
                    get
                    {
                        if (getObject != null) return getObject();
                        return null;
                    }
                    set
                    {
                        if (setObject != null) setObject(value);
                    }
                }
            }
        }

        /// <summary>
        /// Designer-created controls, built in InitializeComponent.
        /// </summary>
        IContainer components;
        PropertyGrid propertyGrid;
        ContextMenuStrip contextMenuStrip;
        ToolStripMenuItem copyStripMenuItem;
    }
}
