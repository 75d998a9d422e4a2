using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using TeamPlayer4.Controller;
using TeamPlayer4.Data;
using TeamPlayer4.Helpers;
using TeamPlayer4.ViewModel;
using Xunit;

namespace TeamPlayer4.Tests
{
    /// <summary>
    /// The view models built as ApplicationViewModel builds them, on the settings in the
    /// registry and the SDK stand-in.
    /// </summary>
    public class ViewModelTests
    {
        [Fact]
        public void SettingsSettersSaveAtOnceAndANewSettingsReadsThemBack()
        {
            TeamPlayerSettings settings = new TeamPlayerSettings();
            SettingsViewModel viewmodel = new SettingsViewModel(settings, null);
            int port = settings.Port + 1;
            bool remote = !settings.AllowRemote;

            viewmodel.Port = port;
            viewmodel.MouseSpeed = port + 1;
            viewmodel.Connections = port + 2;
            viewmodel.StartStopKey = port + 3;
            viewmodel.StartStopModifier = port + 4;
            viewmodel.AllowRemote = remote;
            viewmodel.UseColors = remote;
            viewmodel.UseLabels = remote;
            viewmodel.AutoSession = remote;
            viewmodel.KeyShortcuts = remote;
            viewmodel.MinimizeTray = remote;

            TeamPlayerSettings reloaded = new TeamPlayerSettings();
            Assert.Equal(new[] { port, port + 1, port + 2, port + 3, port + 4 },
                new[] { reloaded.Port, reloaded.MouseSpeed, reloaded.Connections, reloaded.StartStopKey, reloaded.StartStopModifier });
            Assert.Equal(new[] { remote, remote, remote, remote, remote, remote },
                new[] { reloaded.AllowRemote, reloaded.UseColors, reloaded.UseLabels, reloaded.AutoSession, reloaded.KeyShortcuts, reloaded.MinimizeTray });
            Assert.Equal(remote ? 3 : 0, reloaded.ServerFlags);
        }

        [Fact]
        public void PointerSizeIsStoredInTensAndClampedTo50To300()
        {
            SettingsViewModel viewmodel = new SettingsViewModel(new TeamPlayerSettings(), null);

            viewmodel.PointerSize = 125;
            Assert.Equal(120, viewmodel.PointerSize);
            Assert.Equal(12, new TeamPlayerSettings().PointerSize);
            viewmodel.PointerSize = 20;
            Assert.Equal(50, viewmodel.PointerSize);
            viewmodel.PointerSize = 400;
            Assert.Equal(300, viewmodel.PointerSize);
        }

        [Fact]
        public void AutoRunAddsAndRemovesTheRunValue()
        {
            SettingsViewModel viewmodel = new SettingsViewModel(new TeamPlayerSettings(), null);
            string runpath = @"Software\Microsoft\Windows\CurrentVersion\Run";

            viewmodel.AutoRun = false;
            viewmodel.AutoRun = true;
            Assert.Equal("\"" + typeof(SettingsViewModel).Assembly.Location + "\"",
                Registry.CurrentUser.OpenSubKey(runpath).GetValue("TeamPlayer4"));
            Assert.True(new TeamPlayerSettings().AutoRun);

            viewmodel.AutoRun = false;
            Assert.Null(Registry.CurrentUser.OpenSubKey(runpath).GetValue("TeamPlayer4"));
        }

        [Fact]
        public void LicenseTrialStatusAndARefusedKey()
        {
            TeamPlayerSettings settings = new TeamPlayerSettings();
            LicenseViewModel viewmodel = new LicenseViewModel(settings, new LicenseCheckHelper(TeamShareWrapper.GetInstance(), 1570860399));

            viewmodel.SerialKey = "";
            Assert.Equal("Trial 0 days left", viewmodel.LicenseStatus);
            Assert.False(viewmodel.IsInTrial);

            settings.Connections = 7;
            viewmodel.SerialKey = "0000-0A06-0000-0000";
            TeamPlayerSettings reloaded = new TeamPlayerSettings();
            Assert.Equal("0000-0A06-0000-0000", reloaded.SerialKey);
            Assert.Equal(1, reloaded.Connections);
            Assert.False(viewmodel.IsValid);
            Assert.Equal(0u, viewmodel.MaxUsers);
            Assert.Equal("Registered", viewmodel.LicenseStatus);
        }

        [Fact]
        public void JalvaniaCountIsTheLowByteOfTheSecondPartOfAFourPartKey()
        {
            Jalvania.LicenseHelper helper = new Jalvania.LicenseHelper();

            Assert.Equal(0u, helper.GetMaxUserCount("0000-0A06-0000"));
            Assert.Equal(6u, helper.GetMaxUserCount("0000-0A06-0000-0000"));
        }

        [Fact]
        public void LabelsBecomeOneLabelALineAndSaveStoresThem()
        {
            TeamPlayerSettings settings = new TeamPlayerSettings();
            settings.Labels = "";
            settings.Save();
            LabelEditorViewModel viewmodel = new LabelEditorViewModel(TeamShareWrapper.GetInstance(), settings);

            viewmodel.Labels = "Anna\nBen\n\n";
            Assert.Equal(new List<string> { "Anna", "Ben" }, settings.LabelList);

            viewmodel.SaveLabels.Execute(null);
            Assert.Equal("Anna\nBen\n\n", new TeamPlayerSettings().Labels);
        }

        [Fact]
        public void ShareAreaBoundsLandInTheRectangleAndClippingIsAnnounced()
        {
            TeamPlayerSettings settings = new TeamPlayerSettings();
            settings.ShareAreaRectangle = Rectangle.Empty;
            ShareAreaViewModel viewmodel = new ShareAreaViewModel(settings);
            List<string> changed = new List<string>();
            viewmodel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            viewmodel.Left = 11;
            viewmodel.Top = 22;
            viewmodel.Width = 333;
            viewmodel.Height = 444;
            viewmodel.ClippingEnabled = !viewmodel.ClippingEnabled;

            Assert.Equal(new Rectangle(11, 22, 333, 444), settings.ShareAreaRectangle);
            Assert.Contains("ClippingEnabled", changed);
            settings.Save();
            Assert.Equal(new Rectangle(11, 22, 333, 444), new TeamPlayerSettings().ShareAreaRectangle);
        }
    }
}
