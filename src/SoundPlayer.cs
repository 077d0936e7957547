using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed partial class SoundPlayer
{
	#region ctor

	public SoundPlayer()
	{
	}

	#endregion ctor

    #region P/Invoke

    [DllImport("aygshell.dll", SetLastError = true)]
    private static extern uint SndSetSound(SoundScope Key, ref SoundFileInfo pInfo, bool b);

    [DllImport("aygshell.dll", SetLastError = true)]
    private static extern uint SndGetSound(SoundScope Key, ref SoundFileInfo pInfo);

    /// <summary>
    /// The field order and sizes must match the native structure: two inline 260-character buffers,
    /// then the sound kind.
    /// </summary>
    private struct SoundFileInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string filePath;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string displayName;

        public SoundKind soundKind;
    }
    private SoundFileInfo _SND_INFO = new SoundFileInfo();

    /// <summary>
    /// Which sound event the shell's sound settings are read or written for.
    /// </summary>
    private enum SoundScope
    {
        All,
        RingLine1,
        RingLine2,
        KnownCallerLine1,
        RoamingLine1,
        RingVoip
    }

    /// <summary>
    /// How the event sounds: a sound, a sound file, vibration or nothing.
    /// </summary>
    private enum SoundKind
    {
        On,
        File,
        Vibrate,
        None
    }
    #endregion P/Invoke
}
