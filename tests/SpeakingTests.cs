/*
 * Feeds SMS, calls and clipboard text to a running program through the phone stubs and the menus.
 * Each step runs inside Ui, so the handlers run on the program's UI thread. The tests then read
 * the speech file's lines through Spoken to check what was said and what was not.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;
using Microsoft.WindowsMobile.Status;
using Xunit;

[Collection("program")]
public class SpeakingTests
{
    [Fact]
    public void EachIncomingSmsIsSpokenWithItsSender()
    {
        using (ProgramRun run = new ProgramRun())
        {
            // One SMS comes from a number and one from a name; each gives one line, in order,
            // holding both the sender and the body.
            run.Ui(() => MessageInterceptor.ReceiveSms("+79161234567", "Привет, буду в семь"));
            run.Ui(() => MessageInterceptor.ReceiveSms("Мама", "Купи хлеба"));
            string[] spoken = run.Spoken;
            Assert.Equal(2, spoken.Length);
            Assert.Contains("+79161234567", spoken[0]);
            Assert.Contains("Привет, буду в семь", spoken[0]);
            Assert.Contains("Мама", spoken[1]);
            Assert.Contains("Купи хлеба", spoken[1]);
            // RIFF audio of real speech: more than a WAV header.
            byte[] wav = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(ProgramRun.SpeechFile), "speech.wav"));
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
            Assert.True(wav.Length > 10000);
        }
    }

    [Fact]
    public void IncomingNumberIsSpokenAndTheEndOfTheCallIsNot()
    {
        using (ProgramRun run = new ProgramRun())
        {
            // The stub raises Changed for the empty number too, since it differs from the last
            // one, so the program must skip an empty caller; only the call's line is spoken.
            run.Ui(() => SystemState.SetIncomingCallerNumber("+74951112233"));
            run.Ui(() => SystemState.SetIncomingCallerNumber(string.Empty));
            string[] spoken = run.Spoken;
            Assert.Single(spoken);
            Assert.Contains("+74951112233", spoken[0]);
        }
    }

    [Fact]
    public void SaySpeaksTheClipboardAndNothingWhenItIsEmpty()
    {
        using (ProgramRun run = new ProgramRun())
        {
            run.Ui(() => Clipboard.SetText("Текст из буфера"));
            // The tray's Say item runs the same handler as the main menu's; after Clear, the
            // second click adds no line.
            run.Click("menuItemIconSay");
            run.Ui(() => Clipboard.Clear());
            run.Click("menuItemIconSay");
            Assert.Equal(new[] { "Текст из буфера" }, run.Spoken);
        }
    }

    [Fact]
    public void StartAndStopSwitchSpeechAtOnceAndAreSaved()
    {
        // The program starts stopped, so nothing listens for SMS until Start.
        using (ProgramRun run = new ProgramRun(new PDASpeaker.Config { Active = false }))
        {
            // Reads the check mark of the main menu's Start item on the UI thread; Start through
            // the tray item sets it, and each switch is written to the file at once.
            Func<bool> started = () => run.Ui(() => ProgramRun.Field<MenuItem>(run.Form, "menuItemStart").Checked);
            Assert.False(started());
            run.Ui(() => MessageInterceptor.ReceiveSms("+70000000001", "до старта"));

            run.Click("menuItemIconStart");
            Assert.True(started());
            Assert.True(new PDASpeaker.Config(AppContext.configFilePath).Active);
            run.Ui(() => MessageInterceptor.ReceiveSms("+70000000002", "после старта"));
            run.Ui(() => SystemState.SetIncomingCallerNumber("+70000000003"));
            run.Ui(() => SystemState.SetIncomingCallerNumber(string.Empty));

            run.Click("menuItemStart");
            Assert.False(started());
            Assert.False(new PDASpeaker.Config(AppContext.configFilePath).Active);
            run.Ui(() => MessageInterceptor.ReceiveSms("+70000000004", "после стопа"));

            // Started again, the program listens once, not twice.
            run.Click("menuItemStart");
            run.Ui(() => MessageInterceptor.ReceiveSms("+70000000005", "снова"));

            string[] spoken = run.Spoken;
            // Three lines: the SMS from +70000000001 and +70000000004 come while stopped and are
            // not spoken. A second listener left over from the first Start would speak
            // +70000000005 twice, making four.
            Assert.Equal(3, spoken.Length);
            Assert.Contains("после старта", spoken[0]);
            Assert.Contains("+70000000003", spoken[1]);
            Assert.Contains("снова", spoken[2]);
        }
    }
}
