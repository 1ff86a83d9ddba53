/*
 * Builds body sections by handing the plane, nominal body, hatch settings, quality and this
 * factory's cross section to BodySection.
 */
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public class BodySectionFactory : IBodySectionFactory
	{
		private ICrossSection xsec;

		public static BodySectionFactory Instance => Singleton<BodySectionFactory>.Instance;

		private BodySectionFactory()
		{
		}

		/// <summary>
		/// The parameterless constructor leaves xsec null; this one fixes the cross section passed
		/// to every section the factory makes.
		/// </summary>
		public BodySectionFactory(ICrossSection xsec)
		{
			this.xsec = xsec;
		}

		public IBodySection CreateBodySection(IPlane sectionPlane, INominalBody nomBody, IHatchSettings settings, int tessellationQuality)
		{
			Matrix knownTransFromMaster = null;
			IPlane knownMasterSectionPlane = null;
			return CreateBodySection(sectionPlane, nomBody, ref knownTransFromMaster, ref knownMasterSectionPlane, settings, tessellationQuality);
		}

		/// <summary>
		/// Because the transform and master plane are ref, BodySection may update them, so a caller
		/// can carry them into the next call; the shorter overload starts both at null.
		/// </summary>
		public IBodySection CreateBodySection(IPlane sectionPlane, INominalBody nomBody, ref Matrix knownTransFromMaster, ref IPlane knownMasterSectionPlane, IHatchSettings settings, int tessellationQuality)
		{
			return new BodySection(sectionPlane, nomBody, xsec, ref knownTransFromMaster, ref knownMasterSectionPlane, settings, tessellationQuality);
		}
	}
}
