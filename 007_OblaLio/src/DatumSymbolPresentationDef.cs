/*
 * Stores the two settings of a datum symbol, whether its triangle is filled and its identifier
 * text, and produces a DatumSymbolPresentation evaluation from them. The property setters call
 * Backup before changing a field, and only when the value really differs. Cloning and the copy
 * constructor both copy the fields through MakeSameAs. Serialization writes the same two fields
 * and reads them back through a DatumSymbolPresentationDef_v1 proxy. A static migration step moves
 * each datum symbol whose parent is a dimension presentation onto the dimension that the
 * presentation refers to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class DatumSymbolPresentationDef : Definition, IDatumSymbolPresentationDef
    {
        #region Private Fields 
        /// <summary>
        /// These defaults apply to every new definition, including one built by the proxy
        /// constructor, until SetObjectData overwrites them.
        /// </summary>
        private bool filledDatumTriangle = true; 
        private string datumIdentifier = "A";
        #endregion

        #region Constructors and destructors
        public DatumSymbolPresentationDef(IDefinition parent) : base(parent)
        {
        }

        protected DatumSymbolPresentationDef(DatumSymbolPresentationDef other) : base(other)
        {
            // base(other) copies the inherited state first; MakeSameAs then adds only the two
            // fields this class declares.
            MakeSameAs(other);
        }
        #endregion

        #region Methods
        public IDatumSymbolPresentation GetEvaluation(IEvalContext context)
        {
            // Narrows the base result; the cast throws InvalidCastException if the base returns an
            // evaluation of another type.
            return (IDatumSymbolPresentation)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DatumSymbolPresentation(context, this);
        }

        #endregion Methods

        #region Clone
        public override sealed IDefinition Clone()
        {
            return new DatumSymbolPresentationDef(this); 
        }
        #endregion
        
        #region Serialization
        protected internal DatumSymbolPresentationDef(IDeserializationProxy proxy) : base(proxy) 
        { 
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("filledDatumTriangle", filledDatumTriangle);
            info.AddValue("datumIdentifier", datumIdentifier);

            // Ensure that we won't try to deserialize this data with a derived proxy
            DeserializationProxy.SetType(info, typeof(DatumSymbolPresentationDef_v1));
        }

        /// <summary>
        /// Counterpart of GetObjectData: copies the fields that were read into the _v1 proxy back
        /// onto this already constructed instance.
        /// </summary>
        internal void SetObjectData(DatumSymbolPresentationDef_v1 data)
        {
            this.filledDatumTriangle = data.filledDatumTriangle;
            this.datumIdentifier = data.datumIdentifier;
        }
        #endregion

        public static void MoveDatumSymbolPresentationFromDimensionPresentationsToDimensions(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
            {
                return;
            }

            if (isLightweight)
            {
                return;
            }

            // Matches are collected first, so reparenting happens only after the walk over
            // doc.Definitions has finished.
            LazyList<IDatumSymbolPresentationDef> oldDatumSymbol = new LazyList<IDatumSymbolPresentationDef>();

            foreach (IDatumSymbolPresentationDef item in Walk.Filter<IDatumSymbolPresentationDef>(doc.Definitions))
            {
                if (item.Parent is IDimensionPresentationDef)
                {
                    oldDatumSymbol.Add(item);
                }
            }

            if (oldDatumSymbol.Count < 1)
            {
                return;
            }

            foreach (IDatumSymbolPresentationDef item in oldDatumSymbol)
            {
                try
                {
                    // The presentation's DimensionMoniker names the dimension that becomes the new
                    // parent; an exception for one symbol is swallowed and the loop goes on with
                    // the next.
                    IMoniker<IDimension> target = ((IDimensionPresentationDef)item.Parent).DimensionMoniker;
                    IDimensionDef newParent;
                    // If the dimension cannot be found the symbol keeps its current parent.
                    if (Definition.TryGetDefinition<IDimensionDef>(doc, target, out newParent))
                    {
                        item.Parent = newParent;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #region Public Properties
        public bool FilledDatumTriangle
        {
            get { return this.filledDatumTriangle; }

            set
            {
                // Backup is called only for a real change, so assigning the current value does not
                // call Backup.
                if (this.filledDatumTriangle != value)
                {
                    this.Backup();
                    this.filledDatumTriangle = value;
                }
            }
        }

        public string DatumIdentifier
        {
            get { return this.datumIdentifier; }

            set
            {
                // String != compares by value, so an equal identifier held in a different string
                // instance does not trigger Backup.
                if (this.datumIdentifier != value)
                {
                    this.Backup();
                    this.datumIdentifier = value;
                }
            }
        }
        #endregion
        
        #region Compare and Sync
        public void MakeSameAs(IDatumSymbolPresentationDef other)
        {
            // Reads through the interface properties, so any IDatumSymbolPresentationDef can be
            // the source, not only this class.
            this.filledDatumTriangle = other.FilledDatumTriangle;
            this.datumIdentifier = other.DatumIdentifier;
        }
        #endregion Compare and Sync
    }
}
