/*
 * Acts as the root singleton of the application. Its first instance registers handlers for
 * unhandled exceptions, creates the global, MMI, interface and filter managers in that order, and
 * then starts the environment through Startup. The getters only hand out those four instances,
 * which stay null on any instance whose constructor returned early. LoadDll is a separate static
 * helper that turns a short name into a path under the lib folder and creates the loader type
 * found in that assembly.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Reflection;
using GalmeVio.Framework.Programmsteuerung;
using System.Resources;
using GalmeVio.Framework.General;

namespace GalmeVio.Manager
{
    /// <summary>Die Managerinstanzen stellen die aktuellen Funktionskomponenten
    /// zur Verfügung.
    /// </summary>
    public class NcModulManager
    {
        /// <summary>
        /// Assigned before the sub-managers are created, so a Handle access during their
        /// construction returns this object instead of constructing recursively.
        /// </summary>
        private static NcModulManager mHandle;
        /// <summary>
        /// der interne NcGlobalManager 
        /// </summary>
        /// <returns>mGlobalManager</returns>
        private NcGlobalManager mGlobalManager;

        /// <summary>
        /// der interne NcMMIManager 
        /// </summary>
        /// <returns>mMMIManager</returns>
        private NcMMIManager mMMIManager;

        /// <summary>
        /// der interne NcInterfaceManager 
        /// </summary>
        /// <returns>mInterfaceManager</returns>
        private NcInterfaceManager mInterfaceManager;

        /// <summary>
        /// der interne SoldeLixManager 
        /// </summary>
        /// <returns>mFilterManager</returns>
        private SoldeLixManager mFilterManager;

        /// <summary>eine Instanz des <see cref="NcModulManager"/>s
        /// </summary>
        /// <returns>NcModulManager</returns>
        public static NcModulManager Handle
        {
            get
            {
                try
                {
                    if (mHandle == null)
                    {
                        mHandle = new NcModulManager();
                    }
                    return mHandle;
                }
                catch (Exception err)
                {
                    throw;
                }
            }
        }

        ///	<summary>der <see cref="NcGlobalManager"/>
        ///	</summary>
        ///	<returns>NcGlobalManager</returns>
        public NcGlobalManager GlobalManager
        {
            get
            {
                try
                {
                    return mGlobalManager;
                }
                catch (Exception err)
                {
                    throw;
                }
            }
        }

        ///	<summary>der <see cref="NcMMIManager"/>
        ///	</summary>
        ///	<returns>NcMMIManager</returns>
        public NcMMIManager MMIManager
        {
            get
            {
                try
                {
                    return mMMIManager;
                }
                catch (Exception err)
                {
                    throw;
                }
            }
        }

        ///	<summary>der <see cref="NcInterfaceManager"/>
        ///	</summary>
        ///	<returns>NcInterfaceManager</returns>
        public NcInterfaceManager InterfaceManager
        {
            get
            {
                try
                {
                    return mInterfaceManager;
                }
                catch (Exception err)
                {
                    throw;
                }
            }
        }

        ///	<summary>der <see cref="SoldeLixManager"/>
        ///	</summary>
        ///	<returns>SoldeLixManager</returns>
        public SoldeLixManager FilterManager
        {
            get
            {
                try
                {
                    return mFilterManager;
                }
                catch (Exception err)
                {
                    throw;
                }
            }
        }

        ///	<summary>Erstellt einen neuen <see cref="NcModulManager"/>.
        ///	</summary>
        public NcModulManager()
        {
            try
            {
                // A later instance returns at once, with no handlers registered and all four
                // manager fields left null.
                if ((mHandle != null))
                {
                    return;
                }
                else
                {
                    mHandle = this;
                    // Both handlers are registered before any manager is created, so exceptions
                    // that go unhandled during the rest of startup are logged as well.
                    Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                    NcEnvironment.StartUpShutDown.StartupLog.AddMessage("Lade Manager ...", this);
                    // The managers are built with new rather than through their Handle getters; if
                    // a class already had an instance, this field holds a different object. For
                    // NcGlobalManager that new object returns early with a null updater. The
                    // global manager comes first, so the license and update checks run before
                    // interfaces and filters load.
                    mGlobalManager = new NcGlobalManager();
                    mMMIManager = new NcMMIManager();
                    mInterfaceManager = new NcInterfaceManager();
                    mFilterManager = new SoldeLixManager();

                    // Called only after all four managers exist.
                    NcEnvironment.StartUpShutDown.Startup();
                }
            }
            catch (Exception err)
            {
                throw;
            }
        }

        /// <summary>Versucht alle unbehandelten  Ausnahmen zu behandeln</summary>
        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                // Logs the message and stack trace without rethrowing, so the exception is treated
                // as handled here.
                NcEnvironment.ErrorLog.AddMessage(string.Format("Es ist ein unbehandelte Fehler aufgetreten, bitte kontaktieren Sie den RenviTia Support: {0}{1}{2}", e.Exception.Message, Environment.NewLine, e.Exception.StackTrace), this);
            }
            catch (Exception err)
            {
                throw;
            }
        }

        /// <summary>Versucht alle unbehandelten  Ausnahmen zu behandeln</summary>
        private void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject can be a non-Exception object; then nothing is logged, but the
                // restart below still happens.
                if (e.ExceptionObject is System.Exception)
                {
                    NcEnvironment.ErrorLog.AddMessage(string.Format("Es ist ein unbehandelte Fehler aufgetreten, bitte kontaktieren Sie den RenviTia Support: {0}{1}{2}", (e.ExceptionObject as System.Exception).Message, Environment.NewLine, (e.ExceptionObject as System.Exception).StackTrace), this);
                }
                // Restart asks for a new instance of the application, and Exit(0) then ends this
                // process with exit code 0.
                Application.Restart();
                Environment.Exit(0);
            }
            catch (Exception err)
            {
                throw;
            }
        }

        /// <summary>LoadDll (dllName)
        /// Lädt eine Dynamische Library.
        /// </summary>
        public static NiLoader LoadDll(string dllName)
        {
            NiLoader loader;
            try
            {
                // A name without a backslash is placed in the lib folder under
                // ProgrammVerzeichnis, and ".dll" is added when missing. For example, "filter.abc"
                // becomes ProgrammVerzeichnis\lib\filter.abc.dll. The check is case-sensitive, so
                // "X.DLL" becomes "X.DLL.dll".
                if (dllName.IndexOf("\\") == -1)
                {
                    dllName = Path.Combine(Path.Combine(NcEnvironment.ProgrammVerzeichnis, "lib"), dllName);
                }
                if (dllName.IndexOf(".dll") == -1)
                {
                    dllName += ".dll";
                }

                try
                {
                    Assembly ass = Assembly.LoadFrom(dllName);
                    // The type name is matched ignoring case, and a missing type throws
                    // TypeLoadException, which is caught below. CreateInstance needs a public
                    // parameterless constructor, and the as cast gives null if the type does not
                    // implement NiLoader.
                    Type type = ass.GetType("GalmeVio.NcLoader", true, true);
                    NiLoader loaderObjekt = ass.CreateInstance(type.FullName) as NiLoader;
                    return loaderObjekt;
                }
                catch (ArgumentException) { }
                catch (FileNotFoundException) { }
                catch (MissingMethodException) { }
                catch (TypeLoadException) { }
                catch (Exception err)
                {
                    // Other exceptions show an error dialog and then fall through to return null.
                    MessageBox.Show("Fehler beim Laden der Assembly: " + dllName + Environment.NewLine + err.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Null is returned for a bad argument, a missing file, a missing constructor or a
                // missing type, so callers must check for it.
                return null;
            }
            catch (Exception err)
            {
                throw;
            }
        }
    }
}
