using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.GUI.TextKonfigurator;

namespace GalmeVio.Framework.GUI.Textkonfigurator2
{
    /// <summary>
    /// Öffnet den Textkonfigurator (NcTextKonfiguratorView) in einem Dialog
    /// und hält die dort konfigurierte, serialisierte Textkette.
    /// </summary>
    public class NcTextKonfiguratorController
    {
        #region Felder
        private readonly List<NiTk> mTkListe;
        private string mTextKetteSerialisiert;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Die serialisierte Textkette (nach Bestätigen des Dialogs die neu konfigurierte)
        /// </summary>
        public string TextKetteSerialisiert
        {
            get { return mTextKetteSerialisiert; }
        }
        #endregion

        #region Konstruktor
        /// <summary>
        /// Erzeugt den Controller
        /// </summary>
        /// <param name="pTextKetteSerialisiert">Die bisherige serialisierte Textkette (leer = neue Textkette)</param>
        /// <param name="pTkListe">Die TKs, deren Felder als Variablen angeboten werden</param>
        public NcTextKonfiguratorController(string pTextKetteSerialisiert, List<NiTk> pTkListe)
        {
            // null is treated like an empty string, meaning a new chain, and ShowDialog then skips
            // loading.
            mTextKetteSerialisiert = pTextKetteSerialisiert ?? string.Empty;
            // With null or an empty list no variables are offered.
            mTkListe = pTkListe ?? new List<NiTk>();
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Zeigt den Textkonfigurator als Dialog; bei OK wird die neue Textkette übernommen.
        /// </summary>
        public DialogResult ShowDialog()
        {
            NcTextKonfiguratorModel lModel = new NcTextKonfiguratorModel();
            using (NcTextKonfiguratorView lView = new NcTextKonfiguratorView(lModel))
            using (Form lForm = DialogErstellen(lView))
            {
                // Must be wired before ErstelleTextKette runs. The view raises this event without
                // a null check, and a failure there makes it return null.
                lView.mErstelleTextKetteEvent += lModel.ErstelleTextKette;

                // Variablen vor dem Load der View laden, die Textkette erst wenn die Steuerelemente erstellt sind
                lModel.LadeVariablen(mTkListe);
                // Runs on Load, after LadeVariablen, so the chain's variables are found in the
                // already filled list.
                lForm.Load += delegate
                {
                    if (!string.IsNullOrEmpty(mTextKetteSerialisiert))
                    {
                        lModel.LadeTextKette(mTextKetteSerialisiert);
                    }
                };

                DialogResult lErgebnis = lForm.ShowDialog();
                // ErstelleTextKette raises the event that sets lModel.TextKetteSerialisiert, so it
                // must run before that value is read. If parsing fails, the previous chain is kept
                // but OK is still returned.
                if (lErgebnis == DialogResult.OK && lView.ErstelleTextKette() != null)
                {
                    mTextKetteSerialisiert = lModel.TextKetteSerialisiert;
                }
                return lErgebnis;
            }
        }

        /// <summary>
        /// Liefert die Textkette lesbar (Variablen in #...#) für die Anzeige
        /// </summary>
        public override string ToString()
        {
            try
            {
                // Capacity int.MaxValue lets a stored chain of any length deserialize for display.
                NcTextKette lTextKette = new NcTextKette(int.MaxValue, null);
                lTextKette.DeSerialisierung(mTextKetteSerialisiert);
                // Example: Text "Nr " plus Variable "Artikel -> Nummer" gives "Nr #Artikel ->
                // Nummer#". The full VariablenText is used here, and "<Leerzeichen>" turns back
                // into a space.
                return string.Concat(lTextKette.TextAttribute.Select(a => a.AttributTyp == NeTextAttributTyp.Variable
                    ? string.Format("#{0}#", a.VariablenText)
                    : a.ToString().Replace("<Leerzeichen>", " ")));
            }
            catch (Exception)
            {
                // Any failure, including a malformed string, shows as an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Erstellt den Dialog mit der View und den Schaltflächen OK / Abbrechen
        /// </summary>
        private static Form DialogErstellen(NcTextKonfiguratorView pView)
        {
            Form lForm = new Form();
            NcButton lBtnOk = new NcButton();
            NcButton lBtnAbbrechen = new NcButton();
            Panel lPnlSchaltflaechen = new Panel();

            lBtnOk.DialogResult = DialogResult.OK;
            lBtnOk.Text = "OK";
            lBtnOk.Size = new Size(75, 23);
            // Both 75 px buttons are placed from the right edge: with view width 615, OK sits at
            // 455 and Abbrechen at 535, leaving 5 px between them.
            lBtnOk.Location = new Point(pView.Width - 160, 6);
            lBtnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            lBtnAbbrechen.DialogResult = DialogResult.Cancel;
            lBtnAbbrechen.Text = "Abbrechen";
            lBtnAbbrechen.Size = new Size(75, 23);
            lBtnAbbrechen.Location = new Point(pView.Width - 80, 6);
            lBtnAbbrechen.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            lPnlSchaltflaechen.Dock = DockStyle.Bottom;
            lPnlSchaltflaechen.Height = 35;
            lPnlSchaltflaechen.Width = pView.Width;
            lPnlSchaltflaechen.Controls.Add(lBtnOk);
            lPnlSchaltflaechen.Controls.Add(lBtnAbbrechen);

            pView.Dock = DockStyle.Fill;

            lForm.Text = "Textkonfigurator";
            // Client height is the view plus the 35 px panel, e.g. 161 + 35 = 196.
            lForm.ClientSize = new Size(pView.Width, pView.Height + lPnlSchaltflaechen.Height);
            lForm.Controls.Add(pView);
            // The panel, added last, is docked first, so the filled view takes only the space
            // above it.
            lForm.Controls.Add(lPnlSchaltflaechen);
            lForm.AcceptButton = lBtnOk;
            lForm.CancelButton = lBtnAbbrechen;
            lForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            lForm.MaximizeBox = false;
            lForm.MinimizeBox = false;
            lForm.ShowInTaskbar = false;
            lForm.StartPosition = FormStartPosition.CenterParent;
            return lForm;
        }
        #endregion
    }
}
