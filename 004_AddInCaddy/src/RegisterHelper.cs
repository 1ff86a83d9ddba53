/*
 * Registers an add-in type with whichever OblaLio API release its base class comes from. Each
 * public static method checks the type against one release's AddIn base through TypeHelper.IsType.
 * On a match it attaches that release's Api to a Session built from the given process, creates an
 * instance of the type from its own assembly, and passes that instance with the assembly path and
 * type name to that release's AddInHelper.Register. A mismatch returns false before any of these
 * calls, so a failed try attaches nothing.
 */
using System;

namespace AddInCaddy
{
    /// <summary>
    /// Each method targets one OblaLio API release and does nothing unless the type derives from
    /// that release's AddIn base, so a caller can try the methods in turn until one returns true.
    /// </summary>
    public class RegisterHelper
    {
        /// <summary>
        /// On a match the steps run in a fixed order: attach the session, then create and register
        /// the instance, then return true. An exception from any step propagates, so true means all
        /// three finished.
        /// </summary>
        public static bool V18(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            // Each release has its own AddIn type, so a type built on another release's base fails
            // here; for example, an add-in built on V17 returns false from V18 and is left for
            // V17.
            if (!TypeHelper.IsType<OblaLio.Api.V18.Extensibility.AddIn>(addInType))
                return false;
            // The Session is built from the caller's process and attached before Register is
            // called, so registration runs with that session already in place.
            OblaLio.Api.V18.Api.AttachToSession(new OblaLio.Api.V18.Session(process));
            // CreateInstance looks the type up by FullName in the assembly that defines it and
            // calls its public parameterless constructor. A type without one throws
            // MissingMethodException here, after the session has already been attached.
            OblaLio.Api.V18.Internal.AddInHelper.Register(
              (OblaLio.Api.V18.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V17(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V17.Extensibility.AddIn>(addInType))
                return false;
            // The steps are the same as in V18 but use V17 types. The Api, Session, AddIn and
            // AddInHelper must all come from the same release namespace, because both the check
            // and the cast use that release's AddIn.
            OblaLio.Api.V17.Api.AttachToSession(new OblaLio.Api.V17.Session(process));
            OblaLio.Api.V17.Internal.AddInHelper.Register(
              (OblaLio.Api.V17.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V16(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V16.Extensibility.AddIn>(addInType))
                return false;
            OblaLio.Api.V16.Api.AttachToSession(new OblaLio.Api.V16.Session(process));
            OblaLio.Api.V16.Internal.AddInHelper.Register(
              (OblaLio.Api.V16.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V15(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            // Because this check uses the V16 base, V15 and V16 both return true for the same
            // types, and whichever the caller tries first does the registration.
            if (!TypeHelper.IsType<OblaLio.Api.V16.Extensibility.AddIn>(addInType))
                return false;
            // V15 is not here: its types are the nearest version's (V16), as the program's V15 server is.
            OblaLio.Api.V16.Api.AttachToSession(new OblaLio.Api.V16.Session(process));
            OblaLio.Api.V16.Internal.AddInHelper.Register(
              (OblaLio.Api.V16.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V14(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V14.Extensibility.AddIn>(addInType))
                return false;
            // The steps are the same for V14. The cast below holds for any type that passed the
            // check above, since CreateInstance builds an instance of that same type.
            OblaLio.Api.V14.Api.AttachToSession(new OblaLio.Api.V14.Session(process));
            OblaLio.Api.V14.Internal.AddInHelper.Register(
              (OblaLio.Api.V14.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V19(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V19.Extensibility.AddIn>(addInType))
                return false;
            OblaLio.Api.V19.Api.AttachToSession(new OblaLio.Api.V19.Session(process));
            OblaLio.Api.V19.Internal.AddInHelper.Register(
              (OblaLio.Api.V19.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V20(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V20.Extensibility.AddIn>(addInType))
                return false;
            OblaLio.Api.V20.Api.AttachToSession(new OblaLio.Api.V20.Session(process));
            OblaLio.Api.V20.Internal.AddInHelper.Register(
              (OblaLio.Api.V20.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V21(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V21.Extensibility.AddIn>(addInType))
                return false;
            OblaLio.Api.V21.Api.AttachToSession(new OblaLio.Api.V21.Session(process));
            OblaLio.Api.V21.Internal.AddInHelper.Register(
              (OblaLio.Api.V21.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V22(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V22.Extensibility.AddIn>(addInType))
                return false;
            OblaLio.Api.V22.Api.AttachToSession(new OblaLio.Api.V22.Session(process));
            OblaLio.Api.V22.Internal.AddInHelper.Register(
              (OblaLio.Api.V22.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }

        public static bool V23(
          Type addInType,
          System.Diagnostics.Process process,
          string assemblyPath,
          string typeName)
        {
            if (!TypeHelper.IsType<OblaLio.Api.V23.Extensibility.AddIn>(addInType))
                return false;
            // The V23 method follows the same check, attach, create and register sequence as the
            // others.
            OblaLio.Api.V23.Api.AttachToSession(new OblaLio.Api.V23.Session(process));
            OblaLio.Api.V23.Internal.AddInHelper.Register(
              (OblaLio.Api.V23.Extensibility.AddIn)addInType.Assembly.CreateInstance(addInType.FullName),
              assemblyPath,
              typeName);
            return true;
        }
    }
}
