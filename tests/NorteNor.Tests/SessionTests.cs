/*
 * Checks the start with the session switch: turning it on must make isRunOnStart true and put the
 * program's path among the values of the current user's Run key, and turning it off must make it
 * false again.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NorteNor.Common;
using Xunit;

namespace NorteNor.Tests
{
    public class SessionTests
    {
        private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        [Fact]
        public void StartWithTheSessionSetsAndClearsTheRunValue()
        {
            // CreateSubKey opens the key if it exists and creates it otherwise, so the key is
            // there before the switch is used.
            Registry.CurrentUser.CreateSubKey(RunKey).Close();

            FctRegistry.SetRunAsStart(true);
            Assert.True(FctRegistry.isRunOnStart());
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                // The value name isn't fixed here, so the path is looked for among the data of all
                // values.
                Assert.Contains(Application.ExecutablePath, run.GetValueNames().Select(name => run.GetValue(name)));
            }

            FctRegistry.SetRunAsStart(false);
            Assert.False(FctRegistry.isRunOnStart());
        }
    }
}
