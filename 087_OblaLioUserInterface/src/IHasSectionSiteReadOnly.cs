using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Read-only view of a section site, for consumers that must not move the plane or toggle
    /// display.
    /// </summary>
    public interface IHasSectionSiteReadOnly
    {
        bool ShowSection { get;}
        event EventHandler ShowSectionChanged;
        bool ShowHatching { get; }
        IPlane SectionPlane { get; }

        ISectionPlane GetSectionSite();

        /// <summary>
        /// Gets the section plane in section space.
        /// This latter space is where the site is positioned at the origin.
        /// </summary>
        IPlane SectionPlaneInSectionSpace { get; }

        /// <summary>
        /// Maps section space, where the site sits at the origin, into scene coordinates.
        /// </summary>
        Matrix SectionSiteToSceneTransform{ get; }
        /// <summary>
        /// Minor grid cells form one major cell, MinorsInMajor of them per major line.
        /// </summary>
        double MinorGridSizeInUserUnits { get; }
        int MinorsInMajor { get; }
    }
}
