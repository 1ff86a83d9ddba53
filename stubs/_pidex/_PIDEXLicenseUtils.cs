// Stand-in for _pidex._PIDEXLicenseUtils (SYRIRA licence utilities, no registry serves them): the interface of the
// licence object that the licence code creates from the library it loads at run time. Only the interface is here; no
// licence object implements it.
using System;

namespace _pidex
{
    public interface _PIDEXLicenseUtils
    {
        string DllDescription();

        bool[] EnabledFeatures();

        bool[] EnabledFeaturesSilent();

        TimeSpan TimeRemaining();
    }
}
