namespace OblaLio.Api.V13
{
    using OblaLio.Geometry;

    /// <summary>
    /// Base for custom form tools. Derived classes build the form feature on a face from a profile
    /// and supply a preview for the tool.
    /// </summary>
    public abstract class SheetMetalFormHandler : KeepAliveObject
    {
        protected SheetMetalFormHandler()
        {
        }

        public abstract SheetMetalForm CreateForm(DesignFace substrate, OblaLio.Api.V13.Geometry.Profile profile);
        public abstract SheetMetalFormPreview CreatePreview();
    }
}
