// Stand-in für FarsiLibrary.Win (FATabStrip von FarsiLibrary), das keine Registry anbietet.
// Gebaut auf WinForms: oben eine ToolStrip mit einem Knopf je Tab, darunter ein Panel,
// in dem nur das gewählte FATabStripItem sichtbar ist. Kein eigenes Zeichnen, kein Schließen-Knopf.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// Tab-Leiste: zeigt je Tab einen Kopf und darunter das gewählte Tab.
    /// </summary>
    public class FATabStrip : Control, ISupportInitialize
    {
        private readonly FATabStripItemCollection mItems;
        private readonly ToolStrip mKopfleiste;
        private readonly Panel mInhalt;
        private FATabStripItem mSelectedItem;
        private Boolean mAlwaysShowClose = true;

        /// <summary>
        /// Wird ausgelöst, nachdem sich das gewählte Tab geändert hat.
        /// </summary>
        public event TabStripItemChangedHandler TabStripItemSelectionChanged;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FATabStrip()
        {
            mItems = new FATabStripItemCollection(this);

            mInhalt = new Panel();
            mInhalt.Dock = DockStyle.Fill;

            mKopfleiste = new ToolStrip();
            mKopfleiste.Dock = DockStyle.Top;
            mKopfleiste.GripStyle = ToolStripGripStyle.Hidden;

            // Die zuletzt hinzugefügte Kopfleiste wird zuerst angedockt, der Inhalt füllt den Rest.
            Controls.Add(mInhalt);
            Controls.Add(mKopfleiste);
        }

        /// <summary>
        /// Die Tabs in Anzeigereihenfolge
        /// </summary>
        public FATabStripItemCollection Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// Das gewählte Tab (oder null). Setzen zeigt nur dieses Tab an und löst
        /// <see cref="TabStripItemSelectionChanged"/> aus, wenn es sich geändert hat.
        /// </summary>
        public FATabStripItem SelectedItem
        {
            get { return mSelectedItem; }
            set
            {
                if (value == mSelectedItem)
                    return;
                if (value != null && !mItems.Contains(value))
                    throw new ArgumentException("Das Tab gehört nicht zu diesem FATabStrip.", "value");

                mSelectedItem = value;
                AuswahlAnzeigen();

                if (TabStripItemSelectionChanged != null)
                    TabStripItemSelectionChanged(new TabStripItemChangedEventArgs(mSelectedItem));
            }
        }

        /// <summary>
        /// Ob immer ein Schließen-Knopf gezeigt wird. Der Stand-in hat keinen Schließen-Knopf;
        /// der Wert wird nur gehalten (die Aufrufer setzen ihn auf false).
        /// </summary>
        [DefaultValue(true)]
        public Boolean AlwaysShowClose
        {
            get { return mAlwaysShowClose; }
            set { mAlwaysShowClose = value; }
        }

        /// <summary>
        /// Wählt <paramref name="pItem"/> als gewähltes Tab.
        /// </summary>
        /// <param name="pItem">Das zu wählende Tab</param>
        public void SelectNewItem(FATabStripItem pItem)
        {
            SelectedItem = pItem;
        }

        /// <summary>
        /// Beginn der Initialisierung durch den Designer: Layout anhalten.
        /// </summary>
        public void BeginInit()
        {
            SuspendLayout();
        }

        /// <summary>
        /// Ende der Initialisierung durch den Designer: Layout fortsetzen.
        /// </summary>
        public void EndInit()
        {
            ResumeLayout();
        }

        /// <summary>
        /// Von der Tab-Liste gerufen: ein Tab ist hinzugekommen.
        /// </summary>
        internal void ItemHinzugefuegt(FATabStripItem pItem)
        {
            pItem.Dock = DockStyle.Fill;
            pItem.Visible = false;
            mInhalt.Controls.Add(pItem);
            KoepfeAufbauen();
        }

        /// <summary>
        /// Von der Tab-Liste gerufen: ein Tab ist entfernt worden.
        /// War es gewählt, wird das erste verbliebene Tab gewählt (oder keines).
        /// </summary>
        internal void ItemEntfernt(FATabStripItem pItem)
        {
            mInhalt.Controls.Remove(pItem);
            KoepfeAufbauen();

            if (pItem == mSelectedItem)
                SelectedItem = mItems.Count > 0 ? mItems[0] : null;
        }

        /// <summary>
        /// Baut die Tabköpfe nach der Tab-Liste neu auf und zeigt nur das gewählte Tab.
        /// </summary>
        private void KoepfeAufbauen()
        {
            mKopfleiste.SuspendLayout();

            for (Int32 lIndex = mKopfleiste.Items.Count - 1; lIndex >= 0; lIndex--)
            {
                ToolStripItem lKopf = mKopfleiste.Items[lIndex];
                mKopfleiste.Items.RemoveAt(lIndex);
                lKopf.Dispose();
            }

            foreach (FATabStripItem lItem in mItems)
            {
                ToolStripButton lKopf = new ToolStripButton(lItem.Caption);
                lKopf.Tag = lItem;
                lKopf.Click += KopfClickEventHandler;
                mKopfleiste.Items.Add(lKopf);
            }

            mKopfleiste.ResumeLayout();
            AuswahlAnzeigen();
        }

        /// <summary>
        /// Markiert den Kopf des gewählten Tabs und zeigt nur dieses Tab.
        /// (Die Köpfe bleiben bestehen, da dies auch aus einem Kopf-Klick heraus läuft.)
        /// </summary>
        private void AuswahlAnzeigen()
        {
            foreach (ToolStripItem lKopf in mKopfleiste.Items)
                ((ToolStripButton)lKopf).Checked = lKopf.Tag == mSelectedItem;

            foreach (FATabStripItem lItem in mItems)
                lItem.Visible = lItem == mSelectedItem;
        }

        /// <summary>
        /// Klick auf einen Tabkopf wählt das zugehörige Tab.
        /// </summary>
        private void KopfClickEventHandler(Object pSender, EventArgs pArgs)
        {
            SelectedItem = (FATabStripItem)((ToolStripItem)pSender).Tag;
        }
    }
}
