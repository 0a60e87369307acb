/*
 * A Windows Forms dialog that edits an NcTextKette, an ordered chain of text attributes where each
 * attribute is either a variable or free text, with a letter case and a character budget. Both
 * constructors set up the chain and fill the budget selector and the variable combo box, then
 * mirror the chain's attributes in the list box. The add, change and delete buttons change the
 * chain and the list box at the same index, then refresh the length labels and the preview.
 * Closing serialises the chain into TextKetteSerialisiert and only hides the form, so the caller
 * reads that property afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;


namespace GalmeVio.Framework.GUI.TextKonfigurator
{
    public partial class NcTextKonfigurator : Form
    {
        /// <summary>
        /// Chain being edited, shared by every handler; item i of listBoxTextAttribute is attribute
        /// i of this chain.
        /// </summary>
        private NcTextKette mTextKette;

        /// <summary>
        /// Stays empty until the close button is clicked.
        /// </summary>
        private string mTextKetteSerialisiert = string.Empty;

        public string TextKetteSerialisiert
        {
            get { return mTextKetteSerialisiert; }
        }

        /// <summary>
        /// Works on the given chain; the combo box is filled from the chain's own variable list.
        /// </summary>
        public NcTextKonfigurator(NcTextKette pTextKette)
        {
            InitializeComponent();

            mTextKette = pTextKette;

            // Textbegrenzung auf die maximal mögliche Zeichenlänge setzen
            domainUpDownTextbegrenzung.Items.Clear();
            // Offers every budget from the maximum down to 1, e.g. a maximum of 35 gives the items
            // "35" to "1"; since the control is read-only, later Convert.ToInt32 calls on its Text
            // only see one of these numbers.
            for (int i = pTextKette.MaximaleTextlaenge; i >= 1; i--)
            {
                domainUpDownTextbegrenzung.Items.Add(i.ToString());
            }
            // A new attribute starts with a budget of one character.
            domainUpDownTextbegrenzung.Text = "1";

            TextKettenElementeLaden();

            // Selektierter Index auf 0
            if (listBoxTextAttribute.Items.Count > 0) 
            { 
                listBoxTextAttribute.SelectedIndex = 0; 
            }
        }

        /// <summary>
        /// Rebuilds the chain from its serialised string with an assumed maximum of 35 characters
        /// and no variable list; the combo box entries come from the TK list instead.
        /// </summary>
        public NcTextKonfigurator(string pTextKette, List<NiTk> pTkListe)
        {
            InitializeComponent();

            // Annahme: Der TextAttribut Liste wird mit einem 35 Zeichen initialisiert
            mTextKette = new NcTextKette(35, null);

            // Versuchen den eingereichtesn String zu deserialisieren
            mTextKette.DeSerialisierung(pTextKette);

            // Textbegrenzung auf die maximal mögliche Zeichenlänge setzen
            domainUpDownTextbegrenzung.Items.Clear();
            for (int i = mTextKette.MaximaleTextlaenge; i >= 1; i--)
            {
                domainUpDownTextbegrenzung.Items.Add(i.ToString());
            }
            domainUpDownTextbegrenzung.Text = "1";
            
            TextKettenElementeLaden(pTkListe);

            // Selektierter Index auf 0
            if (listBoxTextAttribute.Items.Count > 0)
            {
                listBoxTextAttribute.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The combo box is filled before ListBoxEinlesen because selecting a list entry fires
        /// SelectedIndexChanged, which looks the attribute's variable up among the combo items.
        /// </summary>
        private void TextKettenElementeLaden()
        {
             foreach (string key in mTextKette.VerfuegbareVariablenMitBeispielen.Keys)
             {
                 comboBoxVariablen.Items.Add(key);
             }

             ListBoxEinlesen(0);
             ZeichenlaengenangabeAktualisieren();
             TextvorschauAktualisieren();
        }

        private void TextKettenElementeLaden(List<NiTk> pTkListe)
        {
            // Schritt 1: Alle Name-Variablen aus der TK-Liste holen
            foreach(NiTk tk in pTkListe)
            {
                // The type name without "NcTk" becomes the prefix of each entry.
                Type T = tk.GetType();
                PropertyInfo[] props = T.GetProperties();
                string tkName = T.Name;
                tkName = tkName.Replace("NcTk", "");

                List<string> propFilter = new List<string> { };

                // Any property whose name contains "Tk" is excluded together with its name without
                // "Tk", so a property "TkNummer" also hides "Nummer".
                foreach (PropertyInfo prop in props)
                {
                    if (prop.Name.Contains("Tk"))
                    {
                        propFilter.Add(prop.Name);
                        string toAdd = (prop.Name).Replace("Tk", "");
                        propFilter.Add(toAdd);
                    }
                }

                foreach (PropertyInfo prop in props)
                {
                    if (!propFilter.Contains(prop.Name))
                    {
                        // Each property left after filtering is read and unboxed as
                        // NeToMemberStatus, so it must hold that type.
                        NeToMemberStatus value = (NeToMemberStatus)prop.GetValue(tk, null);

                        // Only values with status Abgespeichert or FehlerBeimLesen are offered, as
                        // "Prefix -> Property", e.g. a type NcTkAuftrag with property Datum gives
                        // "Auftrag -> Datum".
                        if (value == NeToMemberStatus.Abgespeichert || value == NeToMemberStatus.FehlerBeimLesen)
                        {
                            string propText = String.Format("{0} -> {1}", tkName, prop.Name);
                            comboBoxVariablen.Items.Add(propText);
                        }
                    }
                }
            }

            ListBoxEinlesen(0);
            ZeichenlaengenangabeAktualisieren();
            TextvorschauAktualisieren();
        }

        private void listBoxTextAttribute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The count check skips events raised while the list is being cleared or refilled.
            if (listBoxTextAttribute.Items.Count > 0)
            {
                NcTextAttribut textAttribut = null;

                if ((sender as ListBox).SelectedItem is NcTextAttribut)
                {
                    textAttribut = (sender as ListBox).SelectedItem as NcTextAttribut;
                }
                else
                {
                    return;
                }

                TextAttributsElementeLaden(textAttribut);
            }
        }

        /// <summary>
        /// Shows one attribute in the editing controls; nothing is written back except the fallback
        /// variable below.
        /// </summary>
        private void TextAttributsElementeLaden(NcTextAttribut pTextAttribut)
        {
            // The type radio is reset to Variable first and switched to Text further down only for
            // text attributes.
            radioButtonTypVariable.Checked = true;
            if (pTextAttribut.VariablenText != null && comboBoxVariablen.Items.Contains(pTextAttribut.VariablenText))
            {
                comboBoxVariablen.SelectedIndex = comboBoxVariablen.Items.IndexOf(pTextAttribut.VariablenText);
            }
            else
            {
                // If the stored variable is not offered, the first combo entry is selected and
                // also written into the attribute.
                if (comboBoxVariablen.Items.Count > 0)
                {
                    comboBoxVariablen.SelectedIndex = 0;
                    pTextAttribut.VariablenText = comboBoxVariablen.Items[0].ToString(); 
                }
            }
            if (pTextAttribut.AttributTyp == NeTextAttributTyp.Text) 
            {
                radioButtonTypText.Checked = true;
                textBoxFreitext.Text = pTextAttribut.Text;
            }
            // If no case value matches, the case radio buttons keep their previous state.
            if (pTextAttribut.ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Normal) 
            {
                radioButtonSchreibweiseNormal.Checked  = true;            
            }
            if (pTextAttribut.ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Gross) 
            {
                radioButtonSchreibweiseGross.Checked  = true;            
            }
            if (pTextAttribut.ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Klein) 
            {
                radioButtonSchreibweiseKlein.Checked  = true;            
            }
            domainUpDownTextbegrenzung.Text = pTextAttribut.MaximaleAnzahlZeichen.ToString();
        }

        private void buttonAendern_Click(object sender, EventArgs e)
        {
            // Überprüfung der möglichen Verlängerung, sonst ABbruch
            if (listBoxTextAttribute.Items.Count > 0)
            {
                NcTextAttribut textAttribut = null;

                if (listBoxTextAttribute.SelectedItem is NcTextAttribut)
                {
                    textAttribut = listBoxTextAttribute.SelectedItem as NcTextAttribut;
                }
                else
                {
                    return;
                }

                // The new total is the current length minus this attribute's old budget plus the
                // chosen one, e.g. maximum 35, current 30, old 5: a new budget of 10 gives 35 and
                // passes, 11 gives 36 and is refused.
                if (mTextKette.AktuelleTextlaenge - textAttribut.MaximaleAnzahlZeichen + Convert.ToInt32(domainUpDownTextbegrenzung.Text) > mTextKette.MaximaleTextlaenge)
                {
                    MessageBox.Show("Änderung nicht möglich, Länge des möglichen Gesamttextes überschritten", "Änderung nicht möglich!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Only the fields for the checked type are set; text or variable data from the
                // other type stays on the attribute.
                if (radioButtonTypVariable.Checked) { 
                    textAttribut.AttributTyp = NeTextAttributTyp.Variable;
                    textAttribut.VariablenText = comboBoxVariablen.Text;
                    if (mTextKette.VerfuegbareVariablenMitBeispielen != null)
                        textAttribut.Beispiel = mTextKette.VerfuegbareVariablenMitBeispielen[comboBoxVariablen.Text];
                }
                if (radioButtonTypText.Checked) {
                    textAttribut.AttributTyp = NeTextAttributTyp.Text;
                    textAttribut.Text = textBoxFreitext.Text;
                }
                if (radioButtonSchreibweiseNormal.Checked) { textAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Normal;}
                if (radioButtonSchreibweiseKlein.Checked) { textAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Klein; }
                if (radioButtonSchreibweiseGross.Checked) { textAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Gross; }
                textAttribut.MaximaleAnzahlZeichen = Convert.ToInt32(domainUpDownTextbegrenzung.Text);

                // ListBox daraufhin neu einlesen
                ListBoxEinlesen(listBoxTextAttribute.SelectedIndex);

                ZeichenlaengenangabeAktualisieren();
                TextvorschauAktualisieren();

            }
        }

        /// <summary>
        /// The chain is serialised only here; Hide keeps the form object alive so
        /// TextKetteSerialisiert can still be read.
        /// </summary>
        private void buttonSchliessen_Click(object sender, EventArgs e)
        {
            mTextKetteSerialisiert = mTextKette.Serialisieren();
            this.Hide();
        }

        private void buttonHinzufuegen_Click(object sender, EventArgs e)
        {
            // Adding must fit the remaining room, e.g. with 30 of 35 characters used, a budget of
            // 6 is refused and 5 is accepted.
            if (mTextKette.AktuelleTextlaenge + Convert.ToInt32(domainUpDownTextbegrenzung.Text) > mTextKette.MaximaleTextlaenge)
            {
                MessageBox.Show("Hinzufügen nicht möglich, Länge des möglichen Gesamttextes überschritten", "Hinzufügen nicht möglich!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }


            NcTextAttribut textAttribut = new NcTextAttribut();

            if (radioButtonTypVariable.Checked)
            {
                textAttribut.AttributTyp = NeTextAttributTyp.Variable;
                textAttribut.VariablenText = comboBoxVariablen.Text;
                if (mTextKette.VerfuegbareVariablenMitBeispielen != null)
                    textAttribut.Beispiel = mTextKette.VerfuegbareVariablenMitBeispielen[comboBoxVariablen.Text];
            }
            if (radioButtonTypText.Checked) { textAttribut.AttributTyp = NeTextAttributTyp.Text; textAttribut.Text = textBoxFreitext.Text; }
            if (radioButtonSchreibweiseNormal.Checked) { textAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Normal; }
            if (radioButtonSchreibweiseKlein.Checked) { textAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Klein; }
            if (radioButtonSchreibweiseGross.Checked) { textAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Gross; }
            textAttribut.MaximaleAnzahlZeichen = Convert.ToInt32(domainUpDownTextbegrenzung.Text);

            // The attribute is appended both to the chain and to the list box, so their indices
            // stay aligned.
            mTextKette.TextAttributHinzufuegen(textAttribut);

            listBoxTextAttribute.Items.Add(textAttribut);

            ZeichenlaengenangabeAktualisieren();
            TextvorschauAktualisieren();
        }

        private void buttonLoeschen_Click(object sender, EventArgs e)
        {
            if (listBoxTextAttribute.SelectedItem != null)
            {

                // The position is saved before removal so the selection can move to the entry that
                // takes its place.
                int tmp = listBoxTextAttribute.SelectedIndex;

                // Index entfernen
                mTextKette.TextAttributLoeschen(listBoxTextAttribute.SelectedIndex);

                listBoxTextAttribute.Items.Remove(listBoxTextAttribute.SelectedItem);

                // Aktualisierung des selektierten Index aufgrund des Loeschens
                if (listBoxTextAttribute.Items.Count > tmp)
                {
                    listBoxTextAttribute.SelectedIndex = tmp;
                }
                else
                {
                    // After removing the last entry the new last one is selected; an empty list
                    // keeps no selection.
                    if (listBoxTextAttribute.Items.Count > 0)
                    {
                        listBoxTextAttribute.SelectedIndex = listBoxTextAttribute.Items.Count - 1;
                    }
                }
                
                ZeichenlaengenangabeAktualisieren();
                TextvorschauAktualisieren();
            }
        }

        /// <summary>
        /// Rebuilds the list box from the chain; selektierterIndex must be below the number of
        /// attributes when any exist.
        /// </summary>
        private void ListBoxEinlesen(int selektierterIndex)
        {
            listBoxTextAttribute.Items.Clear();

            if (mTextKette == null)
            {
                return;
            }

            foreach(NcTextAttribut textAttribut in mTextKette.TextAttribute )
            {
                listBoxTextAttribute.Items.Add(textAttribut);
            }

            if (listBoxTextAttribute.Items.Count > 0)
            {
                listBoxTextAttribute.SelectedIndex = selektierterIndex;          
            }

            // With no attributes nothing loads an attribute into the combo box, so the first
            // variable is preselected for adding.
            if (listBoxTextAttribute.Items.Count == 0)
            {
                if (comboBoxVariablen.Items.Count > 0)
                {
                    comboBoxVariablen.SelectedIndex = 0;
                }
            }
        }

        private void ZeichenlaengenangabeAktualisieren()
        {
            // The remaining length is maximum minus current, e.g. 35 and 12 give 23.
            if (mTextKette != null)
            {
                labelAktuelleGesamttextlaenge.Text = mTextKette.AktuelleTextlaenge.ToString();
                labelVerbleibendeZeichenlaenge.Text = Convert.ToString(mTextKette.MaximaleTextlaenge - mTextKette.AktuelleTextlaenge);
            }
            else
            {
                // Without a chain an empty 35-character chain is created, so later handlers have a
                // chain to work on.
                labelAktuelleGesamttextlaenge.Text = "35";
                mTextKette = new NcTextKette(35, null);
                labelVerbleibendeZeichenlaenge.Text = Convert.ToString((mTextKette.MaximaleTextlaenge));
            }
        }

        /// <summary>
        /// Preview is composed by the chain itself from its attributes.
        /// </summary>
        private void TextvorschauAktualisieren()
        {
            textBoxTextvorschau.Text = mTextKette.BeispieltextZusammensetzen();
        }

        /// <summary>
        /// Typing free text selects the Text type, as choosing a variable selects the Variable type
        /// below.
        /// </summary>
        private void textBoxFreitext_Click(object sender, EventArgs e)
        {
            radioButtonTypText.Checked = true;
        }

        private void comboBoxVariablen_Click(object sender, EventArgs e)
        {
            radioButtonTypVariable.Checked = true;
        }
    }
}
