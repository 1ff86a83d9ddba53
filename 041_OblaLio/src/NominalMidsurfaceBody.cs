namespace OblaLio
{
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using OblaLio.UserInterface;
	using OblaLio.Collections;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;

	/// <summary>
	/// The master representation of a nominal midsurface body in the CAE category.
	/// </summary>
	public class NominalMidsurfaceBody : NominalBody, INominalMidsurfaceBody
	{
		/// <summary>
		/// Create a master midsurface body
		/// </summary>
		/// <param name="parent">parent part</param>
		/// <param name="body">modeler body geometry</param>
		public static new INominalMidsurfaceBody Create( IPart parent, ISolidBody body)
		{
			// Uses GeometryDependent labeling. CreateFrom passes Immediate instead, because it
			// relabels every face and edge right after creation.
			return Create(parent, body, LabelOptions.GeometryDependent);
		}

		/// <summary>
		/// Create a master midsurface body
		/// </summary>
		/// <param name="parent">parent part</param>
		/// <param name="body">modeler body geometry</param>
		/// <param name="labelOptions">Should the faces and edges be labeled immeditely?</param>
		public static new INominalMidsurfaceBody Create(IPart parent, ISolidBody body, LabelOptions labelOptions)
		{
			// Both arguments are checked before PreCreateNominalBody runs, so nothing is prepared
			// for a null part or body.
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("body", body);

			PreCreateNominalBody(parent, body);
			var def = new NominalMidsurfaceBodyDef(parent.Definition, body);
			var nomMidsurfaceBody = def.GetEvaluation(parent.Context);
			nomMidsurfaceBody.Type = DesignBodyType.MidSurface;
			LabelNewBodyGeometry(nomMidsurfaceBody, body, labelOptions);
			return nomMidsurfaceBody;
		}

		/// <summary>
		/// Create a midsurface body with user properties
		/// </summary>
		/// <param name="parent">parent part</param>
		/// <param name="body">modeler body geometry</param>
		/// <param name="labelOptions">Should the faces and edges be labeled immeditely?</param>
		/// <param name="name">Name associated with the body</param>
		/// <param name="layer">Associated layer</param>
		/// <param name="color">Body color</param>
		/// <param name="visible">Body visibility</param>
		/// <param name="fillStyle">Body fillstyle</param>
		public static new INominalMidsurfaceBody CreateComplete(IPart parent, ISolidBody body, LabelOptions labelOptions, string name, ILayer layer, Color? color, bool? visible, FillStyle? fillStyle)
		{
			var nomMibBody = Create(parent, body, labelOptions);
			// The presentation is applied only when a body was created. A null from Create is
			// passed straight back.
			if (nomMibBody != null)
			{
				CreatePresentation(nomMibBody, GetDefaultBodyType(nomMibBody), name, layer, color, visible, fillStyle);
			}
			return nomMibBody;
		}

		/// <summary>
		/// Create a midsurface body from a nominal body using face thickness.
		/// </summary>
		/// <param name="nomBody">nominal body that will become the complete body for the midsurface body compliment</param>
		/// <param name="thickness">the uniform thickness of the body</param>
		public static INominalMidsurfaceBody CreateFrom(INominalBody nomBody, double thickness)
		{
			Argument.IsNotNull("nomBody", nomBody);

			// A zero, negative or sub-accuracy thickness yields null instead of a body, so callers
			// must check the result.
			if (thickness < Accuracy.DoubleAccuracy)
				return null;

			var parent = nomBody.Parent;
			var sourceDef = (NominalBodyDef)nomBody.Definition;
			// These maps are keyed by modeler geometry, so the new body's template faces and edges
			// can be matched back to the source's nominal ids.
			var nomFaces = new Dictionary<IFace, INominalFace>();
			var nomEdges = new Dictionary<IEdge, INominalEdge>();

			// The midsurface nominal body will start with the same body geometry
			// as the design body, however the labes and thus nominal faces and
			// edges for the midsurface body won't match the design body.
			// This function will pass reference to nominal faces and edges between
			// the design body and the new midsurface body so all construction groups
			// and other references will be respected approriatley.

			foreach (INominalFace nomFace in nomBody.Faces)
			{
				var modelerFace = nomFace.ModelerFace;
				// Add throws on a duplicate key, so each modeler face may belong to only one
				// nominal face. The same holds for edges below.
				nomFaces.Add(modelerFace, nomFace);
			}
			foreach (var nomEdge in nomBody.Edges)
			{
				var modelerEdge = nomEdge.ModelerEdge;
				nomEdges.Add(modelerEdge, nomEdge);
			}
			nomBody.Update();
			// The new body starts from the source's template geometry and takes its name, layer,
			// color, visibility and fill style. The labels from Immediate labeling are replaced by
			// the loops below.
			var nomMidsurface = CreateComplete(parent, sourceDef.RawFormTemplate.Body, LabelOptions.Immediate,
							CaptionHelper.GetName(nomBody, true), nomBody.Layer, nomBody.MasterOverrideColor, AppearanceHelper.IsVisible(nomBody), nomBody.OverrideFillStyle);

			var mpFormTemplate = nomMidsurface.Definition.RawFormTemplate;
			foreach (var modelerFace in mpFormTemplate.Body.Faces)
			{
				// The indexer throws KeyNotFoundException when a template face was not collected
				// from nomBody, so every face must match. Unmatched edges are only traced and keep
				// their new labels.
				var nomFace = nomFaces[modelerFace];
				var nomFaceID = nomFace.Id;
				mpFormTemplate.LabelFace(modelerFace, nomFaceID);
			}

			foreach (var modelerEdge in mpFormTemplate.Body.Edges)
			{
				INominalEdge nomEdge;
				if (nomEdges.TryGetValue(modelerEdge, out nomEdge))
				{
					mpFormTemplate.LabelEdge(modelerEdge, nomEdge.Id);
				}
				else
				{
					Trace.WriteLine("Could not find nom edge for modeler edge:" + modelerEdge);
				}
			}
			// Identity is taken over only after every matched face and edge carries the source id.
			// Both bodies are then updated.
			nomMidsurface.AssumeIdentityInPlace(nomBody);
			nomBody.Update();
			nomMidsurface.Update();
			// Thickness is set last, after the body holds its final identity.
			nomMidsurface.BodyThickness = thickness;
			return nomMidsurface;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="def"></param>
		internal protected NominalMidsurfaceBody(IEvalContext context, INominalMidsurfaceBodyDef def) : base(context, def)
		{
		}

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
			set => base.Parent = value;
		}


		/// <summary>
		/// Asks this object to record state infromation that will tell the system
		/// what has changed since the last transaction.  This allows the system
		/// to seurely undo edits by assigning the original state information
		/// back onto the objects that were edited.
		/// </summary>
		/// <param name="state">A state object that can be used to track state.</param>
		public void RecordUpdateState(IUpdateState state) => base.RecordUpdateState(state);


		/// <summary>
		/// Updates this object.
		/// </summary>
		public void Update() => base.Update();

		/// <summary>
		/// Creates some displayable geometry associated with this body.
		/// </summary>
		/// <param name="instance">The instance that defines its context</param>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new NominalMidsurfaceBodyOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// A published event when the midsurface body is first encountered.
		/// Assuming the burden of dispatching the event through an IP.
		/// </summary>
		public static event EventHandler ThreadFirstEncountered;

		/// <summary>
		/// This is very much Debug-Only code, because we only want to ever let this fire one time.
		/// </summary>
		[Conditional("DEBUG")]
		internal static void LogThreadFirstEncountered()
		{
			// The flag is set only when a handler ran, so the event fires once: for the first call
			// made while someone is subscribed. Calls to this method are removed from non-DEBUG
			// builds.
			if (threadLogged)
				return;
			if (ThreadFirstEncountered != null)
			{
				ThreadFirstEncountered(null, EventArgs.Empty);
				threadLogged = true;
			}
		}

		// internals
		private static bool threadLogged;

		/// <summary>
		/// cast the definition to a midsurface body definition type.
		/// </summary>
		NominalMidsurfaceBodyDef NominalMidsurfaceBodyDef
		{
			get
			{
				return (NominalMidsurfaceBodyDef)this.Definition;
			}
		}

		/// <inheritdoc/>
		public override INominalBody CreateNewBody(IPart parent, ISolidBody modelerBody, LabelOptions labelOptions)
		{
			// Closed geometry becomes a plain nominal body. Only open geometry stays a midsurface
			// body.
			if (modelerBody.IsClosedBody)
			{
				return NominalBody.Create(parent, modelerBody, labelOptions);
			}
			else
			{
				return Create(parent, modelerBody, labelOptions);
			}
		}

		private void TransferThickness(NominalMidsurfaceBody targetMidsurfaceBody, IDictionary<INominalFace, INominalFace> faceToOriginal, bool transBodyThickness)
		{
			// Non-midsurface targets arrive here as null from the caller's cast and are skipped.
			// Copying onto itself is skipped too.
			if (targetMidsurfaceBody == null || this == targetMidsurfaceBody)
				return;

			// Body thickness and offset type are copied only when asked. Per-face thickness is
			// copied either way.
			if (transBodyThickness)
			{
				targetMidsurfaceBody.BodyThickness = this.BodyThickness;
				targetMidsurfaceBody.BodyOffsetType = this.BodyOffsetType;
			}
			double thickness;
			INominalFace original;
			foreach (var nomFace in targetMidsurfaceBody.Faces)
			{
				// A thickness stored under the target face's own moniker wins. Otherwise the face
				// it came from, per faceToOriginal, is tried. Faces with neither are left
				// untouched.
				if (this.Definition.TryGetFaceThickness(nomFace.Moniker, out thickness))
				{
					targetMidsurfaceBody.SetFaceThickness(nomFace, thickness);
				}
				else if (faceToOriginal != null && faceToOriginal.TryGetValue(nomFace, out original))
				{
					if (this.Definition.TryGetFaceThickness(original.Moniker, out thickness))
					{
						targetMidsurfaceBody.SetFaceThickness(nomFace, thickness);
					}
				}
			}
		}
		/// <inheritdoc/>
		public override void OnFacesSeparated(ICollection<INominalBody> createdBodies, IDictionary<INominalFace, INominalFace> faceToOriginal)
		{
			foreach (var item in createdBodies)
			{
				// Each created body receives body thickness and offset type as well as face
				// thickness.
				TransferThickness(item as NominalMidsurfaceBody, faceToOriginal, true);
			}
		}

		public override void TransferFaceProperties(INominalBody targetBody, INominalFace targetFace, IDictionary<INominalFace, INominalFace> faceToOriginal)
		{
			// Only midsurface targets carry face thickness. Any other body is ignored.
			var targetMidsurfaceBody = targetBody as NominalMidsurfaceBody;
			if (targetMidsurfaceBody == null)
				return;

			double thickness;
			// The lookup order matches TransferThickness: the target face's own moniker first,
			// then its original from faceToOriginal.
			if (this.Definition.TryGetFaceThickness(targetFace.Moniker, out thickness))
			{
				targetMidsurfaceBody.SetFaceThickness(targetFace, thickness);
			}
			else
			{
				INominalFace original;
				if (faceToOriginal != null && faceToOriginal.TryGetValue(targetFace, out original))
				{
					if (this.Definition.TryGetFaceThickness(original.Moniker, out thickness))
					{
						targetMidsurfaceBody.SetFaceThickness(targetFace, thickness);
					}
				}
			}
		}

		/// <inheritdoc/>
		public override void Copy(IPart newParent, Func<ISolidBody, CopyTracker, ISolidBody> bodyCopyFunction, bool sameName = false, ICopyMappingTable mapTable = null)
		{
			// For a deleted body or a null parent, Copy does nothing and adds nothing to mapTable.
			if (this.IsDeleted)
				return;
			if (newParent == null)
				return ;

			// A fresh table is used when none is given. Callers may omit it, but then cannot read
			// the mapping afterwards.
			if (mapTable == null)
				mapTable = new CopyMappingTable();

			// The tracker records face and edge correspondence during the geometry copy and is
			// passed on to CopyNominalBodySiblings.
			var tracker = new CopyTracker(TrackerOptions.Faces | TrackerOptions.Edges);
			var newComp = Create(newParent, bodyCopyFunction(Form.Body, tracker), LabelOptions.GeometryDependent);
			mapTable.Add(this, newComp);

			newComp.Type = this.Type;
			newComp.BodyThickness = this.BodyThickness;
			newComp.BodyOffsetType = this.BodyOffsetType;
			CopyNominalBodySiblings(this, newComp, tracker, newParent, mapTable);
			foreach (var item in this.Faces)
			{
				double thickness;
				IEvaluation eval;
				// Only override thickness is copied per face, and only for faces found in
				// mapTable. Other faces rely on the body thickness copied above.
				if (this.TryGetFaceOverrideThickness(item, out thickness) &&
							mapTable.TryGetValue(item, out eval) )
				{
					var newSpaceFace = eval as INominalFace;
					newComp.SetFaceThickness(newSpaceFace, thickness);
				}
			}
			CopyRelated(this, newParent, sameName, mapTable, newComp);
			new BodyAppearanceHelper(this).Apply(newComp);
			OnNominalBodyCopied(this, newComp, mapTable);
		}

		/// <summary>
		/// Determines if each face on the midsurface body has the same thickness
		/// returns thickness in meters
		/// </summary>
		/// <param name="thickness"></param>
		public bool TryGetCommonThickness(out double thickness)
		{
			// thickness is 0 whenever false is returned.
			thickness = 0.0;
			double? thick = null;
			foreach (var nomFace in this.Faces)
			{
				if (!TryGetFaceThickness(nomFace, out var faceThickness))
				{
					return false;
				}
				if (thick == null)
				{
					thick = faceThickness;
				}
				else
				{
					// Each face is compared with the first face's thickness, with FitTolerance
					// used for both tolerance arguments.
					if (!Accuracy.WithinTolerance(thick.Value, faceThickness, Accuracy.FitTolerance, Accuracy.FitTolerance))
					{
						return false;
					}
				}
			}
			// A body with no faces has no common thickness.
			if (thick == null)
				return false;
			thickness = thick.Value;
			return true;
		}

		/// <summary>
		/// Gets the volume of the thin solid created by this midsurface face assuming the
		/// mid surface body thickness with be the thickness of the thin solid.
		/// Units are in meters.  The center of volume is also computed.
		/// </summary>
		/// <param name="nomFace"> The nominal face on the midsurface body. </param>
		/// <param name="volume"> The volume of face. </param>
		/// <param name="centerOfVolume"> The center of the volume that this face located.  Units are in meters. </param>
		public bool TryGetFaceVolume(INominalFace nomFace, out double volume, out Point3D centerOfVolume)
		{
			bool result = false;
			volume = 0.0;
			centerOfVolume = Point3D.Origin;
			double thickNess = 0.0;
			if (TryGetFaceThickness(nomFace, out thickNess))
			{
				// Example: an area of 0.01 m² and a thickness of 0.002 m give 2e-5 m³.
				double faceArea = nomFace.ModelerFace.Area;
				// A face with no thickness, zero area or zero thickness returns false, with volume
				// 0 and the center at the origin.
				if (faceArea > 0.0 && thickNess > 0.0)
				{
					result = true;
					volume = faceArea * thickNess;
					// The center is the face's own center of mass, with no shift for
					// BodyOffsetType.
					centerOfVolume = nomFace.ModelerFace.GetCenterOfMass();
				}
			}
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
			// somethingbad stays true only while every face yields a volume. The first failing
			// face stops the loop and false is returned.
			bool somethingbad = true;
			volume = 0.0;
			centerOfVolume = Point3D.Origin;
			foreach (var nomFace in this.Faces)
			{
				double faceThickness = 0.0;
				Point3D faceCenterOfMass = Point3D.Origin;
				if (TryGetFaceVolume(nomFace, out faceThickness, out faceCenterOfMass))
				{
					volume += faceThickness;
					// Centers are weighted by face volume. Volumes 2 and 6 at x = 0 and x = 4 give
					// a center at x = 3.
					centerOfVolume = centerOfVolume + faceCenterOfMass * faceThickness;
				}
				else
				{
					somethingbad = false;
					break;
				}
			}
			if (somethingbad)
				centerOfVolume = centerOfVolume * (1.0 / volume);
			return somethingbad;
		}

		/// <summary>
		/// Gets the thickness associated with the nominal face.  This method is identical to
		/// calling nominalBody.Definition.TryGetFaceThickness(nominalFace.Moniker, out thickness)
		/// </summary>
		/// <param name="nomFace">face whose thick is being queried</param>
		/// <param name="thickness">thickness in meters</param>
		public bool TryGetFaceThickness(INominalFace nomFace, out double thickness)
		{
			return this.Definition.TryGetFaceThickness(nomFace.Moniker, out thickness);
		}

		/// <summary>
		/// Gets the max thickness not associated with an until-dimension.
		/// </summary>
		/// <param name="nomFace">face whose thick is being queried</param>
		/// <param name="thickness">thickness in meters</param>
		public bool TryGetFaceOverrideThickness(INominalFace nomFace, out double thickness)
		{
			return this.Definition.TryGetFaceOverrideThickness(nomFace.Moniker, out thickness);
		}

		/// <summary>
		/// Sets the thickness for a specified face in meters.
		/// </summary>
		/// <param name="nomFace"></param>
		/// <param name="thickness">thickness in meters</param>
		public void SetFaceThickness(INominalFace nomFace, double thickness)
		{
			this.Definition.SetFaceThickness(nomFace.Moniker, thickness);
			// The parameter is reused for the common value. When every face now agrees, that value
			// becomes the body thickness and per-face overrides are cleared. A common zero
			// thickness also drops all source face pairs.
			if (this.TryGetCommonThickness(out thickness))
			{
				this.Definition.BodyThickness = thickness;
				this.Definition.ClearFaceOverrideThickness();
				if (Accuracy.LengthIsZero(thickness))
				{
					DropAllSourceFaces();
				}
			}
		}

		/// <summary>
		/// Gets or sets the wall thickness to use for this body.
		/// </summary>
		public double BodyThickness
		{
			get { return this.Definition.BodyThickness; }
			set { this.Definition.BodyThickness = value; }
		}

		/// <summary>
		/// How the thickness is applied relative to the mid face.
		/// </summary>
		public MidSurfaceOffsetType BodyOffsetType
		{
			get { return this.Definition.BodyOffsetType; }
			set { this.Definition.BodyOffsetType = value; }
		}

		private INominalFace GetSelfOrSurvivorFace(IDocument doc, IMoniker<INominalFace> nomFaceMoniker)
		{
			// A null moniker, or one with no original or survivor, resolves to null. When there
			// are several survivors, only the first is used.
			if (nomFaceMoniker == null)
				return null;

			var nomFaceDefs = NominalFaceHelper.GetOriginalOrSurvivorDefs(doc, nomFaceMoniker);
			if (nomFaceDefs.Count < 1)
				return null;

			// caller will be responsible for checking if nomFace is the result of a merge and updating accordingly
			return Context.GetEvaluation(nomFaceDefs.GetFirstMember()) as INominalFace;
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
			Pair<IMoniker<INominalFace>, ObjectId> momSource1, momSource2;
			IDocument doc = Context.Document;

			// Both source faces must resolve. If either is gone, both outs are reset to a null
			// face with ObjectId.Empty and false is returned.
			if (this.Definition.TryGetSourceFaces(midsurfaceFace.Moniker, out momSource1, out momSource2))
			{
				var source1Face = GetSelfOrSurvivorFace(doc, momSource1.First);
				var source2Face = GetSelfOrSurvivorFace(doc, momSource2.First);
				if (source1Face != null && source2Face != null)
				{
					source1 = new Pair<INominalFace, ObjectId>(source1Face, momSource1.Second);
					source2 = new Pair<INominalFace, ObjectId>(source2Face, momSource2.Second);
					return true;
				}
			}
			source1 = new Pair<INominalFace, ObjectId>(null, ObjectId.Empty);
			source2 = new Pair<INominalFace, ObjectId>(null, ObjectId.Empty);
			return false;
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
			// A null design face is stored as a null moniker with ObjectId.Empty. Each non-null
			// face is stored with its current UpdateState.
			this.Definition.SetSourceFaces(face.Moniker,
				face1 != null ? face1.Moniker : null, face1 != null ? face1.Definition.UpdateState : ObjectId.Empty,
				face2 != null ? face2.Moniker : null, face2 != null ? face2.Definition.UpdateState : ObjectId.Empty);
		}

		/// <summary>
		/// attempt to retrieve the source component for this midsurface body.  This source component may no longer
		/// exist.
		/// </summary>
		public IComponent TryGetSourceComponent()
		{
			var mom = this.Definition.TryGetSourceComponent();
			// Returns null when no source component was recorded.
			if (mom == null)
				return null;
			return mom.Resolve(Context);
		}
		/// <summary>
		/// set, associate the source component for the new midsurface body.  This is used to display the
		/// "copy of" string in the model tree.
		/// </summary>
		/// <param name="componnet">Nominal internal component</param>
		public void SetSourceComponent(IComponent componnet)
		{
			// componnet is dereferenced, so it must not be null.
			this.Definition.SetSourceComponent(componnet.Moniker);
		}

		/// <summary>
		/// Drop all source face references.
		/// This is useful for doing an update in the tree when none of the midsurface's design bodies excist.
		/// </summary>
		public void DropAllSourceFaces()
		{
			this.Definition.CleareSourceFacePairs();
		}
	}
}
