/*
 * Presents a sheet-metal text feature as it appears under one transform instance, with nearly
 * every query forwarded to the master text. The planar geometry (Plane, Frame, the geometry
 * getters) and the bounding box are moved into this occurrence's space using TransformFromMaster.
 * The glyph dictionaries, anchor face, folded body and type come back from the master unchanged.
 * The typed Original, Master and Definition accessors cast the base values, and the moniker
 * members differ only in the interface type and context they pass to GetMoniker.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
	public class SheetMetalTextOcc : TransformOcc, ISheetMetalTextOcc, ISheetMetalText, IPlanarEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IPlanarEvaluation>, IDatumBase, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, OblaLio.Geometry.IScalable, IHasMoniker<ISheetMetalText>, IOccurrence<ISheetMetalText>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IDatumBase>, IOccurrence<IPlanarEvaluation>
	{
		/// <summary>
		/// Both arguments go straight to the base TransformOcc, which holds the instance and
		/// original that Master, Context and TransformFromMaster are later read from.
		/// </summary>
		public SheetMetalTextOcc(ITransformInstance instance, ISheetMetalText original) : base(instance, original)
		{
		}

		public ISheetMetalText Original
		{
			get
			{
				return (ISheetMetalText)base.Original;
			}
		}

		public ISheetMetalText Master
		{
			get
			{
				return (ISheetMetalText)base.Master;
			}
		}

		/// <summary>
		/// Uses the caller's context, while Moniker below uses this occurrence's own base.Context.
		/// </summary>
		public IMoniker<ISheetMetalText> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISheetMetalText>(sourceContext);
		}

		public IMoniker<ISheetMetalText> Moniker
		{
			get
			{
				return this.GetMoniker<ISheetMetalText>(base.Context);
			}
		}

		public ISheetMetalTextDef Definition
		{
			get
			{
				return (ISheetMetalTextDef)base.Definition;
			}
		}

		public IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				// Parent comes from the base and cannot be reassigned through an occurrence.
				throw Occurrence.ErrorNotSupported;
			}
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passing this as the original lets an occurrence be instanced again, building a chain
			// of occurrences. The cast throws InvalidCastException for an instance that is not an
			// ITransformInstance.
			return new SheetMetalTextOcc((ITransformInstance)instance, this);
		}

		public SheetMetalTextType Type
		{
			get
			{
				// The type is read from the master and cannot be set here, since the setter always
				// throws.
				return Master.Type;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public IEvaluation Note
		{
			get
			{
				// Unlike the glyph dictionaries, the note is passed through the base GetOccurrence
				// instead of being returned as the master's object.
				return base.GetOccurrence<IEvaluation>(Master.Note);
			}
		}

		public INominalBody GetFoldedMasterBody()
		{
			return Master.GetFoldedMasterBody();
		}

		public System.Collections.Generic.IDictionary<IEvaluation, OblaLio.Modeler.ISolidBody> FoldedGlyphsSheet
		{
			get
			{
				return Master.FoldedGlyphsSheet;
			}
		}

		public System.Collections.Generic.IDictionary<OblaLio.Modeler.IFace, System.Collections.Generic.IList<OblaLio.Modeler.ISolidBody>> FoldedGlyphs
		{
			get
			{
				return Master.FoldedGlyphs;
			}
		}

		public System.Collections.Generic.IDictionary<OblaLio.Modeler.ISolidBody, System.Collections.Generic.IDictionary<OblaLio.Modeler.IFace, System.Collections.Generic.IList<OblaLio.Modeler.ISolidBody>>> FlatGlyphs
		{
			get
			{
				return Master.FlatGlyphs;
			}
		}

		public void SetGlyphs(System.Collections.Generic.IDictionary<IEvaluation, OblaLio.Modeler.ISolidBody> foldedGlyphsSheet, System.Collections.Generic.IDictionary<OblaLio.Modeler.IFace, System.Collections.Generic.IList<OblaLio.Modeler.ISolidBody>> foldedGlyphs, System.Collections.Generic.IDictionary<OblaLio.Modeler.ISolidBody, System.Collections.Generic.IDictionary<OblaLio.Modeler.IFace, System.Collections.Generic.IList<OblaLio.Modeler.ISolidBody>>> flatGlyphs)
		{
			// Writes the glyph maps on the master, not on this occurrence.
			Master.SetGlyphs(foldedGlyphsSheet, foldedGlyphs, flatGlyphs);
		}

		public void ValidateUpdate()
		{
			Master.ValidateUpdate();
		}

		public INominalFace GetAnchorFace()
		{
			return Master.GetAnchorFace();
		}

		/// <summary>
		/// These explicit implementations give each interface view a moniker typed to that
		/// interface. Each one still keys on the same occurrence and follows the same base.Context
		/// versus sourceContext split.
		/// </summary>
		IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
		{
			get
			{
				return this.GetMoniker<IPlanarEvaluation>(base.Context);
			}
		}

		IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
		{
			get
			{
				return this.GetMoniker<IPlanarEvaluation>(base.Context);
			}
		}

		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
		{
			get
			{
				return this.GetMoniker<IFramedEvaluation>(base.Context);
			}
		}

		IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IFramedEvaluation>(sourceContext);
		}

		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
		{
			get
			{
				return this.GetMoniker<IFramedEvaluation>(base.Context);
			}
		}

		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IFramedEvaluation>(sourceContext);
		}

		/// <summary>
		/// The frame of the plane the text lies on, in this occurrence's space.
		/// </summary>
		public IFrame Frame
		{
			get
			{
				return Plane.Frame;
			}
		}

		public bool IsPlaneImmutable
		{
			get
			{
				return ((IPlanarEvaluation)Master).IsPlaneImmutable;
			}
		}

		public OblaLio.Geometry.IPlane Plane
		{
			get
			{
				// Rebuilt from the master's plane on every read, so Frame and the geometry getters
				// below each trigger a fresh transformed plane.
				return ((IPlanarEvaluation)Master).Plane.CreateTransformedCopy(TransformFromMaster);
			}
		}

		IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Original
		{
			get
			{
				return (IPlanarEvaluation)Original;
			}
		}

		IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Master
		{
			get
			{
				return (IPlanarEvaluation)Master;
			}
		}

		IDatumBase IOccurrence<IDatumBase>.Original
		{
			get
			{
				return (IDatumBase)Original;
			}
		}

		IDatumBase IOccurrence<IDatumBase>.Master
		{
			get
			{
				return (IDatumBase)Master;
			}
		}

		IMoniker<IGeometric> IGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(base.Context);
			}
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(base.Context);
			}
		}

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		public bool IsReversed
		{
			get
			{
				return ((IGeometric)Master).IsReversed;
			}
		}

		public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
		{
			geometry = Plane;
			// Succeeds whenever the transformed plane is non-null, so the geometry is always the
			// plane.
			return geometry != null;
		}

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry
		{
			// Returns null when the plane is not a TGeometry, rather than throwing.
			return Plane as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry
		{
			return Plane is TGeometry;
		}

		public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf)
		{
			// The caller's matrix is multiplied with TransformFromMaster so the master's box is
			// measured in this occurrence's placement. Swapping the operands would give a
			// different box whenever the two matrices do not commute.
			return ((OblaLio.Geometry.IBounded)Master).GetBoundingBox(transf * TransformFromMaster);
		}

		/// <summary>
		/// The matrix is applied to the master as given, without combining it with
		/// TransformFromMaster.
		/// </summary>
		public void Transform(OblaLio.Geometry.Matrix transform)
		{
			((OblaLio.Geometry.ITransformable)Master).Transform(transform);
		}

		/// <summary>
		/// The scale is handed to the master unchanged, the same way Transform is.
		/// </summary>
		public void Scale(OblaLio.Geometry.NonUniformScale scale)
		{
			((OblaLio.Geometry.IScalable)Master).Scale(scale);
		}
	}
}
