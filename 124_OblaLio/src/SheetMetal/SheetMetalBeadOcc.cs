/*
 * Presents a bead seen through a transformed instance. The type, bend allowance and definition
 * come from the master bead, and the path is the master's path mapped by the instance transform.
 * The Parent and Path setters throw, so changes have to go through the master.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public class SheetMetalBeadOcc : SheetMetalObjectWithParametersOcc<SheetMetalBeadParameterType>, ISheetMetalBeadOcc
    {
        public SheetMetalBeadOcc(ITransformInstance instance, ISheetMetalBead original) : base(instance, original) { }

        #region Overrides

        public new ISheetMetalBead Original { get { return (ISheetMetalBead)base.Original; } }

        public new ISheetMetalBead Master { get { return (ISheetMetalBead)base.Master; } }

        public IMoniker<ISheetMetalBead> GetTargetMoniker(IEvalContext sourceContext) { return base.GetMoniker<ISheetMetalBead>(sourceContext); }

        public IMoniker<ISheetMetalBead> Moniker { get { return base.GetMoniker<ISheetMetalBead>(base.Context); } }

        public new ISheetMetalBeadDef Definition { get { return (ISheetMetalBeadDef)base.Definition; } }

        #endregion

        /// <summary>
        /// Nesting wraps this occurrence as the original, and the instance must be an
        /// ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) { return new SheetMetalBeadOcc((ITransformInstance)instance, this); }

        public new IPart Parent { get { return base.Parent; } set { throw Occurrence.ErrorNotSupported; } }

        public SheetMetalBeadType Type { get { return Master.Type; } }

        public double? OverrideBendAllowance { get { return Master.OverrideBendAllowance; } }

        public ICollection<ITrimmedCurve> Path
        {
            get
            {
                // A new list is built on every read, with each master curve transformed by
                // TransformFromMaster, so changes to the returned list do not reach the master.
                List<ITrimmedCurve> returnList = new List<ITrimmedCurve>();
                foreach (ITrimmedCurve curve in Master.Path)
                {
                    returnList.Add(TrimmedCurve.Create(curve, TransformFromMaster));
                }
                return returnList;
            }
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }
    }
}
