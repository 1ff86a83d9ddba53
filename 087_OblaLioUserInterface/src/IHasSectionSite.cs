/*
 * Extends the read-only section contract with setters and a method that takes an ISectionPlane.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IHasSectionSite:IHasSectionSiteReadOnly
    {
        new bool ShowHatching { get; set; }
        new bool ShowSection { get; set; }

        void SetSectionSite(ISectionPlane sectionPlane);
    }
}
