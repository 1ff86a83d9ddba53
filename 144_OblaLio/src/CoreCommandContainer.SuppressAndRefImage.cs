/*
 * Handles the UI commands for workpieces, the suppress-for-analysis state and reference images.
 * Update handlers set a command's Enabled or Checked state, and Execute handlers act on the active
 * window or its selection. The reference image handlers all follow one pattern. Each walks
 * RootContext.Selection and keeps only IRefImage items whose MediaSource RefImageHelper reports as
 * video. It then checks the item's GraphicsSceneContext state before calling Play, Pause or Stop.
 * The play and loop Update handlers share CanPlayVideo, which enables them only when a selected
 * video file can be found on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio
{
    /// <summary>
    /// OblaLio 用 CoreCommand を定義するクラスです。
    /// </summary>
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        #region Dynamic Geometry Command 関連

        /// <summary>
        /// Dynamic Geometry Command 実行時の UpdateHandler です。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void workpieceCreationCommand_Update(object sender, EventArgs e)
        {
            UICommand command  = (UICommand)sender;
            // The command is enabled only while some geometry exists. It shows as checked while a
            // WorkpieceCreationTool is the active tool, so its toggle state follows the tool.
            command.Enabled    = !this.UpdateInfo.IsGeometryEmpty;
            command.Checked    = this.ActiveTool is WorkpieceCreationTool;
        }

        /// <summary>
        /// mfgRegenerateWorkpieceBodyCommand
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void mfgRegenerateWorkpieceBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Without an active IDesignContext the handler does nothing.
            IDesignContext activeContext = this.GetActiveContext<IDesignContext>();
            if (activeContext != null)
            {
                // A single selection that is not an INominalBody is ignored, as is a missing
                // selection.
                INominalBody body =
                    activeContext.SingleSelection as INominalBody;

                if (body != null)
                {
                    IWorkpieceBodyAspect wpAspect;
                    // Bodies without a workpiece aspect are skipped. For the rest, regeneration
                    // runs through Session.Current.ExecuteCommand, bound to the active window and
                    // the body's aspect.
                    if (WorkpieceBodyHelper.TryGetWorkpieceAspect(body, out wpAspect))
                    {
                        Session.Current.ExecuteCommand(
                            new RegenerateWorkpieceCommand(ActiveWindow, wpAspect));
                    }
                }
            }
        }

        #endregion

        #region Set Suppress 関連

        /// <summary>
        /// activateForAnalysisCommand のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void activateForAnalysisCommand_Execute(object sender, UICommandEventArgs e)
        {
            // アクティブなウィンドウを取得
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // Neither the active window nor its context is checked for null here.
            IInteractionContext context = window.GetActiveContext<IInteractionContext>();

            // The only difference from suppressForAnalysisCommand_Execute is the flag passed:
            // false here, true there.
            SetSuppressAttributeCommand.Execute(window, context.Selection, false);
        }

        /// <summary>
        /// suppressForAnalysisCommand のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void suppressForAnalysisCommand_Execute(object sender, UICommandEventArgs e)
        {
            // アクティブなウィンドウを取得
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IInteractionContext context = window.GetActiveContext<IInteractionContext>();

            SetSuppressAttributeCommand.Execute(window, context.Selection, true);
        }

        /// <summary>
        /// hideAllSuppressedCommand のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void hideAllSuppressedCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Hiding and showing share one command and differ only in the flag: false hides, true
            // shows.
            ShowAllSuppressedCommand.Execute(
                InteractionWindow.ActiveWindow, false);
        }

        /// <summary>
        /// showAllSuppressedCommand のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void showAllSuppressedCommand_Execute(object sender, UICommandEventArgs e)
        {
            ShowAllSuppressedCommand.Execute(
                InteractionWindow.ActiveWindow, true);
        }

        #endregion

        #region RefImage 関連

        /// <summary>
        /// playRefImageCommand_Execute のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void playRefImageCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The live selection is enumerated directly. Only video reference images that are not
            // already playing are started, so a clip that is already running is not restarted.
            foreach (IEvaluation evalutation in this.ActiveWindow.RootContext.Selection)
            {
                IRefImage refImg = evalutation as IRefImage;
                if (refImg != null &&
                    RefImageHelper.IsSourceVideo(refImg.MediaSource) &&
                    !GraphicsSceneContext.IsPlaying(refImg))
                {
                    // The final false is the only difference from the loop handler, which passes
                    // true.
                    GraphicsSceneContext.Play(refImg, this.ActiveWindow, false);
                }
            }
        }

        /// <summary>
        /// playRefImageCommand_Update のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void playRefImageCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // The null-conditional guards the case where no window is active, and the null check
            // on the next line then disables the command.
            ICollection<IEvaluation> selection = this.ActiveWindow?.RootContext.Selection;
            // The command is enabled when CanPlayVideo finds at least one selected video whose
            // file exists at its stored path or next to the document.
            command.Enabled = selection != null && CanPlayVideo(selection);
        }

        /// <summary>
        /// loopRefImageCommand_Execute のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void loopRefImageCommand_Execute(object sender, UICommandEventArgs e)
        {
            foreach (IEvaluation evalutation in this.ActiveWindow.RootContext.Selection)
            {
                IRefImage refImg = evalutation as IRefImage;
                if (refImg != null &&
                    RefImageHelper.IsSourceVideo(refImg.MediaSource) &&
                    !GraphicsSceneContext.IsPlaying(refImg))
                {
                    // Passing true as the last argument is the only difference from
                    // playRefImageCommand_Execute, which passes false.
                    GraphicsSceneContext.Play(refImg, this.ActiveWindow, true);
                }
            }
        }

        /// <summary>
        /// loopRefImageCommand_Update のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void loopRefImageCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            ICollection<IEvaluation> selection = this.ActiveWindow?.RootContext.Selection;
            // The same enabling rule as the play command, so play and loop are enabled together.
            command.Enabled = selection != null && CanPlayVideo(selection);
        }

        /// <summary>
        /// pauseRefImageCommand_Execute のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void pauseRefImageCommand_Execute(object sender, UICommandEventArgs e)
        {
            foreach (IEvaluation evalutation in this.ActiveWindow.RootContext.Selection)
            {
                IRefImage refImg = evalutation as IRefImage;
                // Unlike play and loop, this acts only on videos that are currently playing.
                if (refImg != null &&
                    RefImageHelper.IsSourceVideo(refImg.MediaSource) &&
                    GraphicsSceneContext.IsPlaying(refImg))
                {
                    GraphicsSceneContext.Pause(refImg);
                }
            }
        }

        /// <summary>
        /// pauseRefImageCommand_Update のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void pauseRefImageCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// stopRefImageCommand_Execute のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void stopRefImageCommand_Execute(object sender, UICommandEventArgs e)
        {
            foreach (IEvaluation evalutation in this.ActiveWindow.RootContext.Selection)
            {
                IRefImage refImg = evalutation as IRefImage;
                if (refImg != null && RefImageHelper.IsSourceVideo(refImg.MediaSource))
                {
                    // Stop applies to a video that is either playing or paused, so a paused clip
                    // can also be stopped.
                    if (GraphicsSceneContext.IsPlaying(refImg) ||
                        GraphicsSceneContext.IsPaused(refImg))
                    {
                        GraphicsSceneContext.Stop(refImg);
                    }
                }
            }
        }

        /// <summary>
        /// stopRefImageCommand_Update のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void stopRefImageCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// replaceRefImageCommand_Execute のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void replaceRefImageCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The selection is copied into a new list first. The loop therefore walks a fixed
            // snapshot even if the live selection changes while dialogs are open or images are
            // being replaced.
            foreach (IEvaluation evalutation in new List<IEvaluation>(this.ActiveWindow.RootContext.Selection))
            {
                IRefImage refImg = evalutation as IRefImage;

                // Each selected reference image gets its own file dialog, one after another.
                if (refImg != null)
                {
                    // OpenFileDialogをnewする
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                    dlg.Filter = "Image Files(*.bmp;*.gif;*.jpg;*.pcx;*.png;*.tif;*.avi;*.wmv)" +
                        "|*.bmp;*.gif;*.jpg;*.pcx;*.png;*.tif;*.avi;*.wmv";

                    // Dialog Boxを開く
                    if (dlg.ShowDialog(ApplicationHelper.Instance.TopWindow) != DialogResult.OK) { break; }

                    // Dialog Boxで選択したファイルがちゃんと存在するか確認
                    FileInfo fileInfo = new FileInfo(dlg.FileName);

                    // A name that does not exist on disk is skipped without a message, and the
                    // loop moves on to the next image.
                    if (fileInfo.Exists)
                    {
                        string fullFileName = dlg.FileName;

                        // The extension is checked again because the dialog filter alone does not
                        // stop other file names from being entered. The check ignores case, so
                        // "photo.JPG" passes, while "clip.mp4" is silently skipped.
                        bool bpttBitmim =
                            fullFileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                            fullFileName.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) ||
                            fullFileName.EndsWith(".pcx", StringComparison.OrdinalIgnoreCase) ||
                            fullFileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
                            fullFileName.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ||
                            fullFileName.EndsWith(".tif", StringComparison.OrdinalIgnoreCase);

                        bool bpttVideo =
                            fullFileName.EndsWith(".avi", StringComparison.OrdinalIgnoreCase) ||
                            fullFileName.EndsWith(".wmv", StringComparison.OrdinalIgnoreCase);

                        // Images and videos go through the same ReplaceRefImageCommand. The two
                        // flags only decide whether the file is accepted.
                        if (bpttBitmim || bpttVideo)
                        {
                            ReplaceRefImageCommand.Execute(refImg, fullFileName);
                        }
                    }
                    }
                }
            }
        }

        /// <summary>
        /// replaceRefImageCommand_Update のメソッドです。
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">EventArgs</param>
        void replaceRefImageCommand_Update(object sender, EventArgs e)
        {
        }

        #region private methods

        /// <summary>
        /// フォーカスされている動画を再生できるかを確認します。
        /// </summary>
        /// <param name="selection">選択オブジェクト</param>
        /// <returns>フォーカスされている動画を再生できる場合はTrue</returns>
        static bool CanPlayVideo(ICollection<IEvaluation> selection)
        {
            foreach (IEvaluation evalutation in selection)
            {
                IRefImage refImg = evalutation as IRefImage;
                if (refImg != null && RefImageHelper.IsSourceVideo(refImg.MediaSource))
                {
                    // The path is read from the master reference image, not from the selected
                    // instance.
                    IRefImage refImgMaster = refImg.GetMaster<IRefImage>();
                    string fileName = refImgMaster.MediaSource;
                    // If the stored path does not exist, only its file name is tried again in the
                    // folder of the master's document. For example, a MediaSource of
                    // "old/clip.avi" with the document in folder "proj" is retried as
                    // "proj/clip.avi".
                    if (!File.Exists(fileName))
                    {
                        fileName = Path.GetDirectoryName(DocManager.Instance.GetDocumentPath(refImgMaster.Context.Document));
                        fileName = Path.Combine(fileName, Path.GetFileName(refImgMaster.MediaSource));
                    }

                    if (File.Exists(fileName))
                    {
                        // The search returns on the first selected video whose file can be found.
                        return true;
                    }
                }
            }

            // Reached for an empty selection, for a selection without video reference images, or
            // when no video file resolves by either path.
            return false;
        }

        #endregion
        #endregion
    }
}
