/*
 * Base class for Tk objects whose public NeToMemberStatus properties are found by reflection. The
 * constructor sets each such property to Default. Clone copies properties by name into another Tk
 * and deep-copies nested Tk values through New and Clone. MaximalesTKBestimmen builds a Tk of the
 * first object's Tk type and marks a status Draw when any object's Tk has Draw for it. Both
 * methods rely on the New that derived types supply.
 */
using System;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General.Helper;
using System.Reflection;

namespace GalmeVio.Framework.Filter.TKs
{
    public abstract class NcTk : NiTk
    {
        public NcTk()
        {
            // This runs for every derived type, so subclasses do not have to list their status
            // properties to start them at Default.
            PropertyInfo[] pis = this.GetType().GetProperties();

            foreach(PropertyInfo pi in pis)
            {
                if(pi.PropertyType == typeof(NeToMemberStatus))
                {
                    pi.SetValue(this, NeToMemberStatus.Default, null);
                }
            }
        }

        /// <summary>
        /// Properties are matched only by name, and types are not compared. A property with no
        /// same-named counterpart on pCloneTk is skipped.
        /// </summary>
        public void Clone(ref NiTk pCloneTk)
        {
            PropertyInfo[] piThis = this.GetType().GetProperties();
            PropertyInfo[] piClone = pCloneTk.GetType().GetProperties();

            foreach (PropertyInfo pi in piThis)
            {
                foreach (PropertyInfo piC in piClone)  
                {
                    if (pi.Name == piC.Name)
                    {
                        object val = pi.GetValue(this, null);

                        // Only values whose immediate base class is NcTk are deep-copied. Any
                        // other reference, including a Tk two levels below NcTk, ends up shared by
                        // the original and the clone.
                        if ( val != null && val.GetType().BaseType == typeof(NcTk))
                        {
                            NcTk tk = (NcTk)val;
                            NiTk cloneTk = tk.New();
                            tk.Clone(ref cloneTk);
                            piC.SetValue(pCloneTk, cloneTk, null);
                        }
                        else
                        {
                            piC.SetValue(pCloneTk, pi.GetValue(this, null), null);
                        }

                        break;
                    }
                }
            }

        }

        public abstract NiTk New();

        /// <summary>
        /// The result's type comes from pTOs[0], not from this instance. If two objects hold a
        /// status as Default and as Draw, the result gets Draw for it.
        /// </summary>
        public NiTk MaximalesTKBestimmen(object[] pTOs)
        {
            try
            {
                // An empty array gives null. A null array or any exception inside the method, such
                // as a first element without a Tk property, is caught and also gives null.
                if (pTOs.Length <= 0)
                    return null;

                Type t = pTOs[0].GetType();
                NiTk tkTO = (NiTk)t.GetProperty("Tk").GetValue(pTOs[0], null);

                NiTk returnTk = tkTO.New();

                PropertyInfo[] pis = returnTk.GetType().GetProperties();
                foreach (PropertyInfo pi in pis)
                {
                    if (pi.PropertyType == typeof(NeToMemberStatus))
                    {
                        foreach (var to in pTOs)
                        {
                            PropertyInfo piTk = to.GetType().GetProperty("Tk");
                            object tk = piTk.GetValue(to, null);
                            // An object whose Tk is null, or whose Tk lacks this property, is
                            // skipped for this property instead of failing the call.
                            PropertyInfo piValue = tk == null ? null : tk.GetType().GetProperty(pi.Name);

                            if (piValue != null && ((NeToMemberStatus)piValue.GetValue(tk, null)).IsSet(NeToMemberStatus.Draw))
                            {
                                // The result gets plain Draw, not that object's own value, and the
                                // first match ends the scan for this property.
                                returnTk.GetType().GetProperty(pi.Name).SetValue(returnTk, NeToMemberStatus.Draw, null);
                                break;
                            }
                        }
                    }
                }

                return returnTk;
            }
            catch(Exception)
            {
                return null;
            }
        }
    }
}
