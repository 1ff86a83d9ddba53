using System.Collections.Generic;
using OblaLio.SheetMetal;
using Frame = OblaLio.Api.V23.Geometry.Frame;
namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents a Custom form.
	/// </summary>
	/// <intelliSenseOnly>True</intelliSenseOnly>
	internal class CustomFormGeneral : SheetMetalFormGeneral, ICustomForm
	{
		/// <summary>
		/// Wraps an occurrence of a custom form. It exposes no parameters, only the shared form
		/// members, narrowed to ICustomForm.
		/// </summary>
		internal CustomFormGeneral(ISheetMetalFormOcc subject) : base(subject) { }
		internal new ISheetMetalFormOcc RawSubject { get { return (ISheetMetalFormOcc) base.RawSubject; } }
		/// <summary>
		/// Unwraps through the interface overload, so this wrapper is checked like any argument.
		/// </summary>
		private new ISheetMetalFormOcc Subject { get { return (ISheetMetalFormOcc)Unwrap("this", (ICustomForm)this); } }

		internal static new ICustomForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
		{
			// The cast holds only when the registered Creator for the subject produced an
			// ICustomForm.
			return (ICustomForm)SheetMetalFormGeneral.Wrap(subject);
		}
		internal static new System.Collections.Generic.ICollection<ICustomForm> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, ICustomForm>(Wrap));
		}
		internal static new System.Collections.Generic.IList<ICustomForm> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, ICustomForm>(Wrap));
		}
		internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ICustomForm wrapper)
		{
			return SheetMetalFormGeneral.Unwrap(argName, (ISheetMetalForm) wrapper);
		}
		internal static new System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.ICollection<ICustomForm> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		internal static new System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.IList<ICustomForm> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

        public new Moniker<ICustomForm> Moniker { get { return OblaLio.Api.V23.Moniker<ICustomForm>.GetMoniker(Subject); } }

        /// <summary>
        /// Original and Master come from the base occurrence. The Master cast assumes the master
        /// wrapper is a CustomForm.
        /// </summary>
        public new ICustomForm Original { get { return (ICustomForm) base.Original; } }
        public new CustomForm Master { get { return (CustomForm) base.Master; } }

        public new ICustomForm GetOccurrence(IList<Instance> instancePath) { return (ICustomForm) base.GetOccurrence(instancePath); }
        public new ICustomForm GetOccurrence(Instance instance) { return (ICustomForm) base.GetOccurrence(instance); }
        public new ICustomForm GetOccurrence(IDocObject companionOcc) { return (ICustomForm) base.GetOccurrence(companionOcc); }

		/// <summary>
		/// The copy is made through the base occurrence logic, and its result is narrowed to
		/// ICustomForm.
		/// </summary>
		public new ICustomForm Copy(IDesignFace substrate, Frame frame) { return (ICustomForm) base.Copy(substrate, frame); }

        /// <summary>
        /// Registers this Creator for occurrence subjects, so the general Wrap can return this
        /// type.
        /// </summary>
        [Extension(typeof(ISheetMetalFormOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new OblaLio.Api.V23.CustomFormGeneral((ISheetMetalFormOcc) subject);
            }
        }
	}
}
