#region Using directives
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Xml;
using System.Text.RegularExpressions;
using Sims3;
#endregion

namespace Sims3Launcher
{
    #region EaAutoMutex
    public class EaAutoMutex
    {
        #region Constructors
        public EaAutoMutex(string mutexName, bool bAutoRelease, TimeSpan timeout)
        {
            lock (mSyncObject)
            {
                mMutexName = mutexName;
                mbAutoRelease = bAutoRelease;
                // Acquisition happens here and never throws; callers must check HasMutex before
                // relying on the lock.
                mMutex = GetMutex(timeout);
            }
        }
        #endregion Constructors

        #region Destructors
        /// <summary>
        /// The finalizer runs on the finalizer thread, not the thread that acquired the mutex.
        /// Mutex.ReleaseMutex from a non-owning thread throws ApplicationException, which the catch
        /// swallows, so owners should call ReleaseMutex themselves.
        /// </summary>
        ~EaAutoMutex()
        {
            lock (mSyncObject)
            {
                // Make sure that we have aquired the mutex.
                if (mMutex != null)
                {
                    // Now release the mutex.
                    try
                    {
                        if (mbAutoRelease)
                        {
                            mMutex.ReleaseMutex();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    mMutex = null;
                }
            }
        }
        #endregion Destructors

        #region Operations
        public void ReleaseMutex()
        {
            lock (mSyncObject)
            {
                // Make sure that we have aquired the mutex.
                if (mMutex != null)
                {
                    // Now release the mutex.
                    try
                    {
                        mMutex.ReleaseMutex();
                    }
                    catch (Exception)
                    {
                    }
                    // Clearing the field makes HasMutex false and turns any later ReleaseMutex or
                    // finalizer call into a no-op. Unlike the finalizer, this releases regardless
                    // of bAutoRelease.
                    mMutex = null;
                }
            }
        }
        #endregion Operations


        #region Access methods
        /// <summary>
        /// @return true=we have a mutex lock
        /// </summary>
        public bool HasMutex
        {
            get 
            {
                lock (mSyncObject)
                {
                    return ( mMutex != null );
                }
            }
        }

        #endregion Access methods

        #region Internal methods
        /// <summary>
        /// Helper function to acquire a mutex 
        /// </summary>
        /// <param name="timeout">Time to wait for the mutex.
        /// 	timeout == -1 will wait forever.
        /// 	timeout == 0 will not wait at all.
        /// </param>
        private Mutex GetMutex(TimeSpan timeout)
        {
            try
            {
                Mutex aMutex = null;

                // Keep trying until we get the mutex or an exception fires.
                // We do this because we might acquire the mutex, 
                // but marked it as "abandoned" if the process that was
                // holding the mutex crashed or was killed.
                bool bNeedMoreProcessing = true;
                while (bNeedMoreProcessing)
                {
                    bNeedMoreProcessing = false;
                    bool bMutexDoesNotExist = false;
                    bool bMutexIsOwnedBySomeoneElse = false;
                    bool bInitialOwner = false;
                    try
                    {
                        // First try to open the mutex.
                        aMutex = Mutex.OpenExisting(mMutexName);
                    }
                    catch (WaitHandleCannotBeOpenedException )
                    {
                        // Mutex does not yet exist.  We should create one.
                        bMutexDoesNotExist = true;
                    }
                    catch (UnauthorizedAccessException )
                    {
                        // Mutex is owned by someone else.
                        bMutexIsOwnedBySomeoneElse = true;
                    }

                    if (bMutexDoesNotExist)
                    {
                        // We need to create the mutex.
                        // The constructor will return the intial owner status back to us.
                        aMutex = new Mutex(true, mMutexName, out bInitialOwner);
                        if (bInitialOwner)
                        {
                            // Yay! We created the mutex so we not only acquired the mutex but we 
                            // also own it.
                            return aMutex;
                        }
                    }
                    else if (bMutexIsOwnedBySomeoneElse)
                    {
                        // Only the owner of the mutex can obtain a HANDLE to it.
                        return null;
                    }
            
					// If we created the mutex, we already own it so we should not try to "try for it" again.
                    if (!bInitialOwner && timeout != TimeSpan.Zero)
                    {
                        try
                        {
						    // Try to acquire the mutex.
						    if (aMutex.WaitOne(timeout, false))
						    {
							    // Yay! The mutex was acquired without the abandoned flag set.
							    return aMutex;
						    }
						    return null;
                        }
                        catch (AbandonedMutexException )
                        {
                            // We are here because code holding the mutex crashed or was killed
                            // before releasing the mutex.  This thread now owns it, so it lets it
                            // go once and goes around the loop to acquire it again.
                            aMutex.ReleaseMutex();
                            bNeedMoreProcessing = true;
                        }
                    }
                }
            }
            catch (Exception )
            {
            }

            // Reached when timeout is zero and the mutex already existed, or after an exception.
            // With a zero timeout only a freshly created mutex is ever returned.
            return null;
        }
        #endregion Private methods

        #region Data
        /// <summary>
        /// This lock only serializes threads using this one instance; cross-process exclusion comes
        /// from the named mutex.
        /// </summary>
        private object mSyncObject = new object(); 
        private bool   mbAutoRelease;
        private string mMutexName;
        private Mutex  mMutex;
        #endregion Data

    }
    #endregion EaAutoMutex
    
    #region EaDebug
    // --------------------------------------------------------------------------------
    public sealed class EaDebug
    {
        /// <summary>
        /// Calls are removed unless EA_DEBUG is defined where they are compiled, and their
        /// arguments are then not evaluated.
        /// </summary>
        [Conditional("EA_DEBUG")]
        public static void Assert(bool b)
        {
        }

        [Conditional("EA_DEBUG")]
        public static void Assert(bool b, string s1)
        {
        }

        [Conditional("EA_DEBUG")]
        public static void Assert(bool b, string s1, string s2)
        {
        }

        [Conditional("EA_DEBUG")]
        public static void WriteLine(string s1)
        {
        }

        [Conditional("EA_DEBUG")]
        public static void WriteLine(object o)
        {
        }

        /// <summary>
        /// Not conditional: calls always compile in, but the body does nothing.
        /// </summary>
        public static void LogMessage(string message)
        {
        }
    }
    #endregion EaDebug

    #region Utility
    internal sealed class Utility
    {
        #region Operations

        /// <summary>
        /// UrlEncode a string to be in a http request.  
        /// Use this instead of  System.Web.HttpUtility.UrlEncode( string s )
        /// because it does not handle high bit and symbols.
        /// </summary>
        /// <param name="u">string to be encoded.  Input in UTF-8 encoding.</param>
        /// <returns>string to be used in a url</returns>
        public static string UrlEncode(string u)
        {
            // Covert string to a byte array using UTF-8 encoding.
            byte[] byteArray = Encoding.UTF8.GetBytes(u);
            string s = new string(string.Empty.ToCharArray());

            // Go through all the bytes of the input string.
            for (int i = 0; i < byteArray.Length; i++)
            {
                // Since all the valid letters in a url are first
                // mostly needed once in this loop they are the first ifs.
                char ch = (char)byteArray[i];
                if ('a' <= ch && 'z' >= ch)
                {
                    s += ch;
                }
                else if ('A' <= ch && 'Z' >= ch)
                {
                    s += ch;
                }
                else if ('0' <= ch && '9' >= ch)
                {
                    s += ch;
                }
                else if (ch == ' ')
                {
                    // Space becomes '+', which is form encoding and not the "%20" of a path.
                    s += '+';
                }
                else
                {
                    // Default to char is hex and specific non-valid char in url.
                    s += string.Format("%{0:x2}", byteArray[i]);
                }
            }

            return s;
        }

        /// <summary>
        /// Determines if the xml is well formatted.
        /// Not the same as being schema valid.
        /// </summary>
        /// <param name="xml">xml to check for validity</param>
        /// <returns>true if it is valid</returns>
        public static bool VerifyWellFormedXml(string xml)
        {
            bool bValid = true;
            try
            {
                MemoryStream aStringStream = new MemoryStream(Encoding.UTF8.GetBytes(xml));
                XmlDocument aXmlDoc = new XmlDocument();
                aXmlDoc.Load(aStringStream);
            }
            catch ( XmlException )
            {
                bValid = false;
            }
            catch (Exception )
            {
                // Any failure counts as not well formed, including a null string, which
                // Encoding.GetBytes rejects.
                bValid = false;
            }

            return bValid;
        }

        /// <summary>
        /// Determines if the URL is properly formatted.
        /// </summary>
        public static bool IsValidUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            Regex expression = new Regex(kUrlRegex, RegexOptions.Compiled);
            return expression.IsMatch(url);
        }

        /// <summary>
        /// Checks the AGS Flags to see if this is content for humans.
        /// </summary>
        /// <param name="agsFlag">The AGS flags.</param>
        /// <returns><c>true</c> if this is an item that humans can use, <c>false</c> otherwise.</returns>
        public static bool IsHumanAGSFlag(uint agsFlag)
        {
            // The mask keeps bits 8 to 11 and 14 to 15; the item counts as human when none of them
            // are set, or only 0x0100. For example, 0x0200 is not human, while 0x3000 masks to 0
            // and is human.
            uint gameFlags = agsFlag & 0xCF00;

            return gameFlags == 0 || gameFlags == 0x0100 || gameFlags == 0x10000;
        }

        public static bool DoesFilterMatch(S3L_ContentType filter, bool bPetContent, ContentItemBase item)
        {
            // A zero filter means no filtering, so every item matches.
            if (filter == 0)
            {
                // no filter
                return true;
            }

            // decide if this item matches the filter
            bool bMatch = false;

            switch (filter)
            {
                case S3L_ContentType.S3L_CCT_Sim:
                {
                    if ((item.Type == S3L_ContentType.S3L_CCT_CASPart) ||
                        (item.Type == S3L_ContentType.S3L_CCT_Skin) ||
                        (item.Type == S3L_ContentType.S3L_CCT_HairColor) ||
                        (item.Type == S3L_ContentType.S3L_CCT_Household) ||
                        (item.Type == S3L_ContentType.S3L_CCT_Sim))
                    {
                        // filter objects by type
                        bMatch = (IsHumanAGSFlag(item.AGSFlags) == (bPetContent == false));
                    }
                    else if ((item.Type == S3L_ContentType.S3L_CCT_PetHairColor) ||
                             (item.Type == S3L_ContentType.S3L_CCT_CoatSet))
                    {
                        // pet only content
                        bMatch = bPetContent;
                    }
                    else if (item.Type == S3L_ContentType.S3L_CCT_Preset)
                    {
                        // filter presets by subtype
                        bMatch = (IsHumanAGSFlag(item.AGSFlags) != bPetContent && (uint)S3L_ContentSubType.S3L_Sim_Preset == item.SubType);
                    }

                    break;
                }

                case S3L_ContentType.S3L_CCT_Object:
                {
                    // Pet and horse presets are listed with objects, not under the sim filter.
                    if ((item.Type == S3L_ContentType.S3L_CCT_Object) ||
                        ((item.Type == S3L_ContentType.S3L_CCT_Preset) && (item.SubType == (uint)S3L_ContentSubType.S3L_Pet_PetPreset)) ||
                        ((item.Type == S3L_ContentType.S3L_CCT_Preset) && (item.SubType == (uint)S3L_ContentSubType.S3L_Pet_HorsePreset)))
                    {
                        // filter objects by type
                        bMatch = true;
                    }

                    break;
                }

                case S3L_ContentType.S3L_CCT_Pattern:
                {
                    if (item.Type == S3L_ContentType.S3L_CCT_Pattern ||
                        item.Type == S3L_ContentType.S3L_CCT_CASColor ||
                        item.Type == S3L_ContentType.S3L_CCT_ObjectColor ||
                        (item.Type == S3L_ContentType.S3L_CCT_Preset && item.SubType == (uint)S3L_ContentSubType.S3L_Color_OutfitPreset))
                    {
                        // filter objects by type
                        bMatch = true;
                    }

                    break;
                }

                case S3L_ContentType.S3L_CCT_Screenshot:
                    bMatch = (item.Type == S3L_ContentType.S3L_CCT_Screenshot);
                    break;

                case S3L_ContentType.S3L_CCT_Lot:
                    // Worlds are shown together with lots.
                    bMatch = (item.Type == S3L_ContentType.S3L_CCT_Lot || item.Type == S3L_ContentType.S3L_CCT_World);
                    break;

                case S3L_ContentType.S3L_CCT_Video:
                    bMatch = (item.Type == S3L_ContentType.S3L_CCT_Video);
                    break;

                default:
                    // An unknown filter matches nothing.
                    bMatch = false;
                    break;
            }

            return bMatch;
        }

        /// <summary>
        /// When your app starts, call this to disable internet.
        /// </summary>
        public static void DisableInternet()
        {
            Utility.mbDisableInternet = true;
        }

        /// <summary>
        /// Checks the internet connectivity.
        /// </summary>
        /// <returns>true if we have active internet connection and false otherwise</returns>
        public static bool IsConnectedToInternet()
        {
            // Checked first, so a disabled build never makes the native call.
            if (Utility.mbDisableInternet)
            {
                return false;
            }
            try
            {
                Win32.InternetGetConnectedStateFlags flags;
                return Win32.InternetGetConnectedState(out flags, 0);
            }
            catch (Exception )
            {
                // A failed native call is reported as offline rather than thrown.
                return false;
            }
        }

        /// <summary>
        /// Writes the exception and its stack trace to the user log.
        /// </summary>
        public static void UserStackTrace(Exception ex)
        {
            UserLog.LogMessage("Stack trace", ex);
        }

        /// <summary>
        /// Shuts down a background worker.
        /// </summary>
        public static void WaitForBackgroundWorkerToShutdown(BackgroundWorker worker)
        {
            // wait for it to shutdown
            if (worker != null && worker.IsBusy)
            {
                // CancelAsync only sets CancellationPending, which the worker must poll. It throws
                // InvalidOperationException unless WorkerSupportsCancellation is true.
                worker.CancelAsync();
                while (worker.IsBusy)
                {
                    // Pumping messages lets the worker's RunWorkerCompleted event run on this
                    // thread; IsBusy only turns false after that, so on the UI thread a plain spin
                    // without DoEvents would never end. There is no timeout: this loops until the
                    // worker returns.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        public static bool ShowFile(string file)
        {
            try
            {
                // The full path is used for both the check and explorer, so both see the same file
                // independent of explorer's working directory.
                if (string.IsNullOrEmpty(file) || File.Exists(Path.GetFullPath(file)) == false)
                {
                    return false;
                }

                // The "/select," switch opens the containing folder with the file highlighted. A
                // true result only means the process started.
                System.Diagnostics.Process.Start("explorer.exe", "/select," + Path.GetFullPath(file));
                return true;
            }
            catch (Exception ex)
            {
                UserLog.LogMessage("Error opening explorer to show file: " + file, ex);
                return false;
            }
        }

        /// <summary>
        /// GetCurrentProductTitle
        /// </summary>
        public static string GetCurrentProductTitle()
        {
            if (!BusinessLogic.Instance.IsReady)
            {
                // Empty until the business logic is ready, so callers must tolerate an empty
                // title.
                return string.Empty;
            }
            return GetProductTitle( BusinessLogic.Instance.Online.CurrentProductId );
        }

        public static string GetProductTitle( ProductID_CS curProduct )
        {
            switch (curProduct)
            {
                case ProductID_CS.kProductID_BaseGame: return Localization.Strings.EP0;
                case ProductID_CS.kProductID_EP01: return Localization.Strings.EP1;
                case ProductID_CS.kProductID_SP01: return Localization.Strings.SP1;
                case ProductID_CS.kProductID_EP02: return Localization.Strings.EP2;
                case ProductID_CS.kProductID_SP02: return Localization.Strings.SP2;
                case ProductID_CS.kProductID_EP03: return Localization.Strings.EP3;
                case ProductID_CS.kProductID_SP03: return Localization.Strings.SP3;
                case ProductID_CS.kProductID_EP04: return Localization.Strings.EP4;
                case ProductID_CS.kProductID_SP04: return Localization.Strings.SP4;
                case ProductID_CS.kProductID_EP05: return Localization.Strings.EP5;
                case ProductID_CS.kProductID_SP05: return Localization.Strings.SP5;
                case ProductID_CS.kProductID_EP06: return Localization.Strings.EP6;
                case ProductID_CS.kProductID_SP06: return Localization.Strings.SP6;
                case ProductID_CS.kProductID_SP07: return Localization.Strings.SP7;
                case ProductID_CS.kProductID_EP07: return Localization.Strings.EP7;
                case ProductID_CS.kProductID_EP08: return Localization.Strings.EP8;
                case ProductID_CS.kProductID_SP08: return Localization.Strings.SP8;
                case ProductID_CS.kProductID_SP09: return Localization.Strings.SP9;
                case ProductID_CS.kProductID_EP09: return Localization.Strings.EP9;
                case ProductID_CS.kProductID_EP10: return Localization.Strings.EP10;
                case ProductID_CS.kProductID_EP11: return Localization.Strings.EP11;
                // Unlisted product ids give an empty title.
                default: return string.Empty;
            }
        }

        #region Launcher-Internal IPC

        /// <summary>
        /// Location on the local disk to read for launcher commands.
        /// The TEMP folder for reliable permissions.
        /// </summary>
        public static string LauncherCommandFile
        {
            // A fixed name in the per-user temp folder, so every launcher process of the same user
            // finds the same command file.
            get { return Path.Combine( Path.GetTempPath(), "Sims3launcher.cmd.bin" ); }
        }

        /// <summary>
        /// Serializes the launcher command to disk for second launcher processes to pick up and execute.
        /// </summary>
        /// <param name="message">A command in the form of a protocol url, or for the INSTALL, the name of the file.</param>
        private static void SerializeRequest(string message)
        {
            if ( string.IsNullOrEmpty(message) )
            {
                return;
            }

            // Mutex this whole operation against multiple launcher processes launching into this code.
            EaAutoMutex mutex = new EaAutoMutex(kCmdFileMutexGUID, true, new TimeSpan(0, 5, 0));
            if (!mutex.HasMutex)
            {
                return;
            }

            try
            {
                // Append this message to the end of the transaction file.
                using (System.IO.StreamWriter stream = File.AppendText(LauncherCommandFile))
                {
                    // One command per line; a message containing a line break is read back as
                    // several commands.
                    stream.WriteLine(message);
                    stream.Flush();
                    stream.Close();
                }
            }
            catch ( Exception )
            {
                // There is not much a user app can do in the event we cannot open the file for writing or some other issue.
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// @return true=if there are any launcher commands left to process
        /// </summary>
        public static bool HasLauncherCommands
        {
            get { return File.Exists(Utility.LauncherCommandFile); }
        }

        /// <summary>
        /// Removes all cmds from the internal process communication buffer and returns
        /// them in a list.  Duplicates are dropped.
        /// </summary>
        /// <returns>List of commands to process</returns>
        public static List<string> ReceiveLauncherCommands()
        {
            // Mutex this operation against the serializer.
            EaAutoMutex mutex = new EaAutoMutex(kCmdFileMutexGUID, true, new TimeSpan(0, 0, 10));
            if (!mutex.HasMutex)
            {
                return null;
            }

            try
            {
                // Only do work if we really have a some content out there.
                if ( !Utility.HasLauncherCommands )
                {
                    return null;
                }

                List<string> cmds = new List<string>();

                Dictionary<string, bool> uniqueCmds = new Dictionary<string, bool>();

                // Open then remove the file as quickly as possible.
                System.IO.FileStream fInput = new FileStream(Utility.LauncherCommandFile, FileMode.Open, FileAccess.Read, FileShare.None);
                System.IO.StreamReader sr = new System.IO.StreamReader(fInput);
                while (!sr.EndOfStream)
                {
                    // Lines are trimmed, so whitespace-only lines are skipped and commands
                    // differing only in outer spaces count as duplicates.
                    string cmd = sr.ReadLine().Trim();
                    if ( !string.IsNullOrEmpty(cmd) && !uniqueCmds.ContainsKey(cmd) )
                    {
                        // Found a unique cmd.
                        uniqueCmds.Add(cmd, true);
                    }
                }
                sr.Close();
                fInput.Close();

                // The file is deleted while the named mutex is still held, so no other launcher
                // can append a command between the read above and this delete and have it lost
                // with the file.
                File.Delete(Utility.LauncherCommandFile);

                // Move to the fully public "collection" from the private dictionary.
                foreach ( string cmd in uniqueCmds.Keys )
                {
                    cmds.Add(cmd);
                }

                // If the file held only blank lines, this is an empty list rather than null, and
                // the file has still been deleted.
                return cmds;
            }
            catch (Exception )
            {
                // There is not much a user app can do in the event we cannot open the file for reading or some other issue.
            }
            finally
            {
                mutex.ReleaseMutex();
            }

            return null;
        }

        public static void SendDownloadRequest(string message)
        {
            if (string.IsNullOrEmpty(message)) return;
            Utility.SerializeRequest(message);
        }

        public static void SendInstallRequest(string installfile)
        {
            if (string.IsNullOrEmpty(installfile)) return;
            // Only files that exist at send time are queued. The path is stored as given.
            if (!File.Exists(installfile)) return;
            Utility.SerializeRequest(installfile);
        }
        #endregion Launcher-Internal IPC

        /// <summary>
        /// Finds the first instance of the launcher, waiting up to ten seconds for it.
        /// </summary>
        /// <returns>(nint)handle of the launcher</returns>
        public static IntPtr FindFirstLauncherHwnd()
        {
            AppManager.GetLocalizedMainWindowName();
            // Polls every 100 ms for ten seconds, about 100 attempts.
            DateTime shutdownTime = DateTime.Now + (new TimeSpan(0, 0, 10));
            while (DateTime.Now < shutdownTime)
            {
                IntPtr handleToFirstLauncher = FindFirstLauncherHwnd_ByLauncherGUID();
                if (handleToFirstLauncher != IntPtr.Zero)
                {
                    return handleToFirstLauncher;
                }
                System.Threading.Thread.Sleep(100);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Finds the first instance of the launcher by the child window
        /// that carries the launcher's unique GUID as its title.
        /// </summary>
        /// <returns>(nint)handle of the launcher</returns>
        private static IntPtr FindFirstLauncherHwnd_ByLauncherGUID()
        {
            // The delegate is held in a local so it stays reachable while native code calls back
            // into it during EnumWindows.
            Win32.CallBackDelegate callbackFunc = new Win32.CallBackDelegate(FindLauncher);
            // Reset before each enumeration so a handle from an earlier search is never returned.
            shParentWnd = IntPtr.Zero;
            // EnumWindows returns false when the callback stops it, which only happens once a
            // launcher was found. True means every window was visited without a match.
            if ( ! Win32.EnumWindows(callbackFunc, 0) )
                   return shParentWnd;
        return IntPtr.Zero;
        }

        private static bool FindLauncher(IntPtr hwnd, int lParam)
        {
            // When we find another window with the launcher's child window,
            // record the handle.
            IntPtr launcherChildWnd = Win32.FindWindowEx(hwnd, IntPtr.Zero, null, "0245C82B-EB81-4cb7-93B9-63FD94736297");
            if(launcherChildWnd != IntPtr.Zero)
            {
                shParentWnd = hwnd;
                // Return false to break the enumeration because we already found the first launcher.
                return false;
            }
            // Keep on looking.
            return true;
        }
        #endregion Operations

        #region Data
        /// <summary>
        /// Every launcher process must use this same name for the command file lock. Without a
        /// "Global\" prefix, a named mutex lives in the session's own namespace.
        /// </summary>
        private const string kCmdFileMutexGUID = "6489703B-6414-486f-8AD3-BE3CACAABD42";
        private const string kUrlRegex = @"^https?://([\w-]+\.)+[\w-]+(:[0-9]+)?(/[\w-.]+)*\??(([\w-.]+=[\w-.]+)?&?)*$";

        private static bool mbDisableInternet = false;   // Do no query network state when requested (e.g., for unit testing.)

        // Serialized, mutexed access.
        private static IntPtr shParentWnd = IntPtr.Zero;
        #endregion Data
    }
    #endregion Utility
}
