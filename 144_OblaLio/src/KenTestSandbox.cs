#if DEBUG
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal static class KenTestSandbox
    {
        public static void KenTestTool()
        {
            while (true)
            {
                var imageDir = Path.Combine(@"C:\Users\alexsample\Documents\Disco\JournalImageValidationProblem\latest");
                var actualFile = Path.Combine(imageDir, @"ICT-Actual-aee86a68-64e4-44d7-a478-3d81f270158f-1.png");
                var blFile = Path.Combine(imageDir, @"ICT-BL-aee86a68-64e4-44d7-a478-3d81f270158f-1.png");

                var actual = ImageCompareHelper.OpenBitmapWithoutLockingFile(actualFile);
                var target = ImageCompareHelper.OpenBitmapWithoutLockingFile(blFile);
                Bitmap errorResult = null;
                int windowSize = 10;
                double maximumIndividualPointError = 1;
                int numberOfSuccessivePointsToBeConsideredAnError = 10;
                Color unconsideredColor = Color.White;

                ImageOperations.CompareBitmaps(actual, target, windowSize, maximumIndividualPointError, numberOfSuccessivePointsToBeConsideredAnError, unconsideredColor, out errorResult, out ImageOperations.ImageDifferenceData diffData);
                errorResult?.Dispose();
                target?.Dispose();
                actual?.Dispose();
                break;
            }
        }

        public class KenTestProgressCommand : ICommand, ICustomInterruptibleCommand
        {
            public KenTestProgressCommand()
            {
            }

            public string Name => "Alex's Awesome Progress Test Command";

            public void Apply()
            {
                while (true)
                {
                    int numDojos = 5;
                    var popupOptions = ProgressPopupOptions.Popup;
                    var taskOptions = new ProgressTrackerTask.Options() { PopupOptions = popupOptions, Delay = false, NumParallelTasks = numDojos };
                    using (var progress = new ProgressTrackerTask("Testing progress", 100, taskOptions))
                    {
                        var totalTask = progress;

                        totalTask.Step(1);
                        for (int dojo = 0; dojo < numDojos; dojo++)
                        {
                            var theTask = progress.GetParallelTask(dojo);

                            for (int i = 0; i <= 100; i += 5)
                            {
                                if (Session.Current.Interrupted)
                                {
                                    throw CommandException.Create("Interrupted");
                                }

                                theTask.Step(i, $"Subtask {dojo}");
                                Thread.Sleep(200);
                            }

                            totalTask.Step(((dojo + 1) * 100) / numDojos);
                        }
                    }
                    break;
                }
            }

            public void Complete() { }

            public void Finally(bool succeeded) { }

            public bool IsAborted => false;

            bool ICustomInterruptibleCommand.CanInterrupt => true;

            public void Prepare() { }
        }
    }
}
#endif
