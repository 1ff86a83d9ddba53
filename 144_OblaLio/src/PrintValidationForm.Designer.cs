using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
	partial class PrintValidationForm
	{
		/// <summary>
		/// Show form and returns if the test should continue
		/// </summary>
		public static FormResult Show(IWin32Window owner, Bitmap actual, string actualFile, Bitmap expected, string expectedFile, Bitmap difference, string diffFile, string message)
		{
			if(form == null)
			{
				form = new PrintValidationForm();
			}

			form.Update(actual, actualFile, expected, expectedFile, difference, diffFile);
			form.toolStripStatusLabel.Text = message;

			form.ShowDialog(owner);

			return form.Result;
		}

		
		private bool baselineUpdated;

		private void Update(Bitmap actual, string actualFile, Bitmap expected, string expectedFile, Bitmap difference, string diffFile)
		{
			this.baselineUpdated = false;
			this.actual = actual;
			this.actualFile = actualFile;

			this.expected = expected;
			this.expectedFile = expectedFile;

			this.difference = difference;
			this.diffFile = diffFile;
		}
		
		protected override void OnLoad(EventArgs e)
		{
			zoomBoxCtrl.Initialize();
			zoomBoxViewAll.Initialize(this.zoomBoxCtrl);
			zoomBoxCtrl.OnUpdateMark += new DxWrapper.TOnUpdateMark(this.zoomBoxViewAll.OnCtrlUpdateMark);

			zoomBoxCtrl.ShowDifImage = true;
			showDifButton.Image = ResourcesEye;

			zoomBoxCtrl.ShowNewImage = true;
			showNewButton.Image = ResourcesEye;

			showOldButton.Image = ResourcesDimmedEye;

			showLensButton.Image = ResourcesLens;

			markButton.Image     = ResourcesMark;
			showMarkButton.Image = ResourcesShowMark;
			accMarkButton.Image  = ResourcesAddMark;
			clearMarkButton.Image= ResourcesClearMark;
			
			zoomBoxCtrl.MarkEnabled      = true;
			zoomBoxCtrl.ShowMark         = true;
			zoomBoxCtrl.AccumulateMarks  = true;
			
			zoomBoxCtrl.MarkEnabled      = true;
			zoomBoxCtrl.ShowMark         = true;
			zoomBoxCtrl.AccumulateMarks  = true;

			this.lens               = new PrintValidationLensForm(this, this.zoomBoxCtrl);
			this.lens.FormClosing  += new FormClosingEventHandler(lense_FormClosing);

			checkInAutomaticallyCheckBox.Checked = checkinAutomatically;
			userTextBox.Text = user;
			commentTextBox.Text = string.Format(comment, System.IO.Path.GetFileNameWithoutExtension(OblaLio.Journal.JournalManager.Instance.CurrentRunningJournalFile));
			if(!TfsHelper.ProgramExists())
			{
				checkInAutomaticallyCheckBox.Enabled = false;
				updateBaseLineButton.Enabled = false;
				updateAndContinueButton.Enabled = false;
				tfExeWarningLabel.Visible = true;
			}

			base.OnLoad(e);
		}

		void lense_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.lens.Hide();
				this.showLens = false;
				this.showLensButton.BackColor = UncheckColor;
			}
		}
 
		// rotina de inicializacao do formulario
		// enviar a imagem para os objetos de visualizacao
		protected override void OnShown(EventArgs e)
		{
			zoomBoxCtrl.SetImages(this.actual, this.expected, this.difference);
			zoomBoxCtrl.Fit(0.9f);
			zoomBoxCtrl.Invalidate();

			zoomBoxViewAll.Fit(1f);
		   
			this.showLens = true;

			linkVisibility = true;
			
			this.lens.Location = new Point(this.Location.X + 18, this.Location.Y + 18);
			this.lens.Show(this);
			result = FormResult.Stop;
			base.OnShown(e);
		}
 
		// esta rotina intercepta todas as msgs de janela e serve para adiciona capacidades 
		// de zoom & pan atraves do mouse (wheel) na caixa de visualizacao principal ou na Lupa
		protected override void WndProc(ref Message m)
		{
			if(m.Msg == 0x020A) // mouse wheel
			{
				if(zoomBoxCtrl.OnMouseWheel(ref m))
				{
					return;
				}

				if(this.lens.View.OnMouseWheel(ref m))
				{
					return;
				}
			}   
			
			base.WndProc(ref m);
		}
 
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == Keys.Left)
			{
				this.zoomBoxCtrl.HScroll(DxWrapper.ScrollCode.Less, 1);
				return true;
			}

			if(keyData == Keys.Right)
			{
				this.zoomBoxCtrl.HScroll(DxWrapper.ScrollCode.More, 1);
				return true;
			}

			if(keyData == Keys.Up)
			{
				this.zoomBoxCtrl.VScroll(DxWrapper.ScrollCode.Less, 1);
				return true;
			}

			if(keyData == Keys.Down)
			{
				this.zoomBoxCtrl.VScroll(DxWrapper.ScrollCode.More, 1);
				return true;
			}

			if(keyData == Keys.Z)
			{
				this.zoomBoxCtrl.Fit(1);
				zoomBoxCtrl.Invalidate();
				return true;
			}

			if(keyData == (Keys.Z | Keys.Control)) //^Z
			{
				this.zoomBoxCtrl.Zoom(1);
				zoomBoxCtrl.Invalidate();
				return true;
			}

			if(keyData == (Keys.Z | Keys.Shift))
			{
				this.zoomBoxCtrl.Fit(0.9f);
				zoomBoxCtrl.Invalidate();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}
 
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.actual = null;
				this.expected = null;
				this.difference = null;
				checkinAutomatically = checkInAutomaticallyCheckBox.Checked;
				user = userTextBox.Text;
				if(this.showLens)
				{
					this.lens.Hide();
				}

				zoomBoxCtrl.Reset();

                this.Hide();
			}
			
		}

		// LENS Functions

		private void showLensButton_Click(object sender, EventArgs e)
		{
			this.showLens = !this.showLens;

			if(this.showLens)
			{
				this.lens.Show(this);
				showLensButton.BackColor = CheckColor;
			}
			else 
			{
				this.lens.Hide();
				showLensButton.BackColor = UncheckColor;
			}
		}

		// Mark Functions

		private void markButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.MarkEnabled = !zoomBoxCtrl.MarkEnabled;
			markButton.BackColor = zoomBoxCtrl.MarkEnabled? CheckColor: UncheckColor;
		}

		private void showMarkButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.ShowMark = !zoomBoxCtrl.ShowMark;
			zoomBoxCtrl.Invalidate();

			if(zoomBoxCtrl.ShowMark)
			{
				showMarkButton.BackColor = CheckColor;
				showMarkButton.Image     = ResourcesShowMark;
			}
			else 
			{
				showMarkButton.BackColor = UncheckColor;
				showMarkButton.Image     = ResourcesDimmedShowMark;
			}
		}

		private void accMarkButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.AccumulateMarks = !zoomBoxCtrl.AccumulateMarks;
			accMarkButton.BackColor = zoomBoxCtrl.AccumulateMarks? CheckColor: UncheckColor;
		}

		private void clearMarkButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.ClearMarks();
			this.zoomBoxCtrl.Invalidate();
			this.lens.Refresh();
		}

		private void showDifButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.ShowDifImage = !zoomBoxCtrl.ShowDifImage;
			showDifButton.Image = zoomBoxCtrl.ShowDifImage? ResourcesEye: ResourcesDimmedEye;
			zoomBoxCtrl.Invalidate();
		}

		private void dimmDifButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.DimmDifImage = !zoomBoxCtrl.DimmDifImage;
			dimmDifButton.BackColor = zoomBoxCtrl.DimmDifImage? CheckColor: UncheckColor;
			zoomBoxCtrl.Invalidate();
		}

		private void swapOrderButton_Click(object sender, EventArgs e)
		{
			
		}

		private void linkVisibilityButton_Click(object sender, EventArgs e)
		{
			linkVisibility = !linkVisibility;
			linkVisibilityButton.BackColor = linkVisibility? CheckColor: UncheckColor;
		}

		private void showNewButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.ShowNewImage = !zoomBoxCtrl.ShowNewImage;
			showNewButton.Image = zoomBoxCtrl.ShowNewImage? ResourcesEye: ResourcesDimmedEye;

			if(linkVisibility)
			{
				zoomBoxCtrl.ShowOldImage = !zoomBoxCtrl.ShowNewImage;
				showOldButton.Image = zoomBoxCtrl.ShowOldImage? ResourcesEye: ResourcesDimmedEye;
			}

			zoomBoxCtrl.Invalidate();
		}

		private void dimmNewButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.DimmNewImage = !zoomBoxCtrl.DimmNewImage;
			dimmNewButton.BackColor = zoomBoxCtrl.DimmNewImage? CheckColor: UncheckColor;
			zoomBoxCtrl.Invalidate();
		}

		private void showOldButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.ShowOldImage = !zoomBoxCtrl.ShowOldImage;
			showOldButton.Image = zoomBoxCtrl.ShowOldImage? ResourcesEye: ResourcesDimmedEye;

			if(linkVisibility)
			{
				zoomBoxCtrl.ShowNewImage = !zoomBoxCtrl.ShowOldImage;
				showNewButton.Image = zoomBoxCtrl.ShowNewImage? ResourcesEye: ResourcesDimmedEye;
			}

			zoomBoxCtrl.Invalidate();
		}

		private void dimmOldButton_Click(object sender, EventArgs e)
		{
			zoomBoxCtrl.DimmOldImage = !zoomBoxCtrl.DimmOldImage;
			dimmOldButton.BackColor = zoomBoxCtrl.DimmOldImage?  CheckColor: UncheckColor;
			zoomBoxCtrl.Invalidate();
		}

		private void setDimmDifButton_Click(object sender, EventArgs e)
		{
			
		}

		private void setDimmNewButton_Click(object sender, EventArgs e)
		{
			
		}

		private void setDimmOldButton_Click(object sender, EventArgs e)
		{
			
		}

		private void continueButton_Click(object sender, EventArgs e)
		{
			result = FormResult.Continue;

			this.Hide();
		}
		
		private void stopButton_Click(object sender, EventArgs e)
		{
			result = FormResult.Stop;

			this.Hide();
		}

		private void updateBaseLineButton_Click(object sender, EventArgs e)
		{
			UpdateBaseLine(true);
		}

		private void updateAndContinueButton_Click(object sender, EventArgs e)
		{
			if(UpdateBaseLine(false))
			{
				result = FormResult.Continue;

				this.Hide();
			}
		}

		private void checkInAutomaticallyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void commentTextBox_TextChanged(object sender, EventArgs e)
		{
			updateBaseLineButton.Enabled = checkInAutomaticallyCheckBox.Enabled && !baselineUpdated && !string.IsNullOrEmpty(commentTextBox.Text);
		}
		
		private bool UpdateBaseLine(bool ask)
		{
			using(new SetWaitCursor(false))
			{
				bool result = true;
				if(checkInAutomaticallyCheckBox.Checked && ask)
				{
					if(MessageBox.Show("Are you sure you want to update the Baseline?", "Update Baseline Confirmation", MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						return false;
					}
				}

				if(result)
				{
					if(!CheckoutAndCopyActualToBaseline(this.actualFile, this.expectedFile))
					{
						return false;
					}

					//Remove o arquivo de diferença
					System.IO.File.Delete(this.diffFile);
					
					if(checkInAutomaticallyCheckBox.Checked)
					{
						string message;
						string user = this.userTextBox.Text;
						if(!string.IsNullOrWhiteSpace(user))
						{
							message = string.Format("{0}: {1}", user, this.commentTextBox.Text);
						}
						else
						{
							message = this.commentTextBox.Text;
						}

						if(!TfsHelper.Checkin(this.expectedFile, message))
						{
							return false;
						}
					}
				}

				baselineUpdated = true;
				updateBaseLineButton.Enabled = false;

				return true;
			}
		}

		private static bool CheckoutAndCopyActualToBaseline(string actualFile, string expectedFile)
		{
			if(!TfsHelper.ProgramExists())
			{
				return false;
			}

			if(!TfsHelper.Checkout(expectedFile))
			{
				return false;
			}
			string blOldFile = expectedFile.Replace("-BL-", "-OLD-");
			//Deleta os arquivos antigos, caso exista
			try
			{
				if(System.IO.File.Exists(blOldFile))
				{
					System.IO.File.Delete(blOldFile);
				}
				ImageCompareHelper.TransferTransparentPixels(expectedFile, actualFile);
				System.IO.File.Copy(actualFile, expectedFile, true);
				System.IO.File.Delete(actualFile);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Update Baseline");
				return false;
			}

			return true;
		}


	}
}
