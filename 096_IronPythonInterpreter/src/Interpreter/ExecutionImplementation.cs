using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using InterpreterContracts;
using InterpreterContracts.Events;
using InterpreterContracts.Exceptions;
using InterpreterContracts.Results;
using IronPython;
using IronPython.Compiler;
using IronPython.Compiler.Ast;
using IronPython.Hosting;
using IronPython.Runtime.Exceptions;
using IronPythonInterpreter.RunContext;
using IronPythonTypeDerivationEngine.Namespace;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using Microsoft.Scripting.Hosting.Providers;
using Microsoft.Scripting.Runtime;
using ScriptFoundation.Source;
using TypeDerivationContracts.Exceptions;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using Disposable = OblaLio.Disposable;

namespace IronPythonInterpreter.Interpreter
{
	/// <summary>
	/// Execution Interpreter for IronPython
	/// </summary>
	internal class ExecutionImplementation : Disposable
	{
		#region Types and Classes and Delegates

		/// <summary>
		/// The module containing the CLR resolution functions
		/// </summary>
		private readonly ScriptScope _clrModule;

		/// <summary>
		/// The lock for the run context
		/// </summary>
		private readonly object _contextLock;

		/// <summary>
		/// The Python engine being used
		/// </summary>
		private readonly ScriptEngine _engine;

		/// <summary>
		/// The engine lock
		/// </summary>
		private readonly object _engineLock;

		/// <summary>
		/// The error stream
		/// </summary>
		private readonly MemoryStream _errorStream;

		/// <summary>
		/// The module where the scripts are run
		/// </summary>
		private readonly ScriptScope _globalScope;

		/// <summary>
		/// The interpreter which owns this
		/// </summary>
		private readonly Interpreter _interpreter;

		/// <summary>
		/// The output stream
		/// </summary>
		private readonly MemoryStream _outputStream;

		#endregion

		#region Fields

		/// <summary>
		/// The task factory for debug tasks
		/// </summary>
		private readonly TaskFactory<IScriptResult> _debugFactory;

		/// <summary>
		/// Whether a script is currently being run
		/// </summary>
		private volatile bool _isScriptRunning;

		/// <summary>
		/// The run context
		/// </summary>
		private volatile IScriptRunContext _runContext;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ExecutionImplementation(Interpreter interpreter, ScriptScope scope = null)
		{
			this._interpreter = interpreter;
			this._contextLock = new object();
			this._engineLock = new object();
			// Python.CreateEngine is not expected to return null; the check turns that case into a
			// clear failure during construction rather than a null reference later.
			this._engine = Python.CreateEngine() ?? throw new InvalidOperationException();
			this._globalScope = scope ?? this._engine.CreateScope() ?? throw new InvalidOperationException();
			// The scope wrapper shares the engine lock, so variable access through Scope is
			// serialized against script runs on the same engine.
			this.Scope = new InterpreterScope(this._globalScope, this._engineLock);
			this._clrModule = Python.GetClrModule(this._engine);
			this._runContext = null;
			this._outputStream = new MemoryStream();
			this._errorStream = new MemoryStream();
			this._debugFactory = new TaskFactory<IScriptResult>();
			// This must come after both streams are created, because the engine's output and error
			// writers are bound to them.
			SetUpEngine();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The current scope
		/// </summary>
		public IInterpreterScope Scope { get; }

		/// <summary>
		/// Whether the script is currently paused or not
		/// </summary>
		public bool ScriptPaused
		{
			get
			{
				try
				{
					// This waits only 10 ms for the context lock, so a poll never blocks behind a
					// running script. If the lock is busy, it reports not paused.
					return TryRunWithLock(this._contextLock,
						() => this._runContext is IScriptDebugContext context && context.IsWaiting, 10);
				}
				catch (LockFailedException)
				{
					// Do nothing
					return false;
				}
			}
		}

		/// <summary>
		/// Whether the script is currently running or not
		/// </summary>
		public bool ScriptRunning => _isScriptRunning;

		#endregion

		#region Public Methods

		/// <summary>
		/// Forces the current script to abort execution
		/// </summary>
		public void Abort()
		{
			lock (this._contextLock)
			{
				if (this._runContext == null)
				{
					return;
				}

				this._runContext.Abort();
			}
		}

		/// <summary>
		/// Resets the search path to the default
		/// </summary>
		public void ClearSearchPath()
		{
			ICollection<string> paths = new List<string>();
			// An empty list resets the engine to no extra search paths. The same empty list then
			// clears the module manager's paths, keeping the two in step.
			TryRunWithLock(this._engineLock, () =>
			{
				_engine.SetSearchPaths(paths);
			}, null);
			ModuleManager.Instance.AddSearchPath(paths);
		}

		/// <summary>
		/// Adds a collection of paths to the search path
		/// </summary>
		public void AddToPath(ICollection<string> newPaths)
		{
			// This stays null if the lock body never runs, so the module manager is only updated
			// with paths the engine actually accepted.
			ICollection<string> paths = null;
			TryRunWithLock(this._engineLock, () =>
			{
				paths = this._engine.GetSearchPaths() ?? new List<string>();
				foreach (string path in newPaths)
				{
					paths.Add(path);
				}

				this._engine.SetSearchPaths(paths);
			}, null);
			if (paths != null)
			{
				// ReSharper disable once PossiblyMistakenUseOfParamsMethod
				ModuleManager.Instance.AddSearchPath(paths);
			}
		}

		/// <summary>
		/// Continues the paused script running
		/// </summary>
		public void Continue()
		{
			TryRunWithLock(this._contextLock, () =>
			{
				// ScriptPaused takes the context lock again on the same thread. Monitor is
				// re-entrant, so this does not deadlock.
				if (!ScriptPaused)
				{
					return;
				}

				if (this._runContext is IScriptDebugContext newContext)
				{
					newContext.Continue();
				}
			}, null);
		}

		/// <summary>
		/// Gets all assemblies loaded into the engine
		/// </summary>
		public ICollection<Assembly> GetAssembliesFromClr()
		{
			return TryRunWithLock(this._engineLock,
				       () =>
				       {
					       if (this._clrModule != null)
					       {
						       // The list is copied, so callers can enumerate it without holding
						       // the engine lock.
						       return this._clrModule.TryGetVariable("References", out IList<Assembly> refsPaths)
							       ? refsPaths.ToList()
							       : new List<Assembly>();
					       }

					       return new List<Assembly>();
				       }, null) ??
			       new List<Assembly>();
		}

		/// <summary>
		/// Gets the current search paths as a collection of directories
		/// </summary>
		public ICollection<string> GetSearchPath()
		{
			return TryRunWithLock(this._engineLock,
				       () => new List<string>(this._engine.GetSearchPaths() ?? new List<string>()), null) ??
			       new List<string>();
		}

		/// <summary>
		/// Gets a variable value from the execution Interpreter
		/// </summary>
		/// <param name="name">The name of the variable to look for</param>
		/// <param name="tryExecute">Whether to try and execute name if there is no value for it</param>
		public object GetValue(string name, bool tryExecute)
		{
			return TryRunWithLock(this._engineLock, () =>
			{
				try
				{
					if (this._globalScope.TryGetVariable(name, out object variable))
					{
						return variable;
					}

					// Without this guard, an unknown name would be executed as code. An empty name
					// would run an empty command.
					if (!tryExecute || string.IsNullOrEmpty(name))
					{
						return null;
					}

					// RunCommand takes the engine lock again. That works only because Monitor
					// allows the owning thread to re-enter.
					return RunCommand(name).Value;
				}
				catch
				{
					return null;
				}
			}, 10);
		}

		/// <summary>
		/// Loads an assembly into the CLR environment
		/// </summary>
		/// <param name="assembly">The name of the assembly to load and add to the search paths</param>
		public void LoadAssembly(Assembly assembly)
		{
			TryRunWithLock(this._engineLock, () =>
			{
				AssemblyManager.Instance.AddAssembly(assembly.FullName);
				this._engine.Runtime?.LoadAssembly(assembly);
			}, null);
		}

		/// <summary>
		/// Notifies the Interpreter that a new debugging event is needed
		/// </summary>
		public void NotifyDebug(ScriptDebugEventArgs args)
		{
			_interpreter.NotifyDebug(args);
		}

		/// <summary>
		/// Notifies the Interpreter that the script has been paused and is waiting
		/// </summary>
		public void NotifyPause(ScriptDebugEventArgs args)
		{
			this._interpreter.NotifyPause(args);
		}

		/// <summary>
		/// Pauses the current interpreter run at the next convenient breakpoint
		/// </summary>
		public void Pause()
		{
			IScriptDebugContext debugContext = null;
			// Pause is called outside the context lock, so a debug context that is waiting on its
			// own lock cannot deadlock with this caller.
			TryRunWithLock(this._contextLock, () => debugContext = this._runContext as IScriptDebugContext, null);
			debugContext?.Pause();
		}

		/// <summary>
		/// Checks if there is any output generated by the interpreterand notifies the Interpreter if needed
		/// </summary>
		public void ProcessOutput()
		{
			string outStr = ReadStream(this._outputStream);
			string errStr = ReadStream(this._errorStream);

			// Both streams are truncated after reading, so each call reports only the output
			// written since the previous call.
			this._outputStream.SetLength(0);
			this._errorStream.SetLength(0);

			if (!string.IsNullOrEmpty(outStr) || !string.IsNullOrEmpty(errStr))
			{
				this._interpreter.NotifyOutput(new OutputGeneratedEventArgs(outStr, errStr));
			}
		}

		/// <summary>
		/// Runs a script
		/// </summary>
		/// <param name="scope">The script scope to run</param>
		public IScriptResult Run(IDocumentScope scope)
		{
			try
			{
				return TryRunWithLock(this._engineLock, () =>
				{
					IScriptRunContext outerContext = null;
					// If the context lock is not available, there is an error in the code!
					TryRunWithLock(this._contextLock, () =>
					{
						// The new context is installed before tracing is attached, so trace
						// callbacks always see the context for this run.
						outerContext = this._runContext;
						this._runContext = new ScriptRunContext(scope, this);
						_engine.SetTrace(this._runContext.OnTraceBackReceived);
					}, 10);

					// Nested runs, such as a command issued while paused, restore the outer flag
					// instead of clearing it.
					bool oldIsScriptRunning = this._isScriptRunning; // In case it was true, and now we are running as part of a debug decision 
					this._isScriptRunning = true;
					IScriptResult result = RunScript(scope, this._interpreter.Namespace, oldIsScriptRunning);
					if (outerContext != null)
					{
						TryRunWithLock(this._contextLock, () =>
						{
							this._runContext = outerContext;
							_engine.SetTrace(outerContext.OnTraceBackReceived);
						}, null);
					}

					return result;
				}, 10);
			}
			catch (LockFailedException)
			{
				// Any lock timeout is reported as a busy engine. This includes failing to get the
				// context lock within 10 ms.
				throw new InvalidOperationException("Script is already running");
			}
		}

		/// <summary>
		/// Runs a script asynchronously
		/// </summary>
		/// <param name="scope">The script scope to run</param>
		public Task<IScriptResult> RunAsync(IDocumentScope scope)
		{
			try
			{
				return TryRunWithLock(this._engineLock, () => TryRunWithLock(this._contextLock, () =>
				{
					bool oldRunning = this._isScriptRunning;
					this._isScriptRunning = true;
					// A fresh debug lock is created for each async run. The worker thread holds
					// it, which is how OnDebugThread recognises that thread.
					this._debugLock = new object();
					return this._debugFactory.StartNew(() =>
					{
						if (Thread.CurrentThread.Name == null)
						{
							Thread.CurrentThread.Name = "Script Debug Thread";
						}

						// Get the debug lock to block any changes to the run state.
						object debugLock = this._debugLock;
						bool debugLockTaken = false;
						if (debugLock != null)
						{
							// If the lock is not acquired, OnDebugThread returns false on this
							// thread.
							Monitor.TryEnter(debugLock, ref debugLockTaken);
						}

						try
						{
							// The worker waits for the engine lock with no timeout. It can start only
							// after the outer call has released the engine lock on return.
							return TryRunWithLock(this._engineLock, () =>
							{
								TryRunWithLock(this._contextLock, () =>
								{
									// The debug context gets the engine lock, which lets it manage
									// that lock while the script is paused.
									this._runContext = new ScriptDebugContext(scope, this, this._engineLock);
									_engine.SetTrace(this._runContext.OnTraceBackReceived);
								}, null);
								return RunScript(scope, this._interpreter.Namespace, oldRunning);
							}, null);
						}
						finally
						{
							if (debugLockTaken)
							{
								Monitor.Exit(debugLock);
							}
						}
					});
				}, 10), 10);
			}
			catch (LockFailedException)
			{
				throw new InvalidOperationException("Script is already running");
			}
		}

		private object _debugLock;

		/// <summary>
		/// Checks if the current thread is the debugging thread
		/// </summary>
		public bool OnDebugThread()
		{
			try
			{
				if (this._debugLock == null || !Monitor.IsEntered(this._debugLock))
				{
					return false;
				}

				return true;
			}
			catch (LockFailedException)
			{
				return false;
			}
		}

		/// <summary>
		/// Runs the code provided as a script without tracing. This should only be used for 
		/// small interactions. Because run context is not changed, this cannot be stopped.
		/// </summary>
		/// <param name="code">The code to run</param>
		public IScriptResult RunCommandNoTrace(string code)
		{
			ScriptResult result = new ScriptResult(null, null, null);
			try
			{
				TryRunWithLock(this._engineLock, () =>
				{
					bool oldRunning = this._isScriptRunning;
					try
					{
						this._isScriptRunning = true;
						ScriptSource source = this._engine.CreateScriptSourceFromString(code);
						result.Value = source?.Execute(this._globalScope);
					}
					catch (Exception ex)
					{
						result.Error = new ScriptError(new ScriptException(ex));
					}
					finally
					{
						// Tracing is not changed before execution here. Restoring the active
						// context's trace afterwards keeps any debug run traced once the command
						// returns.
						if (this._runContext != null)
						{
							_engine.SetTrace(this._runContext.OnTraceBackReceived);
						}

						this._isScriptRunning = oldRunning;
					}
				}, 10);
			}
			catch (LockFailedException)
			{
				throw new InvalidOperationException("Script is already running");
			}

			return result;
		}

		/// <summary>
		/// Runs the code provided as a script. This should only be used for small interactions
		/// </summary>
		/// <param name="code">The code to run</param>
		public IScriptResult RunCommand(string code)
		{
			ScriptResult result = new ScriptResult(null, null, null);
			try
			{
				TryRunWithLock(this._engineLock, () =>
				{
					bool oldRunning = this._isScriptRunning;
					try
					{
						this._isScriptRunning = true;
						ScriptSource source = null;
						// Trace with the command context.
						TryRunWithLock(this._contextLock, () =>
						{
							source = this._engine.CreateScriptSourceFromString(code);
							// The command is traced through a context derived from the current
							// debug context. The cast gives null when the active run is not a
							// debug run.
							var obj = new ScriptCommandContext(this._runContext as ScriptDebugContext, this);
							this._engine.SetTrace(obj.OnTraceBackReceived);
						}, null);
						result.Value = source?.Execute(this._globalScope);
					}
					catch (Exception ex)
					{
						result.Error = new ScriptError(new ScriptException(ex));
					}
					finally
					{
						// This puts back the trace of the paused or active run, which the command
						// replaced.
						if (this._runContext != null)
						{
							_engine.SetTrace(this._runContext.OnTraceBackReceived);
						}

						this._isScriptRunning = oldRunning;
					}
				}, 10);
			}
			catch (LockFailedException)
			{
				throw new InvalidOperationException("Script is already running");
			}

			return result;
		}

		/// <summary>
		/// Gets the code node that is currently being tracked
		/// </summary>
		/// <param name="current">The node that is currently being tracked</param>
		public bool TryGetExecutingNode(out INode current)
		{
			current = null;
			INode temp = null;
			TryRunWithLock(this._engineLock, () =>
			{
				// The inner call fails with LockFailedException if the lock is busy for 10 ms.
				// That exception propagates rather than returning false.
				TryRunWithLock(this._contextLock, () => temp = this._runContext?.CurrentFrame?.Statement, 10);
			}, 10);

			current = temp;
			return current != null;
		}

		/// <summary>
		/// Tries to get the source scope given its ID, either from the current script or any compiled scripts
		/// </summary>
		public bool TryGetScope(Guid guid, out IDocumentScope scope)
		{
			return this._interpreter.TryGetScope(guid, out scope);
		}

		#endregion

		#region Deep

		internal static void TryRunWithLock(object objLock, Action method, int? wait)
		{
			if (!wait.HasValue)
			{
				// This is dangerous since there is no timeout, but sometimes it's necessary.
				Monitor.Enter(objLock);
			}
			else if (!Monitor.TryEnter(objLock, wait.Value))
			{
				throw new LockFailedException("Unable to obtain a required lock");
			}

			try
			{
				method();
			}
			finally
			{
				try
				{
					// The check stops an exception on exit if the body already released the lock.
					// For a re-entered lock, this releases only one level.
					if (Monitor.IsEntered(objLock))
					{
						Monitor.Exit(objLock);
					}
				}
				catch
				{
					// Do nothing
				}
			}
		}

		internal static T TryRunWithLock<T>(object objLock, Func<T> method, int? wait)
		{
			T output;
			try
			{
				if (!wait.HasValue)
				{
					Monitor.Enter(objLock);
				}
				else
				{
					// A wait of 5 ms or less becomes a single attempt with no waiting. Larger
					// values wait up to that many milliseconds. A null wait blocks until the lock
					// is free.
					if (wait <= 5 && !Monitor.TryEnter(objLock))
					{
						throw new LockFailedException("Unable to obtain a required lock");
					}

					if (wait > 5 && !Monitor.TryEnter(objLock, wait.Value))
					{
						throw new LockFailedException("Unable to obtain a required lock");
					}
				}

				output = method();
			}
			finally
			{
				try
				{
					if (Monitor.IsEntered(objLock))
					{
						Monitor.Exit(objLock);
					}
				}
				catch
				{
					// Do nothing
				}
			}

			return output;
		}

		/// <summary>
		/// Creates an abstract syntax tree from the provided code. This will not declare any new
		/// functions and will not establish the contexts, etc.
		/// </summary>
		internal Tuple<PythonAst, ScriptSource> CreateAst(string code, Guid id, int? wait = null)
		{
			return TryRunWithLock(this._engineLock, () =>
			{
				try
				{
					// The Guid is used as the source path, which lets parsed nodes be tied back to
					// their document.
					ScriptSource source = this._engine.CreateScriptSourceFromString(code, id.ToString(), SourceCodeKind.AutoDetect);
					IronPython.Compiler.Parser parser = IronPython.Compiler.Parser.CreateParser(
						new CompilerContext(HostingHelpers.GetSourceUnit(source), new PythonCompilerOptions(),
							ErrorSink.Default),
						new IronPython.Runtime.PythonOptions());
					if (parser != null)
					{
						// Parse errors are sent to the null sink, so malformed code yields a
						// partial tree instead of error reports. A SyntaxErrorException still
						// gives a pair of nulls.
						parser.ErrorSink = ErrorSink.Null;
						// The flags passed to ParseFile follow IronPython's parser API.
						return new Tuple<PythonAst, ScriptSource>(parser.ParseFile(false, true), source);
					}

					return new Tuple<PythonAst, ScriptSource>(null, null);
				}
				catch (SyntaxErrorException)
				{
					return new Tuple<PythonAst, ScriptSource>(null, null);
				}
			}, wait);
		}

		/// <summary>
		/// Runs the actual script
		/// </summary>
		/// <param name="scope">The script to run</param>
		/// <param name="intScope">The interpreter scope</param>
		/// <param name="oldIsScriptRunning">The old value of the script running flag</param>
		private IScriptResult RunScript(IDocumentScope scope, IInterpreterNamespace intScope,
			bool oldIsScriptRunning)
		{
			object value = null;
			try
			{
				this._isScriptRunning = true;
				value = scope.Execute(this._globalScope);
				// Document names are added to the interpreter namespace only after a run completes
				// without an exception.
				intScope.AddToScope(scope.DocumentNamespace);
			}
			catch (ScriptAbortedException)
			{
				// On abort, the context is cleared under the context lock, and any result
				// the context collected is dropped.
				lock (this._contextLock)
				{
					this._runContext = null;
				}

				return new ScriptResult(scope, new ScriptError(null, "Script Aborted"), value);
			}
			catch (Exception ex)
			{
				lock (this._contextLock)
				{
					// A result already gathered by the run context takes priority. The exception
					// is attached to it without overwriting an existing error. If the error
					// already has an exception, it becomes that exception's inner exception.
					IScriptResult result = this._runContext?.Result ??
					                       new ScriptResult(scope, new ScriptError(new ScriptException(ex)), value);
					this._runContext = null;
					if (result.Error == null)
					{
						result.Error = new ScriptError(new ScriptException(ex));
					}
					else if (result.Error.Exception == null)
					{
						result.Error.Exception = new ScriptException(ex);
					}
					else
					{
						result.Error.Exception.InnerException = ex;
					}

					return result;
				}
			}
			finally
			{
				// The flag is restored before the final result is built, so ScriptRunning may read
				// false while the context is still being cleared.
				this._isScriptRunning = oldIsScriptRunning;
			}

			lock (this._contextLock)
			{
				IScriptResult result = this._runContext?.Result ?? new ScriptResult(scope, null, value);
				this._runContext = null;
				return result;
			}
		}

		/// <summary>
		/// Sets up the Python engine to collect output, etc.
		/// </summary>
		private void SetUpEngine()
		{
			StreamWriter stream = new StreamWriter(_outputStream);
			this._engine.Runtime?.IO?.SetOutput(_outputStream, stream); 

			stream = new StreamWriter(_errorStream);
			this._engine.Runtime?.IO?.SetErrorOutput(_errorStream, stream);

			ClearSearchPath();
		}

		/// <summary>
		/// Gets the wrapped stream as a string, assuming the stream is UTF-8
		/// </summary>
		/// <param name="stream">The stream to read</param>
		private string ReadStream(Stream stream)
		{
			try
			{
				// The cast to int limits buffered output to 2 GB. Larger lengths fail and return
				// null.
				byte[] buffer = new byte[(int)stream.Length];
				stream.Seek(0, SeekOrigin.Begin);
				stream.Read(buffer, 0, (int)stream.Length);
				// The bytes are decoded as UTF-8. A multi-byte character split across two calls
				// would decode wrongly.
				return Encoding.GetEncoding("utf-8").GetString(buffer, 0, (int)stream.Length);
			}
			catch
			{
				return null;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					this._errorStream.Close();
					this._errorStream.Dispose();
					this._outputStream.Close();
					this._outputStream.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}
