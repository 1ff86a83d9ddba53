/*
 * Converts between the internal OblaLio.ParasolidVersion enum and the API ParasolidVersion enum,
 * in both directions. Each member from V12 to V31 maps to the member of the same name on the other
 * side. A value that matches no listed case, including any member missing from the list, takes the
 * default label and maps to V31.
 */
namespace OblaLio.Api.V19;

/// <summary>
/// Both methods are extension methods, so a conversion can be written as version.ToExternal() or
/// version.ToInternal().
/// </summary>
internal static class ParasolidVersionHelper
{
    public static ParasolidVersion ToExternal(this OblaLio.ParasolidVersion version)
    {
        switch (version)
        {
            // The default label shares its block with V31, so an unlisted internal value becomes
            // ParasolidVersion.V31 instead of throwing.
            default:
            case OblaLio.ParasolidVersion.V31:
            {
                // The cases run from the newest member down to V12 and each returns the member of
                // the same name. A member added to either enum needs a case here, or it will be
                // reported as V31.
                return ParasolidVersion.V31;
            }
            case OblaLio.ParasolidVersion.V30:
            {
                return ParasolidVersion.V30;
            }
            case OblaLio.ParasolidVersion.V29:
            {
                return ParasolidVersion.V29;
            }
            case OblaLio.ParasolidVersion.V28:
            {
                return ParasolidVersion.V28;
            }
            case OblaLio.ParasolidVersion.V27:
            {
                return ParasolidVersion.V27;
            }
            case OblaLio.ParasolidVersion.V26:
            {
                return ParasolidVersion.V26;
            }
            case OblaLio.ParasolidVersion.V25:
            {
                return ParasolidVersion.V25;
            }
            case OblaLio.ParasolidVersion.V24:
            {
                return ParasolidVersion.V24;
            }
            case OblaLio.ParasolidVersion.V23:
            {
                return ParasolidVersion.V23;
            }
            case OblaLio.ParasolidVersion.V22:
            {
                return ParasolidVersion.V22;
            }
            case OblaLio.ParasolidVersion.V21:
            {
                return ParasolidVersion.V21;
            }
            case OblaLio.ParasolidVersion.V20:
            {
                return ParasolidVersion.V20;
            }
            case OblaLio.ParasolidVersion.V19:
            {
                return ParasolidVersion.V19;
            }
            case OblaLio.ParasolidVersion.V18:
            {
                return ParasolidVersion.V18;
            }
            case OblaLio.ParasolidVersion.V17:
            {
                return ParasolidVersion.V17;
            }
            case OblaLio.ParasolidVersion.V16:
            {
                return ParasolidVersion.V16;
            }
            case OblaLio.ParasolidVersion.V15:
            {
                return ParasolidVersion.V15;
            }
            case OblaLio.ParasolidVersion.V14:
            {
                return ParasolidVersion.V14;
            }
            case OblaLio.ParasolidVersion.V13:
            {
                return ParasolidVersion.V13;
            }
            case OblaLio.ParasolidVersion.V12:
            {
                return ParasolidVersion.V12;
            }
        }
    }

    public static OblaLio.ParasolidVersion ToInternal(this ParasolidVersion version)
    {
        switch (version)
        {
            // As in ToExternal, the default label shares its block with V31, so an unlisted API
            // value becomes OblaLio.ParasolidVersion.V31.
            default:
            case ParasolidVersion.V31:
            {
                // This mirrors ToExternal case for case. Converting any member from V12 to V31 one
                // way and then back returns the same member.
                return OblaLio.ParasolidVersion.V31;
            }
            case ParasolidVersion.V30:
            {
                return OblaLio.ParasolidVersion.V30;
            }
            case ParasolidVersion.V29:
            {
                return OblaLio.ParasolidVersion.V29;
            }
            case ParasolidVersion.V28:
            {
                return OblaLio.ParasolidVersion.V28;
            }
            case ParasolidVersion.V27:
            {
                return OblaLio.ParasolidVersion.V27;
            }
            case ParasolidVersion.V26:
            {
                return OblaLio.ParasolidVersion.V26;
            }
            case ParasolidVersion.V25:
            {
                return OblaLio.ParasolidVersion.V25;
            }
            case ParasolidVersion.V24:
            {
                return OblaLio.ParasolidVersion.V24;
            }
            case ParasolidVersion.V23:
            {
                return OblaLio.ParasolidVersion.V23;
            }
            case ParasolidVersion.V22:
            {
                return OblaLio.ParasolidVersion.V22;
            }
            case ParasolidVersion.V21:
            {
                return OblaLio.ParasolidVersion.V21;
            }
            case ParasolidVersion.V20:
            {
                return OblaLio.ParasolidVersion.V20;
            }
            case ParasolidVersion.V19:
            {
                return OblaLio.ParasolidVersion.V19;
            }
            case ParasolidVersion.V18:
            {
                return OblaLio.ParasolidVersion.V18;
            }
            case ParasolidVersion.V17:
            {
                return OblaLio.ParasolidVersion.V17;
            }
            case ParasolidVersion.V16:
            {
                return OblaLio.ParasolidVersion.V16;
            }
            case ParasolidVersion.V15:
            {
                return OblaLio.ParasolidVersion.V15;
            }
            case ParasolidVersion.V14:
            {
                return OblaLio.ParasolidVersion.V14;
            }
            case ParasolidVersion.V13:
            {
                return OblaLio.ParasolidVersion.V13;
            }
            case ParasolidVersion.V12:
            {
                return OblaLio.ParasolidVersion.V12;
            }
        }
    }
}
