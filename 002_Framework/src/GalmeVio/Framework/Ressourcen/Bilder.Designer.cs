namespace GalmeVio.Framework.Ressourcen {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Bilder {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Bilder() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalmeVio.Framework.Ressourcen.Bilder", typeof(Bilder).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine Symbol vom Typ System.Drawing.Icon, die ähnlich wie (Symbol) ist.
        /// </summary>
        public static System.Drawing.Icon PfeilNachOben24x24 {
            get {
                object obj = ResourceManager.GetObject("PfeilNachOben24x24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Symbol vom Typ System.Drawing.Icon, die ähnlich wie (Symbol) ist.
        /// </summary>
        public static System.Drawing.Icon PfeilNachUnten24x24 {
            get {
                object obj = ResourceManager.GetObject("PfeilNachUnten24x24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Haus16x16 {
            get {
                object obj = ResourceManager.GetObject("Haus16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Haus24x24 {
            get {
                object obj = ResourceManager.GetObject("Haus24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Schraubenschluessel16x16 {
            get {
                object obj = ResourceManager.GetObject("Schraubenschluessel16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Vorgang24x24 {
            get {
                object obj = ResourceManager.GetObject("Vorgang24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Zahnrad24x24 {
            get {
                object obj = ResourceManager.GetObject("Zahnrad24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Artikel72x72 {
            get {
                object obj = ResourceManager.GetObject("Artikel72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap ArtikelUpdate72x72 {
            get {
                object obj = ResourceManager.GetObject("ArtikelUpdate72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Bestaende72x72 {
            get {
                object obj = ResourceManager.GetObject("Bestaende72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap BestaendeUpdate72x72 {
            get {
                object obj = ResourceManager.GetObject("BestaendeUpdate72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Bestellungen72x72 {
            get {
                object obj = ResourceManager.GetObject("Bestellungen72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap BestellungenUpdate72x72 {
            get {
                object obj = ResourceManager.GetObject("BestellungenUpdate72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Kunden72x72 {
            get {
                object obj = ResourceManager.GetObject("Kunden72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap KundenUpdate72x72 {
            get {
                object obj = ResourceManager.GetObject("KundenUpdate72x72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Aktuallisierung24x24 {
            get {
                object obj = ResourceManager.GetObject("Aktuallisierung24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Ausrufezeichen24x24 {
            get {
                object obj = ResourceManager.GetObject("Ausrufezeichen24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Gluehlampe24x24 {
            get {
                object obj = ResourceManager.GetObject("Gluehlampe24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Haken24x24 {
            get {
                object obj = ResourceManager.GetObject("Haken24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Kreuz24x24 {
            get {
                object obj = ResourceManager.GetObject("Kreuz24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Sanduhr24x24 {
            get {
                object obj = ResourceManager.GetObject("Sanduhr24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap Stern16x16 {
            get {
                object obj = ResourceManager.GetObject("Stern16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Symbol vom Typ System.Drawing.Icon, die ähnlich wie (Symbol) ist.
        /// </summary>
        public static System.Drawing.Icon CheckBoxChecked22x22 {
            get {
                object obj = ResourceManager.GetObject("CheckBoxChecked22x22", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Symbol vom Typ System.Drawing.Icon, die ähnlich wie (Symbol) ist.
        /// </summary>
        public static System.Drawing.Icon CheckBoxUnChecked22x22 {
            get {
                object obj = ResourceManager.GetObject("CheckBoxUnChecked22x22", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Bitmap vom Typ System.Drawing.Bitmap, die ähnlich wie (Bitmap) ist.
        /// </summary>
        public static System.Drawing.Bitmap StartbildOscware2010 {
            get {
                object obj = ResourceManager.GetObject("StartbildOscware2010", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine Symbol vom Typ System.Drawing.Icon, die ähnlich wie (Symbol) ist.
        /// </summary>
        public static System.Drawing.Icon OscWare32x32 {
            get {
                object obj = ResourceManager.GetObject("OscWare32x32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
