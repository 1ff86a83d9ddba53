/*
 * Defines a caption definition of type Root that carries a name-lock flag, true by default, and
 * produces a RootCaption evaluation. Two static helpers convert ordinary captions of a root part
 * into root captions: each walks doc.Definitions for ICaptionDef entries whose Subject is that
 * part and that are not already IRootCaptionDef, gathers them in a list, then replaces each with a
 * new RootCaptionDef built from the old one's parent, subject and name. Because existing root
 * captions are skipped, running either helper again on the same document replaces nothing.
 * Serialization writes the flag and names RootCaptionDef_v1 as the type read on load.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class RootCaptionDef : CaptionDef, IRootCaptionDef, ISerializable
    {
        /// <summary>
        /// The constructors used by the helpers leave this at true, so every converted caption
        /// starts with its name locked.
        /// </summary>
        private bool isNameLocked = true;

        public RootCaptionDef(IPresentationDef parent, IDefinition subject, string name)
            : base(parent, subject, name, CaptionType.Root)
        {
        }

        protected RootCaptionDef(RootCaptionDef other)
            : base(other)
        {
            isNameLocked = other.isNameLocked;
        }

        public new IRootCaption GetEvaluation(IEvalContext context)
        {
            return (IRootCaption)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new RootCaption(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new RootCaptionDef(this);
        }
        
        /// <summary>
        /// Matches captions against the design's root part, and does nothing for lightweight
        /// documents or when that root part is a redline part.
        /// </summary>
        public static void ReplaceCaptionWithRootCaptionInRootParts(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion) 
        {
            if(isLightweight) 
            {
                return;
            }

            var design = Design.GetDesignDef(doc);

            if (design.RootPart is IRedlinePart) 
            { 
                // Don't do this on redline parts
                return;
            }

            // Matches are collected first so that ReplaceDefinition is only called after the walk
            // over doc.Definitions has finished.
            ICollection<ICaptionDef> captions = new List<ICaptionDef>();
            foreach (var caption in OblaLio.Collections.Walk.Filter<ICaptionDef>(doc.Definitions)) 
            {
                if (!(caption is IRootCaptionDef) && caption.Subject == design.RootPart)
                    captions.Add(caption);
            }
            foreach (var caption in captions)
            {
                // Only parent, subject and name pass to the replacement; for example a caption
                // named after the root part becomes a root caption with that name and IsNameLocked
                // true.
                IRootCaptionDef newCaption = new RootCaptionDef(caption.Parent, caption.Subject, caption.Name);
                doc.ReplaceDefinition(caption, newCaption);
            }
        }
        
        /// <summary>
        /// Same conversion for a given part: it matches captions whose Subject is
        /// newRootPart.Definition, and it has neither the lightweight nor the redline check.
        /// </summary>
        public static void ReplaceCaptionWithRootCaption(IPart newRootPart) 
        {
            IDocument doc = newRootPart.Definition.Document;
            ICollection<ICaptionDef> captions = new List<ICaptionDef>();
            foreach (var caption in OblaLio.Collections.Walk.Filter<ICaptionDef>(doc.Definitions)) 
            {
                if (!(caption is IRootCaptionDef) && caption.Subject == newRootPart.Definition)
                    captions.Add(caption);
            }
            foreach (var caption in captions)
            {
                IRootCaptionDef newCaption = new RootCaptionDef(caption.Parent, caption.Subject, caption.Name);
                doc.ReplaceDefinition(caption, newCaption);
            }
        }

        #region Serialization

        protected internal RootCaptionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("isNameLocked", isNameLocked);
            DeserializationProxy.SetType(info, typeof(RootCaptionDef_v1));
        }
        /// <summary>
        /// Restores the flag from the record whose type GetObjectData named.
        /// </summary>
        internal void SetObjectData(RootCaptionDef_v1 data)
        {
            isNameLocked = data.isNameLocked;
        }

        #endregion

        #region IRootCaptionDef Members

        public bool IsNameLocked
        {
            get
            {
                return isNameLocked;
            }
            set
            {
                // Equal values return before Backup, so no backup step is recorded.
                if (isNameLocked == value)
                    return;
                Backup();
                isNameLocked = value;
            }
        }

        #endregion
    }
}
