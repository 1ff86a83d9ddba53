/*
 * Carries the choices for projecting curves onto faces and converts them to the modeler's imprint
 * options. The options cannot change once constructed. Default uses the parameterless constructor,
 * which leaves each property at its type's default value.
 */
using System;
using OblaLio.Modeler;

namespace OblaLio.Api.V17.Modeler
{
    [Serializable]
    public class ProjectionOptions
    {
        public static readonly ProjectionOptions Default = new ProjectionOptions();

        public ProjectionOptions()
        {
        }

        public ProjectionOptions(ProjectionExtent extent, bool extendCurves)
        {
            Extent = extent;
            ExtendCurves = extendCurves;
        }

        public ProjectionOptions(bool wrapCurves)
        {
            WrapCurves = wrapCurves;
        }

        public ProjectionOptions(ProjectionExtent extent, bool extendCurves, bool wrapCurves)
        {
            Extent = extent;
            ExtendCurves = extendCurves;
            WrapCurves = wrapCurves;
        }

        public ProjectionExtent Extent { get; private set; }
        public bool WrapCurves { get; private set; }
        public bool ExtendCurves { get; private set; }
    }

    internal static class ProjectionOptionsHelper
    {
        public static ImprintOptionsStruct ToInternal(this ProjectionOptions options)
        {
            bool useAllFaces;
            // Only ClosestFaces turns off using all faces; AllFaces and any other value, including
            // an undefined one, use all faces.
            switch (options.Extent)
            {
                case ProjectionExtent.ClosestFaces:
                    useAllFaces = false;
                    break;
                case ProjectionExtent.AllFaces:
                default:
                    useAllFaces = true;
                    break;
            }
            // The second and third flags are fixed at false and the last argument at 0.0, whatever
            // the options hold.
            return new ImprintOptionsStruct(useAllFaces, false, false, options.WrapCurves, options.ExtendCurves, 0.0);
        }
    }
}
