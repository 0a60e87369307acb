/*
 * Sends one email through an account's SMTP client, built from recipient lists, a subject, a body
 * text and attachment file paths that callers fill through the properties. Senden requires a
 * sender name, at least one To recipient and a subject. It then builds a MailMessage, adds each
 * attachment file on its own or packs them all into one zip in the temp directory, and sends.
 * Errors raised after the temp path is built, including the failed checks, reach the caller as
 * NexWarnException.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;



using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;

using GalmeVio.Common.Interface;

namespace GalmeVio.Framework.General
{
	/// <summary>
	/// Email-Klasse
	/// </summary>
	public class NcEmail : NiEmail
	{
		List<string>	mEmpfaenger;
		List<string>	mEmpfaengerCC;
		List<string>	mEmpfaengerBCC;
		List<string>	mAnlagen;
		String			mBetreff;
		String			mText;
		/// <summary>
		/// When true, all attachments go into a single zip archive instead of being attached one by
		/// one.
		/// </summary>
		bool			mAnlagenPacken;
		/// <summary>
		/// Supplies both the sender (FromName) and the SmtpClient used by Senden.
		/// </summary>
		NcEmailKonto	mEmailKonto;

		/// <summary>
		///
		/// </summary>
		public List<string> Empfaenger
		{
			get { return mEmpfaenger; }
			set { mEmpfaenger = value; }
		}

		/// <summary>
		///
		/// </summary>
		public List<string> EmpfaengerCC
		{
			get { return mEmpfaengerCC; }
			set { mEmpfaengerCC = value; }
		}

		/// <summary>
		///
		/// </summary>
		public List<string> EmpfaengerBCC
		{
			get { return mEmpfaengerBCC; }
			set { mEmpfaengerBCC = value; }
		}

		/// <summary>
		///
		/// </summary>
		public String Betreff
		{
			get { return mBetreff; }
			set { mBetreff = value; }
		}

		/// <summary>
		///
		/// </summary>
		public String Text
		{
			get { return mText; }
			set { mText = value; }
		}

		/// <summary>
		///
		/// </summary>
		public List<string> Anlagen
		{
			get { return mAnlagen; }
			set { mAnlagen = value; }
		}

		/// <summary>
		///
		/// </summary>
		public bool AnlagenPacken
		{
			get { return mAnlagenPacken; }
			set { mAnlagenPacken = value; }
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="pEmailKonto"></param>
		public NcEmail(NcEmailKonto pEmailKonto)
		{
			// Lists start empty so that Senden's Count checks work on a fresh instance.
			mEmpfaenger = new List<String>();
			mEmpfaengerCC = new List<String>();
			mEmpfaengerBCC = new List<String>();
			mAnlagen = new List<String>();
			mBetreff = string.Empty;
			mText = string.Empty;

			mEmailKonto = pEmailKonto;
		}

		/// <summary>
		///
		/// </summary>
		public void Senden()
		{
			try
			{
				// Temp-Verzeichnis einlesen unter Benutzung NCEnvironment-Objekt
				string tempPfad = Path.Combine(NcEnvironment.TempVerzeichnis, "Anhang.zip");

				try
				{
					MailMessage objMsg = new MailMessage();
					string benutzerhinweis = string.Empty;
					string meldung = string.Empty;

					#region - Zwischenablage auswertungsrelevanter Infos -
					// These exceptions are caught by the catch below and rewrapped, e.g. as
					// "Email: Fehler beim Versenden: Betreff wurde nicht gesetzt!".
					if (string.IsNullOrEmpty(mEmailKonto.FromName))
					{
						meldung = "Absender-Name wurde nicht gesetzt!";

						throw new NexException(meldung);
					}

					if (mEmpfaenger.Count == 0)
					{
						meldung = "Empfänger wurde nicht gesetzt!";

						throw new NexException(meldung);
					}

					if (string.IsNullOrEmpty(mBetreff))
					{
						meldung = "Betreff wurde nicht gesetzt!";

						throw new NexException(meldung);
					}
					#endregion

					//
					// FROM
					//
					MailAddress absender = new MailAddress(mEmailKonto.FromName);
					// FromName is parsed as a mail address, so it must be valid address syntax or
					// MailAddress throws a FormatException.
					objMsg.From = absender;

					//
					// TO
					//
					if (mEmpfaenger.Count > 0)
					{
						foreach (string email in mEmpfaenger)
						{
							// Each entry is parsed separately; a single malformed address aborts
							// the whole send.
							MailAddress empfaenger = new MailAddress(email);
							objMsg.To.Add(empfaenger);
						}
					}

					//
					// CC
					//
					if (mEmpfaengerCC.Count > 0)
					{
						foreach (string email in mEmpfaengerCC)
						{
							MailAddress empfaengerCc = new MailAddress(email);
							objMsg.CC.Add(empfaengerCc);
						}
					}

					//
					// BCC
					//
					if (mEmpfaengerBCC.Count > 0)
					{
						foreach (string email in mEmpfaengerBCC)
						{
							MailAddress empfaengerBcc = new MailAddress(email);
							objMsg.Bcc.Add(empfaengerBcc);
						}
					}

					objMsg.Subject = mBetreff;
					objMsg.Body = mText;

					if (mAnlagen.Count > 0)
					{
						if (mAnlagenPacken == false)
						{
							// The Attachment constructor opens the file by path, so a missing file
							// fails the send.
							foreach (string anh in mAnlagen)
							{
								System.Net.Mail.Attachment anhang = new System.Net.Mail.Attachment(anh);

								objMsg.Attachments.Add(anhang);
							}
						}
						else
						{
							// This does nothing if the directory exists. The archive always uses
							// the fixed name Anhang.zip, so each packed send overwrites the
							// previous one.
							Directory.CreateDirectory(NcEnvironment.TempVerzeichnis);
							FileStream fs = File.Create(tempPfad);
							ZipOutputStream zo = new ZipOutputStream(fs);

							using (zo)
							{
								// Level 9 is the strongest compression.
								zo.SetLevel(9);

								byte[] buffer = new byte[4096];

								foreach (string anh in mAnlagen)
								{
									ZipEntry zEntry = new ZipEntry(Path.GetFileName(anh));
									zEntry.DateTime = System.DateTime.Now;

									zo.PutNextEntry(zEntry);

									FileStream fsAnh = File.OpenRead(anh);

									using (fsAnh)
									{
										int sourceBytes;

										do
										{
											// Copies in 4096-byte chunks. The last Read returns 0,
											// so zero bytes are written and the loop ends.
											sourceBytes = fsAnh.Read(buffer, 0, buffer.Length);
											zo.Write(buffer, 0, sourceBytes);
										} while (sourceBytes > 0);
									}
								}

								// The archive must be finished and closed before Attachment reads
								// it back from tempPfad.
								zo.Finish();
								zo.Close();

								System.Net.Mail.Attachment anhang = new System.Net.Mail.Attachment(tempPfad);

								objMsg.Attachments.Add(anhang);
							}

							fs.Close();
						}
					}

					// die Anlagen eigens: unter Mono gibt das Dispose der Nachricht sie nicht frei
					using (objMsg)
					using (objMsg.Attachments)
					{
						// The usings dispose the message and its attachments after Send, which
						// releases their file handles even when sending fails.
						mEmailKonto.SmtpClient.Send(objMsg);
					}
				}
				catch (Exception ex)
				{
					// Keeps the original exception as the inner exception.
					string meldung = string.Format("{0}: {1}", "Email: Fehler beim Versenden", ex.Message);

					throw new NexWarnException(meldung, ex);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
