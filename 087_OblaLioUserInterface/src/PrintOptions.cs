/*
 * Holds the working values of a print dialog and presents them to a property grid through
 * ICustomTypeDescriptor as a list of OptionProperty rows, each bound to get, set and
 * should-serialize delegates. Initialize first calls UpdateSettings, which copies paper size,
 * copies, print-to-file and orientation from the printer settings and GraphicsSceneContext and
 * keeps initial copies of several of them, then registers the rows. GetProperties wraps the rows
 * in PrintPropertyDescriptor objects once and caches them. The orientation and paper size setters
 * also write to GraphicsSceneContext and keep the margins at or above its current default
 * minimums, and several edits ask the control to invalidate its grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using Attribute = System.Attribute;

namespace OblaLio.UserInterface
{
    public partial class PrintOptions : IDisposable, ICustomTypeDescriptor
    {
        /// <summary>
        /// Used here only to invalidate the grid after edits.
        /// </summary>
        internal PrintControl control;

        /// <summary>
        /// Must be set before Initialize, because UpdateSettings reads PrintToFile and Copies from
        /// it.
        /// </summary>
        internal PrinterSettings printerSettings;

        internal PaperSizeProxy paperSizeProxy;
        /// <summary>
        /// The initial fields keep the values read in UpdateSettings, so the ShouldSerialize
        /// methods can tell whether the user changed them.
        /// </summary>
        internal PaperSizeProxy initialPaperSizeProxy;
        internal PrintScale printScale;
        /// <summary>
        /// Starts at zero on every side, so the first UpdateSettings raises each side to the
        /// current default minimum.
        /// </summary>
        internal PrintMargins printMargins = new PrintMargins(0, 0, 0, 0);
        internal ShadedQuality shadedQuality;
        internal bool overlayEdges;
        internal bool printToFile;
        internal bool initialPrintToFile;
        internal short copies;
        internal short initialCopies;
        internal PrintOrientation printOrientation;
        internal PrintOrientation initialPrintOrientation;
        internal PrintContent content;

        MarginsProxy marginsProxy;
        PrintScaleProxy scaleProxy;
        ShadedQualityProxy shadedQualityProxy;
        PrintDrawingSheetRange drawingSheetRange;
        PrintToPdf printToPdf;
        PrintAsImage printAsImage;

        /// <summary>
        /// Rows in the order Add receives them, which is the order GetProperties hands to the grid.
        /// </summary>
        List<OptionProperty> properties = new List<OptionProperty>();
        /// <summary>
        /// Built on the first GetProperties call with attributes and reused afterwards, so rows
        /// added after that call are not shown.
        /// </summary>
        PropertyDescriptor[] propertyDescriptors;

        public PrinterSettings PrinterSettings
        {
            get { return printerSettings; }
        }

        public PrintOrientation PrintOrientation
        {
            get { return printOrientation; }
        }

        public PaperSize PaperSize
        {
            get { return GetPaperSize(paperSizeProxy); }
        }

        internal void Initialize()
        {
            // UpdateSettings runs before any row is registered, so the getters see values taken
            // from the current printer and context.
            UpdateSettings();

            Add(new OptionProperty(Resources.DisplayNameNumberOfCopies, Resources.DescriptionNumberOfCopies,
                                   new GetObject(GetCopies), new SetObject(SetCopies), ShouldSerializeCopies,
                                   typeof(short), null, false));

            Add(new OptionProperty(Resources.DisplayNamePaperOrientation, Resources.DescriptionPaperOrientation,
                                   new GetObject(GetPaperOrientation), new SetObject(SetPaperOrientation),
                                   ShouldSerializePaperOrientation, typeof(PaperOrientation), null, false));

            // The margins row has no setter; its per-side values are edited through the expandable
            // MarginsProxy children.
            Add(new OptionProperty(Resources.DisplayNamePaperMargins, Resources.DescriptionPaperMargins,
                                   new GetObject(GetPaperMargins), null,
                                   ShouldSerializePaperMargins, typeof(MarginsProxy), null, false));

            Add(new OptionProperty(Resources.DisplayNamePaperSize, Resources.DescriptionPaperSize,
                                   new GetObject(GetPaperSize), new SetObject(SetPaperSize),
                                   ShouldSerializePaperSize, typeof(PaperSizeProxy), null, false));

            Add(new OptionProperty(Resources.DisplayNamePrintContent, Resources.DescriptionPrintContent,
                                   new GetObject(GetPrintContent), new SetObject(SetPrintContent),
                                   ShouldSerializePrintContent, typeof(PrintContent), null, false));

            // The scale is edited as text, and its read-only state comes from a delegate,
            // GetIsPrintScaleReadOnly.
            Add(new OptionProperty(Resources.DisplayNamePrintScale, Resources.DescriptionPrintScale,
                                   new GetObject(GetPrintScale), new SetObject(SetPrintScale),
                                   ShouldSerializePrintScale, typeof(string), new GetIsReadOnly(GetIsPrintScaleReadOnly), false));

            // No setter here either; resolution and edge overlay are edited through the
            // ShadedQualityProxy children.
            Add(new OptionProperty(Resources.DisplayNameShadedQuality, Resources.DescriptionShadedQuality,
                                   new GetObject(GetShadedQuality), null,
                                   ShouldSerializeShadedQuality, typeof(ShadedQualityProxy), null, false));

            // The sheet range row is added only when the scene to print is a drawing scene.
            if (GraphicsSceneContext.SceneToPrint is IDrawingScene)
            {
                Add(
                    new OptionProperty(Resources.DisplayNameDrawingSheetRange, Resources.DescriptionDrawingSheetRange,
                                       new GetObject(GetSheetRange), new SetObject(SetSheetRange),
                                       ShouldSerializeDrawingSheetRange, typeof(PrintDrawingSheetRange), null, false));
            }

            Add(new OptionProperty(Resources.DisplayNamePrintAsImage, Resources.DescriptionPrintAsImage,
                                   new GetObject(GetPrintAsImage), new SetObject(SetPrintAsImage),
                                   ShouldSerializePrintAsImage, typeof(PrintAsImage), null, false));

            Add(new OptionProperty(Resources.DisplayNamePrintToPdf, Resources.DescriptionPrintToPdf,
                                   new GetObject(GetPrintToPdf), new SetObject(SetPrintToPdf),
                                   ShouldSerializePrintToPdf, typeof(PrintToPdf), null, false));
        }

        /// <summary>
        /// Each of these four handlers responds to a proxy event by asking the control to
        /// invalidate its grid.
        /// </summary>
        void ShadedQualityProxy_DpiChanged(object sender, EventArgs e)
        {
            control.InvalidateGrid();
        }

        void MarginsProxy_MarginsChanged(object sender, EventArgs e)
        {
            control.InvalidateGrid();
        }

        void ScaleProxy_FitToPageChanged(object sender, EventArgs e)
        {
            control.InvalidateGrid();
        }

        void ScaleProxy_ScaleTextChanged(object sender, EventArgs e)
        {
            control.InvalidateGrid();
        }

        internal void UpdateSettings()
        {
            // The paper name goes through GetPaperName, so a custom paper whose size matches a
            // standard one gets the standard name.
            string name = GetPaperName(GraphicsSceneContext.PageSettings.PaperSize);
            int width = GraphicsSceneContext.PageSettings.PaperSize.Width;
            int height = GraphicsSceneContext.PageSettings.PaperSize.Height;
            // Two separate proxies: the current one is replaced by edits while the initial one
            // stays as the baseline for ShouldSerializePaperSize.
            initialPaperSizeProxy = new PaperSizeProxy(name, width, height);
            paperSizeProxy = new PaperSizeProxy(name, width, height);
            this.printToFile = initialPrintToFile = printerSettings.PrintToFile;
            this.copies = initialCopies = printerSettings.Copies;
            this.printOrientation = initialPrintOrientation = GraphicsSceneContext.PrintOrientation;
            // Content has no initial copy; ShouldSerializePrintContent compares with the context
            // value instead.
            this.content = GraphicsSceneContext.PrintContent;

            // Margins are only raised to the defaults, never lowered, so values kept from an
            // earlier call survive when they are large enough.
            PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;
            if (printMargins.Left < margins.Left) printMargins.Left = margins.Left;
            if (printMargins.Right < margins.Right) printMargins.Right = margins.Right;
            if (printMargins.Top < margins.Top) printMargins.Top = margins.Top;
            if (printMargins.Bottom < margins.Bottom)
                printMargins.Bottom = margins.Bottom;
        }

        #region Properties

        public short Copies
        {
            get { return copies; }
            set { copies = value; }
        }

        /// <summary>
        /// GetCopies and SetCopies adapt the typed property to the object-based delegates; the
        /// unboxing cast in SetCopies throws InvalidCastException unless the value is a boxed
        /// short.
        /// </summary>
        public object GetCopies()
        {
            return Copies;
        }

        public void SetCopies(object value)
        {
            Copies = (short)value;
        }

        public bool ShouldSerializeCopies()
        {
            // Compares with the count read from the printer settings in UpdateSettings.
            if (initialCopies != copies)
                return true;
            return false;
        }

        public PaperOrientation PaperOrientation
        {
            get { return (PaperOrientation) printOrientation; }

            set
            {
                PrintOrientation orientation = (PrintOrientation) value;
                // Choosing the current orientation again does nothing, so the margins are not
                // rotated a second time.
                if (printOrientation != orientation)
                {
                    // The context orientation is set before CurrentDefaultMargins is read below,
                    // so the minimums are read after the change.
                    GraphicsSceneContext.PrintOrientation = orientation;
                    double top;
                    double right;
                    double bottom;
                    double left;

                    // Flip the page margins, so that partly-hidden margins remain that way.    
                    if (printOrientation == PrintOrientation.Portrait)
                    {
                        // Going from portrait, the new margins come out as left = old top, top =
                        // old right, right = old bottom, bottom = old left; e.g. L1 T2 R3 B4
                        // becomes L2 T3 R4 B1.
                        top = printMargins.Top;
                        right = printMargins.Right;
                        bottom = printMargins.Bottom;
                        left = printMargins.Left;
                    }
                    else
                    {
                        // This branch undoes the rotation above, so L2 T3 R4 B1 returns to L1 T2
                        // R3 B4.
                        top = printMargins.Bottom;
                        right = printMargins.Left;
                        bottom = printMargins.Top;
                        left = printMargins.Right;
                    }

                    PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;
                    // Each local is checked against the default of the side it lands on in the
                    // constructor below; e.g. top becomes Left, so it is compared with
                    // margins.Left.
                    if (top < margins.Left) top = margins.Left;
                    if (right < margins.Top) right = margins.Top;
                    if (bottom < margins.Right) bottom = margins.Right;
                    if (left < margins.Bottom)
                        left = margins.Bottom;

                    // The constructor takes left, top, right, bottom, so these arguments move each
                    // value one side over.
                    printMargins = new PrintMargins(top, right, bottom, left);

                    // Stored last, because the branch above has to test the old orientation.
                    printOrientation = orientation;
                    control.InvalidateGrid();
                }
            }
        }

        public object GetPaperOrientation()
        {
            return PaperOrientation;
        }

        public void SetPaperOrientation(object value)
        {
            PaperOrientation = (PaperOrientation)value;
        }

        public bool ShouldSerializePaperOrientation()
        {
            // Compares with the orientation read from the context in UpdateSettings.
            if (initialPrintOrientation != printOrientation)
                return true;
            return false;
        }

        public MarginsProxy PaperMargins
        {
            get { return marginsProxy; }
        }

        public object GetPaperMargins()
        {
            return PaperMargins;
        }

        public bool ShouldSerializePaperMargins()
        {
            // Compares every side with the context margins to a hundredth of an inch.
            return !PrintMargins.Equal(printMargins, GraphicsSceneContext.PrintMargins);
        }

        public PaperSizeProxy PaperNameAndSize
        {
            get { return paperSizeProxy; }
            set { paperSizeProxy = value; }
        }

        public object GetPaperSize()
        {
            return PaperNameAndSize;
        }

        public void SetPaperSize(object value)
        {
            // Accepts either a paper name, looked up in the standard sizes, or a PaperSizeProxy;
            // an unknown name keeps the current proxy, and any other non-null type throws
            // InvalidCastException on the cast.
            string paperName = value as string;
            if (paperName != null)
            {
                paperSizeProxy = GetPaperSizeProxy(paperName);
            }
            else
            {
                paperSizeProxy = (PaperSizeProxy)value;
            }
            // The context paper size is set first, so CurrentDefaultMargins below is read after
            // the change.
            GraphicsSceneContext.PaperSize = GetPaperSize(paperSizeProxy);

            // Sides are only raised to the new minimums, and the grid is invalidated only when at
            // least one side changed.
            bool adjustMargins = false;
            double left = printMargins.Left;
            double top = printMargins.Top;
            double right = printMargins.Right;
            double bottom = printMargins.Bottom;

            PrintMargins margins = GraphicsSceneContext.CurrentDefaultMargins;
            if (left < margins.Left)
            {
                left = margins.Left;
                adjustMargins = true;
            }
            if (top < margins.Top)
            {
                top = margins.Top;
                adjustMargins = true;
            }
            if (right < margins.Right)
            {
                right = margins.Right;
                adjustMargins = true;
            }
            if (bottom < margins.Bottom)
            {
                bottom = margins.Bottom;
                adjustMargins = true;
            }
            if (adjustMargins)
            {
                printMargins = new PrintMargins(left, top, right, bottom);
                control.InvalidateGrid();
            }
        }

        public bool ShouldSerializePaperSize()
        {
            // Compares with the proxy captured in UpdateSettings.
            return !PaperSizeProxy.Equal(paperSizeProxy, initialPaperSizeProxy);
        }

        public PrintContent PrintContent
        {
            get { return content; }
            set { content = value; }
        }

        public object GetPrintContent()
        {
            return content;
        }

        public void SetPrintContent(object value)
        {
            content = (PrintContent)value;
            control.InvalidateGrid();
        }

        public bool ShouldSerializePrintContent()
        {
            return content != GraphicsSceneContext.PrintContent;
        }

        public PrintScaleProxy Scale
        {
            get { return scaleProxy; }
        }

        public object GetPrintScale()
        {
            // A scale of zero stands for fit to page and is shown as the localized scale-to-fit
            // text.
            if (printScale.Scale != 0)
                return printScale.ScaleText;
            else
                return Resources.ScaleToFit;
        }

        public void SetPrintScale(object value)
        {
            string scaleString = (string)value;
            // Empty text sets the scale to zero, which GetPrintScale shows as scale to fit; other
            // text is handed to the proxy to parse and clears IsScaleToFit.
            if (string.IsNullOrEmpty(scaleString))
            {
                printScale.Scale = 0;
            }
            else
            {
                scaleProxy.ScaleText = scaleString;
                printScale.IsScaleToFit = false;
            }
        }

        public bool GetIsPrintScaleReadOnly()
        {
            // Always false, so the scale row is never read-only.
            return false;
        }

        public bool ShouldSerializePrintScale()
        {
            return !PrintScale.Equal(printScale, GraphicsSceneContext.PrintScale);
        }

        public ShadedQualityProxy ShadedQualityProxy
        {
            get { return shadedQualityProxy; }
        }

        public object GetShadedQuality()
        {
            return shadedQualityProxy;
        }

        public bool ShouldSerializeShadedQuality()
        {
            // The row counts as changed when either the resolution differs from the context or
            // edge overlay differs from the user default.
            return shadedQuality.Dpi != GraphicsSceneContext.ShadedQuality.Dpi ||
                   overlayEdges != UserSettings.Default.OverlayVectorEdges;
        }

        public object GetDpi()
        {
            return shadedQualityProxy.Dpi;
        }

        public void SetDpi(object value)
        {
            // Empty text stores zero directly, which the proxy shows as automatic, and raises no
            // DpiChanged on this path; other text goes through the proxy setter, which validates
            // it.
            string stringValue = (string) value;
            if (string.IsNullOrEmpty(stringValue))
            {
                shadedQuality.Dpi = 0;
            }
            else
            {
                shadedQualityProxy.Dpi = stringValue;
            }
        }

        public PrintDrawingSheetRange PrintDrawingSheetRange
        {
            get { return drawingSheetRange; }
            set { drawingSheetRange = value; }
        }

        public object GetSheetRange()
        {
            return drawingSheetRange;
        }

        public void SetSheetRange(object value)
        {
            drawingSheetRange = (PrintDrawingSheetRange) value;
        }

        public bool ShouldSerializeDrawingSheetRange()
        {
            // Like the PDF and image checks below, compares with the value held by
            // GraphicsSceneContext.
            return drawingSheetRange != GraphicsSceneContext.PrintDrawingSheetRange;
        }

        public PrintToPdf PrintToPdf
        {
            get { return printToPdf; }
            set { printToPdf = value; }
        }

        public object GetPrintToPdf()
        {
            return printToPdf;
        }

        public void SetPrintToPdf(object value)
        {
            printToPdf = (PrintToPdf)value;
        }

        public bool ShouldSerializePrintToPdf()
        {
            return printToPdf != GraphicsSceneContext.PrintToPdf;
        }

        public PrintAsImage PrintAsImage
        {
            get { return printAsImage; }
            set { printAsImage = value; }
        }

        public object GetPrintAsImage()
        {
            return printAsImage;
        }

        public void SetPrintAsImage(object value)
        {
            printAsImage = (PrintAsImage)value;
        }

        public bool ShouldSerializePrintAsImage()
        {
            return printAsImage != GraphicsSceneContext.PrintAsImage;
        }

        #endregion

        private string GetPaperName(PaperSize paperSize)
        {
            // Order of preference: a standard paper with the same name and size, then the first
            // standard paper with the same size, then the printer's own name.
            string name = null;
            PaperSize standardPaper;
            //First check for standard sizes
            if (GraphicsSceneContext.PaperSizes.TryGetValue(paperSize.PaperName, out standardPaper) &&
                paperSize.Height == standardPaper.Height && paperSize.Width == standardPaper.Width)
            {
                name = standardPaper.PaperName;
            }
            else
            {
                //Handle Custom Paper Sizes. If we can match the size we can still map to a standard
                //paper.
                foreach (PaperSize paper in GraphicsSceneContext.PaperSizes.Values)
                {
                    // When several standard papers share a size, the first in the dictionary's
                    // enumeration order wins.
                    if (paperSize.Height == paper.Height && paperSize.Width == paper.Width)
                    {
                        name = paper.PaperName;
                        break;
                    }
                }
            }
            if (name == null)
            {
                name = paperSize.PaperName;
            }
            return name;
        }

        internal PaperSizeProxy GetPaperSizeProxy(string name)
        {
            PaperSize paperSize;
            // An unknown name returns the current proxy, so SetPaperSize keeps the selection as it
            // was.
            if (GraphicsSceneContext.PaperSizes.TryGetValue(name, out paperSize))
            {
                return new PaperSizeProxy(name, paperSize.Width, paperSize.Height);
            }
            return paperSizeProxy;
        }

        internal PaperSize GetPaperSize(PaperSizeProxy paperSizeProxy)
        {
            PaperSize paperSize;
            // A standard name returns that PaperSize as stored; otherwise a new one is built from
            // the proxy.
            if (GraphicsSceneContext.PaperSizes.TryGetValue(paperSizeProxy.name, out paperSize))
            {
                return paperSize;
            }
            // Treats the proxy's width and height as meters and rounds them to hundredths of an
            // inch as PrintMargins does; e.g. 0.2159 m gives 850.
            int width = (int)(paperSizeProxy.width / .0254 * 100 + .5);
            int height = (int)(paperSizeProxy.height / .0254 * 100 + .5);
            return new PaperSize(paperSizeProxy.name, width, height);
        }

        public void Dispose()
        {
            scaleProxy.ScaleTextChanged -= ScaleProxy_ScaleTextChanged;
            marginsProxy.MarginsChanged -= MarginsProxy_MarginsChanged;
        }

        #region ICustomTypeDescriptor Members

        public string GetClassName()
        {
            // Passing true makes TypeDescriptor reflect over this class instead of calling back
            // into these ICustomTypeDescriptor methods, which would recurse.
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

        public object GetPropertyOwner(PropertyDescriptor descriptor)
        {
            // Every row's value comes from this object's delegates, so this object owns every
            // descriptor.
            return this;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Without attributes this returns the reflected public properties, not the option
            // rows; the rows come only from the overload below.
            return TypeDescriptor.GetProperties(this, true);
        }

        public PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
        {
            // The attributes of the first call are built into the cached descriptors, and later
            // calls reuse them whatever attributes they pass.
            if (propertyDescriptors == null)
            {
                propertyDescriptors = new PropertyDescriptor[properties.Count];
                int index = 0;
                foreach (OptionProperty optionProperty in properties)
                {
                    propertyDescriptors[index++] = new PrintPropertyDescriptor(optionProperty, attributes);
                }
            }
            // A new collection is returned each time, around the same cached descriptor array.
            return new PropertyDescriptorCollection(propertyDescriptors);
        }

        public void Add(OptionProperty property)
        {
            properties.Add(property);
        }
        #endregion

        /// <summary>
        /// Adapts an OptionProperty to the grid: value, read-only state and should-serialize go
        /// through its delegates, and the component argument is ignored.
        /// </summary>
        public class PrintPropertyDescriptor : PropertyDescriptor
        {
            private readonly OptionProperty property;

            public PrintPropertyDescriptor(OptionProperty property, System.Attribute[] attributes)
                : base(property.Name, attributes)
            {
                this.property = property;
            }

            public override Type ComponentType
            {
                get { return null; }
            }

            public override bool CanResetValue(object component)
            {
                // Reset is never offered, and ResetValue below does nothing.
                return false;
            }

            public override string Category
            {
                // Every row reports the same empty category.
                get { return string.Empty; }
            }

            public override string DisplayName
            {
                get { return property.Name; }
            }

            public override bool IsReadOnly
            {
                get { return property.ReadOnly; }
            }

            public override object GetValue(object component)
            {
                return property.Object;
            }

            public override string Description
            {
                get { return property.Description; }
            }

            public override bool ShouldSerializeValue(object component)
            {
                // The grid shows a value as changed when this returns true.
                return property.shouldSerialize();
            }

            public override void SetValue(object component, object value)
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
        /// Delegate types that OptionProperty binds to the get, set, read-only and should-serialize
        /// methods above.
        /// </summary>
        public delegate object GetObject();

        public delegate void SetObject(object value);

        public delegate bool GetIsReadOnly();

        public delegate bool ShouldSerialize();

        public partial class OptionProperty
        {
            private string name;
            private string description;

            /// <summary>
            /// A null setObject makes writes through Object do nothing, as for the margins and
            /// shaded quality rows.
            /// </summary>
            public GetObject getObject;

            public SetObject setObject;

            public ShouldSerialize shouldSerialize;

            private Type type;

            private bool readOnly;

            public GetIsReadOnly getIsReadOnly;

            /// <summary>
            /// A grid row: its name and description, the delegates that read, write and tell
            /// whether to serialize its value, the value's type, and read-only as a delegate or a
            /// flag.
            /// </summary>
            public OptionProperty(string name, string description, GetObject getObject, SetObject setObject, ShouldSerialize shouldSerialize, Type type, GetIsReadOnly getIsReadOnly, bool readOnly)
            {
                this.name = name;
                this.description = description;
                this.getObject = getObject;
                this.setObject = setObject;
                this.shouldSerialize = shouldSerialize;
                this.type = type;
                this.getIsReadOnly = getIsReadOnly;
                this.readOnly = readOnly;
            }

            public Type Type
            {
                get { return type; }
            }

            public bool ReadOnly
            {
                get
                {
                    // The delegate, when given, overrides the readOnly flag.
                    if (getIsReadOnly != null)
                        return getIsReadOnly();
                    return readOnly;
                }
            }

            public string Name
            {
                get { return name; }
            }

            public string Description
            {
                get { return description; }
            }

            public object Object
            {
                // Calls getObject on every read, so each row must be given a getter; nothing is
                // cached.
                get { return getObject(); }
                set
                {
                    if (setObject != null)
                        setObject(value);
                }
            }
        }
    }
}
