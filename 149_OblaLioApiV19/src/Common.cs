using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Modeler = OblaLio.Api.V19.Modeler;
using Server = OblaLio.Api.V19;
using Geom = OblaLio.Geometry;

namespace OblaLio.Api.V19
{
   /// <summary>
   /// Event data carrying a single subject. Because it is serializable, it can cross remoting
   /// boundaries by value.
   /// </summary>
   [Serializable]
   public class SubjectEventArgs<T> : EventArgs
   {
      private readonly T subject;

      public SubjectEventArgs(T subject)
      {
         this.subject = subject;
      }

      public T Subject
      {
         get
         {
            return subject;
         }
      }
   }

   /// <summary>
   /// A line weight is either a numeric thickness or one of the logical weights. For logical
   /// weights the thickness is always 0.
   /// </summary>
   [Serializable]
   public struct LineWeight
   {
      private readonly LineWeightType type;
      private readonly double thickness;

      public LineWeight(LineWeightType type)
      {
         this.type = type;
         thickness = 0;
      }

      /// <summary>
      /// Zero is accepted; negative lengths throw.
      /// </summary>
      public LineWeight(double thickness)
      {
         Argument.LengthIsNotNegative("thickness", thickness);
         type = LineWeightType.Numeric;
         this.thickness = thickness;
      }

      internal LineWeight(OblaLio.LineWeight subject)
      {
         // A missing logical weight, or any value not listed here, is treated as numeric using the
         // subject's stored weight.
         switch (subject.LogicalWeight.GetValueOrDefault())
         {
            default:
               type = LineWeightType.Numeric;
               thickness = (double)subject.Weight;
               break;
            case OblaLio.LogicalLineWeight.Thick:
               type = LineWeightType.Thick;
               thickness = 0;
               break;
            case OblaLio.LogicalLineWeight.Thin:
               type = LineWeightType.Thin;
               thickness = 0;
               break;
            case OblaLio.LogicalLineWeight.ThickEmptyThick:
               type = LineWeightType.ThickMissingThick;
               thickness = 0;
               break;
            case OblaLio.LogicalLineWeight.ThickThinThick:
               type = LineWeightType.ThickThinThick;
               thickness = 0;
               break;
         }
      }

      internal OblaLio.LineWeight Subject
      {
         get
         {
            switch (type)
            {
               // Any type that has no case below maps to None.
               default:
                  return OblaLio.LineWeight.None;
               case LineWeightType.Numeric:
                  return new OblaLio.LineWeight(thickness);
               case LineWeightType.Thick:
                  return OblaLio.LineWeight.Thick;
               case LineWeightType.Thin:
                  return OblaLio.LineWeight.Thin;
               case LineWeightType.ThickMissingThick:
                  return OblaLio.LineWeight.ThickEmptyThick;
               case LineWeightType.ThickThinThick:
                  return OblaLio.LineWeight.ThickThinThick;
            }
         }
      }

      /// <summary>
      /// Defines the drawing line weight as either be a specific thickness or a logical line weight. 
      /// </summary>
      public LineWeightType Type
      {
         get
         {
            return type;
         }
      }

      /// <summary>
      /// The thickness, or 0.0 if it's a logical line weight.
      /// </summary>
      public double Thickness
      {
         get
         {
            return thickness;
         }
      }
   }

   /// <summary>
   /// Base class for remote objects.
   /// </summary>
   /// <remarks>
   /// Derived classes cannot themselves be <see cref="SerializableAttribute">serializable</see>.
   /// </remarks>
   public abstract class RemoteObject : KeepAliveObject
   {
      /// <summary>
      /// This lock is shared by every API call. Recursion is allowed so that nested API calls on
      /// the same thread do not deadlock.
      /// </summary>
      private static readonly ReaderWriterLockSlim apiLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

      /// <summary>
      /// Executes the specified <paramref name="getResult"/> in a protected mode and returns its result.
      /// </summary>
      /// <param name="access">The type of access needed.</param>
      /// <param name="useThread">Whether the task needs to be executed on the main thread.</param>
      /// <param name="getResult">The function to execute.</param>
      internal static T Result<T>(Access access, UseThread useThread, GetValue<T> getResult)
      {
         T result = default(T);
         Execute(access, useThread, new Task(() => result = getResult()));
         return result;
      }

      /// <summary>
      /// Result for the calls that name no thread: they run on any thread, the Execute default.
      /// </summary>
      internal static T Result<T>(Access access, GetValue<T> getResult)
      {
         return Result(access, UseThread.Any, getResult);
      }

      /// <summary>
      /// Result under the name and parameter names the unsupported methods call it by.
      /// </summary>
      internal static T GetValue<T>(Access access, UseThread thread, GetValue<T> getValue)
      {
         return Result(access, thread, getValue);
      }

      /// <summary>
      /// Executes the specified <paramref name="task"/> in a protected mode.
      /// </summary>
      /// <param name="access">The type of access needed.</param>
      /// <param name="thread">Whether the task needs to be executed on the main thread.</param>
      /// <param name="task">The task to execute.</param>
      internal static void Execute(Access access, UseThread thread, Task task)
      {
         // The order of checks is: license, cancellation, user interrupt, then the write-block
         // rule. All of them run before any lock is taken or the thread is switched.
         License.CheckLicenseForApi();
         CancellationBlock.ThrowIfCancellationRequested();
         if (UserInterface.Session.Current.Interrupted)
            throw new OperationCanceledException("The user interrupted the operation.");
         // Write access is refused outside an active write block. PermittedWrite is not subject to
         // this check.
         if (access == Access.Write && !WriteBlockStatic.BlockIsActive)
         {
            throw new InvalidOperationException(
                  "Write calls are only allowed inside a write block.");
         }
         switch (thread)
         {
            case UseThread.Main:
               // The lock is taken on the main thread, inside the marshalled call, not on the
               // caller's thread.
               ExecuteOnMainThread(new Task(() => DoExecute(access, task)));
               break;
            case UseThread.Any:
            default:
               DoExecute(access, new Task(() =>
               {
                  // The flag is set only for the duration of the task, so internal code can tell
                  // it is running off the main thread.
                  using (new SetFlag(UserInterface.ScriptHelper.RunningCoreApiOnAnyThread, true, true))
                     task.Invoke();
               }));
               break;
         }
      }

      /// <summary>
      /// Execute for the calls that name no thread: they run on any thread, the default above.
      /// </summary>
      internal static void Execute(Access access, Task task)
      {
         Execute(access, UseThread.Any, task);
      }

      /// <summary>
      /// Runs synchronously on the main form's thread, using Invoke when the caller is on another
      /// thread. A null task is ignored.
      /// </summary>
      internal static void ExecuteOnMainThread(Task task)
      {
         if (task == null) return;
         Form mainForm = ApplicationHelper.Instance.MainForm;
         if (mainForm.InvokeRequired)
            mainForm.Invoke(task);
         else
            task();
      }

      /// <summary>
      /// The internal implementation of the <see cref="Execute(Access, UseThread, Task)"/> method.
      /// </summary>
      /// <param name="access">The type of access needed.</param>
      /// <param name="task">The task to execute.</param>
      private static void DoExecute(Access access, Task task)
      {
         try
         {
            switch (access)
            {
               case Access.Read:
                  using (var apiReadLock = new DisposableReaderWriterLock(apiLock, "API V19", LockType.Read))
                  using (OblaLio.Document.TraversalLock traversalLock = new OblaLio.Document.TraversalLock(LockType.Read))
                     task();
                  break;
               // Only the API lock is taken, in write mode; the document traversal lock is not
               // taken at all.
               case Access.PermittedWrite:
                  using (var apiReadLock = new DisposableReaderWriterLock(apiLock, "API V19", LockType.Write))
                     task();
                  break;
               case Access.ImmutableValue:
                  task();
                  break;
               default:
                  // The traversal lock waits 100 and throws on timeout. The loop then releases
                  // both locks and retries until it succeeds; it has no upper bound on attempts.
                  for (; ; )
                  {
                     try
                     {
                        using (var apiWriteLock = new DisposableReaderWriterLock(apiLock, "API V19", LockType.Write))
                        using (OblaLio.Document.TraversalLock traversalLock = new OblaLio.Document.TraversalLock(LockType.Write, 100))
                        task();
                        break;
                     }
                     catch (LockTimeoutException) { }
                  }
                  break;
            }
         }
         catch (OblaLio.LockedException e)
         {
            // Internal exceptions are translated to API types so that remote callers can
            // deserialize them.
            throw new LockedException { OriginalMessage = e.Message };
         }
         catch (NotPossibleException)
         {
            throw Error.OperationFailed;
         }
         catch (OperationCanceledException)
         {
            throw;
         }
         catch (Exception e)
         {
            // Serializable exceptions are passed through as they are. Any other exception becomes
            // a generic failure, because it could not cross the remoting boundary.
            if (e.GetType().IsDefined(typeof(SerializableAttribute), false))
               throw;
            else throw Error.OperationFailed;
         }
      }

      protected void ExecuteCommand(OblaLio.Commands.ICommand command)
      {
         if (!UserInterface.Session.Current.ExecuteCommand(command))
            throw new InvalidOperationException("It was not possible to complete the operation.");
      }

      /// <summary>
      /// Defines the level of access to the document that is required by the calling method.
      /// </summary>
      internal enum Access
      {
         /// <summary>
         /// Indicates that the method only needs read-only access to the document.
         /// </summary>
         Read,
         /// <summary>
         /// Indicates that the method modifies the document.
         /// </summary>
         Write,
         /// <summary>
         /// Indicates that the method creates a temporary document in the translation thread. 
         /// This access implies reading the parameter but permits a write lock to be obtained momentarily.
         /// </summary>
         PermittedWrite,
         /// <summary>
         /// Indicates that the method does not require any access to the document.
         /// </summary>
         ImmutableValue
      }

      /// <summary>
      /// Defines the thread that is required to complete a task successfully.
      /// </summary>
      internal enum UseThread
      {
         Main,
         Any
      }
   }

   /// <summary>
   /// Returning null from InitializeLifetimeService gives these static service objects an infinite
   /// remoting lease, so their proxies never expire.
   /// </summary>
   public class RemoteStatic : RemoteObject
   {
      protected RemoteStatic()
      {
      }

      public override object InitializeLifetimeService()
      {
         return null;
      }
   }

   /// <summary>
   /// Defines a set of expected special characters for noting in symbols and dimension / tolerances.
   /// </summary>
   public static class SpecialChar
   {
      #region Geometric Tolerance Type

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char Straightness = '\xF061';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char Flatness = '\xF062';

      /// <summary>
      /// ASME Y14.5M-1994
      /// </summary>
      public static readonly char Circularity = '\xF064';

      /// <summary>
      /// ASME Y14.5M-1994
      /// </summary>
      public static readonly char Cylindricity = '\xF065';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char ProfileOfLine = '\xF067';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char ProfileOfSurface = '\xF068';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char Angularity = '\xF069';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char Perpendicularity = '\xF06A';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char Parallelism = '\xF06B';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char Position = '\xF06E';

      /// <summary>
      /// ASME Y14.5M-1994
      /// </summary>
      public static readonly char Concentricity = '\xF06F';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char Symmetry = '\xF071';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char CircularRunout = '\xF075';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char TotalRunout = '\xF076';

      #endregion

      #region Material Condition Symbols

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char MaximumMaterialCondition = '\xF06D';

      /// <summary>
      /// ASME Y14.5-1994
      /// (ASME Y14.5M-1994)
      /// </summary>
      public static readonly char LeastMaterialCondition = '\xF06C';

      #endregion

      #region Additional Geometric tolerance symbols

      public static readonly char ProjectedToleranceZone = '\xF070';

      public static readonly char FreeState = '\xF066';

      public static readonly char TangentPlane = '\xF074';

      #endregion Additional Geometric tolerance symbols

      #region Dimension Special Char Symbols

      /// <summary>
      /// The private-use code points used for these symbols assume a symbol font that maps them.
      /// </summary>
      public static readonly char Diameter = '\xF077';

      public static readonly char Radius = 'R';

      public static readonly char StatisticalTolerance = '\xF03D';

      public static readonly char Between = '\xF029';

      public static readonly char ConicalTaper = '\xF040';

      public static readonly char Slope = '\xF023';

      public static readonly char Counterbore = '\xF024';

      public static readonly char Countersink = '\xF025';

      public static readonly char Depth = '\xF05E';

      public static readonly char Square = '\xF026';

      public static readonly char NumberOfPlaces = 'X';

      public static readonly char Plus = '+';

      public static readonly char Minus = '-';

      public static readonly char PlusMinus = '±';

      public static readonly char Degrees = '°';

      public static readonly char Unilateral = '\xF0DE';

      public static readonly char RegardlessOfFeatureSize = '\xF0DF';

      public static readonly char SlopeUpRight = '\xF0F4';

      public static readonly char SlopeUpSymmetric = '\xF0F5';

      #endregion Dimension Special Char Symbols
   }

   
}
