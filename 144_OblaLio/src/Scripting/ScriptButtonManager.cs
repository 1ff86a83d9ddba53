/*
 * Singleton manager for script buttons, which are published scripts shown as tool buttons in a
 * gallery. Initialize runs once: it subscribes to journal-running changes, extracts protected
 * .pdscript archives into the script folder, and creates a button for each .scscript or .dscript
 * file there. It then starts background threads that delete old backups and the extracted files.
 * Buttons created while a journal runs are collected and, when journaling stops, backed up and
 * removed. The two nested undo classes produce each other as redo actions.
 */
namespace OblaLio.Scripting
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Threading;
	using Melmedex.Toolkit.Wpf.Extensions;
	using Melmedex.Toolkit.Wpf.Images;
	using Melmedex.Toolkit.Wpf.Styles;
	using Melmedex.Toolkit.Wpf.Styles.Themes;
	using ResourceKeys = Melmedex.Toolkit.Wpf.Styles.ResourceKeys;
	using InterpreterContracts.Results;
	using Ionic.Zip;
	using Journal;
	using Properties;
	using ScriptingContext.Api;
	using ViewModels.Script;
	using global::System.Windows.Controls;


	using global::System.Windows;

	using OblaLio.UserInterface;

	public class ScriptButtonManager : PublishedScriptManager, IScriptButtonManager
	{
		static ScriptButtonManager _instance;

		bool _initialized;
		bool _creatingNew;
		System.Drawing.Image toolButtonIcon;
		/// <summary>
		/// Non-null only while a journal is running; buttons created during that time are added
		/// here.
		/// </summary>
		List<IScriptButton> _buttonsWhileJournaling;

		private ScriptButtonManager()
		{
		}

		public static ScriptButtonManager Instance
		{
			get { return _instance ?? (_instance = new ScriptButtonManager()); }
		}

		protected override string BaseName
		{
			get { return "Tool"; }
		}

		public void RestoreScript(IPublishedScript script)
		{
			// Re-adds the script and saves it under the _creatingNew guard, then recreates its
			// gallery button. The try/finally clears the flag even when Save throws.
			Scripts.Add(script);
			_creatingNew = true;
			try
			{
				script.Save();
			}
			finally
			{
				_creatingNew = false;
			}
			ScriptGalleryManager.Instance.CreateButton(script as IScriptButton);
		}

		public override void OpenPublishedScript(IPublishedScript script)
		{
			base.OpenPublishedScript(script);
			var button = script as IScriptButton;
			if (button != null)
			{
				button.BackupFile(false);
			}
		}

		public void Initialize()
		{
			if (_initialized)
				return;

			JournalManager.Instance.JournalRunningChanged += OnJournalRunningChanged;

			// The flag is set before the early return, so a call made while _creatingNew is set
			// marks the manager initialized without loading any scripts.
			_initialized = true;
			var dir = ScriptButton.GetScriptButtonDir();
			if (_creatingNew)
				return;

			if (this.toolButtonIcon == null)
			{
				this.toolButtonIcon = GetToolButtonImage();
			}
			var protectedFileList = new List<string>();

			// This query is lazy and is enumerated again by the name check and by the button loop
			// below. Both therefore see the folder as it is at that moment, including files
			// extracted from the archives.
			var dScriptFiles = Directory.EnumerateFiles(dir, "*.*")
				.Where(s => s.EndsWith(".scscript", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".dscript", StringComparison.OrdinalIgnoreCase));
			var scriptFileNames = dScriptFiles.Select(file => Path.GetFileNameWithoutExtension(file));

			var pScriptList = Directory.EnumerateFiles(dir, "*.*")
				.Where(s => s.EndsWith(".pdscript", StringComparison.OrdinalIgnoreCase));
			foreach (var pScript in pScriptList)
			{
				// An archive that shares its base name with a plain script file is reported and
				// not extracted.
				if (scriptFileNames.Contains(Path.GetFileNameWithoutExtension(pScript)))
				{
					Session.Current.StatusQueue.ReportStatus(string.Format(Resources.ProtectedFileDuplicationsError, Path.GetFileNameWithoutExtension(pScript), Path.GetDirectoryName(pScript)));
					continue;
				}

				using (var zip = ZipFile.Read(pScript))
				{
					foreach (var entry in zip)
					{
						try
						{
							// An entry whose resolved path leaves the script folder raises an
							// error. The catch below reports it as an unzipping error for that
							// archive, and the next entry is then tried.
							if (!IsInsideDirectory(dir, entry.FileName))
								throw new IOException(string.Format("Entry '{0}' would be extracted outside of '{1}'.", entry.FileName, dir));
							// Extraction throws if a file of that name already exists. Each
							// extracted name is recorded so the cleanup thread can delete it
							// later.
							entry.ExtractWithPassword(dir, ExtractExistingFileAction.Throw, ScriptButton.Pine8I3tuna);
							protectedFileList.Add(entry.FileName);
						}
						catch (Exception e)
						{
							Session.Current.StatusQueue.ReportStatus(string.Format(Resources.ProtectedFileUnzippingError, Path.GetFileNameWithoutExtension(pScript), e.Message));
						}
					}
				}
			}

			foreach (string file in dScriptFiles)
			{
				var script = new ScriptButton(file, this.toolButtonIcon);
				if (!ApplicationHelper.Instance.IsDisco)
				{
					ScriptGalleryManager.Instance.CreateButton(script);
				}
				Scripts.Add(script);
			}

			new Thread(() =>
			{
				try
				{
					foreach (var fileName in Directory.GetFiles(ScriptButton.GetScriptButtonBackupDir()))
					{
						try
						{
							var fileInfo = new FileInfo(fileName);
							// Backups whose creation time is more than 10 whole days old are
							// deleted; errors on a single file, or when listing the folder, are
							// ignored.
							if ((DateTime.Now - fileInfo.CreationTime).Days > 10)
								fileInfo.Delete();
						}
						catch
						{
							// ignored
						}
					}
				}
				catch
				{
					// ignored
				}
			}) { Name = "Published Script Cleanup" }.Start();

			if (protectedFileList.Count > 0)
			{
				// Extracted protected files are deleted on a separate thread, started after the
				// button loop above has run.
				new Thread(() =>
				{
					foreach (var f in protectedFileList)
					{
						try
						{
							var newPath = Path.Combine(dir, f);
							if (File.Exists(newPath))
								File.Delete(newPath);
						}
						catch (Exception)
						{ }
					}
				})
				{ Name = "Delete all secure unzipped dscript files" }.Start();
			}

		}

		private static bool IsInsideDirectory(string baseDir, string entryName)
		{
			// Appending the separator stops a sibling folder with a longer name, such as Scripts2
			// beside Scripts, from passing the prefix test.
			var basePath = Path.GetFullPath(baseDir);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
				basePath += Path.DirectorySeparatorChar;
			var fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		void OnJournalRunningChanged(object sender, ValueChangedEventArgs<bool> valueChangedEventArgs)
		{
			if (valueChangedEventArgs.NewValue)
			{
				this._buttonsWhileJournaling = new List<IScriptButton>();

				ScriptGalleryManager.Instance.ClearForJournal();
			}
			else if (this._buttonsWhileJournaling != null)
			{
				foreach (var button in this._buttonsWhileJournaling)
				{
					button.BackupFile(true);
					RemoveScript(button);
				}
			}
		}

		public override IUndoAction RemovePublishedScript(IPublishedScript script)
		{
			RemoveScript(script);
			var btn = script as IScriptButton;
			if (btn == null)
				return null;
			btn.BackupFile(true);
			return new UndoRemove(btn);
		}

		public IScriptButton CreateScriptButton(string name, string code, string hint, System.Drawing.Image image, IApiContext apiVersion = null, Dictionary<string, object> attributes = null)
		{
			if (apiVersion == null) apiVersion = Session.Current.ScriptingContext.ActiveEnvironment.ApiContext;

			var se = new PublishedScriptEnvironment(apiVersion);
			var sanitizedCode = se.ProcessPaste(code);
			// Strips path-invalid characters and line breaks, then cuts names longer than 30
			// characters to 30 plus four dots, so a 40-character name becomes 34 characters.
			var fixedName = Regex.Replace(name, @"[\\/:\*\?""<>\|\n\r]", string.Empty);
			if (fixedName.Length > 30)
				fixedName = fixedName.Substring(0, 30) + "....";

			if (this.toolButtonIcon == null)
			{
				this.toolButtonIcon = GetToolButtonImage();
			}

			var script = new ScriptButton(fixedName, hint, image, sanitizedCode, se, toolButtonIcon, attributes);
			Scripts.Add(script);
			if (_buttonsWhileJournaling != null)
				_buttonsWhileJournaling.Add(script);

			_creatingNew = true;

			try
			{
				script.Save();
			}
			finally
			{
				_creatingNew = false;
			}



			if (!ApplicationHelper.Instance.IsDisco)
			{
				ScriptGalleryManager.Instance.CreateButton(script);
			}

			return script;
		}

		public ICollection<IScriptButton> GetScriptButtons()
		{
			// The cast throws if any stored script is not an IScriptButton.
			return Scripts.Cast<IScriptButton>().ToList();
		}


		public System.Drawing.Image GetToolButtonImage()
		{
			Images images = new Images();
			Image iconImage = new Image
			{
				Resources = images
			};

			MelmedexTheme.SetThemeKey(iconImage, ResourceKeys.ThemeKeys.MelmedexLightTheme);
			iconImage.Source = (System.Windows.Media.ImageSource)iconImage.FindResource("PlaybackScriptIcon"); 
			// Builds a WPF image from the light theme's PlaybackScriptIcon resource and renders it
			// to a 32 by 32 bitmap.
			return iconImage.ToBitmap(new System.Windows.Size(32, 32));
		}

		#region Nested type: UndoRemove

		class UndoRemove : IUndoAction
		{
			readonly IPublishedScript _script;

			public UndoRemove(IPublishedScript script)
			{
				_script = script;
			}

			public IUndoAction GetRedoAction()
			{
				return new UndoAdd(_script);
			}

			public void Apply()
			{
				Instance.RestoreScript(_script);
			}
		}

		#endregion

		#region Nested type: UndoAdd

		class UndoAdd : IUndoAction
		{
			readonly IPublishedScript _script;

			public UndoAdd(IPublishedScript script)
			{
				_script = script;
			}

			public IUndoAction GetRedoAction()
			{
				return new UndoRemove(_script);
			}

			public void Apply()
			{
				Instance.RemovePublishedScript(_script);
				ScriptGalleryManager.Instance.RemoveButton(_script as IScriptButton);
			}
		}

		#endregion

	}
}
