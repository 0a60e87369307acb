using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Framework.General;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// List-Box mit der Standard-Funktionalität eines Loggers.
    /// </summary>
    public class NcLogginListBox : ListBox
    {
    	
    	/// <summary>
    	/// Der zu verwendende Logger.
    	/// </summary>
        private NcLogger mLogger; 
        /// <summary>
        /// Write-only property. Assigning a logger detaches this list from the previous logger, so
        /// only one logger feeds the entries.
        /// </summary>
        public NcLogger Logger
        {
            // Nach dem festlegen des Loggers werden die entsprechenden Events abgefangen.
            set
            {
                // The first assignment finds no previous logger. Unsubscribing before subscribing
                // means assigning the same logger again still leaves exactly one handler
                // registered.
                if (mLogger != null)
                    mLogger.NeuerLogeintragEvent -= NeuerLogeintragEventHandler;

                mLogger = value;

                mLogger.NeuerLogeintragEvent += NeuerLogeintragEventHandler;
                
            }
        }

        /// <summary>
        /// Kontext-Menü für die ListBox
        /// </summary>
        private ContextMenu mContextMenu = new ContextMenu();

        /// <summary>
        /// Kontextmenü-Eintrag für das Löschen aller Einträge.
        /// </summary>
        private MenuItem mMenuItemAllesLoeschen = new MenuItem();

        /// <summary>
        /// The signature matches NeuenLogeingtragThreadSicherHinzufuegen so that Invoke can call it
        /// with the single string in its argument array.
        /// </summary>
        private delegate void NdNeuerLogeintragHinzugefuegt(string pLogeintrag);
        /// <summary>
        /// Beim Konstruktor nur Initialisierungsmethode aufrufen.
        /// </summary>
        public NcLogginListBox()
        {
            Initialisierung();
        }

        /// <summary>
        /// Bei abweichendem Konstruktor das Übergebene Control in den Container hinzufügen und
        /// dann Initialisierungsmethode aufrufen.
        /// </summary>
        /// <param name="container">Zu verwendender Container</param>
        public NcLogginListBox(IContainer container)
        {
            // Registering with the container lets the container dispose this control together with
            // its owner.
            container.Add(this);
            Initialisierung();
        }

        /// <summary>
        /// Abfangen des NeuerLogeintragEvent des Loggers.
        /// </summary>
        /// <param name="time">Datum des Events</param>
        /// <param name="message">Message des Events</param>
        /// <param name="senderName">Der Sender des Events</param>
        private void NeuerLogeintragEventHandler(DateTime time, string message, string senderName)
        {
            // The text is built on the raising thread before any marshalling. The time uses the
            // current culture, e.g. "<time>: 'Start' (Main)".
            string newItem = String.Format("{0}: '{1}' ({2})", time.ToString(), message.ToString(), senderName.ToString());
            // Threadsicherer Zugriff auf das Steuerelement.
            if (this.InvokeRequired == true)
            {
                // Invoke blocks the logging thread until the UI thread has inserted the entry, so
                // entries from one thread appear in the order they were raised.
                this.Invoke(new NdNeuerLogeintragHinzugefuegt(NeuenLogeingtragThreadSicherHinzufuegen), new object[] { newItem });
            }
            else
            {
                NeuenLogeingtragThreadSicherHinzufuegen(newItem);
            }
        }

        /// <summary>
        /// Fügt einen neuen Log-Eintrag in die ListBox ein.
        /// </summary>
        /// <param name="pLogeintrag">Einzufügender Text</param>
        private void NeuenLogeingtragThreadSicherHinzufuegen(string pLogeintrag)
        {
            // Inserting at index 0 keeps the newest entry on top. The list is never trimmed and
            // grows until "Alles löschen" clears it.
            this.Items.Insert(0, pLogeintrag);
        }

        /// <summary>
        /// Zeigt den Text des ausgewählten Eintrags beim Doppelklick in einer Meldung an.
        /// <param name="sender">Event-Sender</param>
        /// <param name="e">Event-Parameter</param>
        /// </summary>
        private void ListBoxDoubleClickEventHandler(object sender, EventArgs e)
        {
            // Bei Null-Wert  wird nichts angezeigt.
            if (this.SelectedItem == null)
            {
                return;
            }

            // Anzuzeigenden Text deklarieren
            string text = String.Empty;

            // Den zu zeigenden Text mit dem aktuell ausgewählten Item belegen
            text = this.SelectedItem.ToString();
            // Den text anzeigen lassen
            MessageBox.Show(text, "Meldung");
        }


        /// <summary>
        /// Löschen aller Einträge in der LogListe
        /// </summary>
        /// <param name="sender">Sender des Events</param>
        /// <param name="e">Event-Parameter</param>
        private void MenuItemAllesLoeschenClickEventHandler(object sender, EventArgs e)
        {
            // Löschen aller Einträge in der Listbox
            this.Items.Clear();
        }

        /// <summary>
        /// Initialisiert das ContextMenu und den dazugehörigen
        /// MenuItem für die Log-ListBox.
        /// </summary>
        private void Initialisierung()
        {
            // Abfangen von Clicks auf den Menüeintrag zum Löschen
            mMenuItemAllesLoeschen.Click += MenuItemAllesLoeschenClickEventHandler;

            // Abfangen des doppelten Mausklicks
            this.DoubleClick += ListBoxDoubleClickEventHandler;

            // ContextMenu aufbauen
            mContextMenu.MenuItems.Add(mMenuItemAllesLoeschen);

            // Position und Text des Menüeintrags festlegen
            mMenuItemAllesLoeschen.Index = 0;
            mMenuItemAllesLoeschen.Text = "Alles löschen";

            // ContextMenu der Liste zuweisen.
            this.ContextMenu = mContextMenu;
        }
    }
}
