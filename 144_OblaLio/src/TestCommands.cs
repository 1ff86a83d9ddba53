/*
 * Three ad hoc commands, each running one operation on the current selection and keeping no state
 * beyond the faces it is given. The first sends the single selected face and a fixed file path to
 * UpdateIdfFileCommand.Execute. The second checks that two selected faces share a body and snaps
 * them tangent with the body's modeler call, throwing a CommandException when that call returns
 * false. The third subtracts a secondary-selected body from the selected body with splitting on,
 * then reapplies the first body's appearance to each resulting body.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using OblaLio.Collections;
using OblaLio.UserInterface;
namespace OblaLio
{    
    public class JkiTestCommand : Commands.ICommand, Commands.ICustomInterruptibleCommand
    {
        public JkiTestCommand()
        {
        }

        public string Name
        {
            get { return "xyz - test command"; }
        }

        public void Prepare()
        {
        }


        /// <summary>
        /// Returns without doing anything when there is no active design context or the filtered
        /// selection is not exactly one face; a null filter result is treated the same way.
        /// </summary>
        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IDesignContext context = window.GetActiveContext<IDesignContext>();
            if (context == null) {
                return;
            }


            ICollection<INominalFace> faces = context.FilterSelection<INominalFace>();

            if (faces == null || faces.Count != 1)
            {
                return;
            }
            INominalFace face = faces.GetFirstMember();

            Commands.UpdateIdfFileCommand.Execute(window, face, "d:\\temp\\idf\\xyz-test.idb");
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// An explicit interface member, so the interruptible flag is seen only through
        /// ICustomInterruptibleCommand.
        /// </summary>
        bool Commands.ICustomInterruptibleCommand.CanInterrupt => true;

        public bool IsAborted => false;
    }
    public class BrianTestCommand : Commands.ICommand
    {
        private INominalFace face1;
        private INominalFace face2;

        /// <summary>
        /// Returns null unless the selection has exactly two items, taken as first and last, that
        /// are both faces on the same body. A null selection throws at Count.
        /// </summary>
        public static BrianTestCommand TryCreate(ICollection<IEvaluation> selection)
        {
            if (selection.Count != 2)
                return null;

            INominalFace face1 = selection.GetFirstMember() as INominalFace;
            INominalFace face2 = selection.GetLastMember() as INominalFace;
            if (face1 == null || face2 == null)
                return null;

            if (face1.GetParent<INominalBody>() != face2.GetParent<INominalBody>())
                return null;

            return new BrianTestCommand(face1, face2);
        }

        public BrianTestCommand(INominalFace face1, INominalFace face2)
        {
            this.face1 = face1;
            this.face2 = face2;
        }

        public string Name
        {
            get { return "Dana's Lame Test Command"; }
        }

        public void Prepare()
        {
        }


        public void Apply()
        {
            INominalBody blank = face1.GetParent<INominalBody>();
            // The using block disposes the label tracker even when the snap fails and the
            // exception below is thrown.
            using (ReusableLabelTracker labels = new ReusableLabelTracker(blank))
            {
                if (!blank.Form.Body.SnapTangnet(face1.ModelerFace, face2.ModelerFace, labels))
                    throw CommandException.Create("epic fail");
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;
    }

    public class KenTestCommand : Commands.ICommand, Commands.ICustomInterruptibleCommand
    {
        public KenTestCommand()
        {
        }

        public string Name
        {
            get { return "Lee's Awesome Test Command"; }
        }

        public void Prepare()
        {
        }
        public static bool Interrupt = false;
        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // Takes the single selection as the blank and the first secondary selection as the
            // tool. If either is not a body, the command does nothing.
            INominalBody blank = ((IHasSelection)window.RootContext).SingleSelection as INominalBody;
            INominalBody tool = CollectionHelper.GetFirstMember(((IHasSelection)window.RootContext).SecondarySelection) as INominalBody;
            if (blank == null || tool == null)
                return;
            OblaLio.Modeler.ISolidBody blank_body = blank.Form.Body;
            OblaLio.Modeler.ISolidBody tool_body = tool.Form.Body;

            foreach (INominalFace face in blank.Faces) 
            {
            }

            // The blank's appearance is captured before the Boolean changes the body, so it can be
            // reapplied to each piece afterwards.
            OblaLio.UserInterface.BodyAppearanceHelper blank_appearance = new UserInterface.BodyAppearanceHelper(blank);
            BodyTracker tracker = new BodyTracker(blank,tool);
            // The split tracker records fragment-to-original face mapping. The compound tracker
            // lets it and the body tracker both observe the one Boolean call.
            OblaLio.Modeler.SplitTracker split_tracker = new OblaLio.Modeler.SplitTracker(OblaLio.Modeler.TrackerOptions.OriginalMapping);
            OblaLio.Modeler.BooleanOperation option = OblaLio.Modeler.BooleanOperation.Subtract;
            tracker.IgnoreToolFaceColor = true;
            OblaLio.Modeler.BooleanOptions options = new OblaLio.Modeler.BooleanOptions();
            // Splitting lets disconnected pieces come out as separate bodies; disjoint handling
            // follows NominalBody's rule for subtraction.
            options.SplitBody = true;
            options.AllowDisjoint = NominalBody.GetAllowDisjoint(option);
            blank_body.Boolean(tool_body, option,options, new OblaLio.Modeler.CompoundTracker(tracker,split_tracker)); 

            foreach(KeyValuePair<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> pair in split_tracker.FaceFragmentToOriginal)
            {
            }

            // Each separate body produced by the subtraction gets the original blank's appearance.
            foreach(INominalBody body in tracker.SeparateBodies())
            {
                foreach(INominalFace face in body.Faces)
                {
                }
                blank_appearance.Apply(body);
            }

            foreach (INominalFace face in blank.Faces)
            {
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;

        bool Commands.ICustomInterruptibleCommand.CanInterrupt => true;
    }
}
