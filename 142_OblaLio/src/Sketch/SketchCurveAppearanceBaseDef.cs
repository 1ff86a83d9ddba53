/*
 * Base definition for sketch curves, points and paths that keeps a per-object colour, line style,
 * line weight and a three-state master visibility, and serializes them through
 * SketchCurveAppearanceBaseDef_v1. Each setter compares with the stored value and returns without
 * change when they are equal, and otherwise calls Backup before writing. The layer interface
 * members forward to the line style and weight overrides, so both routes share one field and one
 * Backup path. A static step copies visibility from presentation attribute tables onto these
 * definitions when older documents are opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Base class for <see cref="ITrimmedCurveDef"/>, <see cref="ISketchPointDef"/> and <see cref="ISketchPathDef"/>. Contains
    /// <see cref="ILayerDef">layer</see> and <see cref="IHasAppearanceDef">appearance</see> information.
    /// </summary>
    [Serializable]
    public abstract class SketchCurveAppearanceBaseDef : LayeredDefinition, ISerializable, ISketchCurveAppearanceBaseDef
    {
        /// <summary>
        /// Null means no colour override; an empty Color is turned into null in the constructor,
        /// getter and setter.
        /// </summary>
        private Color? color;
        private LineStyleId lineStyleId;
        private LineWeight lineWeight;
        /// <summary>
        /// Three-state visibility, exposed to callers and to serialization as bool?.
        /// </summary>
        private Ternary masterVisible;

        /// <summary>
        /// Returns early for a null document, a lightweight load or a file last saved after release
        /// 161. For each attribute table of the presentation it reads the attributes stored for the
        /// empty instance path and moves any VisibilityAttribute found on a sketch appearance
        /// definition onto MasterOverrideVisibility. When several tables hold a value for the same
        /// definition, the table visited last wins.
        /// </summary>
        public static void TryMoveSketchCurveMasterVisibilityToDefinition(
            IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage,
            bool isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion )
        {
            if ( doc == null )
                return;

            if ( isLightweight )
                return;

            if ( ( int ) lastSavedVersion > 161 )
            {
                //only need to move this for older files
                return;
            }

            IPresentationDef presentationDef = Presentation.GetPresentationDef( doc );

            if ( presentationDef == null )
                return;

            // Layer section curve attributes
            foreach ( var attributeTableDef in presentationDef.GetChildren<IAttributeTableDef>() )
            {
                IDictionary<ObjectId, Dictionary<Type, IAttribute>> attributeDictionaryForPath =
                                attributeTableDef.GetObjectIdsForPathOrNull(InstanceMonikerList.Empty);

                if ( attributeDictionaryForPath == null || attributeDictionaryForPath.Count < 1 )
                    continue;

                foreach ( SketchCurveAppearanceBaseDef sketch in doc.Definitions.Walk().Filter<SketchCurveAppearanceBaseDef>() )
                {
                    VisibilityAttribute visAttribute
                            = AttributeTableDef.DoGetAttribute<VisibilityAttribute>(doc, sketch.Id, attributeDictionaryForPath);
                    if ( visAttribute == null )
                    {
                        continue;
                    }
                    if ( visAttribute.IsVisible.HasValue )
                    {
                        // An attribute with no value leaves the definition as it is, yet it can
                        // still be removed below.
                        sketch.MasterOverrideVisibility = visAttribute.IsVisible.Value;
                    }
                    // Remove only if there are no surviving occurrences
                    if ( doc.GetSurvivors( sketch.Id ).Count <= 0 )
                    {
                        attributeTableDef.RemoveAttribute(InstanceMonikerList.Empty,
                                                          sketch.Id,
                                                          visAttribute );
                    }
                }
            }
        }

        #region SERIALIZATION

        protected internal SketchCurveAppearanceBaseDef( IDeserializationProxy proxy )
                : base( proxy ) { }

        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
            info.AddValue( "color", color );
            // Stored as bool?, so the three states round-trip through ToBoolean here and ToTernary
            // in SetObjectData.
            info.AddValue( "masterVisible", masterVisible.ToBoolean() );
            info.AddValue( "lineStyleId", lineStyleId );
            info.AddValue( "lineWeight", lineWeight );
            DeserializationProxy.SetType( info, typeof( SketchCurveAppearanceBaseDef_v1 ) );
        }

        internal void SetObjectData(SketchCurveAppearanceBaseDef_v1 data)
        {
            color = data.color;
            masterVisible = data.masterVisible.ToTernary();
            lineStyleId = data.lineStyleId;
            lineWeight = data.lineWeight;
        }
        #endregion

        protected SketchCurveAppearanceBaseDef( SketchCurveAppearanceBaseDef other )
                : base( other )
        {
            color = other.color;
            masterVisible = other.masterVisible;
            lineStyleId = other.lineStyleId;
            lineWeight = other.lineWeight;
        }

        protected SketchCurveAppearanceBaseDef( IDefinition parent, Color? color, bool? defaultVisibility )
                : base( parent )
        {
            // An empty Color is treated as no colour at all.
            if ( color.HasValue && color.Value.IsEmpty )
                color = null;
            this.color = color;
            masterVisible = defaultVisibility.ToTernary();
        }

        #region IHasLayerDef Members

        /// <summary>
        /// Locking is not stored: reads return null and writes are ignored.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get
            {
                return null;
            }
            set
            {
                // Do nothing, since this is no longer meaningful.
            }
        }

        /// <summary>
        /// Shares the field and Backup handling of OverrideLineStyle.
        /// </summary>
        LineStyleId IHasLayerDef.LineStyleId
        {
            get
            {
                return ( ( IHasLineStyleDef ) this ).OverrideLineStyle;
            }
            set
            {
                ( ( IHasLineStyleDef ) this ).OverrideLineStyle = value;
            }
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get
            {
                return ( ( IHasLineWeightDef ) this ).OverrideLineWeight;
            }
            set
            {
                ( ( IHasLineWeightDef ) this ).OverrideLineWeight = value;
            }
        }

        #endregion

        #region IHasMasterColorDef Members

        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get
            {
                // Normalizes even on read, so a stored empty Color is reported as null.
                if ( color.HasValue && color.Value.IsEmpty )
                    color = null;
                return color;
            }
            set
            {
                if ( value.HasValue && value.Value.IsEmpty )
                    value = null;
                // Compared after normalization, so setting an empty Color when none is stored does
                // nothing.
                if ( value == color )
                    return;
                Backup();
                color = value;
            }
        }

        #endregion

        #region IHasLineStyleDef Members

        LineStyleId IHasLineStyleDef.OverrideLineStyle
        {
            get
            {
                return lineStyleId;
            }
            set
            {
                if ( value == lineStyleId )
                    return;
                Backup();
                lineStyleId = value;
            }
        }

        #endregion

        #region IHasLineWeightDef Members

        LineWeight IHasLineWeightDef.OverrideLineWeight
        {
            get
            {
                return lineWeight;
            }
            set
            {
                // Compared with Equals rather than ==; an equal weight returns without calling
                // Backup.
                if ( lineWeight.Equals( value ) )
                    return;
                Backup();
                lineWeight = value;
            }
        }

        #endregion

        public bool? MasterOverrideVisibility
        {
            get
            {
                return masterVisible.ToBoolean();
            }
            // Private: the only writer in this class is the migration step above.
            private set
            {
                var value2 = value.ToTernary();
                if ( value2 == masterVisible )
                    return;
                Backup();
                masterVisible = value2;
            }
        }

        #region IHasLayerDef Members

        /// <summary>
        /// Forwards to the base class's LayerId in both directions.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get
            {
                return LayerId;
            }
            set
            {
                LayerId = value;
            }
        }

        #endregion
    }
}
