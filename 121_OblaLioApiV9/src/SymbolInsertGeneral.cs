using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A symbol insert seen through an occurrence; location, angle and mirroring are read and
    /// set on the occurrence's block instance.
    /// </summary>
    internal class SymbolInsertGeneral : InstanceGeneral, ISymbolInsert
    {
        internal SymbolInsertGeneral(IBlockInstanceOcc subject) : base(subject) { }

        internal new IBlockInstanceOcc RawSubject { get { return (IBlockInstanceOcc)base.RawSubject; } }

        IBlockInstanceOcc Subject { get { return (IBlockInstanceOcc)Unwrap("this", (ISymbolInsert)this); } }

        #region Static Members

        internal static ISymbolInsert Wrap(IBlockInstance subject)
        {
            return (ISymbolInsert)DocObjectGeneral.Wrap((IEvaluation)subject);
        }

        internal static ICollection<ISymbolInsert> Wrap(ICollection<IBlockInstance> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<ISymbolInsert> Wrap(IList<IBlockInstance> subjects)
        {
            return CollectionHelper.ToArray((ICollection<IBlockInstance>)subjects, Wrap);
        }

        internal static IBlockInstance Unwrap(string argName, ISymbolInsert wrapper)
        {
            return (IBlockInstance)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        /// <summary>
        /// The inserted symbol is the insert's one child of symbol type.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<ISymbol>(childType))
                return DocObjectHelper.Filter(CollectionHelper.Collection(Content), childType);
            return base.GetChildren(childType);
        }

        #region ISymbolInsert Members

        public new Moniker<ISymbolInsert> Moniker { get { return Moniker<ISymbolInsert>.GetMoniker(Subject); } }

        public new ISymbolInsert Original { get { return (ISymbolInsert)base.Original; } }

        public new SymbolInsert Master { get { return (SymbolInsert)base.Master; } }

        public new ISymbolInsert GetOccurrence(IList<Instance> instancePath) { return (ISymbolInsert)base.GetOccurrence(instancePath); }

        public new ISymbolInsert GetOccurrence(Instance instance) { return (ISymbolInsert)base.GetOccurrence(instance); }

        public new ISymbolInsert GetOccurrence(IDocObject companionOcc) { return (ISymbolInsert)base.GetOccurrence(companionOcc); }

        public new IAnnotationParent Parent { get { return (IAnnotationParent)base.Parent; } }

        public new ISymbol Content { get { return (ISymbol)base.Content; } }

        public PointUV Location
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SymbolInsertHelper.GetLocation(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { SymbolInsertHelper.SetLocation(Subject, PointUV.Unwrap("value", value)); }); }
        }

        /// <summary>
        /// The rotation of the insert, in radians.
        /// </summary>
        public double Angle
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Rotation; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Rotation = value; }); }
        }

        public double Scale
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Scale; }); }
        }

        /// <summary>
        /// Whether the inserted symbol is mirrored (the block instance's Flipped flag).
        /// </summary>
        public bool IsReversed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Flipped; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Flipped = value; }); }
        }

        #endregion

        [Extension(typeof(IBlockInstanceOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SymbolInsertGeneral((IBlockInstanceOcc)subject);
            }
        }
    }
}
