/*
 * Stores one NeToMemberStatus value each for Name, Bezeichnung and Beschreibung of a PreisGruppe
 * through plain get/set properties. It also overrides New so that code holding only the NcTk base
 * type can create a fresh NcTkPreisGruppe. The three values are independent: each property reads
 * or writes only its own field.
 */
using System;

using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Filter.TKs
{
    /// <summary>
    /// Implementierung des NiTkInterface
    /// Tk der PreisGruppe
    /// </summary>
    public class NcTkPreisGruppe : NcTk, NiTkPreisGruppe
    {
        #region Member

        /// <summary>
        /// These backing fields keep the type's default value until a setter assigns them; neither
        /// the constructor nor New sets them.
        /// </summary>
        private NeToMemberStatus mName;
        private NeToMemberStatus mBezeichnung;
        private NeToMemberStatus mBeschreibung;

        #endregion

        #region NiTkPreisGruppe Members

        /// <summary>
        /// The getter and setter pass straight through to mName; the catch uses a bare throw, which
        /// rethrows the exception with its original stack trace.
        /// </summary>
        public NeToMemberStatus Name
        {
            get
            {
                try
                {
                    return this.mName;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    this.mName = value;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }

        public NeToMemberStatus Bezeichnung
        {
            get
            {
                try
                {
                    return this.mBezeichnung;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    this.mBezeichnung = value;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }

        public NeToMemberStatus Beschreibung
        {
            get
            {
                try
                {
                    return this.mBeschreibung;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    this.mBeschreibung = value;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }

        #endregion

        #region Konstruktoren
        /// <summary>
        /// Leaves all three fields at their defaults.
        /// </summary>
        public NcTkPreisGruppe()
        {

        }
        #endregion

        #region Funktionen
        /// <summary>
        /// Returns a new empty instance, not a copy, so statuses set on this object are not carried
        /// over. The result is typed as NiTk, so a caller must cast it to use the PreisGruppe
        /// properties.
        /// </summary>
        public override NiTk New()
        {
            NiTk tmpNcTk = null;

            try
            {
                tmpNcTk = new NcTkPreisGruppe();
            }
            catch (Exception e)
            {
                throw;
            }

            return tmpNcTk;
        }
        #endregion

    }
}
