namespace OblaLio.Api.V23
{
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using OblaLio.UserInterface;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.IO;

	class InnerDocument : Base, IHasUnits
	{
		internal InnerDocument(IDocument subject) : base(subject) { }

		IDocument RawSubject
		{
			get { return (IDocument)base.RawSubject; }
		}

		IDocument Subject
		{
			get { return Unwrap("this", this); }
		}

		[Extension(typeof(IDocument))]
		internal new class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new InnerDocument((IDocument)subject);
			}
		}

		public static InnerDocument Wrap(IDocument subject)
		{
			return (InnerDocument)CreateWrapper(subject);
		}

		internal static ICollection<InnerDocument> Wrap(ICollection<IDocument> subjects)
		{
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		internal static IList<InnerDocument> Wrap(IList<IDocument> subjects)
		{
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		public static IDocument Unwrap(string argName, InnerDocument wrapper)
		{
			if (wrapper == null)
			{
				return null;
			}

			var subject = wrapper.RawSubject;
			if (subject.IsRemoved)
			{
				throw Argument.ObjectIsNotDeletedViolation(argName);
			}
			return subject;
		}

		public static ICollection<IDocument> Unwrap(string argName, ICollection<InnerDocument> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate(InnerDocument wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}

		public static IList<IDocument> Unwrap(string argName, IList<InnerDocument> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate(InnerDocument wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}

		IEvalContext Context
		{
			get { return DocManager.Instance.GetContext(Subject); }
		}

		OblaLio.IPart RootPart
		{
			get
			{
				var design = Design.GetDesign(Context);
				if (design is IRedlineDesign)
				{
					return null;
				}

				return design.RootPart;
			}
		}

		public TDocObject Resolve<TDocObject>(Moniker<TDocObject> moniker) where TDocObject : class, IDocObject
		{
			var subject = Moniker<TDocObject>.Unwrap("this", moniker);
			if (subject == null)
				return null;

			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
			{
				var context = DocManager.Instance.GetContext(Unwrap("doc", this));

				return DocObjectGeneral.Wrap(subject.Resolve(context)) as TDocObject;
			});
		}

		public ICollection<TDocObject> ResolveSurvivors<TDocObject>(Moniker<TDocObject> moniker)
			where TDocObject : class, IDocObject
		{
			var subject = Moniker<TDocObject>.Unwrap("this", moniker);
			if (subject == null)
				return null;

			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
			{
				var context = DocManager.Instance.GetContext(Unwrap("doc", this));

				LazyList<TDocObject> survivors = new LazyList<TDocObject>();
				foreach (var rawObj in subject.ResolveSurvivors(context))
				{
					var obj = DocObjectGeneral.Wrap( rawObj) as TDocObject;
					if (obj != null)
						survivors.Add(obj);
				}

				return survivors.List;
			});
		}

		public void Save()
		{
			License.CheckLicenseToSave();
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate()
			{
				var document = Document.Wrap(Subject);
				// hm.  Save won't force the window over to oh to save the current document.
				Window w = Window.ActiveWindow;
				if (w == null || w.Document != document)
				{
					if (!CollectionHelper.TryGetFirstMember(Window.GetWindows(document), out w))
					{
						throw new InvalidOperationException("Unable to save a document when it does not have any Windows associated with it.");
					}
					Window.ActiveWindow = w;
				}
				GraphicsSceneContext.UpdateDisplays( /* WantAll */ true, false);
				Command.Execute("Save");
			});
		}

		public void SaveAs(string path)
		{
			Argument.PathIsValid("path", path);
			License.CheckLicenseToSave();
			this.Path = path;
			Save();
		}

        public void SaveAsSnapshot(string path)
        {
            License.CheckLicenseToSave();
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate()
            {
                var document = Document.Wrap(Subject);
                // hm.  Save won't force the window over to oh to save the current document.
                Window w = Window.ActiveWindow;
                if (w == null || w.Document != document)
                {
                    if (!CollectionHelper.TryGetFirstMember(Window.GetWindows(document), out w))
                    {
                        throw Error.OperationFailed;
                    }
                    Window.ActiveWindow = w;
                }
                GraphicsSceneContext.UpdateDisplays( /* WantAll */ true, false);
                ApplicationManager.Application.SaveDocumentAsSnapshotFromAPI(Subject, path);
            });
        }

		public ICollection<Document> GetReferencedDocuments(bool recursive)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				// The super dependency might get dependencies and docs shared by more than one target
				if (recursive)
				{
					Set<IDocument> walkedDocs = new Set<IDocument>();
					GatherTargetDocs(Subject, walkedDocs);
					return Document.Wrap(walkedDocs);
				}

				return Document.Wrap(WalkTargetDocuments(Subject).ToArray());
			});
		}

		private static IEnumerable<IDocument> WalkTargetDocuments(IDocument doc)
		{
			return doc.Relationships.Select(rel => rel.Target).Where(targetDoc => targetDoc != null && !targetDoc.IsStub);
		}

		private static void GatherTargetDocs(IDocument doc, Set<IDocument> result)
		{
			foreach (var targetDoc in WalkTargetDocuments(doc))
			{
				if (result.Contains(targetDoc))
				{
					continue;
				}
				result.Add(targetDoc);
				GatherTargetDocs(targetDoc, result);
			}
		}
        
		public bool IsRemoved
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return RawSubject.IsRemoved;
				});
			}
		}

		public bool IsComplete
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return Subject.IsComplete;
				});
			}
		}

		public bool IsModified
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return Subject.IsModified;
				});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
				{
					Subject.SetModifiedUndoable(value);
				});
			}
		}

		public string Path
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return DocManager.Instance.GetDocumentPath(Subject);
				});
			}
			set
			{
				Argument.PathIsValid("value", value);

				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
				{
                    string path = value;
                    if (!FileName.IsOblaLioFile(path, /* checkExtensionOnly */ false))
                    {
                        path += FileName.OblaLioFileExtension;
                    }

                    var doc = Subject;
                    var other = DocManager.Instance.GetDocument(path);
                    if (other == doc)
                        return;
                    if (other != null)
                        throw new ArgumentException("Another document is already loaded with the specified path.");
                    DocManager.Instance.SetDocumentPath(doc, path);
				});
			}
		}

		public ICollection<Part> Parts
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return Part.Wrap(CollectionHelper.Filter(Design.GetDesign(Context).Parts, delegate(OblaLio.IPart part)
					{
						// Don't include the RedlinePart in the list
						return !(part is IRedlinePart);
					}));
				});
			}
		}

		public ICollection<Symbol> Symbols
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return Symbol.Wrap(Presentation.GetPresentation(Context).GetChildren<IBlock>());
				});
			}
		}

		public Part MainPart
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					return Part.Wrap(RootPart);
				});
			}
		}

		public bool MainPartDisplaysFileName
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
				{
					var rootPart = RootPart;
					bool usesFileName;
					return !MetaData.GetStringMetaData(rootPart, "Name", out usesFileName) && usesFileName;
				});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
				{
					var rootPart = RootPart;
					if (value)
						MetaData.ClearStringMetaData(rootPart, "Name");
					else
					{
						var cleared = MetaData.GetStringMetaData(rootPart, "Name");
						if (cleared == null)
							MetaData.SetStringMetaData(rootPart, "Name", OblaLio.Part.GetPartName(rootPart));
					}
				});
			}
		}

		public ICollection<DrawingSheet> DrawingSheets
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
					delegate
					{
						LazyList<DrawingSheet> results = new LazyList<DrawingSheet>();
						foreach (var drawing in Design.GetDesign(Context).GetChildren<OblaLio.Drawing.IDrawing>())
						{
							foreach (var drawingSheet in drawing.Sheets)
							{
								results.Add(DrawingSheet.Wrap(drawingSheet));
							}
						}
						return results.List;
					});
			}
		}

		public ICollection<Layer> Layers
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
					delegate
					{
						return Layer.Wrap(Presentation.GetPresentation(Context).Layers);
					});
			}
		}

		public Layer GetLayer(string name)
		{
			Argument.StringIsNotEmpty("name", name);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate
				{
					foreach (OblaLio.ILayer rawLayer in Presentation.GetPresentation(Context).Layers)
					{
						if (rawLayer.Name == name)
						{
							return Layer.Wrap(rawLayer);
						}
					}
					return (null);
				});
		}

		public Layer DefaultLayer
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
					delegate
					{
						return Layer.Wrap(Presentation.GetPresentation(Context).DefaultLayer);
					});
			}
		}

		public CoreProperties CoreProperties
		{
			get { return new CoreProperties(Subject); }
		}

		public CustomPropertyDictionary CustomProperties
		{
			get { return new CustomPropertyDictionary(Subject); }
		}

		public DocumentMaterialDictionary Materials
		{
			get { return new DocumentMaterialDictionary(DocumentSettings.GetDocumentSettings(Context)); }
		}

		public bool IsLocked
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
					delegate
					{
						return Subject.IsLocked;
					});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate { OblaLio.Commands.DocumentHelper.SetLocked(Subject, value); });
			}
		}

		public IDictionary<Part, Part> InternalizeParts(ICollection<Part> parts, bool deep)
		{
			Argument.ObjectIsNotNull("parts", parts);

			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate
				{
					return OblaLio.Commands.SeparatePartHelper.InternalizeParts(Part.Unwrap("parts", parts), deep, Context, null, true, null, false, null, false).ToDictionary(pair => Part.Wrap(pair.Key), pair => Part.Wrap(pair.Value));
				});
		}

		public IDictionary<Part, Part> ExternalizeParts(ICollection<Part> parts, string directory)
		{
			Argument.ObjectIsNotNull("parts", parts);
            if (!System.IO.Directory.Exists(directory))
            {
				throw new ArgumentException("The path does not exist.", "directory");
			}
			Argument.PathIsValid("directory", directory);

			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate
				{
                    return ExternalizeParts(Subject, Part.Unwrap("parts", parts), directory).ToDictionary(pair => Part.Wrap(pair.Key), pair => Part.Wrap(pair.Value));
				});
		}

		public void PurgeUndo(int nStepsToKeep)
		{
			Argument.ValueIsNotNegative("nStepsToKeep", nStepsToKeep);
			ApplicationStatic.CheckNotNested();
			RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
				delegate
				{
					if (nStepsToKeep > 0)
					{
						UndoManagerBase.Instance.Purge(nStepsToKeep, Unwrap("doc", this));
						return;
					}

					// Before doing anything that changes the display or otherwise violates an undo mark,
					// make sure the display is updated so it doesn't contain any references to dead objects.
					GraphicsSceneContext.UpdateDisplays( /* WantAll */ true, /* Force*/ true);
					GraphicsSceneContext.UpdateHiddenLines();
					RenderSketchItem.CleanupSketchDisplays( /* Exiting*/ false);    //not keeping them from the last time through
					GraphicsSceneContext.CleanupDatumDisplays(null);

					UndoManagerBase.Instance.Purge(Unwrap("doc", this));

					// after purging the document to a new "beginning", clear any recovery point because rollback to a previous point in one of these suspended documents 
					// where everything was shared with the just-cleared beginning is a Bad Id.
					OblaLio.UserInterface.Session.ClearRecoveryPoint();

					DesignSectionFactory.CleanupCache();

					SectionPlane.CleanupCache();

					GraphicsWindow.ResetNextId();

					bool anotherPass;
					do
					{
						anotherPass = UndoManagerBase.Instance.PurgeAllWeakReferences();

						GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
						GC.WaitForPendingFinalizers();
					} while (anotherPass);
				});
		}

		/// <summary>
		/// Apply PatternReplayer's parameter changes to this document.
		/// </summary>
		/// <returns>Whether or not parameter changes were actually performed. In 
		/// the case where no changes exist, this method will return true; this follows
		/// the pattern of FeatureTrackManager.ApplyParameterChanges.</returns>
		public bool ApplyReplayParameters()
		{
			var trackEnvironment = OblaLio.UserInterface.Session.Current.ScriptingContext?.GetFeatureTrackEnvironment(this.Subject);
			return trackEnvironment?.FeatureTrackManager?.ApplyParameterChanges() ?? true;			
		}

		/// <summary>
		/// Get this document's FeatureTrackState
		/// </summary>
		/// <returns>The FeatureTrackState representing this document's state. If the current
		/// context doesn't support replayer operations, the state will be UpToDate.</returns>
		public FeatureTrackState GetFeatureTrackState()
		{
			var trackEnvironment = OblaLio.UserInterface.Session.Current.ScriptingContext?.GetFeatureTrackEnvironment(this.Subject);
			var trackState = trackEnvironment?.FeatureTrackManager?.State;
			return trackState?.ToExternal() ?? FeatureTrackState.UpToDate;
		}

		static ICollection<KeyValuePair<OblaLio.IPart, OblaLio.IPart>> ExternalizeParts(IDocument doc, ICollection<OblaLio.IPart> parts, string directory)
		{
			return ApplicationManager.Application.ExternalizeParts(doc, parts, directory);
		}

		public Units Units
		{
			get
			{
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return global::OblaLio.Api.V23.Units.Wrap(DocumentUnitHelper.GetDocumentUnits(this.Context));
                });
			}
		}
	}
}
