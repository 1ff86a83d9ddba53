namespace OblaLio.Api.V23 {
    using System.Collections.Generic;
    using System.Linq;
    using Debug = System.Diagnostics.Debug;
    using OblaLio.Api.V23.Extensibility;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Collections;
    using OblaLio.Api.V23;
    using OblaLio.Api.V20.Scripting;

    /// <summary>
    /// Script wrapper for a thread punch form on a master design. ThreadSize is the string stored
    /// when the form was created.
    /// </summary>
    public class ThreadPunchForm : SheetMetalForm, IThreadPunchForm, ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {

        #region Wrapper
        /// <summary>
        /// Filled lazily by Static on first use.
        /// </summary>
        private static ThreadPunchFormStatic factory;

        internal ThreadPunchForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject)
        {
        }

        private new OblaLio.SheetMetal.ISheetMetalForm Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        #endregion

        #region Wrap/Unwrap overloads
        internal static ThreadPunchForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            return (ThreadPunchForm)SheetMetalForm.Wrap(subject);
        }

        internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ThreadPunchForm wrapper)
        {
            return SheetMetalForm.Unwrap(argName, wrapper);
        }
        #endregion

        public new Moniker<ThreadPunchForm> Moniker
        {
            get
            {
                return Moniker<ThreadPunchForm>.GetMoniker(Subject);
            }
        }

        Moniker<IThreadPunchForm> IThreadPunchForm.Moniker
        {
            get
            {
                return Moniker<IThreadPunchForm>.GetMoniker(Subject);
            }
        }

        /// <summary>
        /// A master form is its own master and has no original, so Original returns null.
        /// </summary>
        ThreadPunchForm IThreadPunchForm.Master
        {
            get
            {
                return this;
            }
        }

        IThreadPunchForm IThreadPunchForm.Original
        {
            get
            {
                return null;
            }
        }

        public new IThreadPunchForm GetOccurrence(IList<Instance> instancePath)
        {
            return (IThreadPunchForm)base.GetOccurrence(instancePath);
        }

        public new IThreadPunchForm GetOccurrence(Instance instance)
        {
            return (IThreadPunchForm)base.GetOccurrence(instance);
        }

        public new IThreadPunchForm GetOccurrence(IDocObject companionOcc)
        {
            return (IThreadPunchForm)base.GetOccurrence(companionOcc);
        }
        #region Statics

        private static ThreadPunchFormStatic Static
        {
            get
            {
                // Not locked. A race could create more than one static object, and the last one
                // assigned is kept.
                return factory ?? (factory = SingleCall.Create<ThreadPunchFormStatic>());
            }
        }

        /// <summary>Create a new thread punch form.</summary>
        /// <param name="substrate">Face on which the thread punch is to be created.
        /// The substrate must lie in the same layer plane as the thread punch.</param>
        /// <param name="frame">Frame of the thread punch.</param>
        /// <param name="threadSize">Standard size of thread (for example UNC 1/4-20).</param>
        public static ThreadPunchForm Create(DesignFace substrate, Frame frame, string threadSize)
        {
            return Static.Create(substrate, frame, threadSize);
        }
        #endregion

        IThreadPunchForm IThreadPunchForm.Copy(IDesignFace substrate, Frame frame)
        {
            // The cast throws InvalidCastException for an IDesignFace that is not a DesignFace.
            return Copy((DesignFace)substrate, frame);
        }

        #region Copy
        /// <summary>Create a copy of this thread punch form.</summary>
        /// <param name="substrate">Face on which the thread punch is copied.
        /// The substrate must lie in the same layer plane as the thread punch.</param>
        /// <param name="frame">Frame of the copied thread punch.</param>
        public ThreadPunchForm Copy(DesignFace substrate, Frame frame)
        {
            // The copy reuses this form's thread size string. Its position comes only from the
            // given frame.
            return Create(substrate, frame, ThreadSize);
        }

        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            return Copy(substrate, frame);
        }
        #endregion

        public string ThreadSize
        {
            get
            {
                // Gives back the string stored at creation, not one worked out from the geometry.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => FormHelper.GetStringParameter(OblaLio.SheetMetal.SheetMetalFormParameterType.ThreadSize, this.Subject));
            }
        }

        #region Methods

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ThreadPunchForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
            }
        }
        #endregion
    }

    /// <summary />
    internal class ThreadPunchFormStatic : RemoteStatic
    {
        /// <summary>Create a new thread punch form.</summary>
        /// <param name="substrate">Face on which the thread punch is to be created.
        /// The substrate must lie in the same layer plane as the thread punch.</param>
        /// <param name="frame">Frame of the thread punch.</param>
        /// <param name="threadSize">Standard size of thread (for example UNC 1/4-20).</param>
        public ThreadPunchForm Create(DesignFace substrate, Frame frame, string threadSize)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            // Only null is rejected here. Whether an empty or unknown size string is accepted is
            // left to CreateThreadPunch, and a rejected size raises OperationFailed.
            Argument.ObjectIsNotNull("threadSize", threadSize);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                () =>
                {
                    var substrateTemp = OblaLio.Api.V23.DesignFace.Unwrap("substrate", substrate);
                    var frameTemp = OblaLio.Api.V23.Geometry.Frame.Unwrap("frame", frame);

                    var formLocation = FormHelper.GetFormLocation(substrateTemp, frameTemp);

                    // Needs an active window with a design context, just as louver creation does.
                    if (!OblaLio.Commands.SheetMetal.CreateFormCommand.CreateThreadPunch(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>(), formLocation, OblaLio.SheetMetal.SheetMetalFormShape.ThreadPunch, threadSize, out ICollection<INominalFace> features))
                    {
                        throw Error.OperationFailed;
                    }

                    // Succeeding while producing no faces still counts as failure, so the form
                    // always has faces.
                    if (features.Count == 0)
                    {
                        throw Error.OperationFailed;
                    }

                    // Only the thread size is stored as a parameter. The punch's dimensions are
                    // not kept on the form.
                    var parameters = new Dictionary<OblaLio.SheetMetal.SheetMetalFormParameterType, OblaLio.SheetMetal.ISheetMetalObjectParameterValue>
                                        {
                                            { OblaLio.SheetMetal.SheetMetalFormParameterType.ThreadSize, new OblaLio.SheetMetal.SheetMetalObjectStringParameterValue(threadSize) }
                                        };
                    return ThreadPunchForm.Wrap(OblaLio.SheetMetal.SheetMetalFormHelper.CreateTypedFormObject(OblaLio.SheetMetal.SheetMetalFormType.Threadpunch, OblaLio.SheetMetal.SheetMetalFormShape.ThreadPunch, parameters, frameTemp, features));
                });
        }

        /// <summary>Create a new thread punch form.</summary>
        /// <param name="substrate">Face on which the thread punch is to be created.
        /// The substrate must lie in the same layer plane as the thread punch.</param>
        /// <param name="frame">Frame of the thread punch.</param>
        /// <param name="threadSize">Standard size of thread (for example UNC 1/4-20).</param>                        
        public IThreadPunchForm Create(IDesignFace substrate, Frame frame, string threadSize)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("threadSize", threadSize);

            // The form is built on the master face using a frame moved into master coordinates,
            // and the occurrence under the original body is returned.
            var body = substrate.Parent;
            return Create((DesignFace)substrate.Master, substrate.TransformToMaster * frame, threadSize).GetOccurrence(body);
        }
    }
}
