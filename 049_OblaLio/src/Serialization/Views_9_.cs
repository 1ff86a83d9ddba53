/*
 * Holds deserialization proxies for several drawing view relationship types and for
 * ViewElementDef. Each proxy reads its stored fields from SerializationInfo by key in Deserialize,
 * then passes itself to the matching object's SetObjectData so that object can copy the fields.
 * Most proxies build their object in GetRealObject through its proxy constructor once, and return
 * that same instance on later calls. AuxiliaryViewRelationship_v1 and ViewElementDef_v1 throw from
 * GetRealObject instead, so they can only hand their data to an object passed to SetObjectData.
 */
using OblaLio.Serialization;
using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Drawing;
using OblaLio.SheetMetal;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Restores a LinkedViewRelationship, whose only stored field is the determinant view moniker.
    /// </summary>
    class LinkedViewRelationship_v1 : DeserializationProxy
    {
        /// <summary>
        /// This cache makes GetRealObject return a single instance per proxy.
        /// </summary>
        private OblaLio.Drawing.LinkedViewRelationship realObject;

        internal OblaLio.IMoniker<OblaLio.Drawing.IDrawingView> determinantViewMoniker;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue<OblaLio.IMoniker<OblaLio.Drawing.IDrawingView>>(info, "determinantViewMoniker", out this.determinantViewMoniker);
        }

        /// <summary>
        /// The cast requires obj to be a LinkedViewRelationship; any other type throws
        /// InvalidCastException.
        /// </summary>
        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.LinkedViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject = new OblaLio.Drawing.LinkedViewRelationship( this );
            }

            return this.realObject;
        }

    }

    /// <summary>
    /// Carries only the isReversed flag; it never creates an object and only fills one passed to
    /// SetObjectData.
    /// </summary>
    class AuxiliaryViewRelationship_v1 : DeserializationProxy
    {
        internal bool isReversed;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue( info, "isReversed", out this.isReversed );
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.AuxiliaryViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            // Because it throws, this proxy never produces a real object on its own.
            throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Restores a DatumAuxiliaryViewRelationship from its datum moniker, which is read under the
    /// key datumOccMoniker.
    /// </summary>
    class DatumAuxiliaryViewRelationship_v1 : DeserializationProxy
    {
        private OblaLio.Drawing.DatumAuxiliaryViewRelationship realObject;

        internal OblaLio.IMoniker<OblaLio.IDatum> datumOccMoniker;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue<OblaLio.IMoniker<OblaLio.IDatum>>(info, "datumOccMoniker", out this.datumOccMoniker);
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.DatumAuxiliaryViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject = new OblaLio.Drawing.DatumAuxiliaryViewRelationship( this );
            }

            return this.realObject;
        }
    }

    /// <summary>
    /// Restores a FaceAuxiliaryViewRelationship, whose face moniker is typed to IDesignFace.
    /// </summary>
    class FaceAuxiliaryViewRelationship_v1 : DeserializationProxy
    {
        private OblaLio.Drawing.FaceAuxiliaryViewRelationship realObject;

        internal OblaLio.IMoniker<OblaLio.IDesignFace> faceOccMoniker;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue<OblaLio.IMoniker<OblaLio.IDesignFace>>(info, "faceOccMoniker", out this.faceOccMoniker);
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.FaceAuxiliaryViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject = new OblaLio.Drawing.FaceAuxiliaryViewRelationship( this );
            }

            return this.realObject;
        }
    }

    /// <summary>
    /// Uses the same key, faceOccMoniker, as the face proxy above, but reads the value as a moniker
    /// typed to INominalFace.
    /// </summary>
    class FaceAxisAuxiliaryViewRelationship_v1 : DeserializationProxy
    {
        private OblaLio.Drawing.FaceAxisAuxiliaryViewRelationship realObject;

        internal OblaLio.IMoniker<OblaLio.INominalFace> faceOccMoniker;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue<OblaLio.IMoniker<OblaLio.INominalFace>>(info, "faceOccMoniker", out this.faceOccMoniker);
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.FaceAxisAuxiliaryViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject = new OblaLio.Drawing.FaceAxisAuxiliaryViewRelationship( this );
            }

            return this.realObject;
        }
    }

    /// <summary>
    /// Stores a model-space point instead of a moniker, read under the key modelOrigin as a
    /// Point3D.
    /// </summary>
    class AbsoluteOriginViewRelationship_v1 : OblaLio.Serialization.DeserializationProxy
    {
        private OblaLio.Drawing.AbsoluteOriginViewRelationship realObject;

        internal OblaLio.Geometry.Point3D modelOrigin;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue<OblaLio.Geometry.Point3D>(info, "modelOrigin", out this.modelOrigin);
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.AbsoluteOriginViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject = new OblaLio.Drawing.AbsoluteOriginViewRelationship( this );
            }

            return this.realObject;
        }
    }

    /// <summary>
    /// Has the same single-field shape as the linked view proxy, but restores a
    /// LinkedOriginViewRelationship.
    /// </summary>
    class LinkedOriginViewRelationship_v1 : DeserializationProxy
    {
        private OblaLio.Drawing.LinkedOriginViewRelationship realObject;

        internal OblaLio.IMoniker<OblaLio.Drawing.IDrawingView> determinantViewMoniker;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue<OblaLio.IMoniker<OblaLio.Drawing.IDrawingView>>(info, "determinantViewMoniker", out this.determinantViewMoniker);
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.LinkedOriginViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject = new OblaLio.Drawing.LinkedOriginViewRelationship( this );
            }

            return this.realObject;
        }
    }

    /// <summary>
    /// Restores a SheetMetalUnfoldedViewRelationship from its unfold-info moniker.
    /// </summary>
    class SheetMetalUnfoldedViewRelationship_v1 : DeserializationProxy
    {
        private OblaLio.Drawing.SheetMetalUnfoldedViewRelationship realObject;

        internal OblaLio.IMoniker<OblaLio.SheetMetal.ISheetMetalUnfoldInfo> determinantUnfoldInfoMoniker;

        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            GetValue<OblaLio.IMoniker<OblaLio.SheetMetal.ISheetMetalUnfoldInfo>>(info, "determinantUnfoldInfoMoniker", out this.determinantUnfoldInfoMoniker);
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.SheetMetalUnfoldedViewRelationship)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            if( this.realObject == null )
            {
                this.realObject = new OblaLio.Drawing.SheetMetalUnfoldedViewRelationship( this );
            }

            return this.realObject;
        }
    }

    /// <summary>
    /// Has no fields, so Deserialize reads nothing and SetObjectData only passes the empty proxy
    /// on.
    /// </summary>
    class ViewElementDef_v1 : DeserializationProxy
    {
        public void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
        }

        public void SetObjectData( Object obj )
        {
            ((OblaLio.Drawing.ViewElementDef)obj).SetObjectData( this );
        }

        public Object GetRealObject()
        {
            // A ViewElementDef is never created from this proxy; Error.AbstractMemberException
            // builds the exception that is thrown.
            throw Error.AbstractMemberException( this );
        }
    }
}
