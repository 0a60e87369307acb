/*
 * Keeps an ordered list of text attributes whose declared maximum lengths must add up to no more
 * than MaximaleTextlaenge, so adding and replacing reject any change that would exceed that cap.
 * Text is built either by handing a dictionary record to each attribute, or by resolving "Type ->
 * Property" variable texts against a list of transfer objects by reflection, with optional number
 * formatting, truncation and case change. The list is persisted as XML fragments joined by a
 * separator token, and DeSerialisierung replaces the list from such a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using GalmeVio.Common.TOs;

namespace GalmeVio.Framework.GUI.TextKonfigurator
{
	[Serializable()]
	public class NcTextKette
	{
		/// <summary>
		/// List order is the order in which the parts appear in every composed text.
		/// </summary>
		private List<NcTextAttribut> mTextAttribute = new List<NcTextAttribut>();
		private Int32 mMaximaleTextlaenge;
		private Dictionary<string, string> mVerfuegbareVariablenMitBeispielen;

		public List<NcTextAttribut> TextAttribute
		{
			get { return mTextAttribute; }
		}
		public Int32 MaximaleTextlaenge
		{
			get { return mMaximaleTextlaenge; }
			set { mMaximaleTextlaenge = value; }
		}

		public Int32 AnzahlTextAttribute
		{
			get { return mTextAttribute.Count; }
		}
		/// <summary>
		/// Sums the declared maximum of each attribute, not the length of any produced text;
		/// attributes of 10 and 5 give 15.
		/// </summary>
		public Int32 AktuelleTextlaenge
		{
			get
			{
				Int32 AktuelleTextlaenge = 0;
				foreach (NcTextAttribut attr in mTextAttribute)
				{
					AktuelleTextlaenge += attr.MaximaleAnzahlZeichen;
				}
				return AktuelleTextlaenge;
			}
		}

		public Dictionary<string, string> VerfuegbareVariablenMitBeispielen
		{
			get { return mVerfuegbareVariablenMitBeispielen; }
		}

		public NcTextKette(Int32 maximaleTextlaenge, Dictionary<string, string> pVerfuegbareVariablenMitBeispielen)
		{
			this.mMaximaleTextlaenge = maximaleTextlaenge;
			this.mVerfuegbareVariablenMitBeispielen = pVerfuegbareVariablenMitBeispielen;
		}

		public Boolean TextAttributHinzufuegen(NcTextAttribut pNeuesTextAttribut)
		{
			// With a cap of 20 and a current sum of 15, a new attribute of 6 (sum 21) is rejected,
			// while one of 5 (sum exactly 20) is accepted.
			if (this.AktuelleTextlaenge + pNeuesTextAttribut.MaximaleAnzahlZeichen > this.MaximaleTextlaenge)
			{
				return false;
			}
			else
			{
				this.mTextAttribute.Add(pNeuesTextAttribut);
				return true;
			}
		}

		public Boolean TextAttributLoeschen(Int32 pPosition)
		{
			// A position outside the list returns false instead of throwing.
			if (this.mTextAttribute.Count > 0 && pPosition >= 0 && pPosition < this.mTextAttribute.Count)
			{
				this.mTextAttribute.RemoveAt(pPosition);
				return true;
			}
			else
			{
				return false;
			}
		}

		public Boolean TextAttributErsetzen(Int32 pPosition, NcTextAttribut pNeuesTextAttribut)
		{
			if (this.mTextAttribute.Count > 0 && pPosition >= 0 && pPosition < this.mTextAttribute.Count)
			{
				// The old attribute's share is subtracted first: cap 20, sum 18, old 8, new 10
				// gives 20 and is accepted.
				if (this.AktuelleTextlaenge - this.mTextAttribute[pPosition].MaximaleAnzahlZeichen + pNeuesTextAttribut.MaximaleAnzahlZeichen > this.MaximaleTextlaenge)
				{
					return false;
				}
				else
				{
					this.mTextAttribute[pPosition] = pNeuesTextAttribut;
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		public string TextZusammensetzen(Dictionary<string, string> pTextDatenSatz)
		{			
			string Text = "";
			foreach (NcTextAttribut attr in this.mTextAttribute)
			{
				// The record is assigned before Text is read and remains set on the attribute
				// after the call.
				attr.DatenSatz = pTextDatenSatz;
				Text += attr.Text;
			}
			return Text;
			
		}

		public string TextZusammensetzen(List<NiTo> pToListe)
		{						
			string Text = "";
			foreach (NcTextAttribut attr in this.mTextAttribute)
			{						
				// Only attributes with empty Text are resolved from the objects, and their (empty)
				// Text is still appended below.
				if (attr.Text == "")
				{					
					string TOName = string.Empty;
					string TOAttributName = string.Empty;
					if (String.IsNullOrEmpty(attr.VariablenText)) {
						continue;
					}
					// "Kunde -> Name" becomes "Kunde" and "Name"; the variable text must contain "
					// -> ", or index 1 does not exist.
					string strTemp = attr.VariablenText.Replace(" -> ", ";");
					string[] tempVariablen = strTemp.Split(';');

					TOName = tempVariablen[0];
					TOAttributName = tempVariablen[1];
					foreach (NiTo to in pToListe)
					{
						if (to != null)
						{
							Type toType = to.GetType();
							System.Reflection.PropertyInfo[] toPropInfo = toType.GetProperties();
							string tempTOName = toType.Name;
							// NcToKunde becomes Kunde; Replace removes the marker wherever it
							// occurs in the name.
							tempTOName = tempTOName.Replace("NiTo", "");
							tempTOName = tempTOName.Replace("NcTo", "");
							if (tempTOName == TOName)
							{
								foreach (System.Reflection.PropertyInfo propInfo in toPropInfo)
								{
									if (propInfo.Name == TOAttributName)
									{
										// Um die Übergabe komfortabler zu machen wird hier die Kultur des Systems genutzt
										// Da hier die variablen Texte nicht neu übersetzt werden sollen.
										string newText = General.Helper.NcCastHelper.ConvertTo<string>(propInfo.GetValue(to, null), "");
										if (!(propInfo.GetValue(to, null) is string) && General.Helper.NcCastHelper.CanConvertTo<double>(propInfo.GetValue(to, null)))
										{
											if (attr.DezimalTrenner == NeDezimalTrenner.Punkt)
											{
												double temp = Convert.ToDouble(newText);
												newText = temp.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
											}
											else
											{
												double temp = Convert.ToDouble(newText);
												newText = temp.ToString(System.Globalization.CultureInfo.GetCultureInfo("de-DE").NumberFormat);
											}
										}
										// A maximum of zero or less means no truncation; "ABCDEFG"
										// with 4 becomes "ABCD", and case conversion runs after
										// truncation.
										if (attr.MaximaleAnzahlZeichen > 0 && newText.Length > attr.MaximaleAnzahlZeichen)
										{
											newText = newText.Substring(0, attr.MaximaleAnzahlZeichen);
										}
										if (attr.ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Gross)
										{
											newText = newText.ToUpper().ToString();
										}
										if (attr.ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Klein)
										{
											newText = newText.ToLower().ToString();
										}
										Text += newText;
										// Stops after the first matching property of this object,
										// but the outer loop continues, so every object of the
										// named type appends its value.
										break;
									}
								}
							}
						}
					}
				}
				Text += attr.Text;
			}
			// Runs after all parts are joined, so the placeholder is replaced in literal and
			// variable parts alike.
			Text = Text.Replace("<Leerzeichen>", " ");
			return Text;			
		}

		public string BeispieltextZusammensetzen()
		{
			string Text = "";
			foreach (NcTextAttribut attr in this.mTextAttribute)
			{
				Text += attr.Beispiel;
			}
			return Text;
		}

		private string Xml_Serialize(object pObj)
		{
			XmlSerializer ser = new XmlSerializer(pObj.GetType());
			MemoryStream memStream = new MemoryStream();
			ser.Serialize(memStream, pObj);
			StreamReader sr = new StreamReader(memStream);
			// Serialize leaves the stream at its end, so it is rewound before reading.
			sr.BaseStream.Seek(0, SeekOrigin.Begin);
			return sr.ReadToEnd();
		}

		public object Xml_Deserialize_String(Type pType, string pString)
		{

			object tobject;
			MemoryStream memStream = new MemoryStream();
			StreamWriter writer = new StreamWriter(memStream);
			writer.BaseStream.Seek(0, SeekOrigin.End);
			writer.WriteLine(pString);
			writer.Close();

			// Closing the writer also closes the stream; ToArray still works on a closed
			// MemoryStream and yields a fresh readable copy.
			memStream = new MemoryStream(memStream.ToArray());
			XmlSerializer ser = new XmlSerializer(pType);

			tobject = ser.Deserialize(memStream);

			memStream.Close();

			return tobject;
		}

		public string Serialisieren()
		{
			string eigenschaftenString = "";

			foreach (NcTextAttribut attr in this.mTextAttribute)
			{
				if (eigenschaftenString != "")
				{
					// Fragments are joined with "&!devide?&", and an empty list yields an empty
					// string.
					eigenschaftenString = eigenschaftenString + "&!devide?&" + this.Xml_Serialize((NcTextAttribut)attr);
				}
				else
				{
					eigenschaftenString = this.Xml_Serialize((NcTextAttribut)attr);
				}
			}
			return eigenschaftenString;
		}

		public void DeSerialisierung(String pEigenschaften)
		{
			// Empty pieces are dropped, so an empty input just clears the list; the length cap is
			// not checked on load.
			string[] aEigenschaftenString = pEigenschaften.Split(new string[] { "&!devide?&" }, StringSplitOptions.RemoveEmptyEntries);
			NcTextAttribut temp = null;
			this.mTextAttribute.Clear();
			foreach (string eigenschaft in aEigenschaftenString)
			{
				temp = (NcTextAttribut)this.Xml_Deserialize_String(typeof(NcTextAttribut), eigenschaft);
				this.mTextAttribute.Add(temp);
			}
		}

	}
}
