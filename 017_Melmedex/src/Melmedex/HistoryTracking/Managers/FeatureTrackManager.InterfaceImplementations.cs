/*
 * Supplies helper routines for the feature-track manager: delayed block focusing, keeping a flat
 * parameter list in step with a chain of blocks, naming smart variables that match sketch curves,
 * and checking type compatibility. Focusing waits on a separate thread and then queues the focus
 * call on the main thread. The parameter list holds the start block's drop zone followed by block
 * and drop-zone pairs, rebuilt by walking each block's NextBlock link.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Task = OblaLio.Task;

namespace Melmedex.HistoryTracking.Managers
{
    public partial class FeatureTrackManager : Disposable, Tracking.Managers.IOblaLioFeatureTrackManager
    {
        #region IFeatureTrackManager impl

        private static void DelayFocus(IFeatureTrackBlockViewModel block, int time = 100)
        {
            // Disco is already multi-threaded with Qp and implementing this method would actually break some block previews.
            if (ApplicationHelper.Instance.IsDisco)
                return;

            // Each call starts its own thread, which sleeps for time milliseconds (100 by default)
            // so the caller's work can finish before focus is requested.
            var thread = new Thread(() =>
            {
                Thread.Sleep(time);
                ScriptHelper.ExecuteAllOnMainThread(new Task(() => block.DoFocus()));
            });
            thread.Start();
        }

        #endregion IFeatureTrackManager impl

        #region FeatureTracksManager impl

        /// <summary>
        /// Returns true when pairs were removed, inserted or appended; replacing the first entry
        /// alone does not set the flag. Each block reached along the chain gets Refresh(true).
        /// </summary>
        private static bool RefreshParameters(IFeatureTrackBlockViewModel startViewModel, ObservableCollection<IFeatureTrackBlockViewModel> parameters)
        {
            var next = startViewModel?.NextBlock;
            next?.Refresh(true);

            var dirty = false;
            if (startViewModel?.DropZone != null)
            {
                if (parameters?.FirstOrDefault() != startViewModel.DropZone)
                {
                    parameters?.Clear();
                    parameters?.Add(startViewModel.DropZone);
                }
            }

            // Starts at index 1 and steps by two over block and zone pairs. A mismatch inserts the
            // expected pair in front of the old one, pushing old entries forward to be checked
            // against later blocks. Once the chain ends, leftover pairs are removed. Example: list
            // [Z0, A, ZA, B, ZB] with chain A then null: A matches and i becomes 3, then B and ZB
            // are removed.
            for (var i = 1; parameters != null && i < parameters.Count;)
            {
                var block = parameters[i];
                var zone = parameters[i + 1];
                
                if (next == null)
                {
                    parameters.RemoveAt(i);
                    parameters.RemoveAt(i);
                    dirty = true;
                }
                else
                {
                    if (next != block || next.DropZone != zone)
                    {
                        parameters.Insert(i, next);
                        parameters.Insert(i + 1, next.DropZone);
                        dirty = true;
                    }

                    next = next.NextBlock;
                    next?.Refresh(true);
                    i = i + 2;
                }
            }

            // Appends blocks the list did not reach yet. With a null list this still walks and
            // refreshes the chain.
            while (next != null)
            {
                parameters?.Add(next);
                parameters?.Add(next.DropZone);
                dirty = true;

                next = next.NextBlock;
                next?.Refresh(true);
            }

            return dirty;
        }

        #endregion FeatureTracksManager impl

        #region OblaLio.UI impl

        /// <summary>
        /// Acts only while sketching and when the variable's last match is a sketch curve that the
        /// sketch generator can name.
        /// </summary>
        private void OnSmartVariableCreated(object sender, IMasterSmartVariable masterSmartVariable)
        {
            if (!IsSketching)
                return;

            if (!(masterSmartVariable?.GetLastMatch(out _, false)?.Object is ISketchCurve curve))
                return;

            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger
                .GetSketchGenerator(ScriptEnvironment.ApiVersion) as ISketchScriptGenerator;
            if (generator == null)
                return;


            var sketchName = generator.GetSketchName(curve);
            if (sketchName is null)
            {
                return;
            }
            
            var sc = masterSmartVariable.SearchCharacteristics?.OfType<INameCharacteristic>().FirstOrDefault();
            if (sc is null)
            {
                return;
            }
            // The first name characteristic takes the sketch name, weight 10 and search order 1,
            // then UpdateSearchOrder runs after these values are set.
            sc.EvalName = sketchName;
            sc.Weight = 10;
            sc.SearchOrder = 1;
            masterSmartVariable.UpdateSearchOrder();
        }
        #endregion OblaLio.UI impl

        /// <summary>
        /// A null on either side counts as compatible. Two numeric types match even across kinds,
        /// such as int and double. Other pairs match if either type is assignable from the other,
        /// so string and object match.
        /// </summary>
        private bool AreCompatibleTypes(Type t1, Type t2)
        {
            if (t1 == null || t2 == null)
            {
                return true;
            }

            if (ScriptHelper.IsNumericType(t1) && ScriptHelper.IsNumericType(t2))
                return true;

            return t1.IsAssignableFrom(t2) || t2.IsAssignableFrom(t1);
        }

        private enum ReplayPanelType
        {
            Parameter,
            Block
        }

        private class SelectionData
        {
            public IFeatureTrackBlockViewModel LastSelected { get; set; }
        }
    }
}
