/*
 * Attaches a color material to a nominal body, face or mesh and answers lookups about it.
 * CreateOrUpdate keeps the first existing SurfaceColor found through back-references of the
 * subject's master, gives it the new material, deletes the rest, and builds a new definition only
 * when none were found. Lookups come in two kinds: GetSurfaceColors and GetSurfaceColor read
 * evaluation back-references, while the definition-based TryGet and Has helpers read definition
 * back-references. Both kinds resolve an occurrence to its master first, turn any exception into
 * null and pick the last member when several exist. Instance members read the color and material
 * from the definition and pass SetSurfaceColor through to it.
 */
using OblaLio.Collections;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace OblaLio
{
	public class SurfaceColor : Wrapper, ISurfaceColor, IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<ISurfaceColor>, IColorMaterialProvider, IColor
	{
		public static ISurfaceColor CreateOrUpdate(IPart parent, IEvaluation subject, IColorMaterial colorMaterial)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("subject", subject);
			ICollection<ISurfaceColor> surfaceColors = GetSurfaceColors(subject);
			// GetSurfaceColors yields null when its lookup throws; that case is handled as having
			// no existing colors.
			if (surfaceColors == null)
			{
				surfaceColors = EmptyCollection<ISurfaceColor>.Default;
			}
			ISurfaceColor surfaceColor = null;
			// Iterates a copy so the Delete calls below do not modify the collection being
			// enumerated.
			foreach (ISurfaceColor item in CollectionHelper.Copy(surfaceColors))
			{
				if (surfaceColor == null)
				{
					// Example: with three existing colors, the first gets the new material and is
					// returned, and the other two are deleted.
					surfaceColor = item;
					surfaceColor.SetSurfaceColor(colorMaterial);
					continue;
				}
				item.Delete();
			}
			if (surfaceColor == null)
			{
				// Only reached when nothing existed; the material goes into the new definition's
				// constructor instead of SetSurfaceColor.
				surfaceColor = new SurfaceColorDef(parent.Definition, subject.Definition, colorMaterial).GetEvaluation(parent.Context);
			}
			return surfaceColor;
		}

		public static ICollection<ISurfaceColor> GetSurfaceColors(IEvaluation eval)
		{
			try
			{
				// Only bodies, faces and meshes are looked up; null or any other type gets an
				// empty collection, while an exception gives null.
				if ((object)eval != null && (eval is INominalBody || eval is INominalFace || eval is IMesh))
				{
					// Resolving to the master makes every occurrence of an object share the
					// master's colors.
					eval = Occurrence.GetMaster<IEvaluation>(eval);
					return eval.Context.GetBackReferences<ISurfaceColor, SurfaceColorToFaceReferenceType>(eval.Id);
				}
				return EmptyCollection<ISurfaceColor>.Default;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static ICollection<ISurfaceColorDef> GetSurfaceColorDefinitionsOrNull(IEvaluation eval)
		{
			try
			{
				// No type filter here, unlike GetSurfaceColors; null input and thrown exceptions
				// both give null.
				if ((object)eval == null)
				{
					return null;
				}
				eval = Occurrence.GetMaster<IEvaluation>(eval);
				return DefinitionBackReferenceManager.GetBackReferenceDefinitionsOrNull<ISurfaceColorDef, SurfaceColorToFaceReferenceType>(eval.Definition);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static ISurfaceColor GetSurfaceColor(IEvaluation eval)
		{
			ICollection<ISurfaceColor> surfaceColors = GetSurfaceColors(eval);
			// Null and empty results both become null; otherwise the last member is taken when
			// several colors are attached.
			if (surfaceColors == null || surfaceColors.Count < 1)
			{
				return null;
			}
			return CollectionHelper.GetLastMember(surfaceColors);
		}

		private static ISurfaceColorDef GetSurfaceColorDefinition(IEvaluation eval)
		{
			ICollection<ISurfaceColorDef> surfaceColorDefinitionsOrNull = GetSurfaceColorDefinitionsOrNull(eval);
			if (surfaceColorDefinitionsOrNull == null || surfaceColorDefinitionsOrNull.Count < 1)
			{
				return null;
			}
			return CollectionHelper.GetLastMember(surfaceColorDefinitionsOrNull);
		}

		public static bool TryGetSurfaceColor(IEvaluation face, out ISurfaceColor faceColor)
		{
			faceColor = GetSurfaceColor(face);
			return faceColor != null;
		}

		public static bool TryGetSurfaceColor(IEvaluation face, out IColorMaterialProvider colorMaterialProvider)
		{
			// Returns the definition itself as the provider, not the evaluation.
			colorMaterialProvider = GetSurfaceColorDefinition(face);
			return colorMaterialProvider != null;
		}

		public static bool TryGetSurfaceColor(IEvaluation face, out IColor iColor)
		{
			iColor = GetSurfaceColorDefinition(face);
			return iColor != null;
		}

		public static bool TryGetSurfaceColor(IEvaluation face, out Color color)
		{
			ISurfaceColorDef surfaceColorDefinition = GetSurfaceColorDefinition(face);
			if (surfaceColorDefinition == null)
			{
				return TryGetHelper.Failed<Color>(out color);
			}
			// The color comes from the definition's material viewed as IColor, not from a field of
			// its own.
			color = ((IColor)((IColorMaterialProvider)surfaceColorDefinition).ColorMaterial).Color;
			return true;
		}

		[Conditional("DEBUG")]
		public static void AssertNoSurfaceColorMaterial(IEvaluation face)
		{
		}

		public static bool TryGetSurfaceColorMaterial(IEvaluation eval, out IColorMaterial colorMaterial)
		{
			ISurfaceColorDef surfaceColorDefinition = GetSurfaceColorDefinition(eval);
			if (surfaceColorDefinition == null)
			{
				return TryGetHelper.Failed<IColorMaterial>(out colorMaterial);
			}
			// Returns false when a definition exists but carries no material; colorMaterial is
			// then null.
			colorMaterial = ((IColorMaterialProvider)surfaceColorDefinition).ColorMaterial;
			return colorMaterial != null;
		}

		public static bool HasSurfaceColorMaterial(IEvaluation eval)
		{
			ISurfaceColorDef surfaceColorDefinition = GetSurfaceColorDefinition(eval);
			if (surfaceColorDefinition == null)
			{
				return false;
			}
			return ((IColorMaterialProvider)surfaceColorDefinition).ColorMaterial != null;
		}

		public static bool HasSurfaceColor(IEvaluation face)
		{
			// True even when the definition's material is null, unlike HasSurfaceColorMaterial.
			return GetSurfaceColorDefinition(face) != null;
		}

		protected internal SurfaceColor(IEvalContext context, ISurfaceColorDef def)
			: base(context, def)
		{
		}

		public IMoniker<ISurfaceColor> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISurfaceColor>(sourceContext);
		}

		public IMoniker<ISurfaceColor> Moniker
		{
			get
			{
				return GetMoniker<ISurfaceColor>(base.Context);
			}
		}

		public new ISurfaceColorDef Definition
		{
			get
			{
				return (ISurfaceColorDef)base.Definition;
			}
		}

		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		bool IColor.Equals(IColor other)
		{
			// Equality compares color materials; an argument that is not an IColorMaterialProvider
			// is passed as null.
			return SurfaceColorHelper.EqualColorMaterials(this, other as IColorMaterialProvider);
		}

		public Color Color
		{
			get
			{
				return ((IColor)((IColorMaterialProvider)Definition).ColorMaterial).Color;
			}
		}

		public IColorMaterial ColorMaterial
		{
			get
			{
				return ((IColorMaterialProvider)Definition).ColorMaterial;
			}
		}

		public void SetSurfaceColor(IColorMaterial material)
		{
			// Forwards to the definition, so the change is made there and read back by Color and
			// ColorMaterial.
			Definition.SetSurfaceColor(material);
		}
	}
}
