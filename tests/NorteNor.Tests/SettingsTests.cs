/*
 * Checks the settings store and the exception logger's switch. A saved value must survive Reload
 * while an unsaved change is dropped, and exceptions must be written into files of the log folder
 * next to the executable only while LogException is on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Manage_Exception;
using NorteNor.Properties;
using Xunit;

namespace NorteNor.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackAfterAReload()
        {
            Settings.Default.ChangeInterval = TimeSpan.FromMinutes(42);
            Settings.Default.Save();
            // This change is not saved, so Reload must discard it and bring back the saved 42
            // minutes.
            Settings.Default.ChangeInterval = TimeSpan.FromMinutes(1);

            Settings.Default.Reload();

            Assert.Equal(TimeSpan.FromMinutes(42), Settings.Default.ChangeInterval);
        }

        [Fact]
        public void ExceptionsAreLoggedUnderLogOnlyWhenLogExceptionIsOn()
        {
            string log = Path.Combine(Application.StartupPath, "log");
            // The GUID makes the text unique, so log files left by earlier runs can't satisfy the
            // check.
            string message = "failure " + Guid.NewGuid();
            Func<string, bool> logged = text => Directory.Exists(log)
                && Directory.GetFiles(log).Any(f => File.ReadAllText(f).Contains(text));

            Settings.Default.LogException = false;
            ManageException.Instance.ShowException(new InvalidOperationException(message));
            Assert.False(logged(message));

            Settings.Default.LogException = true;
            ManageException.Instance.ShowException(new InvalidOperationException(message));
            string next = "failure " + Guid.NewGuid();
            // A second exception checks that logging goes on and that the first text is still
            // found afterwards.
            ManageException.Instance.ShowException(new InvalidOperationException(next));
            Assert.True(logged(message));
            Assert.True(logged(next));
        }
    }
}
