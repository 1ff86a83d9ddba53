/*
 * Supplies the handler table used when reading a parsed material. The table maps each recognised
 * parameter name, such as diffuse, specular, scale, tiling, wrap mode and texture keys, to the
 * matching LuxMaterialHelper read method.
 */
using System.Collections.Generic;

namespace OblaLio
{
	internal class LuxMaterialGeneral : LuxMaterialHelper
	{
		/// <summary>
		/// Built once by the static constructor and shared by all instances.
		/// </summary>
		private static Dictionary<string, Task> actions;

		#region LuxMaterialGeneral
		public LuxMaterialGeneral(ParsedMaterial material) : base(material)
		{
		}
		#endregion

		static LuxMaterialGeneral()
		{
			// Add throws on a repeated key, so each name maps to exactly one handler.
			actions = new Dictionary<string, Task>();
			// Each handler acts on the helper passed to it rather than on a captured instance, so
			// one delegate serves every material.
			actions.Add("diffuse", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadDiffuse(param);
			});
			actions.Add("specular", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadSpecular(param);
			});
			actions.Add("scale_u", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadScaleU(param);
			});
			actions.Add("scale_v", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadScaleV(param);
			});
			actions.Add("texture_tile_u", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadTileU(param);
			});
			actions.Add("texture_tile_v", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadTileV(param);
			});
			actions.Add("texture_wrapmode_u", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadWrapU(param);
			});
			actions.Add("texture_wrapmode_v", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadWrapV(param);
			});
			actions.Add("wrap", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadWrap(param);
			});
			actions.Add("texture", delegate(LuxMaterialHelper mat, MaterialParameter param)
			{
				mat.ReadTexture(param);
			});
		}

		#region Actions
		protected override Dictionary<string, Task> Actions
		{
			get
			{
				// Returns the shared table itself, not a copy.
				return actions;
			}
		}
		#endregion
	}
}
