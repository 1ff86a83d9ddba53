/*
 * Converts the parameter-form enumeration (Open, Closed, Periodic) between the internal geometry
 * library and the public API, in either direction, as extension methods. Each named value maps to
 * the value with the same name.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V19.Geometry
{
    internal static class ParamFormHelper
    {
        public static ParamForm ToExternal(this OblaLio.Geometry.ParamForm type)
        {
            switch (type)
            {
                // The default label shares the Open branch, so any value that is not listed, such
                // as an integer cast to the enum, becomes Open instead of throwing.
                default:
                case OblaLio.Geometry.ParamForm.Open:
                    return OblaLio.Api.V19.Geometry.ParamForm.Open;
                case OblaLio.Geometry.ParamForm.Closed:
                    return OblaLio.Api.V19.Geometry.ParamForm.Closed;
                case OblaLio.Geometry.ParamForm.Periodic:
                    return OblaLio.Api.V19.Geometry.ParamForm.Periodic;
            }
        }

        public static OblaLio.Geometry.ParamForm ToInternal(this OblaLio.Api.V19.Geometry.ParamForm space)
        {
            switch (space)
            {
                // As in ToExternal, an unlisted value falls through to Open.
                default:
                case OblaLio.Api.V19.Geometry.ParamForm.Open:
                    return OblaLio.Geometry.ParamForm.Open;
                case OblaLio.Api.V19.Geometry.ParamForm.Closed:
                    return OblaLio.Geometry.ParamForm.Closed;
                case OblaLio.Api.V19.Geometry.ParamForm.Periodic:
                    return OblaLio.Geometry.ParamForm.Periodic;
            }
        }
    }
}
