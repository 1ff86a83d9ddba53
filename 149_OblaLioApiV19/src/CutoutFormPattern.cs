using OblaLio.SheetMetal;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Contains a (possibly empty) list of cutout forms in a defined pattern.
    /// </summary>
    public abstract class CutoutFormPattern : RemoteObject, IDeletable
    {
        /// <summary>
        /// Fixed at construction. Template keeps returning this form even after it is deleted or
        /// removed from the pattern.
        /// </summary>
        private readonly OblaLio.SheetMetal.ISheetMetalForm template;

        internal CutoutFormPattern(OblaLio.SheetMetal.ISheetMetalForm template)
        {
            this.template = template;
        }

        /// <summary>
        /// Gets a cutout form in the pattern that is suitable for use as a template for further modification and queries.
        /// </summary>
        /// <remarks>
        /// The object may be deleted and no longer queryable over the API. It may also not be a member of the pattern.
        /// </remarks>
        public CutoutForm Template
        {
            get
            {
                // A new wrapper lookup happens on each access. A deleted template may give an
                // object that can no longer be queried.
                return CutoutForm.Wrap(template);
            }
        }

        internal OblaLio.SheetMetal.ISheetMetalForm TemplateForm
        {
            get
            {
                // Internal access to the raw form, without wrapping and without checking whether
                // it is deleted.
                return template;
            }
        }

        /// <inheritdoc/>
        public abstract void Delete();

        /// <inheritdoc/>
        public abstract bool IsDeleted { get; }
    }
}
