using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An id adjusted with no version map stays as it is (ObjectId), the empty
    /// target id compares and hashes (TargetId), the originals of the empty id are none (ReplacementTable);
    /// document level undo chosen before the manager is initialized is taken (UndoManager); a wrapped undo
    /// list whose steps were all undone has no current step (UndoStackCircular).
    /// </summary>
    public class ObjectIdsAndUndoManagerTests
    {
        static readonly Assembly Program = typeof(UndoManager).Assembly;

        static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void EmptyIdsAndMissingMapsAreAnsweredWithoutThrowing()
        {
            Assert.Equal(new ObjectId(1, 7), new ObjectId(1, 7).GetAdjustedObjectId(null));

            var targets = new HashSet<TargetId<int>> { TargetId<int>.Empty };
            Assert.Contains(default(TargetId<int>), targets);

            var table = Activator.CreateInstance(Program.GetType("OblaLio.ReplacementTable"), new object[] { null });
            var originals = (IList<ObjectId>)Call(table, "GetExplicitOriginalsOnly", ObjectId.Empty);
            Assert.Empty(originals);
        }

        [Fact]
        public void DocumentLevelUndoChosenBeforeInitializeIsTaken()
        {
            var manager = (UndoManagerBase)Activator.CreateInstance(typeof(UndoManager), true);

            manager.DocumentLevelUndoRedo = true;

            Assert.True(manager.DocumentLevelUndoRedo);
        }

        [Fact]
        public void AWrappedUndoListWithEveryStepUndoneHasNoCurrentStep()
        {
            var stack = Activator.CreateInstance(Program.GetType("OblaLio.UndoStackCircular"), new object());
            Call(stack, "Initialize", 1);
            var stepType = Program.GetType("OblaLio.UndoStep");
            for (var i = 0; i < 4; i++)
            {
                var step = Activator.CreateInstance(stepType, "Step " + i);
                stepType.GetProperty("Undoable").SetValue(step, false);
                Call(stack, "AddUndoStep", step);
            }

            Assert.Null(stack.GetType().GetProperty("CurrentStep").GetValue(stack));
        }
    }
}
