/*
 * Loads variable lists and text chains for a text configurator and hands the results to
 * subscribers through three delegate events. LadeVariablen builds "type -> property" entries by
 * reflection over the given objects and passes them to the variables handler. LadeTextKette
 * rebuilds an NcTextKette from its serialized string, stores it and passes it to the text-chain
 * handler. ErstelleTextKette stores a given chain with its serialized form, which TextKette and
 * TextKetteSerialisiert then return.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalmeVio.Common.TKs;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.GUI.TextKonfigurator;

using System.Reflection;
using System.Runtime.CompilerServices;
using GalmeVio.Common.Framework;

namespace GalmeVio.Framework.GUI.Textkonfigurator2
{

    public class NcTextKonfiguratorModel
    {
        #region Variablen
        /// <summary>
        /// Backing delegates for the three events; the event accessors add and remove subscribers
        /// here, and the load methods invoke them.
        /// </summary>
        EinstellungenLaden mEinstellungenLadenHandler;
        LadeVariablen mLadeVariablenHandler;
        LadeTextKette mLadeTextKetteHandler;
        string mTextKetteSerialisiert;
        NcTextKette mTextKette;

        #endregion
        #region Events
        public event EinstellungenLaden mEinstellungenLadenEvent
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mEinstellungenLadenHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mEinstellungenLadenHandler -= value; }
        }

        public event LadeVariablen mLadeVariablenEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mLadeVariablenHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mLadeVariablenHandler -= value; }
        }

        public event LadeTextKette mLadeTextKetteEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mLadeTextKetteHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mLadeTextKetteHandler -= value; }
        }

        #endregion
        #region Getter / Setter
        public string TextKetteSerialisiert
        {
            get { return mTextKetteSerialisiert; }
        }

        public NcTextKette TextKette
        {
            get { return mTextKette; }
        }
        #endregion

        public NcTextKonfiguratorModel()
        { }

        #region Methoden

        /// <summary>
        /// Builds the variable list from pTkListe without raising an event.
        /// </summary>
        public void EinstellungenLaden(string pRtfText, List<NiTk> pTkListe, int pTextBegrenzung)
        {
            List<string> tTkVariablenListe = new List<string>();
            tTkVariablenListe = ErstelleVariablen(pTkListe);
        }

        public void LadeVariablen(List<NiTk> pTkListe)
        {
            List<string> tTkVariablenListe = new List<string>();
            tTkVariablenListe = ErstelleVariablen(pTkListe);
            // Every subscriber of mLadeVariablenEvent receives the same list instance.
            mLadeVariablenHandler(tTkVariablenListe);
        }

        public void LadeTextKette(string pTextKette)
        {
            mTextKette = new NcTextKette(35, null);
            // The chain is filled from pTextKette before the handler runs, so subscribers receive
            // the loaded content, and TextKette returns it afterwards.
            mTextKette.DeSerialisierung(pTextKette);
            mLadeTextKetteHandler(mTextKette);
        }

        public void ErstelleTextKette(NcTextKette pTextKette)
        {
            mTextKette = pTextKette;
            // The string is captured here, so later changes to pTextKette are not reflected in
            // TextKetteSerialisiert until this method is called again.
            mTextKetteSerialisiert = pTextKette.Serialisieren();

        }

        #endregion
        #region Methoden

        /// <summary>
        /// Erstellt eine komplette Variablenliste; berücksichtigt
        /// Tooltips die nicht als Datenprovider geeignet sind.
        /// </summary>
        private List<string> ErstelleVariablen(List<NiTk> pTkListe)
        {
            List<string> Ausgabeliste = new List<string>();
            PropertyInfo[] tProps;
            Type tType;
            string tTypname;
            // Names to skip for the current object; it is recreated per object so exclusions do
            // not carry over between types.
            List<string> tLover_PropName_List = new List<string>();

            foreach (NiTk tNiTk in pTkListe)
            {
                tType = tNiTk.GetType();
                tProps = tType.GetProperties();
                tTypname = tType.Name;
                // Removes the type-name prefix, e.g. NcTkAbc becomes Abc, which forms the left
                // side of each entry.
                tTypname = tTypname.Replace("NcTk", "");
                tLover_PropName_List = new List<string>();

                foreach (PropertyInfo pi in tProps)
                {
                    // Any property whose name contains Tk is excluded, together with the name left
                    // after removing Tk, e.g. AbcTk excludes both AbcTk and Abc.
                    if (pi.Name.Contains("Tk"))
                    {
                        tLover_PropName_List.Add(pi.Name);
                        string tStriped = pi.Name.Replace("Tk", "");
                        tLover_PropName_List.Add(tStriped);
                    }
                }

                foreach (PropertyInfo pi in tProps)
                {
                    //Es werden keine ToolTipControls berücksichtigt!
                    //Nur Datenprovider ohne ToolTipString 
                    if (!tLover_PropName_List.Contains(pi.Name))
                    {
                        Type tType2;
                        tType2 = pi.GetType();
                        // Each remaining property's value is read as a NeToMemberStatus; only
                        // DisplayWert and DisplayMitGlobalemBezugswert produce an entry.
                        NeToMemberStatus t = (NeToMemberStatus)pi.GetValue(tNiTk, null);
                        if (t == NeToMemberStatus.DisplayWert ||
                            t == NeToMemberStatus.DisplayMitGlobalemBezugswert)
                        {
                            // For type NcTkAbc with property Ort set to DisplayWert, this yields
                            // "Abc -> Ort".
                            string tD = string.Format("{0} -> {1}", tTypname, pi.Name);
                            Ausgabeliste.Add(tD);
                        }
                    }

                }
            }
            // Entries are grouped per object in pTkListe order; an empty input list gives an empty
            // result.
            return Ausgabeliste;
        }
        #endregion
    }
}
