/*
 * Represents a named view as it occurs under an instance, and forwards all of its view data to the
 * master named view. Because of that, reads and writes through any occurrence act on the master
 * and, through it, on the master's shared definition. Moniker and Definition come from the
 * Occurrence base, the Parent setter is blocked, and new occurrences nest with this occurrence as
 * their original.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Drawing;
using OblaLio.AddInLibrary.Constraints;
using System.ComponentModel;

namespace OblaLio
{
    [LimitImplementations]
    public class NamedViewOcc : Occurrence, INamedViewOcc
    {
        /// <summary>
        /// Takes an INamedView original, which is what makes the cast in Original hold.
        /// </summary>
        public NamedViewOcc(IInstance instance, INamedView original)
            : base(instance, original)
        {
        }

        public INamedView Original
        {
            get { return (INamedView)base.Original; }
        }

        public INamedView Master
        {
            get { return (INamedView)base.Master; }
        }

        /// <summary>
        /// Resolves the moniker relative to the caller's context; Moniker below uses this
        /// occurrence's own context.
        /// </summary>
        public IMoniker<INamedView> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<INamedView>(sourceContext);
        }

        public IMoniker<INamedView> Moniker
        {
            get { return base.GetMoniker<INamedView>(base.Context); }
        }

        public INamedViewDef Definition
        {
            get { return (INamedViewDef)base.Definition; }
        }

        /// <summary>
        /// Hides the base Parent; reading works as in the base class, but assigning throws
        /// ErrorNotSupported, so an occurrence cannot be moved to another parent through this type.
        /// </summary>
        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { throw Occurrence.ErrorNotSupported; }
        }

        /// <summary>
        /// Passes this occurrence, not its master, as the original, so an occurrence of an
        /// occurrence chains its Original back to this object.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new NamedViewOcc(instance, this);
        }

        /// <summary>
        /// Returns the master's paths as the master produces them; they are not re-resolved against
        /// this occurrence's instance.
        /// </summary>
        public ICollection<IList<IInstance>> VisibilityPaths
        {
            get
            {
                return this.Master.VisibilityPaths;
            }
        }

        /// <summary>
        /// The replacement is applied to the master, so every occurrence sharing that master sees
        /// the changed paths.
        /// </summary>
        public void ReplacePath(IList<IInstance> oldPath, IList<IInstance> newPath)
        {
            this.Master.ReplacePath(oldPath, newPath);
        }

        #region INamedView Members

        /// <summary>
        /// Writes go to the master, so changing the restore behavior here changes it for the master
        /// view and all of its occurrences.
        /// </summary>
        public Nullable<RestoreVisibilityBehavior> RestoreBehavior
        {
            get
            {
                return this.Master.RestoreBehavior;
            }
            set
            {
                this.Master.RestoreBehavior = value;
            }
        }

        public bool HasEntityAppearance
        {
            get
            {
                return this.Master.HasEntityAppearance;
            }
        }

        public bool HasLayerGraphics
        {
            get
            {
                return this.Master.HasLayerGraphics;
            }
        }

        public bool HasMatrix
        {
            get
            {
                return this.Master.HasMatrix;
            }
        }

        /// <summary>
        /// Getter and setter forward to the master; the list returned is whatever the master holds,
        /// not a per-occurrence copy.
        /// </summary>
        public IList<string> LayerNamesList
        {
            get
            {
                return this.Master.LayerNamesList;
            }
            set
            {
                this.Master.LayerNamesList = value;
            }
        }

        public IList<bool> LayerVisibilityList
        {
            get
            {
                return this.Master.LayerVisibilityList;
            }
            set
            {
                this.Master.LayerVisibilityList = value;
            }
        }

        public bool HasLayerColor
        {
            get
            {
                return this.Master.HasLayerColor;
            }
        }

        public IList<System.Drawing.Color> LayerColorList
        {
            get
            {
                return this.Master.LayerColorList;
            }
            set
            {
                this.Master.LayerColorList = value;
            }
        }

        public bool HasLayerLineStyle
        {
            get
            {
                return this.Master.HasLayerLineStyle;
            }
        }

        public IList<LineStyleId> LayerLineStyleList
        {
            get
            {
                return this.Master.LayerLineStyleList;
            }
            set
            {
                this.Master.LayerLineStyleList = value;
            }
        }

        public bool HasLayerLineWeight
        {
            get
            {
                return this.Master.HasLayerLineWeight;
            }
        }

        public IList<LineWeight> LayerLineWeightList
        {
            get
            {
                return this.Master.LayerLineWeightList;
            }
            set
            {
                this.Master.LayerLineWeightList = value;
            }
        }

        public bool HasEntityVisibility
        {
            get
            {
                return this.Master.HasEntityVisibility;
            }
        }

        /// <summary>
        /// Reads and replaces the master's table, whose keys are paths built from the master's
        /// point of view.
        /// </summary>
        public System.Collections.Generic.IDictionary<InstanceMonikerList, System.Collections.Generic.Dictionary<ObjectId, Nullable<bool>>> EntityVisibilityTable
        {
            get
            {
                return this.Master.EntityVisibilityTable;
            }
            set
            {
                this.Master.EntityVisibilityTable = value;
            }
        }

        public OblaLio.Geometry.Matrix Matrix
        {
            get
            {
                return this.Master.Matrix;
            }
            set
            {
                this.Master.Matrix = value;
            }
        }

        /// <summary>
        /// Forwards to the master; when the master is a NamedView, the setter has no effect unless
        /// that view is custom.
        /// </summary>
        public string Name
        {
            get
            {
                return this.Master.Name;
            }
            set
            {
                this.Master.Name = value;
            }
        }

        public int Shortcut
        {
            get
            {
                return this.Master.Shortcut;
            }
            set
            {
                Master.Shortcut = value;
            }
        }

        public bool AutoScale
        {
            get
            {
                return this.Master.AutoScale;
            }
        }

        public bool IsCustom
        {
            get
            {
                return this.Master.IsCustom;
            }
        }

        /// <summary>
        /// Unlocalized name taken from the master, whereas Name may return a localized standard
        /// name.
        /// </summary>
        public string InvariantName
        {
            get
            {
                return this.Master.InvariantName;
            }
        }
        #endregion
    }
}
