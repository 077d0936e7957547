/*
 * Speaks text through three native TTS_Rus calls made in a fixed order on each Say: Init_TTS,
 * Say_TTS_W, then DeInit_TTS. No engine handle is kept between calls. The optional volume change
 * is wrapped around those calls, and the wave-out functions get IntPtr.Zero rather than a device
 * handle.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

internal sealed class SpeechEngine
{
    #region Wrapper

    [DllImport("TTS_Rus", CharSet=CharSet.Unicode, SetLastError = true)]
    private static extern int Init_TTS();

    [DllImport("TTS_Rus", CharSet=CharSet.Unicode, SetLastError = true)]
    private static extern int Say_TTS_W(string text);

    [DllImport("TTS_Rus", CharSet=CharSet.Unicode, SetLastError = true)]
    private static extern int DeInit_TTS();

    #endregion Wrapper

    private static uint _DEFAULT_DEVICE = 0x00000000 + 1024;
    private static uint _WAVEOUT_SPEAKER = _DEFAULT_DEVICE;
    private static uint _WAVEOUT_TELEPHONE = _DEFAULT_DEVICE + 1;
    private static uint _WAVEOUT_BLUETOOTH = _DEFAULT_DEVICE + 2;

    #region Speaker API

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern uint waveOutGetVolume(IntPtr hwaveout, ref uint pdwVolume);

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern uint waveOutSetVolume(IntPtr hwaveout, uint pdwVolume);

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern uint waveOutMessage(IntPtr hwaveout, uint uMessage, uint dw1, uint dw2);

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern int waveOutGetNumDevs();
    #endregion Speaker API

    public SpeechEngine()
    {
    }

    /// <summary>
    /// Speaks the text. With ChangeSystemVolume the wave-out volume is set from Volume (0..5 of
    /// full scale, both channels) for the speech and the kept volume is set back after it.
    /// </summary>
    public void Say(string text)
    {
        bool changeVolume = AppContext.settings.ChangeSystemVolume;
        uint keptVolume = 0;
        if (changeVolume)
        {
            // The current volume is read before it is changed so that it can be set back after
            // speech.
            waveOutGetVolume(IntPtr.Zero, ref keptVolume);
            // Volume 3 gives 0xFFFF * 3 / 5 = 39321 (0x9999), and the shifted copy fills the high
            // half, so both channels get 0x9999.
            uint channel = (uint)(0xFFFF * AppContext.settings.Volume / 5);
            waveOutSetVolume(IntPtr.Zero, channel << 16 | channel);
        }

        // The volume is set back only after DeInit_TTS returns.
        Init_TTS();
        Say_TTS_W(text);
        DeInit_TTS();

        if (changeVolume)
            waveOutSetVolume(IntPtr.Zero, keptVolume);
    }
}
