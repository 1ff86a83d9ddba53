// Stand-in for the Parasolid modeler's own service (ParasolidOnlyService), as far as the translators' modeler
// engines (128, 099) call it after starting the Parasolid modeler: ExternalTranslationErrorFrustrum sets the
// kernel's error frustrum up for an external translation. The kernel is not here: it does nothing.
namespace OblaLio.Modeler
{
    internal static class ParasolidOnlyService
    {
        internal static void ExternalTranslationErrorFrustrum()
        {
        }
    }
}
