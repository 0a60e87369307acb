using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Framework.General;
using GalmeVio.Framework.General;

namespace GalmeVio.Manager
{
   /// <summary>
   /// Base for managers that create plug-in instances from assemblies in the program's lib folder.
   /// </summary>
   public abstract class NcManager
   {
      #region CTOR

      protected NcManager()
      {
         
      }

      #endregion

      #region Methoden

      /// <summary>
      /// Lädt alle Assemblies im lib-Verzeichnis des Programms, deren Dateiname dem Muster entspricht
      /// (z.B. "interface.*.dll", Groß-/Kleinschreibung egal), und erzeugt von jeder öffentlichen,
      /// nicht abstrakten Klasse vom Typ T mit parameterlosem Konstruktor eine Instanz.
      /// </summary>
      /// <typeparam name="T">gesuchter Typ (Schnittstelle)</typeparam>
      /// <param name="pMuster">Dateimuster mit * und ?</param>
      /// <returns>die erzeugten Instanzen; leer, wenn es keine gibt oder das lib-Verzeichnis fehlt</returns>
      protected NcEventList<T> LoadDlls<T>(string pMuster)
      {
         NcEventList<T> lListe = new NcEventList<T>();

         string lLibVerzeichnis = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "lib");
         if (!Directory.Exists(lLibVerzeichnis))
         {
            return lListe;
         }

         // Turns the wildcard pattern into an anchored regex. Regex.Escape yields \* and \?, which
         // become .* and . here. So "filter.*.dll" matches "Filter.Csv.dll" but not
         // "filter.csv.dll.bak".
         Regex lMuster = new Regex("^" + Regex.Escape(pMuster).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
         string[] lDateien = Directory.GetFiles(lLibVerzeichnis);
         // Sorting fixes the load order, and with it the order of the returned list, whatever
         // order the file system lists the files in.
         Array.Sort(lDateien, StringComparer.OrdinalIgnoreCase);

         foreach (string lDatei in lDateien)
         {
            if (!lMuster.IsMatch(Path.GetFileName(lDatei)))
            {
               continue;
            }

            Type[] lTypen;
            // A file that cannot be loaded is logged and skipped, so the remaining files still
            // load.
            try
            {
               lTypen = Assembly.LoadFrom(lDatei).GetExportedTypes();
            }
            catch (Exception lEx)
            {
               NcEnvironment.ErrorLog.AddMessage(string.Format("Fehler beim Laden der Assembly {0}: {1}", lDatei, lEx.Message), this);
               continue;
            }

            foreach (Type lTyp in lTypen)
            {
               // Only concrete classes that implement T and have a public parameterless
               // constructor qualify. Other exported types are skipped without a log entry.
               if (!lTyp.IsClass || lTyp.IsAbstract || !typeof(T).IsAssignableFrom(lTyp) || lTyp.GetConstructor(Type.EmptyTypes) == null)
               {
                  continue;
               }

               // A constructor that throws is logged, and the other types still get instances.
               try
               {
                  lListe.Add((T)Activator.CreateInstance(lTyp));
               }
               catch (Exception lEx)
               {
                  NcEnvironment.ErrorLog.AddMessage(string.Format("Fehler beim Erzeugen von {0}: {1}", lTyp.FullName, lEx.Message), this);
               }
            }
         }

         return lListe;
      }

      #endregion
   }
}
