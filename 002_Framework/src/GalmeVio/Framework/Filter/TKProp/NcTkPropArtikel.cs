/*
 * Post-processes a list of article transfer objects using six pairs of boolean settings that all
 * default to true. TOsKonfigurieren checks that it received a List<NiToArtikel>, then walks each
 * article. For each field group whose Anzeigen flag is set, it replaces the value in the article's
 * Tk object with the result of the inherited TKSetzen, which is given the current value and the
 * matching checkbox setting. Groups whose Anzeigen flag is false are left untouched.
 */
using System;
using System.Collections.Generic;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Interface;
using GalmeVio.Common.TOs;

namespace GalmeVio.Framework.Filter.TKProp
{
    /// <summary>
    /// _______________________________________________________________________
    ///                                        Zum Nachbearbeiten der Artikeldaten
    /// -----------------------------------------------------------------------
    /// </summary>
    public class NcTkPropArtikel : NcTkProp
    {
        /// <summary>
        /// Each line defines one field group as two properties. The first carries the settings
        /// attributes that expose it as a checkbox, and its value is what gets passed to TKSetzen.
        /// The Anzeigen property has no attributes and only decides whether TOsKonfigurieren
        /// touches the field at all.
        /// </summary>
        private bool mBezeichnung = true; [NaFeldInformation("Bezeichnung")] [NaEinstellung(NaEinstellung.NeEinstellungsTyp.CheckBox)] public bool Bezeichnung { get { try { return mBezeichnung; } catch (Exception e) { throw; } } set { try { mBezeichnung = value; } catch (Exception e) { throw; }; } } private bool mBezeichnungAnzeigen = true; public bool BezeichnungAnzeigen { get { try { return mBezeichnungAnzeigen; } catch (Exception e) { throw; } } set { try { mBezeichnungAnzeigen = value; } catch (Exception e) { throw; }; } }
        private bool mMenge = true; [NaFeldInformation("Bestand")] [NaEinstellung(NaEinstellung.NeEinstellungsTyp.CheckBox)] public bool Menge { get { try { return mMenge; } catch (Exception e) { throw; } } set { try { mMenge = value; } catch (Exception e) { throw; }; } } private bool mMengeAnzeigen = true; public bool MengeAnzeigen { get { try { return mMengeAnzeigen; } catch (Exception e) { throw; } } set { try { mMengeAnzeigen = value; } catch (Exception e) { throw; }; } }
        private bool mGewicht = true; [NaFeldInformation("Gewicht")] [NaEinstellung(NaEinstellung.NeEinstellungsTyp.CheckBox)] public bool Gewicht { get { try { return mGewicht; } catch (Exception e) { throw; } } set { try { mGewicht = value; } catch (Exception e) { throw; }; } } private bool mGewichtAnzeigen = true; public bool GewichtAnzeigen { get { try { return mGewichtAnzeigen; } catch (Exception e) { throw; } } set { try { mGewichtAnzeigen = value; } catch (Exception e) { throw; }; } }
        /// <summary>
        /// The single Preis setting covers three Tk fields: Bruttopreis, Nettopreis and Preise.
        /// </summary>
        private bool mPreis = true; [NaFeldInformation("Preis")] [NaEinstellung(NaEinstellung.NeEinstellungsTyp.CheckBox)] public bool Preis { get { try { return mPreis; } catch (Exception e) { throw; } } set { try { mPreis = value; } catch (Exception e) { throw; }; } } private bool mPreisAnzeigen = true; public bool PreisAnzeigen { get { try { return mPreisAnzeigen; } catch (Exception e) { throw; } } set { try { mPreisAnzeigen = value; } catch (Exception e) { throw; }; } }
        private bool mBeschreibung = true; [NaFeldInformation("Beschreibung")] [NaEinstellung(NaEinstellung.NeEinstellungsTyp.CheckBox)] public bool Beschreibung { get { try { return mBeschreibung; } catch (Exception e) { throw; } } set { try { mBeschreibung = value; } catch (Exception e) { throw; }; } } private bool mBeschreibungAnzeigen = true; public bool BeschreibungAnzeigen { get { try { return mBeschreibungAnzeigen; } catch (Exception e) { throw; } } set { try { mBeschreibungAnzeigen = value; } catch (Exception e) { throw; }; } }
        private bool mEAN = true; [NaEinstellung(NaEinstellung.NeEinstellungsTyp.CheckBox)] [NaFeldInformation("EAN")] public bool EAN { get { try { return mEAN; } catch (Exception e) { throw; } } set { try { mEAN = value; } catch (Exception e) { throw; }; } } private bool mEANAnzeigen = true; public bool EANAnzeigen { get { try { return mEANAnzeigen; } catch (Exception e) { throw; } } set { try { mEANAnzeigen = value; } catch (Exception e) { throw; }; } }

        /// <summary>
        /// Passes both interface items and the prefix to the base class; this class needs no setup
        /// of its own.
        /// </summary>
        public NcTkPropArtikel(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, string pPrefix)
            : base(pExportInterfaceItem, pImportInterfaceItem, pPrefix)
        {
            try
            {
            }
            catch (Exception e)
            {
                throw;
            };
        }

        /// <summary>
        /// TOsKonfigurieren
        /// </summary>
        public override void TOsKonfigurieren(object pTOs)
        {
            try
            {
                // Checked before the type test, because calling GetType on null would raise a
                // NullReferenceException instead of the intended argument exception.
                if (pTOs == null)
                {
                    throw new NexArgumentException("Null statt TOs zur Konfiguration übergeben!");
                }
                // This is an exact type comparison. A subclass of List<NiToArtikel> or any other
                // collection of articles is rejected, even though the as-cast below would accept
                // it. Because of this check, tAuftraege is never null after the cast.
                if (pTOs.GetType() != typeof(List<NiToArtikel>))
                {
                    throw new NexArgumentException("Keine Artikelliste zur Konfiguration übergeben!");
                }
                List<NiToArtikel> tAuftraege = pTOs as List<NiToArtikel>;
                // Articles are changed in place inside the caller's list. An empty list passes
                // validation and changes nothing.
                foreach (NiToArtikel loArtikel in tAuftraege)
                {
                    // Example: with BezeichnungAnzeigen false, Tk.Bezeichnung keeps its value
                    // whatever Bezeichnung is. With it true, the value becomes TKSetzen(old value,
                    // Bezeichnung).
                    if (BezeichnungAnzeigen) loArtikel.Tk.Bezeichnung = TKSetzen(loArtikel.Tk.Bezeichnung, Bezeichnung);
                    if (MengeAnzeigen) loArtikel.Tk.Menge = TKSetzen(loArtikel.Tk.Menge, Menge);
                    if (GewichtAnzeigen) loArtikel.Tk.Gewicht = TKSetzen(loArtikel.Tk.Gewicht, Gewicht);
                    // Braces are needed here because the one flag guards all three price
                    // assignments.
                    if (PreisAnzeigen)
                    {
                        loArtikel.Tk.Bruttopreis = TKSetzen(loArtikel.Tk.Bruttopreis, Preis);
                        loArtikel.Tk.Nettopreis = TKSetzen(loArtikel.Tk.Nettopreis, Preis);
                        loArtikel.Tk.Preise = TKSetzen(loArtikel.Tk.Preise, Preis);
                    }
                    if (BeschreibungAnzeigen) loArtikel.Tk.Beschreibung = TKSetzen(loArtikel.Tk.Beschreibung, Beschreibung);
                    if (EANAnzeigen) loArtikel.Tk.EAN = TKSetzen(loArtikel.Tk.EAN, EAN);
                }
            }
            catch (Exception e)
            {
				// A bare throw keeps the original stack trace, so NexArgumentException and any
				// error raised by TKSetzen reach the caller unchanged.
				throw;
            }
        }
    }
}
