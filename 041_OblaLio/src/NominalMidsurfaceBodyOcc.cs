namespace OblaLio
{
	using OblaLio.Geometry;
	using OblaLio.Collections;
	using System.Diagnostics.Contracts;

	/// <summary>
	/// The occurrence representation of an IMidsurfaceBody (i.e. a NominalMidsurfaceBody).
	/// </summary>
	public class NominalMidsurfaceBodyOcc : NominalBodyOcc, INominalMidsurfaceBodyOcc
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NominalMidsurfaceBodyOcc(ITransformInstance instance, INominalMidsurfaceBody original)
				: base(instance, original)
		{
		}

		/// <summary>
		/// Gets the original object for this occurrence.
		/// </summary>
		public new INominalMidsurfaceBody Original { get { return (INominalMidsurfaceBody)base.Original; } }

		/// <summary>
		/// Gets the master object for this occurrence.
		/// </summary>
		public new INominalMidsurfaceBody Master { get { return (INominalMidsurfaceBody)base.Master; } }

		/// <summary>
		/// Gets the moniker that resolves to this object from another evaluation context.
		/// </summary>
		public IMoniker<INominalMidsurfaceBody> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<INominalMidsurfaceBody>(sourceContext);
		}

		/// <summary>
		/// Gets a moniker that can be used to find this object from within the same document.
		/// </summary>
		public IMoniker<INominalMidsurfaceBody> Moniker
		{
			get { return GetMoniker<INominalMidsurfaceBody>(this.Context); }
		}

		/// <summary>
		/// Gets the definition of this evaluation.
		/// </summary>
		public new INominalMidsurfaceBodyDef Definition
		{
			get { return (INominalMidsurfaceBodyDef)base.Definition; }
		}

		/// <summary>
		/// Gets or sets the Part that contains this body.
		/// </summary>
		public new IPart Parent
		{
			get => base.Parent;
			// Setting the parent is not supported on an occurrence and always throws.
			set { throw Occurrence.ErrorNotSupported; }
		}

		/// <summary>
		/// Creates some displayable geometry associated with this body.
		/// </summary>
		/// <param name="instance">The instance that defines its context</param>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// A nested instance wraps this occurrence, not the master, as its original.
			return new NominalMidsurfaceBodyOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// Determines if each face on the midsurface body has the same thickness
		/// </summary>
		/// <param name="thickness"></param>
		public bool TryGetCommonThickness(out double thickness)
		{
			// The check runs on the master, so every occurrence of the body reports the same
			// result.
			return Master.TryGetCommonThickness(out thickness);
		}

		/// <summary>
		/// Gets the thickness associated with the nominal face.
		/// </summary>
		/// <param name="nomFace">face whose thick is being queried</param>
		/// <param name="thickness">thickness in meters</param>
		public bool TryGetFaceThickness(INominalFace nomFace, out double thickness)
		{
			// The face is mapped to its master first, because thickness is stored on the master's
			// definition under master face monikers.
			return Master.TryGetFaceThickness(Occurrence.GetMaster(nomFace), out thickness);
		}

		/// <summary>
		/// Gets the max thickness not associated with an until-dimension.
		/// </summary>
		/// <param name="nomFace">face whose thick is being queried</param>
		/// <param name="thickness">thickness in meters</param>
		public bool TryGetFaceOverrideThickness(INominalFace nomFace, out double thickness)
		{
			return Master.TryGetFaceOverrideThickness(Occurrence.GetMaster(nomFace), out thickness);
		}

		/// <summary>
		/// Sets the thickness for a specified face
		/// </summary>
		/// <param name="nomFace"></param>
		/// <param name="thickness">thickness in meters</param>
		public void SetFaceThickness(INominalFace nomFace, double thickness)
		{
			// Setting thickness through any occurrence changes the master, and with it every other
			// occurrence of the body.
			Master.SetFaceThickness(Occurrence.GetMaster(nomFace), thickness);
		}

		/// <summary>
		/// Gets or sets the wall thickness to use for this body.
		/// </summary>
		public double BodyThickness
		{
			// Body thickness and offset type live on the master and are shared by all occurrences.
			get { return Master.BodyThickness; }
			set { Master.BodyThickness = value; }
		}

		/// <summary>
		/// How the thickness is applied relative to the mid face.
		/// </summary>
		public MidSurfaceOffsetType BodyOffsetType
		{
			get { return Master.BodyOffsetType; }
			set { Master.BodyOffsetType = value; }
		}

		/// <summary>
		/// gets the nominal faces associated with the midsurface face.  Also gets the update states
		/// associated with the pastie state of those faces.
		/// </summary>
		/// <param name="midsurfaceFace">nominal face on the midsurface body</param>
		/// <param name="source1">pair of nominal faces composed of the design body faces who's thin solid centers meet at the provided midsurface face</param>
		/// <param name="source2">pair of nominal faces composed of the design body faces who's thin solid centers meet at the provided midsurface face</param>
		public bool TryGetSourceFaces(INominalFace midsurfaceFace, out Pair<INominalFace, ObjectId> source1, out Pair<INominalFace, ObjectId> source2)
		{
			// The returned source faces are those the master resolves. They are not mapped into
			// this occurrence.
			return Master.TryGetSourceFaces(Occurrence.GetMaster(midsurfaceFace), out source1, out source2);
		}

		/// <summary>
		/// sets source faces that this field was derived from.  This is established by design body thickness direction
		/// and the location where these thin solids meet.  This represents the mid-psace (ideal) location of the thick
		/// body.  This meta data is only useful durring the generation of the midsurface body.
		/// </summary>
		/// <param name="face">nominal face on the midsurface body</param>
		/// <param name="face1">nominal face on a design body</param>
		/// <param name="face2">nominal face on a design body</param>
		public void SetSourceFaces( INominalFace face, INominalFace face1, INominalFace face2)
		{
			// All three faces are mapped to master faces before the master stores their monikers.
			Master.SetSourceFaces(Occurrence.GetMaster(face), Occurrence.GetMaster(face1), Occurrence.GetMaster(face2));
		}

		/// <summary>
		/// Drop all source face references.
		/// This is useful for doing an update in the tree when none of the midsurface's design bodies excist.
		/// </summary>
		public void DropAllSourceFaces()
		{
			Master.DropAllSourceFaces();
		}

		/// <summary>
		/// attempt to retrieve the source component for this midsurface body.  This source component may no longer
		/// exist.
		/// </summary>
		public IComponent TryGetSourceComponent()
		{
			return Master.TryGetSourceComponent();
		}

		/// <summary>
		/// set, associate the source component for the new midsurface body.  This is used to display the
		/// "copy of" string in the model tree.
		/// </summary>
		/// <param name="componnet">Nominal internal component</param>
		public void SetSourceComponent(IComponent componnet)
		{
			Master.SetSourceComponent(componnet);
		}

		/// <summary>
		/// Gets the volume of the thin solid created by this midsurface face assuming the
		/// mid surface body thickness with be the thickness of the thin solid.
		/// Units are in meters.  The center of volume is also computed.
		/// </summary>
		/// <param name="nomFace"> The nominal face on the midsurface body. </param>
		/// <param name="faceVolume"> The volume of face. </param>
		/// <param name="centerOfVolume"> The center of the volume that this face located.  Units are in meters. </param>
		public bool TryGetFaceVolume(INominalFace nomFace, out double faceVolume, out Point3D centerOfVolume)
		{
			bool result = Master.TryGetFaceVolume(Occurrence.GetMaster(nomFace), out faceVolume, out centerOfVolume);
			// Only the center is mapped into this occurrence's space. The volume comes back as the
			// master computed it, and the center is transformed even when result is false.
			centerOfVolume = this.TransformFromMaster * centerOfVolume;
			return result;
		}

		/// <summary>
		/// Gets the volume on the body using the thickness specified for each face.
		/// Units are in meters.  The center of volume is also computed.
		/// </summary>
		/// <param name="volume"> The total volume of all face volume s.  Units are in cubic meters. </param>
		/// <param name="centerOfVolume"> The center of mass of this midsurface body.  Units are in meters. </param>
		public bool TryGetBodyVolume(out double volume, out Point3D centerOfVolume)
		{
			bool result = Master.TryGetBodyVolume(out volume, out centerOfVolume);
			// As for a single face, the center is transformed and the volume is the master's,
			// whether or not result is true.
			centerOfVolume = this.TransformFromMaster * centerOfVolume;
			return result;
		}
	}
}
