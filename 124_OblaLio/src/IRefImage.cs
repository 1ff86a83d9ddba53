using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// A reference image (picture or video) placed on a frame in a part.
	/// </summary>
	public interface IRefImage : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IRefImage>, IBounded, IHasLayer, IHasVisibility, IHasMasterVisibility
	{
		new IMoniker<IRefImage> Moniker { get; }

		new IMoniker<IRefImage> GetTargetMoniker(IEvalContext sourceContext);

		new IRefImageDef Definition { get; }

		new IEvaluation Parent { get; set; }

		void Transform(Matrix transform);

		BuildVersion.MajorReleaseVersions CreatedInVersion { get; }

		Frame Frame { get; set; }

		Point3D Anchor { get; set; }

		Point3DTextured[] Points { get; set; }

		float Transparency { get; set; }

		int[] ColorKeys { get; set; }

		Box Box { get; }

		bool KeepAspect { get; set; }

		RefImageLock Lock { get; set; }

		byte[] Image { get; }

		double InitialWidth { get; }

		double InitialHeight { get; }

		bool IsVideo { get; }

		string MediaSource { get; }

		RefImageWrapData WrapData { get; set; }

		/// <summary>
		/// Puts another image (or video, named by source) in place of this one.
		/// </summary>
		bool ReplaceImage(byte[] image, string source, double width, double height);

		IHasSurface ImageSurface { get; }
	}
}
