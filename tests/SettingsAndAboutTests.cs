/*
 * Opens the settings and about forms from their menu items and changes their controls inside Ui
 * steps. It checks that Save reaches both the settings file and AppContext.settings, and that
 * Cancel reaches neither. One test needs no program and checks that each Config property raises
 * PropertyChanged under its own name.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;
using Microsoft.WindowsMobile.Status;
using Xunit;

[Collection("program")]
public class SettingsAndAboutTests
{
    [Fact]
    public void SavedSettingsGoToTheFileAndTheProgramFollowsThem()
    {
        using (ProgramRun run = new ProgramRun())
        {
            SettingsForm form = run.Open<SettingsForm>("menuItemConfig");
            run.Ui(() =>
            {
                // With no settings file the form opens on defaults: three tabs, SMS on, volume at
                // 4.
                Assert.Equal(3, ProgramRun.Field<TabControl>(form, "tabControl").TabPages.Count);
                Assert.True(ProgramRun.Field<CheckBox>(form, "checkBoxSigSMSCall").Checked);
                Assert.Equal(4, ProgramRun.Field<TrackBar>(form, "trackBarVolume").Value);
                ProgramRun.Field<CheckBox>(form, "checkBoxSigSMSCall").CheckState = CheckState.Unchecked;
                // The SMS box enables and disables the volume bar.
                Assert.False(ProgramRun.Field<TrackBar>(form, "trackBarVolume").Enabled);
                ProgramRun.Field<CheckBox>(form, "checkBoxSigSMSCall").CheckState = CheckState.Checked;
                Assert.True(ProgramRun.Field<TrackBar>(form, "trackBarVolume").Enabled);
                ProgramRun.Field<CheckBox>(form, "checkBoxSigSMSCall").CheckState = CheckState.Unchecked;
                ProgramRun.Field<TrackBar>(form, "trackBarVolume").Value = 2;
                ProgramRun.Field<TabControl>(form, "tabControl").SelectedIndex = 2;
            });
            run.Ui(() =>
            {
                Assert.True(ProgramRun.Field<CheckBox>(form, "checkBoxSayBattery").Checked);
                ProgramRun.Field<CheckBox>(form, "checkBoxSayBattery").CheckState = CheckState.Unchecked;
            });
            // Close returns once the handler that opened the form is done, so the file and the
            // settings below are final.
            run.Close(form, "menuItemSave");

            // Read back from the file itself; SayRing was left untouched and keeps its default.
            PDASpeaker.Config saved = new PDASpeaker.Config(AppContext.configFilePath);
            Assert.False(saved.SaySMS);
            Assert.False(saved.SayBattery);
            Assert.Equal(2, saved.Volume);
            Assert.True(saved.SayRing);
            Assert.False(AppContext.settings.SaySMS);
            Assert.Equal(2, AppContext.settings.Volume);

            // SMS speech is off but calls are still spoken: the call gives one line, and the empty
            // number that ends it gives none.
            run.Ui(() => MessageInterceptor.ReceiveSms("+70000000005", "не говорить"));
            run.Ui(() => SystemState.SetIncomingCallerNumber("+70000000006"));
            run.Ui(() => SystemState.SetIncomingCallerNumber(string.Empty));
            Assert.Equal(new[] { "Звонит +70000000006" }, run.Spoken);
        }
    }

    [Fact]
    public void CancelLeavesTheFileAndTheSettingsAsTheyWere()
    {
        // The file holds Volume 3, and its bytes are kept to compare after Cancel.
        using (ProgramRun run = new ProgramRun(new PDASpeaker.Config { Volume = 3 }))
        {
            byte[] file = File.ReadAllBytes(AppContext.configFilePath);
            SettingsForm form = run.Open<SettingsForm>("menuItemIconConfig");
            run.Ui(() => ProgramRun.Field<TrackBar>(form, "trackBarVolume").Value = 1);
            run.Close(form, "menuItemCancel");
            Assert.Equal(file, File.ReadAllBytes(AppContext.configFilePath));
            Assert.Equal(3, AppContext.settings.Volume);
        }
    }

    [Fact]
    public void EachSettingNamesItselfWhenItChanges()
    {
        // The names come from the string table; a binding hears only the name of its own property.
        PDASpeaker.Config config = new PDASpeaker.Config();
        string changed = null;
        // The ?? keeps the first name raised during one set, so a later notification cannot hide a
        // wrong first one.
        config.PropertyChanged += (sender, e) => changed = changed ?? e.PropertyName;
        foreach (var property in typeof(PDASpeaker.Config).GetProperties().Where(p => p.Name != "Active"))
        {
            changed = null;
            object value = property.GetValue(config, null);
            // Each value is changed so that the set is a real change: a bool is flipped, an int is
            // raised by one (4 becomes 5), and anything else is set to x.
            property.SetValue(config, value is bool ? (object)!(bool)value : value is int ? (object)((int)value + 1) : "x", null);
            // ChangeSystemVolume may raise an empty name instead, which PropertyChangedEventArgs
            // uses for a change of every property.
            Assert.True(changed == property.Name || (property.Name == "ChangeSystemVolume" && changed == string.Empty), property.Name + ": " + changed);
        }
    }

    [Fact]
    public void AboutOpensAndOkClosesIt()
    {
        using (ProgramRun run = new ProgramRun())
        {
            // Close fails after 500 waits of 20 ms, 10 seconds, if OK leaves the form undisposed.
            AboutForm form = run.Open<AboutForm>("menuItemAbout");
            Assert.True(run.Ui(() => ProgramRun.Field<TextBox>(form, "textBoxPhone").ReadOnly));
            run.Close(form, "menuItemOK");
        }
    }
}
