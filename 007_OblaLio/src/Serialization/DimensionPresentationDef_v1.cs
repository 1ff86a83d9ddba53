/*
 * Deserialization proxy carrying the stored settings of a DimensionPresentationDef: the monikers
 * of the dimension and of its start and end annotation views, the position instruction, leader
 * terminator settings, visibility, color, extension line offsets and jogs, arrow overrides, number
 * formatting, line weight, foreshortening data and per-note local data. Deserialize copies each
 * value by key into a field, SetObjectData passes the filled proxy to an existing
 * DimensionPresentationDef, and GetRealObject constructs one from the proxy on its first call and
 * returns that same instance afterwards.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;

namespace OblaLio.Serialization
{ 
    internal class DimensionPresentationDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Null until GetRealObject first runs; after that, every call returns this instance.
        /// </summary>
        private DimensionPresentationDef realObject = null;

        internal IMoniker<IDimension> dimensionMoniker;
        internal IMoniker<IAnnotationView> startViewMoniker;
        internal IMoniker<IAnnotationView> endViewMoniker;
        internal IDimensionPosition positionInstruction;
        /// <summary>
        /// The Default initializer holds only until Deserialize runs, because GetValue takes this
        /// field as an out argument and must assign it before returning.
        /// </summary>
        internal ExtensibleEnum<LeaderTerminatorPosition> leaderTerminatorPosition = LeaderTerminatorPosition.Default;
        /// <summary>
        /// The nullable flags and values in this proxy can hold null apart from false or zero. The
        /// non-nullable fields, such as noteScaleOverride, keepDimensionCurveAboveAllReferences,
        /// foreshortened, breakLineLocation and flipChamferDimension, have no such null state.
        /// </summary>
        internal bool? enforceDimensionLine;
        internal bool? oneLeaderTerminator;
        internal bool? visible;
        internal Color? color;
        /// <summary>
        /// Fields marked XmlObsoleteField are still declared and still read in Deserialize next to
        /// the arrow1, arrow2 and R2 fields, so both sets are present on the proxy after
        /// Deserialize.
        /// </summary>
        [XmlObsoleteField(OblaLio.BuildVersion.MajorReleaseVersions.R10)]
        internal double? startExtensionLineOffset;
        [XmlObsoleteField(OblaLio.BuildVersion.MajorReleaseVersions.R10)]
        internal double? endExtensionLineOffset;
        [XmlObsoleteField(OblaLio.BuildVersion.MajorReleaseVersions.R40)]
        internal double? arrowOverrideLength;
        [XmlObsoleteField(OblaLio.BuildVersion.MajorReleaseVersions.R40)]
        internal double? arrowOverrideWidth;
        internal double? arrow1OverrideLength;
        internal double? arrow1OverrideWidth;
        internal double? arrow2OverrideLength;
        internal double? arrow2OverrideWidth;
        internal ExtensibleEnum<LeaderTerminatorShape>? arrow1Shape;
        internal ExtensibleEnum<LeaderTerminatorFillStyle>? arrow1FillStyle;
        internal ExtensibleEnum<LeaderTerminatorShape>? arrow2Shape;
        internal ExtensibleEnum<LeaderTerminatorFillStyle>? arrow2FillStyle;
        /// <summary>
        /// Note-specific data is held as an array of moniker and data pairs rather than a
        /// dictionary; nothing here merges pairs or checks for repeated note monikers.
        /// </summary>
        internal KeyValuePair<IMoniker<Annotations.INote>, INoteLocalData>[] localDataDictionary;
        internal double noteScaleOverride;
        internal double? startExtensionLineOffsetR2;
        internal double? endExtensionLineOffsetR2;
        internal int? decimalPlaces;
        internal int? largestDenominator;
        internal LineWeight lineWeight;
        /// <summary>
        /// Jog vectors for each extension line, kept as arrays whose length is whatever was stored;
        /// Deserialize does not check their count or contents.
        /// </summary>
        internal Vector[] startExtensionLineJogsList;
        internal Vector[] endExtensionLineJogsList;
        internal bool keepDimensionCurveAboveAllReferences;
        internal bool? followBase;
        internal ExtensibleEnum<ArcLengthDimensionDisplayType> arcLengthDimensionStyle;
        internal bool foreshortened;
        internal Vector? foreshortenedCenter;
        /// <summary>
        /// Monikers to the dimension presentations tied to foreshortening at the start and end.
        /// foreshortenedCenter is nullable, so a presentation with foreshortened set can still
        /// carry no center.
        /// </summary>
        internal IMoniker<IDimensionPresentation> startForeshortenPresentationMoniker;
        internal IMoniker<IDimensionPresentation> endForeshortenPresentationMoniker;
        internal double breakLineLocation;
        internal bool flipChamferDimension;

        /// <summary>
        /// Each call pairs a key string with its field, and the key must match the stored name for
        /// that value to land in the field. The arrow1 and arrow2 values are read after lineWeight
        /// rather than in declaration order.
        /// </summary>
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<IMoniker<IDimension>>(info, "dimensionMoniker", out dimensionMoniker);
            GetValue<IMoniker<IAnnotationView>>(info, "startViewMoniker", out startViewMoniker);
            GetValue<IMoniker<IAnnotationView>>(info, "endViewMoniker", out endViewMoniker);
            GetValue<IDimensionPosition>(info, "positionInstruction", out positionInstruction);
            GetValue<ExtensibleEnum<LeaderTerminatorPosition>>(info, "leaderTerminatorPosition", out leaderTerminatorPosition);
            GetValue<bool?>(info, "enforceDimensionLine", out enforceDimensionLine);
            GetValue<bool?>(info, "oneLeaderTerminator", out oneLeaderTerminator);
            GetValue<bool?>(info, "visible", out visible);
            GetValue<Color?>(info, "color", out color);
            GetValue<double?>(info, "startExtensionLineOffset", out startExtensionLineOffset);
            GetValue<double?>(info, "endExtensionLineOffset", out endExtensionLineOffset);
            GetValue<double?>(info, "arrowOverrideLength", out arrowOverrideLength);
            GetValue<double?>(info, "arrowOverrideWidth", out arrowOverrideWidth);
            GetValue<KeyValuePair<IMoniker<Annotations.INote>, INoteLocalData>[]>(info, "localDataDictionary", out localDataDictionary);
            // The type argument is inferred from the out field here, so this reads a non-nullable
            // double.
            GetValue(info, "noteScaleOverride", out noteScaleOverride);
            GetValue<double?>(info, "startExtensionLineOffsetR2", out startExtensionLineOffsetR2);
            GetValue<double?>(info, "endExtensionLineOffsetR2", out endExtensionLineOffsetR2);
            GetValue<int?>(info, "decimalPlaces", out decimalPlaces);
            GetValue<int?>(info, "largestDenominator", out largestDenominator);
            GetValue<LineWeight>(info, "lineWeight", out lineWeight);
            GetValue<double?>(info, "arrow1OverrideLength", out arrow1OverrideLength);
            GetValue<double?>(info, "arrow1OverrideWidth", out arrow1OverrideWidth);
            GetValue<double?>(info, "arrow2OverrideLength", out arrow2OverrideLength);
            GetValue<double?>(info, "arrow2OverrideWidth", out arrow2OverrideWidth);
            GetValue<ExtensibleEnum<LeaderTerminatorShape>?>(info, "arrow1Shape", out arrow1Shape);
            GetValue<ExtensibleEnum<LeaderTerminatorFillStyle>?>(info, "arrow1FillStyle", out arrow1FillStyle);
            GetValue<ExtensibleEnum<LeaderTerminatorShape>?>(info, "arrow2Shape", out arrow2Shape);
            GetValue<ExtensibleEnum<LeaderTerminatorFillStyle>?>(info, "arrow2FillStyle", out arrow2FillStyle);
            GetValue<Vector[]>(info, "startExtensionLineJogsList", out startExtensionLineJogsList);
            GetValue<Vector[]>(info, "endExtensionLineJogsList", out endExtensionLineJogsList);
            GetValue<bool>(info, "keepDimensionCurveAboveAllReferences", out keepDimensionCurveAboveAllReferences);
            GetValue<bool?>(info, "followBase", out followBase);
            GetValue<ExtensibleEnum<ArcLengthDimensionDisplayType>>(info, "arcLengthDimensionStyle", out arcLengthDimensionStyle);
            GetValue<bool>(info, "foreshortened", out foreshortened);
            GetValue<Vector?>(info, "foreshortenedCenter", out foreshortenedCenter);
            GetValue<IMoniker<IDimensionPresentation>>(info, "startForeshortenPresentationMoniker", out startForeshortenPresentationMoniker);
            GetValue<IMoniker<IDimensionPresentation>>(info, "endForeshortenPresentationMoniker", out endForeshortenPresentationMoniker);
            GetValue<double>(info, "breakLineLocation", out breakLineLocation);
            GetValue<bool>(info, "flipChamferDimension", out flipChamferDimension);
        }
        public override void SetObjectData(Object obj) { ((DimensionPresentationDef)obj).SetObjectData(this); }

        /// <summary>
        /// Builds the DimensionPresentationDef from this proxy lazily; the null check makes later
        /// calls return the cached instance instead of constructing a second one.
        /// </summary>
        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new DimensionPresentationDef(this);
            return realObject;
        }
    }
}
