/*
 * Wraps a settings UserControl as a wizard page. The constructor docks the given control to fill
 * this one and, if it implements NiFilterItemEinstellung, hides its button bar. Beschreibung,
 * Bezeichnung and Status are read from that wrapped control, falling back to an empty string or Ok
 * for other controls. The wizard's show, leave and status notifications are passed on to it as
 * well. Most members catch exceptions and record them in both NcEnvironment.ErrorLog and
 * NcEnvironment.Log. Data exchange does not happen here: GetDaten returns null and SetDaten does
 * nothing.
 */
using System;
using System.Windows.Forms;

using GalmeVio.Common.Framework;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Filter.Export.Wizard
{
    /// <summary>
    /// Die Einstellungen für einen <see cref="NiFilterItemGroup"/>.
    /// </summary>
    internal partial class NcWizardDataViewItemEinstellungen : UserControl
              , GUI.Wizard.NiWizardDataView
              , NiBenachrichtigungsControl
    {
        /// <summary>
        /// The wrapped settings control, assigned once in the constructor and read by the
        /// properties and StatusErmitteln; it stays null if the constructor fails before the
        /// assignment.
        /// </summary>
        private UserControl mUserControl;
        private string mWizardZustandName;

        /// <summary>
        /// <para>Für welcher Wizard-Zustand werden die Daten benoetigt</para>
        /// </summary>
        public string WizardZustandName
        {
            get { return mWizardZustandName; }
        }
        /// <summary>
        /// Inizialisieren
        /// </summary>
        /// <param name="pUCEinstelung">Usercontrol mit den Einstellungen</param>
        /// <param name="pWizardZustandName">Welcher Wizard-Zustand diese Einstellungen benoetigt</param>
        public NcWizardDataViewItemEinstellungen(UserControl pUCEinstelung, string pWizardZustandName)
        {
            // Set before the try, so if InitializeComponent throws, WizardZustandName returns an
            // empty string rather than null.
            mWizardZustandName = string.Empty;
            try
            {
                InitializeComponent();

                // ------------------
                mWizardZustandName = pWizardZustandName;
                // ------------------
                pUCEinstelung.Dock = DockStyle.Fill;
                // The wrapped control becomes this control's only child, because
                // InitializeComponent adds none. OnControlAngezeigt and BeforeControlVerlassen
                // reach it as Controls[0], while the other members use mUserControl; both mean the
                // same control only while no other child is added.
                this.Controls.Add(pUCEinstelung);
                // If Controls.Add throws, mUserControl stays null, and the properties then fall
                // back to an empty string and Ok.
                mUserControl = pUCEinstelung;

                // Only controls implementing NiFilterItemEinstellung have their button bar
                // switched off; any other control is shown unchanged.
                if (pUCEinstelung is NiFilterItemEinstellung)
                {
                    (pUCEinstelung as NiFilterItemEinstellung).ButtonLeisteAnzeigen = false;
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }

        /// <summary>
        /// <para>Beschreibung</para>
        /// </summary>
        public string Beschreibung
        {
            get
            {
                // Starting at null means a logged exception makes the getter return null instead
                // of an empty string.
                string result = null;
                try
                {
                    // A wrapped control that is not NiFilterItemEinstellung, or whose Beschreibung
                    // is null or "", yields string.Empty. A control whose Beschreibung is ""
                    // therefore gives "".
                    if (mUserControl is NiFilterItemEinstellung
                        && !string.IsNullOrEmpty((mUserControl as NiFilterItemEinstellung).Beschreibung))
                    {
                        result = (mUserControl as NiFilterItemEinstellung).Beschreibung;
                    }
                    else
                    {
                        result = string.Empty;
                    }

                }

                catch (Exception ex)
                {
                    NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
                }
                return result;
            }
        }

        /// <summary>
        /// <para>Bezeichnung</para>
        /// </summary>
        public string Bezeichnung
        {
            get
            {
                string result = null;
                try
                {
                    // The Name member is read through the NiFilterItemEinstellung cast and follows
                    // the same empty-string fallback as Beschreibung.
                    if (mUserControl is NiFilterItemEinstellung
                        && !string.IsNullOrEmpty((mUserControl as NiFilterItemEinstellung).Name))
                    {
                        result = (mUserControl as NiFilterItemEinstellung).Name;
                    }
                    else
                    {
                        result = string.Empty;
                    }

                }

                catch (Exception ex)
                {
                    NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
                }
                return result;

            }
        }

        /// <summary>
        /// Status
        /// </summary>
        public NeEinstellungenStatus? Status
        {
            get
            {
                // Null is returned only after an exception; otherwise the result is the wrapped
                // control's Status, which may itself be null, or Ok for a control without that
                // interface.
                NeEinstellungenStatus? result = null;

                try
                {
                    if (mUserControl is NiFilterItemEinstellung)
                    {
                        result = (mUserControl as NiFilterItemEinstellung).Status;
                    }
                    else
                    {
                        result = NeEinstellungenStatus.Ok;
                    }

                }

                catch (Exception ex)
                {
                    NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
                }
                return result;

            }
        }

        /// <summary>
        /// <para>Gibt die Daten für ein View zurück</para>
        /// </summary>
        public Object GetDaten()
        {
            try
            {
                // macht der Wizard selbst..
                return null;
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
                // Unlike the other members, this method rethrows the exception after logging it.
                throw;
            }
        }

        /// <summary>
        /// <para>Übernimmt die Daten für das View</para>
        /// </summary>
        public void SetDaten(Object pDaten)
        {
            // pDaten is ignored, so passing null or any object has no effect.
            try
            {
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }

        #region NiWizardDataView Member

        /// <summary>
        /// <para>Benachrichtigung das Control angezeigt wird.</para>
        /// </summary>
        public void OnControlAngezeigt()
        {
            try
            {
                // The Count check keeps Controls[0] from throwing when no child exists, for
                // example after the constructor failed before Add.
                if (Controls.Count > 0
                    && Controls[0] is NiFilterItemEinstellung)
                {
                    (Controls[0] as NiFilterItemEinstellung).OnControlAngezeigt();
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }

        /// <summary>
        /// <para>Benachrichtigung das Control gleich verlassen wird.</para>
        /// </summary>
        public bool BeforeControlVerlassen(bool pSpeichernAbfragen)
        {
            bool result = false;
            try
            {
                // pSpeichernAbfragen is not used; the result is the same as from the parameterless
                // overload.
                result = BeforeControlVerlassen();
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// <para>Benachrichtigung das Control gleich verlassen wird.</para>
        /// </summary>
        public bool BeforeControlVerlassen()
        {
            bool result = false;
            try
            {
                // Forwards with false, and the wrapped control's return value is discarded.
                if (Controls.Count > 0
                   && Controls[0] is NiFilterItemEinstellung)
                {
                    (Controls[0] as NiFilterItemEinstellung).BeforeControlVerlassen(false);
                }
                // True as soon as forwarding finishes without an exception, whatever the wrapped
                // control answered; an exception leaves the result false.
                result = true;
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// <para>Status aktualisieren</para>
        /// </summary>
        public void StatusErmitteln()
        {
            try
            {
                // Controls without the interface have no status to recompute, which matches Status
                // reporting Ok for them.
                if (mUserControl is NiFilterItemEinstellung)
                {
                    (mUserControl as NiFilterItemEinstellung).StatusErmitteln();
                }

            }

            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }

        #endregion

    }
}
