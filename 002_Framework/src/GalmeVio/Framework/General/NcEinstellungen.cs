/*
 * Saves and restores the public properties of a derived settings class that carry the
 * NaEinstellung attribute, reading them by reflection and handing each value to
 * NcEnvironment.AppSettings. Each value is stored under a key built from the property name and
 * Prefix. The attribute's kind chooses the instance string: empty, the source name, the target
 * name, or "source->target". The source name comes from QuellObject.ToString(), or from
 * QuellItem.Name when QuellObject is null. EinstellungenSpeichern and EinstellungenLaden walk the
 * properties the same way and descend into nested settings objects, while ObjektSpeichern and
 * ObjektLaden map each property type to the matching typed AppSettings call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Interface;

namespace GalmeVio.Framework.General
{
    /// <summary>
    ///     In dieser Klasse werden alle Einstellungen eines Objekts verwaltet und in einer Einstellungsdatei hinterlegt
    /// </summary>
    public class NcEinstellungen
    {
        #region Felder

        /// <summary>
        /// Its Name is used as the source instance name only while QuellObject is null.
        /// </summary>
        private NiInterfaceItem mQuellItem;
        /// <summary>
        /// While this is null, settings of kind Ziel and QuellZiel are skipped on both save and
        /// load.
        /// </summary>
        private NiInterfaceItem mZielItem;

        /// <summary>
        /// Takes precedence over QuellItem when the source name is built, and is read through its
        /// ToString().
        /// </summary>
        private object mQuellObject;

        /// <summary>
        /// Appended after a colon to each property name to form the key; null or empty leaves the
        /// bare property name.
        /// </summary>
        private string mPrefix;

        #endregion

        #region Eigenschaften

        /// <summary>
        ///     GalmeVio.Inteface.NiInterfaceItem: Das NiInterfaceItem das die Einstellungen enthält
        /// </summary>
        public NiInterfaceItem QuellItem
        {
            get { return mQuellItem; }
            set { mQuellItem = value; }
        }

        /// <summary>
        ///     GalmeVio.Inteface.NiInterfaceItem: Das Ziel NiInterfaceItem
        /// </summary>
        public NiInterfaceItem ZielItem
        {
            get { return mZielItem; }
            set { mZielItem = value; }
        }

        /// <summary>
        ///     System.Object: Das Objekt das die Einstellungen enthält. Muss nicht zwingend ein NiInterfaceItem sein.
        /// </summary>
        public object QuellObject
        {
            get { return mQuellObject; }
            set { mQuellObject = value; }
        }

        /// <summary>
        ///     System.String: Prefix für die Einstellungen. Wird sehr empfohlen damit nicht zwei Items mit gleichem Namen sich
        ///     nicht die gleichen Einstellungen teilen.
        /// </summary>
        public string Prefix
        {
            get { return mPrefix; }
            set { mPrefix = value; }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        ///     Erstellt das Einstellungsobjekt
        /// </summary>
        /// <param name="pQuelle">GalmeVio.Interface.NiInterfaceItem: Das NiInterfaceItem das die Einstellungen enthält</param>
        /// <param name="pZiel">GalmeVio.Interface.NiInterfaceItem: Das Ziel NiInterfaceItem</param>
        public NcEinstellungen(NiInterfaceItem pQuelle, NiInterfaceItem pZiel)
        {
            QuellItem = pQuelle;
            ZielItem = pZiel;
        }

        /// <summary>
        ///     Erstellt das Einstellungsobjekt
        /// </summary>
        /// <param name="pQuelle">GalmeVio.Interface.NiInterfaceItem: Das NiInterfaceItem das die Einstellungen enthält</param>
        /// <param name="pZiel">GalmeVio.Interface.NiInterfaceItem: Das Ziel NiInterfaceItem</param>
        /// <param name="pPrefix">System.String: Prefix für die Einstellungen. Wird sehr empfohlen damit nicht zwei Items mit gleichem Namen sich nicht die gleichen Einstellungen teilen.</param>
        public NcEinstellungen(NiInterfaceItem pQuelle, NiInterfaceItem pZiel, String pPrefix)
        {
            QuellItem = pQuelle;
            ZielItem = pZiel;

            Prefix = pPrefix;
        }

        /// <summary>
        ///     Erstellt das Einstellungsobjekt
        /// </summary>
        /// <param name="pQuelle">System.Object: Objekt das die Einstellungen enthält</param>
        public NcEinstellungen(object pQuelle)
        {
            // Any single-argument call lands here, even with an NiInterfaceItem, so that item is
            // named by its ToString() and not by its Name.
            QuellObject = pQuelle;
        }

        /// <summary>
        ///     Erstellt das Einstellungsobjekt
        /// </summary>
        /// <param name="pQuelle">System.Object: Objekt das die Einstellungen enthält</param>
        /// <param name="pPrefix">System.String: Prefix für die Einstellungen. Wird sehr empfohlen damit nicht zwei Items mit gleichem Namen sich nicht die gleichen Einstellungen teilen.</param>
        public NcEinstellungen(object pQuelle, String pPrefix)
        {
            QuellObject = pQuelle;

            Prefix = pPrefix;
        }

        #endregion

        #region Einstellungen

        /// <summary>
        ///     Speichert alle Einstellungen
        /// </summary>
        public void EinstellungenSpeichern()
        {
            // Reads the runtime type, so the derived class's public properties are returned along
            // with QuellItem, ZielItem, QuellObject and Prefix; those four carry no NaEinstellung
            // here and are skipped by the attribute check.
            PropertyInfo[] properties = GetType().GetProperties();
            Object einstellung = null;
            Type einstellungsTyp = null;

            String varName = String.Empty;

            String quellName = String.Empty;

            foreach (PropertyInfo propertyInfo in properties)
            {
                // Only a property whose type has NcEinstellungen as its direct base counts as a
                // nested settings object; a type two levels down falls through to the attribute
                // check. A null nested object is skipped.
                if (propertyInfo.PropertyType.BaseType == typeof (NcEinstellungen))
                {
                    NcEinstellungen subEinst = (NcEinstellungen) propertyInfo.GetValue(this, null);

                    if (subEinst != null)
                        subEinst.EinstellungenSpeichern();
    
                    continue;
                }

                // With inherit set to false, only an attribute declared on this property itself
                // counts.
                if (!propertyInfo.IsDefined(typeof (NaEinstellung), false)) continue;

                NaEinstellung[] diese =
                    (NaEinstellung[]) propertyInfo.GetCustomAttributes(typeof (NaEinstellung), false);

                einstellung = propertyInfo.GetValue(this, null);
                einstellungsTyp = propertyInfo.PropertyType;


                // Example: property Breite with Prefix "Links" gives the key "Breite:Links"; with
                // no Prefix the key is just "Breite".
                if (!String.IsNullOrEmpty(Prefix))
                    varName = String.Format("{0}:{1}", propertyInfo.Name, Prefix);
                else
                    varName = propertyInfo.Name;

                // The result is the same for every property; if both sources are null it stays
                // empty, but the Quell and QuellZiel cases skip such properties anyway.
                if (QuellObject != null)
                    quellName = QuellObject.ToString();
                else if (QuellItem != null)
                    quellName = QuellItem.Name;

                // Only the first attribute is read; a kind outside the four cases below falls
                // through and nothing is saved.
                switch (diese[0].EinstellungsTyp)
                {
                    // An empty instance name means the value is shared by every source and target
                    // that uses the same key.
                    case NaEinstellung.NeEinstellungsTyp.Int:
                        ObjektSpeichern(varName, String.Empty, einstellungsTyp, einstellung);
                        break;

                    case NaEinstellung.NeEinstellungsTyp.Quell:
                        // continue inside the switch leaves the switch and moves straight to the
                        // next property.
                        if ((QuellItem == null) && (QuellObject == null))
                            continue;

                        ObjektSpeichern(varName, quellName, einstellungsTyp, einstellung);

                        break;

                    case NaEinstellung.NeEinstellungsTyp.Ziel:
                        if (ZielItem == null) continue;

                        ObjektSpeichern(varName, ZielItem.Name, einstellungsTyp, einstellung);

                        break;

                    case NaEinstellung.NeEinstellungsTyp.QuellZiel:
                        if ((((QuellItem == null) && (QuellObject == null))) || (ZielItem == null))
                            continue;

                        // Example: a QuellObject that prints "Tank1" and a ZielItem named "Pumpe"
                        // give the instance "Tank1->Pumpe".
                        ObjektSpeichern(varName, quellName + "->" + ZielItem.Name, einstellungsTyp, einstellung);

                        break;
                }
            }
        }

        /// <summary>
        ///     Läd alle Einstellungen
        /// </summary>
        /// <param name="pEinstellungenRekursivLaden">System.Boolean: Angabe ob rekursiv Einstellungen geladen werden sollen</param>
        public void EinstellungenLaden(bool pEinstellungenRekursivLaden)
        {
            PropertyInfo[] properties = GetType().GetProperties();
            String varName = String.Empty;

            Object einstellung = null;

            String quellName = String.Empty;

            foreach (PropertyInfo propertyInfo in properties)
            {
                // When recursion is off, a nested settings property is treated like any other and
                // is loaded only if it carries NaEinstellung itself.
                if (pEinstellungenRekursivLaden && (propertyInfo.PropertyType.BaseType == typeof (NcEinstellungen)))
                {
                    NcEinstellungen subEinst = (NcEinstellungen) propertyInfo.GetValue(this, null);

                    if (subEinst != null)
                        subEinst.EinstellungenLaden(pEinstellungenRekursivLaden);
                    
                    continue;
                }

                if (!propertyInfo.IsDefined(typeof (NaEinstellung), false)) continue;

                NaEinstellung[] diese =
                    (NaEinstellung[]) propertyInfo.GetCustomAttributes(typeof (NaEinstellung), false);

                if (!String.IsNullOrEmpty(Prefix))
                    varName = String.Format("{0}:{1}", propertyInfo.Name, Prefix);
                else
                    varName = propertyInfo.Name;

                if (QuellObject != null)
                    quellName = QuellObject.ToString();
                else if (QuellItem != null)
                    quellName = QuellItem.Name;

                // Any exception raised while loading is swallowed, including the NexException from
                // the default case or from an unsupported type, and the property keeps its current
                // value.
                try
                {
                    switch (diese[0].EinstellungsTyp)
                    {
                        case NaEinstellung.NeEinstellungsTyp.Int:
                            // Uses the same key and instance rules as saving, so a value is found
                            // again only with the same Prefix and the same source and target
                            // names.
                            einstellung = ObjektLaden(varName, String.Empty, propertyInfo.PropertyType);
                            break;

                        case NaEinstellung.NeEinstellungsTyp.Quell:
                            if ((QuellItem == null) && (QuellObject == null))
                                continue;

                            einstellung = ObjektLaden(varName, quellName, propertyInfo.PropertyType);

                            break;

                        case NaEinstellung.NeEinstellungsTyp.Ziel:
                            if (ZielItem == null) continue;

                            einstellung = ObjektLaden(varName, ZielItem.Name, propertyInfo.PropertyType);

                            break;

                        case NaEinstellung.NeEinstellungsTyp.QuellZiel:
                            if ((((QuellItem == null) && (QuellObject == null))) ||
                                (ZielItem == null))
                                continue;

                            einstellung = ObjektLaden(varName, quellName + "->" + ZielItem.Name,
                                                      propertyInfo.PropertyType);

                            break;

                        default:
                            throw new NexException("EinstellungsTyp konnte nicht gefunden werden!");
                    }
                }
                catch (Exception)
                {
                    continue;
                }

                // Reached only after a successful load; because this call sits outside the try, a
                // failure while writing the property propagates to the caller.
                propertyInfo.SetValue(this, einstellung, null);
            }
        }

        /// <summary>
        /// Tests the type with separate ifs that exclude one another, so at most one store call
        /// runs; a property of any other type is passed over silently and nothing is written. Each
        /// call passes this instance along with the key and instance string.
        /// </summary>
        private void ObjektSpeichern(String pVariablenname, String pInstanz, Type pVariablenTyp, Object pEinstellung)
        {
            if (pVariablenTyp == typeof (string))
                NcEnvironment.AppSettings.SpeichereStringEinstellung(this, pVariablenname, pInstanz,
                                                                     (string) pEinstellung);

            if (pVariablenTyp == typeof (int))
                NcEnvironment.AppSettings.SpeichereIntEinstellung(this, pVariablenname, pInstanz,
                                                                  (int) pEinstellung);

            if (pVariablenTyp == typeof (double))
                NcEnvironment.AppSettings.SpeichereDoubleEinstellung(this, pVariablenname, pInstanz,
                                                                     (double) pEinstellung);

            if (pVariablenTyp == typeof (bool))
                NcEnvironment.AppSettings.SpeichereBoolEinstellung(this, pVariablenname, pInstanz, (bool) pEinstellung);

            // Any enum type goes through the single Enum overload, with the value boxed as Enum.
            if (pVariablenTyp.IsEnum)
                NcEnvironment.AppSettings.SpeichereEnumEinstellung(this, pVariablenname, pInstanz, (Enum) pEinstellung);

            if (pVariablenTyp == typeof (List<string>))
                NcEnvironment.AppSettings.SpeichereListEinstellung(this, pVariablenname, pInstanz,
                                                                   (List<string>) pEinstellung);

            if (pVariablenTyp == typeof (Dictionary<string, string>))
                NcEnvironment.AppSettings.SpeichereDictionaryEinstellung(this, pVariablenname, pInstanz,
                                                                         (Dictionary<string, string>) pEinstellung);

            if (pVariablenTyp == typeof (String[]))
                NcEnvironment.AppSettings.SpeichereArrayEinstellung(this, pVariablenname, pInstanz,
                                                                    (String[]) pEinstellung);
        }

        /// <summary>
        /// Uses the same type list in the same order as ObjektSpeichern and returns the result of
        /// the first match.
        /// </summary>
        private object ObjektLaden(String pVariablenname, String pInstanz, Type pVariablenTyp)
        {
            if (pVariablenTyp == typeof (string))
                return NcEnvironment.AppSettings.LadeStringEinstellung(this, pVariablenname, pInstanz);

            if (pVariablenTyp == typeof (int))
                return NcEnvironment.AppSettings.LadeIntEinstellung(this, pVariablenname, pInstanz);

            if (pVariablenTyp == typeof (double))
                return NcEnvironment.AppSettings.LadeDoubleEinstellung(this, pVariablenname, pInstanz);

            if (pVariablenTyp == typeof (bool))
                return NcEnvironment.AppSettings.LadeBoolEinstellung(this, pVariablenname, pInstanz);

            // The enum loader is the only one that is also passed the concrete property type.
            if (pVariablenTyp.IsEnum)
                return NcEnvironment.AppSettings.LadeEnumEinstellung(this, pVariablenname, pInstanz, pVariablenTyp);

            if (pVariablenTyp == typeof (List<string>))
                return NcEnvironment.AppSettings.LadeListEinstellung(this, pVariablenname, pInstanz);

            if (pVariablenTyp == typeof (Dictionary<string, string>))
                return NcEnvironment.AppSettings.LadeDictionaryEinstellung(this, pVariablenname, pInstanz);

            if (pVariablenTyp == typeof (String[]))
                return NcEnvironment.AppSettings.LadeArrayEinstellung(this, pVariablenname, pInstanz);

            // Unlike saving, an unsupported type throws here; EinstellungenLaden catches this and
            // leaves the property unchanged.
            string zFehler = String.Format("Datentyp der zu ladenden Einstellung mit dem Variablennamen {0} nicht gefunden!", pVariablenname);
            throw new NexException(zFehler);
        }

        #endregion
    }
}
