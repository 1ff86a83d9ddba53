/*
 * Manual tests for the progress display. TestMultiThreaded drives a four-part parallel progress
 * tracker from the calling thread, and TestSingleThreaded steps a standalone ProgressForm through
 * 100 updates before hiding and disposing it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace OblaLio
{
    static class ProgressTester
    {
        public static void TestMultiThreaded()
        {
            using (new SetInterruptibleCursor(OblaLio.UserInterface.Session.Current))
            {
                ProgressTrackerTask.Options options = new ProgressTrackerTask.Options();
                options.PopupOptions = ProgressPopupOptions.Popup;
                options.Delay = false;
                options.NumParallelTasks = 4;
                // The main task is created with four steps, one consumed after each parallel task
                // finishes its loop.
                using (ProgressTrackerTask mainTask = new ProgressTrackerTask("Parallel Test", 4, options))
                {
                    // Four-second pause before any step is reported.
                    System.Threading.Thread.Sleep(4 * 1000);
                    // The parallel tasks are stepped one after another on this thread, each from 0
                    // to 99 with 10 ms pauses, about one second per task.
                    for (int i = 0; i < 4; i++)
                    {
                        // get each parallel task
                        ProgressTrackerParallelTask parallelTask = mainTask.GetParallelTask(i);
                        for (int j = 0; j < 100; j++)
                        {
                            parallelTask.Step(j, "Testing " + i);
                            System.Threading.Thread.Sleep(10);
                        }
                        // mark main task complete
                        mainTask.Step();
                    }
                }
            }
        }

        public static void TestSingleThreaded(Point location)
        {
            ProgressForm testForm = new ProgressForm();
            testForm.Title = "Testing";
            testForm.DetailMessage = "Detailed testing message";

            testForm.Show(location, MainForm.Instance.Handle);

            for (int i = 0; i < 100; i++)
            {
                // Invoke runs the delegate on the form's thread and waits for it, so the captured
                // i is read before the loop advances it.
                testForm.Invoke(new MethodInvoker(
                                            delegate()
                                            {
                                                testForm.UpdateStep(i);
                                            }));
                // 100 steps at 200 ms keep the form up for about 20 seconds.
                System.Threading.Thread.Sleep(200);
            }
            testForm.Hide();
            testForm.Dispose();
        }
    }

}
