/*
 * Wraps a named material around its own copy of a surface and passes the surface's colour and
 * texture settings out through the colour-material interfaces. It writes the pair as a material
 * block. The stored name may hold several '\n'-separated levels, which the naming properties
 * either split or join. A static table counts how many materials use each texture file. Each
 * change to a count is registered with the undo manager, and a deserialized material adds itself
 * back to the count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;

namespace OblaLio
{
	[Serializable]
	public class KeyShotMaterial : IColorMaterial, IColor, IKeyShotMaterial,
		IBip, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Category
		protected string category;

		public string Category
		{
			get
			{
				return category;
			}
		}
		#endregion

		#region Name
		protected string name;

		public string Name
		{
			get
			{
				// Keeps only the last '\n'-separated level, so a raw name of "Metal\nSteel" yields
				// "Steel" and a name with no '\n' is returned whole.
				string[] names = name.Split(new char[] { '\n' });
				return names[names.Length - 1];
			}
		}
		#endregion

		#region FullName
		public string FullName
		{get
			{
				// With category "Paint" and raw name "Metal\nSteel" this gives
				// "Paint/Metal/Steel"; IColor.Equals compares materials by this string.
				return Category + "/" + name.Replace('\n', '/');
			}
		}
		#endregion

		#region RawName
		public string RawName
		{get
			{
				return name;
			}
		}
		#endregion

		#region Surface
		protected IKeyShotSurface surface;

		public IKeyShotSurface Surface
		{
			get
			{
				return surface;
			}
		}
		#endregion

		public string TextureFile
		{
			get
			{
				return surface.TextureFile;
			}
		}

		public float TextureAlpha
		{
			get
			{
				return 1.0f;
			}
		}

		public float TextureOffsetX
		{
			get
			{
				return 0.0f;
			}
		}

		public float TextureOffsetY
		{
			get
			{
				return 0.0f;
			}
		}

		public float TextureScaleX
		{
			get
			{
				return surface.TextureScaleX;
			}
		}

		public float TextureScaleY
		{
			get
			{
				return surface.TextureScaleY;
			}
		}

		public float TextureAngle
		{
			get
			{
				return 0.0f;
			}
		}

		public short TextureAddressModeX
		{
			get
			{
				return surface.TextureAddressModeX;
			}
		}

		public short TextureAddressModeY
		{
			get
			{
				return surface.TextureAddressModeY;
			}
		}

		public string ToBip(string indent, int index)
		{
			// Builds the header with the short name, then the surface keyword followed by the
			// surface's own block indented two spaces deeper, then the closing brace; doubled
			// braces become literal braces under string.Format.
			string bip = indent + "material \"{0}\" {{\n{1} {2}";
			bip += indent + "}}\n";

			return string.Format(CultureInfo.InvariantCulture, bip,
				Name, indent + "  surface", Surface.ToBip(indent + "  "));
		}

		#region Color
		public System.Drawing.Color Color
		{
			get
			{
				return Surface.Color;
			}
		}
		#endregion

		#region KeyShotMaterial
		protected KeyShotMaterial()
		{
		}
		#endregion

		#region KeyShotMaterial
		public KeyShotMaterial(string category, string name, IKeyShotSurface surface)
		{
			this.category = category;
			this.name = name;
			// Stores a clone, so later changes to the caller's surface object do not reach this
			// material.
			this.surface = surface.Clone();
		}
		#endregion

		#region IColorMaterial.ColorMaterial
		public IColorMaterial ColorMaterial
		{
			get
			{
				return this;
			}
		}
		#endregion

		bool IColor.Equals(IColor other)
		{
			KeyShotMaterial material = other as KeyShotMaterial;
			return material != null &&
				(material.FullName == FullName &&
				surface.Equals((IColor)material.surface));
		}

		/// <summary>
		/// Shared by every instance and keyed by texture file path, so two materials that use the
		/// same file add to one count.
		/// </summary>
		private static Dictionary<string, int> usageCount = new Dictionary<string, int>();

		public void UpdateUsageCount(bool increment)
		{
			if (TextureFile != null)
			{
				if (increment)
				{
					if (!usageCount.ContainsKey(TextureFile))
						usageCount.Add(TextureFile, 0);
					usageCount[TextureFile]++;
					// Registers an undo entry built with this material and the opposite step, so
					// an undo reverses this increment.
					UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, -1), UndoActionType.Independent);
				}
				else
				{
					// Never takes a count below zero; a decrement for an unknown file or a zero
					// count changes nothing and records no undo entry.
					if (usageCount.ContainsKey(TextureFile) && usageCount[TextureFile] > 0)
					{
						usageCount[TextureFile]--;
						UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, 1), UndoActionType.Independent);
					}
				}
			}
		}

		public int UsageCount
		{
			get
			{
				if (TextureFile != null && usageCount.ContainsKey(TextureFile))
					return usageCount[TextureFile];
				return 0;
			}
		}

		public override string ToString()
		{
			return ToBip("", 0);
		}

		public void OnDeserialization(object sender)
		{
			// Static fields are not part of the serialized instance, so each restored material
			// re-adds its share of the texture count here.
			this.UpdateUsageCount(true);
		}

		public System.Drawing.Image DefaultImage
		{
			get
			{
				return global::OblaLio.Properties.Resources.KeyShot32;
			}
		}
	}
}
