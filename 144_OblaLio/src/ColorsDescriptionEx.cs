/*
 * Supplies localized help text for color settings through the standard DescriptionAttribute
 * mechanism, so anything that reads descriptions by reflection, such as a property grid, shows
 * resource text chosen by an enum value. A single static dictionary is filled once, in the static
 * constructor, with the text for each enum value that has an entry. Each attribute instance stores
 * only its enum key and looks the text up in that shared dictionary whenever Description is read.
 * No call order is needed: the runtime runs the static constructor before the first constructor
 * call or lookup.
 */
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Takes an enum value instead of a literal string. This lets the text come from resources,
    /// since attribute arguments must be compile-time constants and resource strings are not.
    /// </summary>
    public class ColorsDescriptionEx : System.ComponentModel.DescriptionAttribute
    {
        /// <summary>
        /// The key this instance resolves, fixed at construction. It is readonly, so an instance
        /// always reports the text for the same enum value.
        /// </summary>
        private readonly ColorsAttributeByName att;
        /// <summary>
        /// Shared by every instance and written only in the static constructor; afterwards it is
        /// only read. Concurrent reads of a Dictionary that no longer changes are supported, so
        /// attribute lookups from several threads need no locking.
        /// </summary>
        private static Dictionary<ColorsAttributeByName, string> descriptions;

        /// <summary>
        /// Does no validation. An enum value without an entry in the table is accepted here and
        /// only fails later, when Description is read.
        /// </summary>
        public ColorsDescriptionEx(ColorsAttributeByName att)
        {
            this.att = att;
        }

        /// <summary>
        /// The runtime runs this exactly once, before the type is first used, and blocks other
        /// threads until it finishes. If it throws, for example because the same key is added
        /// twice, the type becomes unusable and every later use raises TypeInitializationException.
        /// </summary>
        static ColorsDescriptionEx()
        {
            // A new table is built here rather than at the field declaration, so each entry below
            // is added in a fixed order before any instance can read it.
            descriptions = new Dictionary<ColorsAttributeByName, string>();
            // Each resource property is read only once, at this point, using the resource culture
            // in effect when the type first loads. The strings are then stored in the table, so
            // changing the UI culture later does not change the text this attribute returns.
            descriptions.Add(ColorsAttributeByName.Design,Properties.Resources.DescriptionDesign);
            descriptions.Add(ColorsAttributeByName.Drawing, Properties.Resources.DescriptionDrawing);
            descriptions.Add(ColorsAttributeByName.BackGroundColor, Properties.Resources.DescriptionBackGroundColor);
            descriptions.Add(ColorsAttributeByName.DesignBackGroundColor, Properties.Resources.DescriptionDesignBackGroundColor);
            descriptions.Add(ColorsAttributeByName.DesignBackGroundEnvironment, Properties.Resources.DescriptionDesignBackGroundEnvironment);
            descriptions.Add(ColorsAttributeByName.DrawingBackGroundColor, Properties.Resources.DescriptionDrawingBackGroundColor);
            descriptions.Add(ColorsAttributeByName.DesignBackGroundColorColor, Properties.Resources.DescriptionDesignBackGroundColorColor);
            descriptions.Add(ColorsAttributeByName.DesignGradientColor1, Properties.Resources.DescriptionDesignGradientColor1);
            descriptions.Add(ColorsAttributeByName.DesignGradientColor2, Properties.Resources.DescriptionDesignGradientColor2);
            descriptions.Add(ColorsAttributeByName.DesignBackGroundColorAdjustColors, Properties.Resources.DescriptionDesignBackGroundColorAdjustColors);
            descriptions.Add(ColorsAttributeByName.DrawingBackGroundColorColor, Properties.Resources.DescriptionDrawingBackGroundColorColor);
            descriptions.Add(ColorsAttributeByName.DrawingBackGroundColorAdjustColors, Properties.Resources.DescriptionDrawingBackGroundColorAdjustColors);
            descriptions.Add(ColorsAttributeByName.GridColor, Properties.Resources.DescriptionGridColor);
            descriptions.Add(ColorsAttributeByName.DesignGridColor, Properties.Resources.DescriptionDesignGridColor);
            descriptions.Add(ColorsAttributeByName.DrawingGridColor, Properties.Resources.DescriptionDrawingGridColor);
            descriptions.Add(ColorsAttributeByName.DesignGridColorColor, Properties.Resources.DescriptionDesignGridColorColor);
            descriptions.Add(ColorsAttributeByName.DrawingGridColorColor, Properties.Resources.DescriptionDrawingGridColorColor);
            descriptions.Add(ColorsAttributeByName.DesignGridColorXAxisColor, Properties.Resources.DescriptionDesignGridColorXAxisColor);
            descriptions.Add(ColorsAttributeByName.DesignGridColorYAxisColor, Properties.Resources.DescriptionDesignGridColorYAxisColor);
            descriptions.Add(ColorsAttributeByName.DrawingGridColorXAxisColor, Properties.Resources.DescriptionDrawingGridColorXAxisColor);
            descriptions.Add(ColorsAttributeByName.DrawingGridColorYAxisColor, Properties.Resources.DescriptionDrawingGridColorYAxisColor);
            descriptions.Add(ColorsAttributeByName.RulerDimensionColor, Properties.Resources.DescriptionRulerDimensionsColor);
            descriptions.Add(ColorsAttributeByName.ClipFaceColor, Properties.Resources.DescriptionClipFaceColor);
            descriptions.Add(ColorsAttributeByName.FirstLayerColor, Properties.Resources.DescriptionFirstLayerColor);
            descriptions.Add(ColorsAttributeByName.BodyHighlight, Properties.Resources.DescriptionHighlight);
            descriptions.Add(ColorsAttributeByName.Gradient, Properties.Resources.DescriptionGradient);
            descriptions.Add(ColorsAttributeByName.MeshHighlight, Properties.Resources.DescriptionMeshHighlight);
            descriptions.Add(ColorsAttributeByName.Lighting, Properties.Resources.DescriptionLighting);
            descriptions.Add(ColorsAttributeByName.FacetedMesh, Properties.Resources.DescriptionDesignFacetedMesh);
            descriptions.Add(ColorsAttributeByName.MeshBackFace, Properties.Resources.DescriptionMeshBackFace);
            // The table maps keys to text in one direction only, so several keys may point at the
            // same resource property without conflict. Only duplicate keys would make Add throw.
            descriptions.Add(ColorsAttributeByName.MeshBackFaceColor, Properties.Resources.DescriptionMeshBackFace);
            descriptions.Add(ColorsAttributeByName.MelmedexMesh, Properties.Resources.DescriptionDesignAnalysisMesh);
            descriptions.Add(ColorsAttributeByName.MelmedexGoodMeshFaceColor, Properties.Resources.DescriptionDesignGoodMeshFaceColor);
            descriptions.Add(ColorsAttributeByName.MelmedexGoodMeshEdgeColor, Properties.Resources.DescriptionDesignGoodMeshEdgeColor);
            descriptions.Add(ColorsAttributeByName.MelmedexModifiedMeshFaceColor, Properties.Resources.DescriptionDesignModifiedMeshFaceColor);
            descriptions.Add(ColorsAttributeByName.MelmedexModifiedMeshEdgeColor, Properties.Resources.DescriptionDesignModifiedMeshEdgeColor);
            descriptions.Add(ColorsAttributeByName.MelmedexFailedMeshFaceColor, Properties.Resources.DescriptionDesignFailedMeshFaceColor);
            descriptions.Add(ColorsAttributeByName.MelmedexFailedMeshEdgeColor, Properties.Resources.DescriptionDesignFailedMeshEdgeColor);
            descriptions.Add(ColorsAttributeByName.MelmedexDefeaturedMeshFaceColor, Properties.Resources.DescriptionDesignDefeaturedMeshFaceColor);
            descriptions.Add(ColorsAttributeByName.MelmedexDefeaturedMeshEdgeColor, Properties.Resources.DescriptionDesignDefeaturedMeshEdgeColor);
            descriptions.Add(ColorsAttributeByName.MelmedexSectionedMeshFaceColor, Properties.Resources.DescriptionDesignSectionedMeshFaceColor);
            descriptions.Add(ColorsAttributeByName.FacePrimaryHighlightColor, Properties.Resources.DescriptionFacePrimaryHighlightColor);
            descriptions.Add(ColorsAttributeByName.FacePrimarySelectColor, Properties.Resources.DescriptionFacePrimarySelectColor);
            descriptions.Add(ColorsAttributeByName.FacePrimaryHighlightSelectColor, Properties.Resources.DescriptionFacePrimaryHighlightSelectColor);
            descriptions.Add(ColorsAttributeByName.FaceSecondaryHighlightColor, Properties.Resources.DescriptionFaceSecondaryHighlightColor);
            descriptions.Add(ColorsAttributeByName.FaceSecondarySelectColor, Properties.Resources.DescriptionFaceSecondarySelectColor);
            descriptions.Add(ColorsAttributeByName.FaceSecondaryHighlightSelectColor, Properties.Resources.DescriptionFaceSecondaryHighlightSelectColor);
            // Values come from whichever resource property is named here, whatever its prefix.
            // Changing an entry's text means editing that resource or pointing this line at
            // another property, not editing the enum.
            descriptions.Add(ColorsAttributeByName.MeshPrimaryHighlightColor, Properties.Resources.DisplayNameMeshPrimaryHighlightColor);
            descriptions.Add(ColorsAttributeByName.MeshPrimarySelectColor, Properties.Resources.DisplayNameMeshPrimarySelectColor);
            descriptions.Add(ColorsAttributeByName.MeshPrimaryHighlightSelectColor, Properties.Resources.DisplayNameMeshPrimaryHighlightSelectColor);
            descriptions.Add(ColorsAttributeByName.MeshSecondaryHighlightColor, Properties.Resources.DescriptionMeshSecondaryHighlightColor);
            descriptions.Add(ColorsAttributeByName.MeshSecondarySelectColor, Properties.Resources.DescriptionMeshSecondarySelectColor);
            descriptions.Add(ColorsAttributeByName.MeshSecondaryHighlightSelectColor, Properties.Resources.DescriptionMeshSecondaryHighlightSelectColor);
            descriptions.Add(ColorsAttributeByName.ObjectColors, Properties.Resources.DescriptionObjectColors);
            descriptions.Add(ColorsAttributeByName.StandardHoleColor, Properties.Resources.DisplayNameStandardHoleColor);
            descriptions.Add(ColorsAttributeByName.ShareTopoColors, Properties.Resources.DescriptionShareTopoColors);
            descriptions.Add(ColorsAttributeByName.SharedFaceColor, Properties.Resources.DisplaySharedFaceColor);
            descriptions.Add(ColorsAttributeByName.DoubleSharedEdgeColor, Properties.Resources.DisplayDoubleSharedEdgeColor);
            descriptions.Add(ColorsAttributeByName.TripleSharedEdgeColor, Properties.Resources.DisplayTripleSharedEdgeColor);
            descriptions.Add(ColorsAttributeByName.NotSharedSingleEdgeColor, Properties.Resources.DisplayLaminarEdgeColor);
            descriptions.Add(ColorsAttributeByName.MultiSharedEdgeColor, Properties.Resources.DisplayMultiSharedEdgeColor);
            descriptions.Add(ColorsAttributeByName.NotSharedMultipleEdgeColor, Properties.Resources.DescriptionNotSharedMultipleEdgeColor);
            descriptions.Add(ColorsAttributeByName.FreeBeamCurveColor, Properties.Resources.DisplayShareTopoFreeBeamCurves);
            descriptions.Add(ColorsAttributeByName.OnePointBeamCurveColor, Properties.Resources.DescriptionShareTopoOnePointBeamCurve);
            // Enum values not added anywhere in this list have no entry. Giving an enum value a
            // description means adding both its resource string and a line here.
            descriptions.Add(ColorsAttributeByName.TwoPointBeamCurveColor, Properties.Resources.DescriptionShareTopoTwoPointBeamCurve);
        }

        /// <summary>
        /// Resolves the text on each read by indexing the shared table with the stored key. For
        /// example, an instance built with GridColor returns the DescriptionGridColor resource text
        /// that was captured at type load. A key that is absent makes the indexer throw
        /// KeyNotFoundException instead of returning null or an empty string. Callers that read
        /// descriptions by reflection therefore see that exception.
        /// </summary>
        public override string Description { get { return descriptions[this.att]; } }
    }
}
