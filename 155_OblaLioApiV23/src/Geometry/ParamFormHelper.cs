namespace OblaLio.Api.V23.Geometry
{
    internal static class ParamFormHelper
    {
        public static ParamForm ToExternal(this OblaLio.Geometry.ParamForm form)
        {
            switch (form)
            {
                // Values outside the known set map to Open.
                default:
                case OblaLio.Geometry.ParamForm.Open:
                    return ParamForm.Open;
                case OblaLio.Geometry.ParamForm.Closed:
                    return ParamForm.Closed;
                case OblaLio.Geometry.ParamForm.Periodic:
                    return ParamForm.Periodic;
            }
        }
    }
}
