/*
 * Supplies objects that a property grid shows as color groups, each tied by its TypeConverter
 * attribute to a converter, plus an editor that picks a rendering environment file.
 * DesignGridColor holds no colors of its own and forwards every read, write and serialize check to
 * its DesignColorsSettings parent. DrawingBackGroundColor and DrawingGridColor expose get-only
 * values fixed in their constructors. EnvironmentEditor saves the shared file-open initial
 * directory setting before showing its dialog and writes it back afterwards.
 */
namespace OblaLio
{
    using OblaLio.Api.V21;
    using OblaLio.Api.V21.Extensibility;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Both values are get-only and assigned only by the constructor, so an instance always reports
    /// Color.Empty and AdjustColors.No.
    /// </summary>
    [TypeConverter(typeof(DrawingBackGroundColorConverter))]
    public class DrawingBackGroundColor
    {
        private System.Drawing.Color color;
        private AdjustColors adjustColor;

        public DrawingBackGroundColor()
        {
            this.color = System.Drawing.Color.Empty;
            this.adjustColor = AdjustColors.No;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DrawingBackGroundColorColor), ColorsDisplayNameEx(ColorsAttributeByName.DrawingBackGroundColorColor)]
        public Color Color
        {
            get
            {
                return this.color;
            }
        }

        /// <summary>
        /// Returning false tells the property grid and designer serializer that the value never
        /// differs from its default, so it is not shown in bold and is not written out.
        /// </summary>
        public bool ShouldSerializeColor()
        {
            return false;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DrawingBackGroundColorAdjustColors), ColorsDisplayNameEx(ColorsAttributeByName.DrawingBackGroundColorAdjustColors)]
        public AdjustColors AdjustColor
        {
            get
            {
                return this.adjustColor;
            }
        }

        /// <summary>
        /// Like ShouldSerializeColor, this always reports the value as unchanged.
        /// </summary>
        public bool ShouldSerializeAdjustColor()
        {
            return false;
        }
    }

    /// <summary>
    /// A view over the parent's three grid colors that keeps no color state, so edits made through
    /// it land directly in the DesignColorsSettings instance passed to the constructor, which every
    /// member dereferences.
    /// </summary>
    [TypeConverter(typeof(DesignGridColorConverter))]
    internal class DesignGridColor
    {
        private DesignColorsSettings parent;

        public DesignGridColor(DesignColorsSettings parent)
        {
            this.parent = parent;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DesignGridColorColor), ColorsDisplayNameEx(ColorsAttributeByName.DesignGridColorColor)]
        public Color LinesColor
        {
            get
            {
                return this.parent.GridColor;
            }
            set
            {
                this.parent.GridColor = value;
            }
        }

        /// <summary>
        /// Delegates to the parent, so the grid marks this entry as changed exactly when the parent
        /// would serialize GridColor.
        /// </summary>
        public bool ShouldSerializeLinesColor()
        {
            return this.parent.ShouldSerializeGridColor();
        }

        [ColorsDisplayNameEx(ColorsAttributeByName.DesignGridColorXAxisColor), ColorsDescriptionEx(ColorsAttributeByName.DesignGridColorXAxisColor)]
        public Color XAxisColor
        {
            get
            {
                return this.parent.GridXAxisColor;
            }
            set
            {
                this.parent.GridXAxisColor = value;
            }
        }

        public bool ShouldSerializeXAxisColor()
        {
            return this.parent.ShouldSerializeGridXAxisColor();
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DesignGridColorYAxisColor), ColorsDisplayNameEx(ColorsAttributeByName.DesignGridColorYAxisColor)]
        public Color YAxisColor
        {
            get
            {
                return this.parent.GridYAxisColor;
            }
            set
            {
                this.parent.GridYAxisColor = value;
            }
        }

        public bool ShouldSerializeYAxisColor()
        {
            return this.parent.ShouldSerializeGridYAxisColor();
        }
    }

    /// <summary>
    /// The constructor sets all three colors to Color.Empty; with no setters and serialize checks
    /// that return false, the grid shows them as fixed, unchanged values.
    /// </summary>
    [TypeConverter(typeof(DrawingGridColorConverter))]
    public class DrawingGridColor
    {
        private System.Drawing.Color gridColor;
        private System.Drawing.Color xAxisColor;
        private System.Drawing.Color yAxisColor;

        public DrawingGridColor()
        {
            this.gridColor = System.Drawing.Color.Empty;
            this.xAxisColor = System.Drawing.Color.Empty;
            this.yAxisColor = System.Drawing.Color.Empty;
        }

        [ColorsDisplayNameEx(ColorsAttributeByName.DrawingGridColorColor), ColorsDescriptionEx(ColorsAttributeByName.DrawingGridColorColor)]
        public Color GridColor
        {
            get
            {
                return this.gridColor;
            }
        }

        public bool ShouldSerializeGridColor()
        {
            return false;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DrawingGridColorXAxisColor), ColorsDisplayNameEx(ColorsAttributeByName.DrawingGridColorXAxisColor)]
        public Color XAxisColor
        {
            get
            {
                return this.xAxisColor;
            }
        }

        public bool ShouldSerializeXAxisColor()
        {
            return false;
        }

        [ColorsDescriptionEx(ColorsAttributeByName.DrawingGridColorYAxisColor), ColorsDisplayNameEx(ColorsAttributeByName.DrawingGridColorYAxisColor)]
        public Color YAxisColor
        {
            get
            {
                return this.yAxisColor;
            }
        }

        public bool ShouldSerializeYAxisColor()
        {
            return false;
        }
    }

    /// <summary>
    /// Modal editor that replaces the edited value with an EnvironmentProxy for a file the user
    /// picks, or hands back the incoming value unchanged.
    /// </summary>
    public class EnvironmentEditor : UITypeEditor
    {
        private IWindowsFormsEditorService editorService;

        /// <summary>
        /// Returns the original value when the context, its instance or the provider is null, when
        /// no IWindowsFormsEditorService is available, or when the user cancels and the file name
        /// comes back empty. The service is only checked here; the dialog itself is shown by
        /// FileHelper.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (((context != null) && (context.Instance != null)) && (provider != null))
            {
                this.editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (this.editorService != null)
                {
                    string str;
                    // The using block writes FileOpenDialogInitialDirectory back on every exit,
                    // including the early return below, so browsing here does not move the folder
                    // other open dialogs start in.
                    using (new RestoreFileOpenDialogInitialDirectory())
                    {
                        Action<OpenFileDialogEx> filter = dialog => {
                            FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.RenderingEnvironmentsFolder);
                            dialog.Title = Properties.Resources.OpenDesignEnvironmentDialogTitle;
                            dialog.Filter = Properties.Resources.OpenDesignEnvironmentDialogFilter;
                        };

                        str = FileHelper.GetOpenFileNameFromUser(filter);
                        if (!string.IsNullOrEmpty(str))
                        {
                            // This read must happen before the using block disposes, because
                            // Dispose overwrites FileOpenDialogInitialDirectory with the saved
                            // value. It copies whatever the setting holds after the dialog into
                            // RenderingEnvironmentsFolder, which the dialog setup above uses as
                            // the next starting folder.
                            UserSettings.Default.RenderingEnvironmentsFolder = UserSettings.Default.FileOpenDialogInitialDirectory;
                            return new EnvironmentProxy(str);
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Read-only properties get no edit button, and every other property opens the modal
        /// dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context.PropertyDescriptor.IsReadOnly)
            {
                return UITypeEditorEditStyle.None;
            }
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Holds the FileOpenDialogInitialDirectory value taken at construction and writes it back
        /// when disposed at the end of the using block.
        /// </summary>
        private class RestoreFileOpenDialogInitialDirectory : IDisposable
        {
            private string path;

            public RestoreFileOpenDialogInitialDirectory()
            {
                this.path = UserSettings.Default.FileOpenDialogInitialDirectory;
            }

            public void Dispose()
            {
                UserSettings.Default.FileOpenDialogInitialDirectory = this.path;
            }
        }
    }
}
