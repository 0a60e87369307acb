/*
 * Wraps a BytesRoad FtpClient behind the NiFTP methods for connecting, listing, uploading,
 * downloading, renaming and deleting on an FTP server. The client is created lazily and then
 * reused, so the connection and the server's current directory carry over from one call to the
 * next. Every overload that takes a remote directory first changes into it and then calls the
 * plain overload, which works in whatever directory is current. Each failure is passed to
 * ExceptionsBehandeln, which rethrows it as NexFTPException. The constructor attaches a file trace
 * listener for BytesRoad once per process.
 */
namespace GalmeVio.Framework.General.Kommunikation 
{
	using System;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using System.IO;

	using BytesRoad.Diag;
	using BytesRoad.Net.Ftp;

	using GalmeVio.Framework.General.Exceptions;

    public class NcFTP : NiFTP
    {
        #region Constructors

        public NcFTP()
        {
			SetupTraceListener();
        }

		#endregion

		#region Properties

		/// <summary>
		/// Created on first access and then kept, so every method shares one connection and one
		/// current remote directory.
		/// </summary>
		public FtpClient FtpClient
		{
			get
			{
				if (mFtpClient == null)
				{
					mFtpClient = new FtpClient();
				}

				return mFtpClient;
			}
		}

		#endregion

		#region Private Methoden

		/// <summary>
		/// The static flag lets only the first instance add the listener, so later instances do not
		/// add duplicate listeners writing to the same file.
		/// </summary>
		private static void SetupTraceListener()
		{
			if (!mTraceListenerInitialisiert)
			{
				string strLogDateiName;

				strLogDateiName = ConstructFileName("NSTrace_dCS.txt");

				// The level is set to Off while the listener is still attached to the trace
				// options.
				NSTraceOptions.Level = System.Diagnostics.TraceLevel.Off;
				System.Diagnostics.TextWriterTraceListener oTraceListener = new System.Diagnostics.TextWriterTraceListener(strLogDateiName);
				NSTraceOptions.Listeners.Add(oTraceListener);
				NSTraceOptions.AutoFlush = true;
				mTraceListenerInitialisiert = true;
			}
		}

		/// <summary>
		/// Puts the file next to the process's main executable, so the log location does not depend
		/// on the working directory. If that lookup throws, the default ".\\name" stays and the
		/// file is resolved against the working directory.
		/// </summary>
		private static string ConstructFileName(string fileName)
		{
			string path = ".\\" + fileName;

			try
			{
				System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
				System.Diagnostics.ProcessModule module = proc.MainModule;

				string directory = System.IO.Path.GetDirectoryName(module.FileName);

				if (!directory.EndsWith("\\") && !directory.EndsWith("/"))
				{
					directory += "\\";
				}

				path = directory + fileName;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Warning: Can't construct the file path: {0}", ex.ToString());
			}

			return path;
		}

        #endregion

        #region Interface-Methoden

		public void Verbinden(string pServer, string pBenutzerName, string pPasswort)
		{
			try
			{
				#region  Regionstart

				// When a connection is already open, nothing happens, even if the arguments name a
				// different server or user.
				if (!FtpClient.IsConnected)
				{
					FtpClient.PassiveMode = mPassivModus;
					FtpClient.Connect(mTimeOut, pServer, mPort);
					FtpClient.Login(mTimeOut, pBenutzerName, pPasswort);
				}

				#endregion
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public void VerbindungBeenden()
		{
			try
			{
				#region  Regionstart

				if (FtpClient.IsConnected)
				{
					FtpClient.Disconnect(mTimeOut);
				}

				#endregion
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public List<string> DateienAuflisten()
		{
			List<string> erg;
			FtpItem[] arFileList;

			try
			{
				#region  Regionstart

				erg = new List<string>();

				// Lists the server's current directory, which earlier calls to VerzeichnisWechseln
				// may have changed; only items of type File are kept.
				arFileList = FtpClient.GetDirectoryList(mTimeOut);

				if (arFileList != null && arFileList.Length > 0)
				{
					foreach (FtpItem item in arFileList)
					{
						if (item.ItemType == FtpItemType.File)
						{
							erg.Add(item.Name);
						}
					}
				}

				return erg;

				#endregion
			}
			#region  Regionende

			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
				return new List<string>();
			}

			#endregion
		}

		public List<string> DateienAuflisten(string pDateiNamenMuster)
		{
			List<string> liDateiNamenAlle;
			List<string> liDateiNamenFiltered;

			liDateiNamenAlle = this.DateienAuflisten();

			liDateiNamenFiltered = new List<string>();

			foreach (string strFileNameIst in liDateiNamenAlle)
			{
				string strFileRegExIst;

				// Turns the wildcard into an anchored regex. For example, "*.csv" is escaped to
				// "\\*\\.csv" and becomes "\\A.*\\.csv\\Z". Only "*" is a wildcard; every other
				// character, "?" included, must match literally.
				strFileRegExIst = "\\A" + Regex.Escape(pDateiNamenMuster).Replace("\\*", ".*") + "\\Z";

				if (System.Text.RegularExpressions.Regex.IsMatch(strFileNameIst, strFileRegExIst))
				{
					liDateiNamenFiltered.Add(strFileNameIst);
				}
			}

			return liDateiNamenFiltered;
		}

		/// <summary>
		/// The directory change persists, so calls made afterwards still run in pVerzeichnis.
		/// </summary>
		public List<string> DateienAuflisten(string pVerzeichnis, string pDateiNamenMuster)
		{
			this.VerzeichnisWechseln(pVerzeichnis);

			return this.DateienAuflisten(pDateiNamenMuster);
		}

		public void OrdnerLoeschen(string pVerzeichnis)
		{
			try
			{
				FtpClient.DeleteDirectory(mTimeOut, pVerzeichnis);
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public void DateiLoeschen(string pDateiName)
		{
			try
			{
				FtpClient.DeleteFile(mTimeOut, pDateiName);
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public void DateiUmbenennen(string pDateiNameAlt, string pDtaieNameNeu)
		{
			try
			{
				FtpClient.RenameFile(mTimeOut, pDateiNameAlt, pDtaieNameNeu);
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public void UploadDatei(string pDateiPfadLokal)
		{
			try
			{
				// The remote name is only the local file name without its folders, and the file is
				// stored in the current remote directory.
				FtpClient.PutFile(mTimeOut, new FileInfo(pDateiPfadLokal).Name, pDateiPfadLokal);
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public void UploadDatei(string pVerzeichnis, string pDateiPfadLokal)
		{
			VerzeichnisWechseln(pVerzeichnis);

			UploadDatei(pDateiPfadLokal);
		}

		public string DownloadDatei(string pDateiname, string pVerzeichnisLokal)
		{
			try
			{
				string strFileName = Path.Combine(pVerzeichnisLokal, pDateiname);

				// Makes sure the combined local path stays inside the local base directory; an
				// empty or null base means the working directory. For example, with base "C:\\in"
				// and name "..\\x.txt", the full path "C:\\x.txt" does not start with "C:\\in\\".
				// The resulting exception is wrapped like any other failure.
				string strBasisVoll = Path.GetFullPath(string.IsNullOrEmpty(pVerzeichnisLokal) ? "." : pVerzeichnisLokal);
				// The trailing separator stops a sibling such as "C:\\input" from passing as a
				// prefix of "C:\\in".
				if (!strBasisVoll.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					strBasisVoll += Path.DirectorySeparatorChar;
				}

				string strDateiVoll = Path.GetFullPath(strFileName);
				if (!strDateiVoll.StartsWith(strBasisVoll, StringComparison.OrdinalIgnoreCase))
				{
					throw new InvalidOperationException(string.Format("Ungültiger Dateiname: {0}", pDateiname));
				}

				// The local target is the combined path, not the full path, so a relative base is
				// resolved against the working directory.
				this.FtpClient.GetFile(this.mTimeOut, strFileName, pDateiname);

				return strFileName;
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
				return string.Empty;
			}
		}

		public string DownloadDatei(string pVerzeichnis, string pDateiname, string pVerzeichnisLokal)
		{
			this.VerzeichnisWechseln(pVerzeichnis);

			return this.DownloadDatei(pDateiname, pVerzeichnisLokal);
		}

		/// <summary>
		/// Works in the current remote directory. The list returned holds one local path for each
		/// matched name, in listing order.
		/// </summary>
		public List<string> DownloadDateien(string pDateiNamenMuster, string pVerzeichnisLokal)
		{
			List<string> liFileNames = this.DateienAuflisten(pDateiNamenMuster);

			List<string> liFileNamesJetzt = new List<string>();

			foreach (string strFileNameIst in liFileNames)
			{
				liFileNamesJetzt.Add(this.DownloadDatei(strFileNameIst, pVerzeichnisLokal));
			}

			return liFileNamesJetzt;
		}

		/// <summary>
		/// Lädt alle passenden Dateien von dem FTP-Server herunter.
		/// </summary>
		public List<string> DownloadDateien(string pVerzeichnis, string pDateiNamenMuster, string pVerzeichnisLokal)
		{
			this.VerzeichnisWechseln(pVerzeichnis);

			return this.DownloadDateien(pDateiNamenMuster, pVerzeichnisLokal);
		}

		public void VerzeichnisErstellen(string pVerzeichnis)
		{
			try
			{
				FtpClient.CreateDirectory(mTimeOut, pVerzeichnis);
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public void VerzeichnisWechseln(string pVerzeichnis)
		{
			try
			{
				// For a null or empty argument, the current directory stays as it is.
				if (!string.IsNullOrEmpty(pVerzeichnis))
				{
					this.FtpClient.ChangeDirectory(this.mTimeOut, pVerzeichnis);
				}
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public void VerzeichnisLoeschen(string pVerzeichnis)
		{
			try
			{
				this.FtpClient.DeleteDirectory(mTimeOut, pVerzeichnis);
			}
			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
			}
		}

		public List<string> VerzeichnisseAuflisten()
		{
			List<string> erg;
			FtpItem[] arFileList;

			try
			{
				#region  Regionstart

				erg = new List<string>();

				arFileList = FtpClient.GetDirectoryList(mTimeOut);

				if (arFileList != null && arFileList.Length > 0)
				{
					foreach (FtpItem item in arFileList)
					{
						if (item.ItemType == FtpItemType.Directory)
						{
							erg.Add(item.Name);
						}
					}
				}

				return erg;

				#endregion
			}
			#region  Regionende

			catch (Exception ex)
			{
				this.ExceptionsBehandeln(ex);
				return new List<string>();
			}

			#endregion
		}

		#endregion

		#region Private Methoden

		/// <summary>
		/// Wraps every exception in NexFTPException and keeps the original as the inner exception.
		/// For a BytesRoad FtpErrorException with a server response, the raw response text is
		/// appended to the message.
		/// </summary>
		private void ExceptionsBehandeln(Exception pEx)
		{
			if (pEx is BytesRoad.Net.Ftp.FtpErrorException)
			{
				BytesRoad.Net.Ftp.FtpErrorException exFTPTempIst = pEx as BytesRoad.Net.Ftp.FtpErrorException;

				if (exFTPTempIst.Response != null)
				{
					throw new NexFTPException(string.Format("{0}: {1}", pEx.Message, exFTPTempIst.Response.RawString), pEx);
				}
                else
                {
					throw new NexFTPException(exFTPTempIst.Message, pEx);
                }
            }
            else
            {
				throw new NexFTPException(pEx.Message, pEx);
			}
		}

		#endregion

		private FtpClient mFtpClient;

		/// <summary>
		/// Each FtpClient call in this class receives this value as its timeout.
		/// </summary>
		private int mTimeOut = 10000;
		/// <summary>
		/// Standard FTP control port, used by Verbinden.
		/// </summary>
		private int mPort = 21;
		private bool mPassivModus = true;
		private static bool mTraceListenerInitialisiert = false;
    }
}
