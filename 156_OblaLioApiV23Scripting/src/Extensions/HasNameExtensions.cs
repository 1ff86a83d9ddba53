/*
 * Gives script code a name getter and setter for each kind of document object by testing the
 * object's runtime type. For most kinds, a type with the General suffix is tested first, and its
 * name is read or written on its Master; otherwise the plain type's own Name is used. Setters
 * ignore any object whose type they do not match, null included. Getters throw ArgumentException
 * for such objects, so a foreign or null object fails only when its name is read.
 */
using System;
using ScriptFoundation.Source;
using OblaLio;

namespace OblaLio.Api.V23.Scripting.Extensions
{
	/// <summary>
	/// The usage filter is set once on this class rather than on each method, unlike the per-method
	/// attributes in DocObjectExtensions.
	/// </summary>
	[ScriptIntellisenseUsage(UsageFilter.PublicOnly)]
	public static class HasNameExtensions
	{
		/// <summary>
		/// Component names sit two levels down. For a ComponentGeneral g, the write lands on
		/// g.Master.Content.Master.Name, while a plain Component c starts one hop later, at
		/// c.Content.Master.Name.
		/// </summary>
		public static void SetName(this IComponent obj, string name)
		{
			if (obj is ComponentGeneral general)
			{
				general.Master.Content.Master.Name = name;
				// Returning here means the Component test below is reached only when the object is
				// not a ComponentGeneral.
				return;
			}

			if (obj is Component component)
			{
				component.Content.Master.Name = name;
			}
		}

		/// <summary>
		/// Reads exactly the path that SetName writes for the same object. Any other type, or null,
		/// reaches the ArgumentException.
		/// </summary>
		public static string GetName(this IComponent obj)
		{
			if (obj is ComponentGeneral general)
			{
				return general.Master.Content.Master.Name;
			}

			if (obj is Component component)
			{
				return component.Content.Master.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		/// <summary>
		/// AppearanceState has no General variant, so its Name is used directly, and any other
		/// implementation is left untouched.
		/// </summary>
		public static void SetName(this IAppearanceState obj, string name)
		{
			if (obj is AppearanceState state)
			{
				state.Name = name;
			}
		}

		public static string GetName(this IAppearanceState obj)
		{
			if (obj is AppearanceState state)
			{
				return state.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		/// <summary>
		/// From here on, each kind pairs a General type, whose name is held by its Master, with a
		/// plain type that holds its own Name. Renaming through a General object changes that
		/// Master, so every General object sharing it reads back the new name.
		/// </summary>
		public static void SetName(this IDesignBody obj, string name)
		{
			if (obj is DesignBodyGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is DesignBody body)
			{
				body.Name = name;
			}
		}

		/// <summary>
		/// The General test comes first, so an object matching both types reports its Master's
		/// name.
		/// </summary>
		public static string GetName(this IDesignBody obj)
		{
			if (obj is DesignBodyGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is DesignBody body)
			{
				return body.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IDesignMesh obj, string name)
		{
			if (obj is DesignMeshGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is DesignMesh mesh)
			{
				mesh.Name = name;
			}
		}

		public static string GetName(this IDesignMesh obj)
		{
			if (obj is DesignMeshGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is DesignMesh mesh)
			{
				return mesh.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		/// <summary>
		/// Barcodes, beams, coordinate systems, datum lines, points and planes, design curves,
		/// custom objects, images, parts, notes and symbols all repeat this General-then-plain
		/// shape. A new kind should follow the same order in both its setter and its getter.
		/// </summary>
		public static void SetName(this IBarcode obj, string name)
		{
			if (obj is BarcodeGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is Barcode barcode)
			{
				barcode.Name = name;
			}
		}

		public static string GetName(this IBarcode obj)
		{
			if (obj is BarcodeGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is Barcode barcode)
			{
				return barcode.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IBeam obj, string name)
		{
			if (obj is BeamGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is Beam beam)
			{
				beam.Name = name;
			}
		}

		public static string GetName(this IBeam obj)
		{
			if (obj is BeamGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is Beam beam)
			{
				return beam.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this ICoordinateSystem obj, string name)
		{
			if (obj is CoordinateSystemGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is CoordinateSystem cs)
			{
				cs.Name = name;
			}
		}

		public static string GetName(this ICoordinateSystem obj)
		{
			if (obj is CoordinateSystemGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is CoordinateSystem cs)
			{
				return cs.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IDatumLine obj, string name)
		{
			if (obj is DatumLineGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is DatumLine line)
			{
				line.Name = name;
			}
		}

		public static string GetName(this IDatumLine obj)
		{
			if (obj is DatumLineGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is DatumLine line)
			{
				return line.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IDatumPoint obj, string name)
		{
			if (obj is DatumPointGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is DatumPoint point)
			{
				point.Name = name;
			}
		}

		public static string GetName(this IDatumPoint obj)
		{
			if (obj is DatumPointGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is DatumPoint point)
			{
				return point.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IDatumPlane obj, string name)
		{
			if (obj is DatumPlaneGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is DatumPlane plane)
			{
				plane.Name = name;
			}
		}

		public static string GetName(this IDatumPlane obj)
		{
			if (obj is DatumPlaneGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is DatumPlane plane)
			{
				return plane.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IDesignCurve obj, string name)
		{
			if (obj is DesignCurveGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is DesignCurve curve)
			{
				curve.Name = name;
			}
		}

		public static string GetName(this IDesignCurve obj)
		{
			if (obj is DesignCurveGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is DesignCurve curve)
			{
				return curve.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this ICustomObject obj, string name)
		{
			if (obj is CustomObjectGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is CustomObject customObject)
			{
				customObject.Name = name;
			}
		}

		public static string GetName(this ICustomObject obj)
		{
			if (obj is CustomObjectGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is CustomObject customObject)
			{
				return customObject.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IImage obj, string name)
		{
			if (obj is ImageGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is Image image)
			{
				image.Name = name;
			}
		}

		public static string GetName(this IImage obj)
		{
			if (obj is ImageGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is Image image)
			{
				return image.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IPart obj, string name)
		{
			if (obj is PartGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is Part part)
			{
				part.Name = name;
			}
		}

		public static string GetName(this IPart obj)
		{
			if (obj is PartGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is Part part)
			{
				return part.Name;
			}

			throw new ArgumentException("Unexpected type");

		}

		public static void SetName(this INote obj, string name)
		{
			if (obj is NoteGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is Note note)
			{
				note.Name = name;
			}
		}

		public static string GetName(this INote obj)
		{
			if (obj is NoteGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is Note note)
			{
				return note.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this ISymbol obj, string name)
		{
			if (obj is SymbolGeneral general)
			{
				general.Master.Name = name;
			}
			else if (obj is Symbol symbol)
			{
				symbol.Name = name;
			}
		}

		public static string GetName(this ISymbol obj)
		{
			if (obj is SymbolGeneral general)
			{
				return general.Master.Name;
			}

			if (obj is Symbol symbol)
			{
				return symbol.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		/// <summary>
		/// Layer and Group have no General variant: the setter writes their own Name, and the
		/// getter returns it or throws for any other object.
		/// </summary>
		public static void SetName(this ILayer obj, string name)
		{
			if (obj is Layer layer)
			{
				layer.Name = name;
			}
		}

		public static string GetName(this ILayer obj)
		{
			if (obj is Layer layer)
			{
				return layer.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

		public static void SetName(this IGroup obj, string name)
		{
			if (obj is Group group)
			{
				group.Name = name;
			}
		}

		public static string GetName(this IGroup obj)
		{
			if (obj is Group group)
			{
				return group.Name;
			}

			throw new ArgumentException("Unexpected type");
		}

        public static void SetName(this IBlockMaterial obj, string name)
        {
            if (obj is IBlockMaterial material)
            {
                material.Name = name;
            }
        }

        public static string GetName(this IBlockMaterial obj)
        {
            if (obj is IBlockMaterial material)
            {
                return material.Name;
            }

            throw new ArgumentException("Unexpected type");
        }
	}
}
