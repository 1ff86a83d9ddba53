/*
 * Defines a terminal leader point whose location is tied to a part through a connect point tag. It
 * also holds three nullable values: a last inner point, a last outer point and a last direction.
 * Cloning and serialization carry the tag and all three values; saving names
 * ParentTerminalLeaderPointDef_v1 as the type to rebuild, and SetObjectData copies the fields
 * back. Only the tag setter takes a Backup, while the three values are written straight through.
 * Evaluations are built as ParentTerminalLeaderPoint objects.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A TerminalLeaderPoint which has its location tied to attachment to a part
    /// </summary>
    [Serializable]
    public class ParentTerminalLeaderPointDef : TerminalLeaderPointDef, IParentTerminalLeaderPointDef
    {
        private IAnnotationConnectPointTag connectTag;
        /// <summary>
        /// Null means no value is stored. These are set only through their properties, the copy
        /// constructor and SetObjectData.
        /// </summary>
        private Point3D? lastInnerPoint;
        private Point3D? lastOuterPoint;
        private Direction? lastDirection;

        public ParentTerminalLeaderPointDef(IDefinition parent, AttachmentDirection dirChoice, LeaderTerminatorStyle style, IAnnotationConnectPointTag connectTag)
            : base(parent, dirChoice, style)
        {
            // Unlike ParentAttachmentDef, this constructor accepts a null tag; afterwards the
            // ConnectTag setter ignores null.
            this.connectTag = connectTag;
        }

        protected ParentTerminalLeaderPointDef(ParentTerminalLeaderPointDef other)
            : base(other)
        {
            this.connectTag = other.connectTag;
            this.lastDirection = other.lastDirection;
            this.lastInnerPoint = other.lastInnerPoint;
            this.lastOuterPoint = other.lastOuterPoint;
        }

        public new IParentTerminalLeaderPoint GetEvaluation(IEvalContext context)
        {
            return (IParentTerminalLeaderPoint)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ParentTerminalLeaderPoint(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new ParentTerminalLeaderPointDef(this);
        }

        #region Serialization
        /// <summary>
        /// Leaves every field unset until SetObjectData fills them from the v1 data.
        /// </summary>
        protected internal ParentTerminalLeaderPointDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the tag and the three nullable values under fixed keys; SetObjectData copies
            // the same four fields back from the v1 data.
            base.GetObjectData(info, context);
            info.AddValue("connectTag", connectTag);
            info.AddValue("lastInnerPoint", lastInnerPoint);
            info.AddValue("lastOuterPoint", lastOuterPoint);
            info.AddValue("lastDirection", lastDirection);
            DeserializationProxy.SetType(info, typeof(ParentTerminalLeaderPointDef_v1));
        }

        internal void SetObjectData(ParentTerminalLeaderPointDef_v1 data)
        {
            this.connectTag = data.connectTag;
            this.lastDirection = data.lastDirection;
            this.lastInnerPoint = data.lastInnerPoint;
            this.lastOuterPoint = data.lastOuterPoint;
        }
        #endregion

        /// <summary>
        /// No equality check and no Backup, unlike ConnectTag. Any value, null included, is stored
        /// as given; the same holds for the other two values below.
        /// </summary>
        public Point3D? LastInnerPoint
        {
            get
            {
                return lastInnerPoint;
            }
            set
            {
                lastInnerPoint = value;
            }
        }

        public Point3D? LastOuterPoint
        {
            get
            {
                return lastOuterPoint;
            }
            set
            {
                lastOuterPoint = value;
            }
        }

        public Direction? LastDirection
        {
            get
            {
                return lastDirection;
            }
            set
            {
                lastDirection = value;
            }
        }

        public IAnnotationConnectPointTag ConnectTag
        {
            get { return connectTag; }
            set
            {
                // A null value is ignored and an equal tag returns early, so Backup runs only when
                // the tag really changes.
                if (value == null)
                    return;
                if (ReferenceEquals(connectTag, value) || (connectTag != null && connectTag.Equals(value)))
                    return;
                Backup();
                connectTag = value;
            }
        }

        public override bool EqualAttachments(IAnnotationLeaderPointDef other)
        {
            // Any other kind of leader point never matches. Two points match when they hold the
            // same tag object or tags that are Equals. Two null tags match through
            // ReferenceEquals, while a null tag here against a non-null one does not.
            var att = other as IParentTerminalLeaderPointDef;
            if (att == null)
                return false;
            return ReferenceEquals(connectTag, att.ConnectTag) || (connectTag != null && connectTag.Equals(att.ConnectTag));
        }
    }
}
