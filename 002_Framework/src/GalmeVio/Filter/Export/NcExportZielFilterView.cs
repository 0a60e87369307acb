/*
 * Shows three checked lists of companies, shops and files as a docked WinForms control, each list
 * mirroring a public event dictionary that maps an item to its checked state. Adding or removing a
 * dictionary key adds or removes the matching list entry through handlers attached in the
 * constructor. The three Aktiv flags show or hide each list's group box. Pressing the save button
 * copies the list check marks back into the dictionaries and then raises the internal save event,
 * but only when that event has a subscriber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Framework.General;
using GalmeVio.Interface;

namespace GalmeVio.Filter.Export
{
    /// <summary>
    /// Callers fill Firmen, Shops and Dateien and set the Aktiv flags; the control reflects both
    /// and writes the user's choices back on save.
    /// </summary>
    public class NcExportZielFilterView : UserControl
    {
        /// <summary>
        /// Each setter stores its flag and then reapplies all three group box visibilities at once.
        /// </summary>
        public bool FirmenAktiv
        {
            get { return mFirmenAktiv; }
            set
            {
                mFirmenAktiv = value;
                AktivStatusGeandert();
            }
        }

        /// <summary>
        /// Backing fields for the Aktiv flags; they start false, but the group boxes stay visible
        /// until a flag setter first runs.
        /// </summary>
        private bool mDateienAktiv;

        private bool mFirmenAktiv;

        private bool mShopsAktiv;

        public bool DateienAktiv
        {
            get { return mDateienAktiv; }
            set
            {
                mDateienAktiv = value;
                AktivStatusGeandert();
            }
        }

        public bool ShopsAktiv
        {
            get { return mShopsAktiv; }
            set
            {
                mShopsAktiv = value;
                AktivStatusGeandert();
            }
        }

        /// <summary>
        /// Each dictionary's value is the check state shown for its key; the save handler
        /// overwrites these values from the lists.
        /// </summary>
        private NcEventDictionary<NiFirma, bool> mFirmen;
        private NcEventDictionary<NiShop, bool> mShops;
        private NcEventDictionary<NiDatei, bool> mDateien;

        private IContainer components;
        private Label labelZugangsdatenTitel;
        private CheckedListBox clbFirmen;
        private GroupBox gbxFirmen;
        private Button btnSpeichern;
        private FlowLayoutPanel flowLayoutPanel1;
        private GroupBox gbxShops;
        private CheckedListBox clbShops;
        private GroupBox gbxDateien;
        private CheckedListBox clbDateien;

        public NcExportZielFilterView()
            : base()
        {
            mFirmen = new NcEventDictionary<NiFirma, bool>();
            mShops = new NcEventDictionary<NiShop, bool>();
            mDateien = new NcEventDictionary<NiDatei, bool>();

            // The dictionaries are created before the designer setup, and the handlers are
            // attached after it, because the handlers write to the checked lists that
            // InitializeComponent creates.
            InitializeComponent();

            Dock = DockStyle.Fill;
            RegistiereZielFilterAenderungen();
        }

        /// <summary>
        /// Diese Methode registriert sich an die Events der Filter und aktualisiert die Auswahllisten bei Bedarf.
        /// </summary>
        private void RegistiereZielFilterAenderungen()
        {
            Dateien.ItemAddedEvent +=
                new NdEventDictionaryItemDelegate<NiDatei, bool>(DateiZielFilterAddedEvent);
            Dateien.ItemRemovedEvent +=
                new NdEventDictionaryItemDelegate<NiDatei, bool>(DateiZielFilterRemovedEventHandler);

            Firmen.ItemAddedEvent +=
                new NdEventDictionaryItemDelegate<NiFirma, bool>(FirmenZielFilterAddedEvent);
            Firmen.ItemRemovedEvent +=
                new NdEventDictionaryItemDelegate<NiFirma, bool>(FirmenZielFilterRemovedEventHandler);

            Shops.ItemAddedEvent +=
                new NdEventDictionaryItemDelegate<NiShop, bool>(ShopZielFilterAddedEvent);
            Shops.ItemRemovedEvent +=
                new NdEventDictionaryItemDelegate<NiShop, bool>(ShopZielFilterRemovedEventHandler);
        }

        public NcEventDictionary<NiDatei, bool> Dateien
        {
            get { return mDateien; }
        }

        public NcEventDictionary<NiFirma, bool> Firmen
        {
            get { return mFirmen; }
        }

        public NcEventDictionary<NiShop, bool> Shops
        {
            get { return mShops; }
        }

        /// <summary>
        /// The existing entry is removed first so that a key added again appears once, with the new
        /// value as its check state.
        /// </summary>
        private void DateiZielFilterAddedEvent(NiDatei pKey, bool pValue)
        {
            if (clbDateien.Items.Contains(pKey)) clbDateien.Items.Remove(pKey);
            clbDateien.Items.Add(pKey, pValue);
        }

        /// <summary>
        /// Only the key is used; a key missing from the list is ignored.
        /// </summary>
        private void DateiZielFilterRemovedEventHandler(NiDatei pKey, bool pValue)
        {
            if (clbDateien.Items.Contains(pKey)) clbDateien.Items.Remove(pKey);
        }

        private void FirmenZielFilterAddedEvent(NiFirma pKey, bool pValue)
        {
            if (clbFirmen.Items.Contains(pKey)) clbFirmen.Items.Remove(pKey);
            clbFirmen.Items.Add(pKey, pValue);
        }

        private void FirmenZielFilterRemovedEventHandler(NiFirma pKey, bool pValue)
        {
            if (clbFirmen.Items.Contains(pKey)) clbFirmen.Items.Remove(pKey);
        }

        private void ShopZielFilterAddedEvent(NiShop pKey, bool pValue)
        {
            if (clbShops.Items.Contains(pKey)) clbShops.Items.Remove(pKey);
            clbShops.Items.Add(pKey, pValue);
        }

        private void ShopZielFilterRemovedEventHandler(NiShop pKey, bool pValue)
        {
            if (clbShops.Items.Contains(pKey)) clbShops.Items.Remove(pKey);
        }

        /// <summary>
        /// The group boxes sit in a FlowLayoutPanel, so hiding one lets the visible boxes after it
        /// move up into its place.
        /// </summary>
        private void AktivStatusGeandert()
        {
            gbxFirmen.Visible = FirmenAktiv;
            gbxDateien.Visible = DateienAktiv;
            gbxShops.Visible = ShopsAktiv;
        }

        /// <summary>
        /// Holds the subscribers of ZielFilterEinstellungenSpeichernEvent and is null when there
        /// are none.
        /// </summary>
        private ZielFilterEinstellungenSpeichernDelegate mZielFilterEinstellungenSpeichern;

        public delegate void ZielFilterEinstellungenSpeichernDelegate();

        internal event ZielFilterEinstellungenSpeichernDelegate ZielFilterEinstellungenSpeichernEvent
        {
            // Synchronized makes subscribing and unsubscribing lock on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mZielFilterEinstellungenSpeichern += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mZielFilterEinstellungenSpeichern -= value; }
        }

        /// <summary>
        /// With no subscriber, nothing happens, and the dictionaries keep their earlier values.
        /// </summary>
        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            if (mZielFilterEinstellungenSpeichern != null)
            {
                try
                {
                    // The keys are copied first so the dictionary is not being enumerated while
                    // its values are written.
                    List<NiDatei> gel = 
                        new List<NiDatei>();
                    foreach (KeyValuePair<NiDatei, bool> kvp in mDateien)
                    {
                        gel.Add(kvp.Key);
                    }

                    // Every known file is reset to false before the checked ones are set to true,
                    // so an unchecked entry ends up false. For example, with keys A, B and C where
                    // only B is checked, the values end as A false, B true and C false.
                    foreach (NiDatei df in gel)
                    {
                        mDateien[df] = false;
                    }

                    foreach(NiDatei df in clbDateien.CheckedItems)
                    {
                        mDateien[df] = true;
                    }

                    // Shops go through the same steps of copying the keys, clearing them, then
                    // setting the checked ones.
                    List<NiShop> gor = 
                        new List<NiShop>();
                    foreach (KeyValuePair<NiShop, bool> kvp in mShops)
                    {
                        gor.Add(kvp.Key);
                    }

                    foreach (NiShop df in gor)
                    {
                        mShops[df] = false;
                    }

                    foreach (NiShop df in clbShops.CheckedItems)
                    {
                        mShops[df] = true;
                    }

                    // Companies are handled the same way; the event fires only after all three
                    // dictionaries are updated.
                    List<NiFirma> gfr =
                        new List<NiFirma>();
                    foreach (KeyValuePair<NiFirma, bool> kvp in mFirmen)
                    {
                        gfr.Add(kvp.Key);
                    }

                    foreach (NiFirma df in gfr)
                    {
                        mFirmen[df] = false;
                    }

                    foreach (NiFirma df in clbFirmen.CheckedItems)
                    {
                        mFirmen[df] = true;
                    }

                    mZielFilterEinstellungenSpeichern();
                }
                catch (Exception ex)
                {
                    // Any exception, from the write-back or from a subscriber, is shown in a
                    // message box. Changes already written to the dictionaries stay in place.
                    MessageBox.Show(ex.Message,
                        "Fehler",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container if one exists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title label has no text here. The save button is anchored to the bottom left, and
        /// the three group boxes are placed in the flow panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelZugangsdatenTitel = new System.Windows.Forms.Label();
            this.clbFirmen = new System.Windows.Forms.CheckedListBox();
            this.gbxFirmen = new System.Windows.Forms.GroupBox();
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gbxShops = new System.Windows.Forms.GroupBox();
            this.clbShops = new System.Windows.Forms.CheckedListBox();
            this.gbxDateien = new System.Windows.Forms.GroupBox();
            this.clbDateien = new System.Windows.Forms.CheckedListBox();
            this.gbxFirmen.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gbxShops.SuspendLayout();
            this.gbxDateien.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelZugangsdatenTitel
            // 
            this.labelZugangsdatenTitel.BackColor = System.Drawing.SystemColors.Window;
            this.labelZugangsdatenTitel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelZugangsdatenTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZugangsdatenTitel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelZugangsdatenTitel.Location = new System.Drawing.Point(0, 0);
            this.labelZugangsdatenTitel.Name = "labelZugangsdatenTitel";
            this.labelZugangsdatenTitel.Size = new System.Drawing.Size(1057, 26);
            this.labelZugangsdatenTitel.TabIndex = 16;
            // 
            // clbFirmen
            // 
            this.clbFirmen.FormattingEnabled = true;
            this.clbFirmen.Location = new System.Drawing.Point(12, 19);
            this.clbFirmen.Name = "clbFirmen";
            this.clbFirmen.Size = new System.Drawing.Size(230, 94);
            this.clbFirmen.TabIndex = 17;
            // 
            // gbxFirmen
            // 
            this.gbxFirmen.Controls.Add(this.clbFirmen);
            this.gbxFirmen.Location = new System.Drawing.Point(3, 3);
            this.gbxFirmen.Name = "gbxFirmen";
            this.gbxFirmen.Size = new System.Drawing.Size(254, 126);
            this.gbxFirmen.TabIndex = 18;
            this.gbxFirmen.TabStop = false;
            this.gbxFirmen.Text = "Firmen:";
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSpeichern.Location = new System.Drawing.Point(3, 331);
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Size = new System.Drawing.Size(75, 23);
            this.btnSpeichern.TabIndex = 19;
            this.btnSpeichern.Text = "Speichern";
            this.btnSpeichern.UseVisualStyleBackColor = true;
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.gbxFirmen);
            this.flowLayoutPanel1.Controls.Add(this.gbxShops);
            this.flowLayoutPanel1.Controls.Add(this.gbxDateien);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 29);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1057, 296);
            this.flowLayoutPanel1.TabIndex = 20;
            // 
            // gbxShops
            // 
            this.gbxShops.Controls.Add(this.clbShops);
            this.gbxShops.Location = new System.Drawing.Point(263, 3);
            this.gbxShops.Name = "gbxShops";
            this.gbxShops.Size = new System.Drawing.Size(255, 126);
            this.gbxShops.TabIndex = 19;
            this.gbxShops.TabStop = false;
            this.gbxShops.Text = "Shops:";
            // 
            // clbShops
            // 
            this.clbShops.FormattingEnabled = true;
            this.clbShops.Location = new System.Drawing.Point(12, 19);
            this.clbShops.Name = "clbShops";
            this.clbShops.Size = new System.Drawing.Size(230, 94);
            this.clbShops.TabIndex = 17;
            // 
            // gbxDateien
            // 
            this.gbxDateien.Controls.Add(this.clbDateien);
            this.gbxDateien.Location = new System.Drawing.Point(524, 3);
            this.gbxDateien.Name = "gbxDateien";
            this.gbxDateien.Size = new System.Drawing.Size(258, 126);
            this.gbxDateien.TabIndex = 20;
            this.gbxDateien.TabStop = false;
            this.gbxDateien.Text = "Dateien:";
            // 
            // clbDateien
            // 
            this.clbDateien.FormattingEnabled = true;
            this.clbDateien.Location = new System.Drawing.Point(13, 19);
            this.clbDateien.Name = "clbDateien";
            this.clbDateien.Size = new System.Drawing.Size(230, 94);
            this.clbDateien.TabIndex = 17;
            // 
            // NcExportZielFilterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btnSpeichern);
            this.Controls.Add(this.labelZugangsdatenTitel);
            this.Name = "NcExportZielFilterView";
            this.Size = new System.Drawing.Size(1057, 357);
            this.gbxFirmen.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.gbxShops.ResumeLayout(false);
            this.gbxDateien.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
