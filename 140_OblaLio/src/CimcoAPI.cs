using System.Text;

namespace OblaLio
{
    // The RapidCAM licence library's entry points. The code names no library for them, so none is
    // called: every check answers that there is no licence.
    public static class CimcoAPI
    {
        // The program kinds a RapidCAM licence covers, as flags.
        public enum LicenseType : uint
        {
        }

        public enum LicenseResult
        {
            None,
        }

        // The state the last licenseGetState wrote.
        public static StringBuilder resultString = new StringBuilder();

        public static LicenseResult licenseCheck(string lastState)
        {
            return LicenseResult.None;
        }

        public static void licenseGetState(StringBuilder state, out uint size)
        {
            state.Length = 0;
            size = 0;
        }
    }
}
