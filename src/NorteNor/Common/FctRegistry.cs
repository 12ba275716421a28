/*
 * Reads and writes the current user's Run registry key so the running executable starts with the
 * Windows session, using the application's product name as the value name. SetRunAsStart calls
 * isRunOnStart first and only writes or deletes when the stored state differs from the requested
 * one.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace NorteNor.Common
{
    class FctRegistry
    {

        // ////////////////////
        // Start with the session 
        // false : no
        // true  : yes
        // ////////////////////
        public static bool isRunOnStart()
        {
            RegistryKey MyReg = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

            if (MyReg.GetValue(Application.ProductName) == null)
            {
                return false;
            }
            // The entry counts as set only when its value equals the current executable path
            // exactly; string Equals is ordinal and case-sensitive, so a path differing in letter
            // case reads as not set.
            if (MyReg.GetValue(Application.ProductName).ToString().Equals(Application.ExecutablePath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // ////////////////////
        // Set the starter in the session
        // val true  : start the programme,
        // val false : remove programme
        // ////////////////////
        public static void SetRunAsStart(bool val)
        {
            RegistryKey MyReg = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // Any exception, including one from isRunOnStart, is swallowed, so the method returns
            // normally whether or not the registry changed.
            try
            {
                bool isExist;

                isExist = isRunOnStart();

                // When an entry exists but holds another path, isExist is false, so SetValue
                // overwrites it with the current path.
                if ((val == true) && (isExist == false))
                {
                    MyReg.SetValue(Application.ProductName, Application.ExecutablePath);
                }
                else if (val == false)
                {
                    if (isExist == true)
                    {
                        MyReg.DeleteValue(Application.ProductName);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Clean up
                if (MyReg != null) { MyReg.Close(); }
                MyReg = null;
            }
        }
	}
}
