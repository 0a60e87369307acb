/*
 * Provides static path helpers. URLCombine resolves a second part against an absolute base URL.
 * LokalerPfadZuUNCPfadWandeln asks the Windows networking library mpr for the UNC form of a local
 * path. The UNC lookup uses two imports of the same native function: a struct-based call that
 * checks whether the answer fits, and a raw-buffer call for when it does not. No state is shared
 * between calls, and the constructor does nothing.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace GalmeVio.Framework.General
{
	/// <summary>
	/// siehe MSDN Artikel der System Bibliothek zur Klasse File
	/// </summary>
	public class NcFile
	{

		#region Konstruktoren
		public NcFile()
		{
            try
            {
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }

		}
		#endregion

		#region Import nach Windows DLLs
		/// <summary>
		/// Win32 result codes compared against the return value of WNetGetUniversalName, plus info
		/// level 1, which asks for the UNIVERSAL_NAME_INFO layout holding a single string pointer.
		/// </summary>
		protected const int NO_ERROR = 0;
		protected const int ERROR_MORE_DATA = 234;
		protected const int ERROR_NOT_CONNECTED = 2250;
		protected const int UNIVERSAL_NAME_INFO_LEVEL = 1;

		[StructLayout(LayoutKind.Sequential)]
		private struct UNIVERSAL_NAME_INFO
		{
            [MarshalAs(UnmanagedType.LPTStr)] public string lpUniversalName;
		}

		[DllImport("mpr.dll", EntryPoint = "WNetGetUniversalName")]
		private static extern int WNetGetUniversalName(
			string lpLocalPath,
			int dwInfoLevel,
			ref UNIVERSAL_NAME_INFO lpBuffer,
			ref int lpBufferSize);


		/// <summary>
		/// Same native entry point, but with a buffer the caller allocates, used for the second
		/// call once the needed byte count is known.
		/// </summary>
		[DllImport("mpr", EntryPoint = "WNetGetUniversalName", CharSet=CharSet.Auto)]
		private static extern int WNetGetUniversalName ( string lpLocalPath,
			int dwInfoLevel,
			System.IntPtr lpBuffer, 
			ref int lpBufferSize) ;
		#endregion

		#region Methoden
		private static String Combine(string pPfad1, String pPfad2)
		{
            try
            {
                return Path.Combine(pPfad1, pPfad2);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }

		}

        public static String URLCombine(string pURL1, string pURL2)
        {
            try
            {
                Uri Uri = null;
                // new Uri(pURL1) throws when the base is not an absolute URL. TryCreate leaves Uri
                // null when pURL2 cannot be resolved against it, and that null is returned below.
                Uri.TryCreate(new Uri(pURL1), pURL2, out Uri);

                if (Uri == null)
                {
                    return null;
                }
                else
                {
                    return Uri.AbsoluteUri;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {

            }
        }

		public static String LokalerPfadZuUNCPfadWandeln(String pLokalePfad)
		{
            try
            {
                UNIVERSAL_NAME_INFO UnivName = new UNIVERSAL_NAME_INFO();
                // The first call offers only the size of the struct, so a real UNC name normally
                // comes back as ERROR_MORE_DATA, with bufferSize set to the required byte count.
                int bufferSize = Marshal.SizeOf(UnivName);
                int error = WNetGetUniversalName(pLokalePfad, UNIVERSAL_NAME_INFO_LEVEL, ref UnivName, ref bufferSize);

                if (ERROR_MORE_DATA == error)
                {
                    IntPtr structPtr = Marshal.AllocHGlobal(bufferSize);
                    try
                    {
                        error = WNetGetUniversalName(pLokalePfad, UNIVERSAL_NAME_INFO_LEVEL, structPtr, ref bufferSize);
                        if (error == NO_ERROR)
                            UnivName = (UNIVERSAL_NAME_INFO)Marshal.PtrToStructure(structPtr, typeof (
                                UNIVERSAL_NAME_INFO));
                    }
                    finally
                    {
                        // PtrToStructure has already copied the string into a managed object, so
                        // the native buffer is freed here, also when the second call fails.
                        Marshal.FreeHGlobal(structPtr);
                    }
                }

                switch (error)
                {
                    case NO_ERROR:
                        string remainingPath = UnivName.lpUniversalName;
                        return remainingPath;

                    // A disconnected drive and every other error code both yield an empty string
                    // rather than null or an exception.
                    case ERROR_NOT_CONNECTED:
                        return String.Empty;

                    default:
                        return String.Empty;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {

            }
		}
		#endregion

	}
}
