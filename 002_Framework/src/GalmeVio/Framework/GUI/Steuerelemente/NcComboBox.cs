/*
 * A ComboBox that can restore and save its text through app settings, show a tooltip, adjust its
 * visibility or enabled state from a rights check, and list the values of an enum type.
 * OnCreateControl applies the saved value, the tooltip and the rights status once, outside the
 * designer. OnTextChanged saves the text after every change when the control is set to
 * Selbsthaltend. In enum mode, the ComboBoxTyp and EnumTyp setters both rebuild the item list.
 * Each item is wrapped so that its display text can come from an attribute on the enum field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Linq;

using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Common.Framework;


namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Steuerelement ComboBox.
    /// </summary>
    public class NcComboBox : ComboBox, NiRechteVerwaltedControl, NiToolTipControl, NiSelbsthaltendControl, NiControl
    {
        #region Attribute

        /// <summary>
        /// Standard is a plain combo box; EnumComboBox fills its items from EnumTyp.
        /// </summary>
        public enum NeComboBoxTyp
        {
            Standard = 10,
            EnumComboBox = 20,
        }
        protected ComboBox mComboBox;

        protected ToolTip mToolTip = new ToolTip();

        /// <summary>
        /// These numbers are compared with the integer returned by PruefeRecht in OnCreateControl;
        /// any other value leaves Visible and Enabled unchanged.
        /// </summary>
        private enum NeRechteStatusEnum
        {
            aktiv = 10,
            inaktiv = 20,
            disabled = 30
        }

        /// <summary>
        /// Item wrapper for enum mode; the combo box shows each item's ToString, so the display
        /// text comes from NaFeldInformation when present and from the enum member name otherwise.
        /// </summary>
        class NcEnumEintrag
        {
            public Enum EnumWert { get; set; }
            public NcEnumEintrag(Enum pEnum)
            {
                EnumWert = pEnum;
            }
            public override string ToString()
            {
                // Finds the enum field by its name to read its attributes; only the first
                // NaFeldInformation attribute found is used.
                FieldInfo vFieldInfo = EnumWert.GetType().GetField(EnumWert.ToString());
                NaFeldInformation[] vFeldAttribute = (NaFeldInformation[])vFieldInfo.GetCustomAttributes(typeof(NaFeldInformation), false);
                if (vFeldAttribute.Length > 0)
                    return vFeldAttribute[0].AngezeigterName;
                else
                    return EnumWert.ToString();
            }
        }

        private string mRechteVerwaltung = string.Empty;
        /// <summary>
        /// When true, the text is loaded on creation and saved on every change, keyed by the
        /// control's Name.
        /// </summary>
        private bool mSelbsthaltend = false;
        private bool mRechteAktiviert = false;

        #endregion

        #region Properties

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt den Titel für den ToolTip fest.")]
        [DefaultValue("")]
        public string ToolTipTitle
        {
            get
            {
                return mToolTipTitle;
            }
            set
            {
                mToolTipTitle = value;
            }
        }

        private string mToolTipTitle = "";

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt den Text für den ToolTip fest.")]
        [DefaultValue("")]
        public string ToolTipText
        {
            get
            {
                return mToolTipText;
            }
            set
            {
                mToolTipText = value;
            }
        }

        private string mToolTipText = "";

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt die Rechte für das Steuerelement fest.")]
        [DefaultValue("")]
        public string RechteVerwaltung
        {
            get
            {
                return mRechteVerwaltung;
            }
            set
            {
                mRechteVerwaltung = value;
            }
        }

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht.")]
        [DefaultValue(false)]
        public bool Selbsthaltend
        {
            get
            {
                return mSelbsthaltend;
            }
            set
            {
                mSelbsthaltend = value;
            }
        }

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt fest, ob die Rechte aktiviert sind.")]
        [DefaultValue(false)]
        public bool RechteAktiviert
        {
            get
            {
                return mRechteAktiviert;
            }
            set
            {
                mRechteAktiviert = value;
            }
        }

        private NeComboBoxTyp mComboBoxTyp = NeComboBoxTyp.Standard;

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt fest von welchem Typ die ComboBox ist.")]
        [DefaultValue(NeComboBoxTyp.Standard)]
        public NeComboBoxTyp ComboBoxTyp
        {
            get
            {
                return mComboBoxTyp;
            }
            set
            {
                mComboBoxTyp = value;
                //--- EnumEinträge setzen, wenn der EnumTyp schon zugewiesen ist
                if(mComboBoxTyp == NeComboBoxTyp.EnumComboBox && EnumTyp != null)
                {
                    SetEnumEintraege();
                }
            }
        }

        private Type mEnumTyp = null;

        public Type EnumTyp
        {
            get
            {
                return mEnumTyp;
            }
            set
            {
                // Assigning a type while in enum mode rebuilds the list at once, and assigning
                // null in that mode clears it. With the ComboBoxTyp setter, this makes the order
                // of the two assignments irrelevant.
                mEnumTyp = value;
                if(mComboBoxTyp==NeComboBoxTyp.EnumComboBox)
                {
                    SetEnumEintraege();
                }
            }
        }

        #endregion

        #region Methoden

        public NcComboBox()
        {
            // Repaints the whole control whenever its size changes.
            this.ResizeRedraw = true;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            //Designer-Modus?
            if (DesignMode) return;

            //--- Selbsthaltende Funktionalität ---
            if (mSelbsthaltend)
            {
                string vWert = string.Empty;
                try
                {
                    vWert = NcEnvironment.AppSettings.LadeStringEinstellung(this, Name.ToString());
                    // A DropDownList can only show the text of an existing item, so the saved
                    // value is used only if some item's text equals it; otherwise the first item
                    // is taken. Assigning Text can raise OnTextChanged, which stores the chosen
                    // value again.
                    if (DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        //An einem Eintrag in der Itemliste muss der zu ladende Wert übereinstimmen.
                        bool vWertGefunden = false;
                        foreach (object eintrag in Items)
                        {
                            if (eintrag.ToString() == vWert)
                            {
                                vWertGefunden = true;
                                break;
                            }
                        }
                        if (vWertGefunden) Text = vWert;
                        else if (Items.Count > 0) Text = Items[0].ToString();
                    }
                    else
                    {
                        Text = vWert;
                    }
                }
                catch (Framework.General.Exceptions.NexAppSettingNichtGefunden)
                {
                    // With no stored value yet, the control keeps its current text.
                    vWert = "";
                }
            }

            //--- ToolTipp initialisieren ---
            mToolTip.ToolTipTitle = mToolTipTitle;
            mToolTip.SetToolTip(this, mToolTipText);

            //--- Rechtesteuerung prüfen ---
            if(mRechteAktiviert)
            {
                NeRechteStatusEnum vRechteStatus = 0;
                // The rights key joins the form's full type name and the control name, for example
                // "App.FormKunde->cmbLand".
                string vFeld = string.Format("{0}->{1}", FindForm().GetType().FullName.ToString(), Name.ToString());
                vRechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, vFeld);
                if (vRechteStatus == NeRechteStatusEnum.aktiv)
                {
                    Visible = true;
                }
                if (vRechteStatus == NeRechteStatusEnum.disabled)
                {
                    Enabled = false;
                }
                if (vRechteStatus == NeRechteStatusEnum.inaktiv)
                {
                    Visible = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            //Selbsthaltend?
            if (mSelbsthaltend)
            {
                // Every text change is written back under the control's Name, including the ones
                // made while restoring in OnCreateControl.
                NcEnvironment.AppSettings.SpeichereStringEinstellung(this, Name.ToString(), Text.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the items from mEnumTyp and selects the first one; with no type set, the list
        /// stays empty.
        /// </summary>
        protected void SetEnumEintraege()
        {
            Items.Clear();
            if (mEnumTyp == null) return;
            // Distinct drops repeated values, as when two enum names share one number, so each
            // value appears once.
            Array enumWerte = Enum.GetValues(mEnumTyp).Cast<Enum>().Distinct().ToArray();
            if (enumWerte == null) return;
            for (int i = 0; i < enumWerte.Length; i++)
            {
                NcEnumEintrag eintrag = new NcEnumEintrag((Enum)enumWerte.GetValue(i));
                Items.Add(eintrag);
            }
            if (Items.Count > 0)
                SelectedIndex = 0;
        }

        /// <summary>
        /// Returns null unless the control is in enum mode, a type is set and the selected item is
        /// an NcEnumEintrag.
        /// </summary>
        public Enum GetSelectedEnumEintrag()
        {
            if (ComboBoxTyp != NeComboBoxTyp.EnumComboBox || mEnumTyp == null) return null;
            if(SelectedItem is NcEnumEintrag)
            {
                return ((NcEnumEintrag)SelectedItem).EnumWert;
            }
            return null;
        }

        public void SetSelectedEnumEintrag(Enum pEnumWert)
        {
            if(ComboBoxTyp != NeComboBoxTyp.EnumComboBox || mEnumTyp == null) return;
            // Matching is by integer value, so the first entry with the same number is selected;
            // if nothing matches, the selection stays as it was.
            foreach(NcEnumEintrag eintrag in Items)
            {
                if(Convert.ToInt32(eintrag.EnumWert) == Convert.ToInt32(pEnumWert))
                {
                    SelectedItem = eintrag;
                    break;
                }
            }
        }

        #endregion
    }
}
