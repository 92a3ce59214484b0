// Stand-in for the Windows audio devices (Core Audio): the default output device lists the
// sessions that DirectSoundOut opened on it, each with its process id and volume. Built only
// where Windows is not.
namespace NAudio.CoreAudioApi
{
    public class MMDeviceEnumerator : IDisposable
    {
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role)
        {
            return MMDevice.Render;
        }

        public void Dispose()
        {
        }
    }

    public class MMDevice : IDisposable
    {
        internal static readonly MMDevice Render = new MMDevice();

        public AudioSessionManager AudioSessionManager { get; } = new AudioSessionManager();

        public void Dispose()
        {
        }
    }

    public class AudioSessionManager
    {
        public SessionCollection Sessions { get; } = new SessionCollection();
    }

    public class SessionCollection
    {
        internal readonly List<AudioSessionControl> list = new List<AudioSessionControl>();

        public int Count => list.Count;

        public AudioSessionControl this[int index] => list[index];
    }

    public class AudioSessionControl
    {
        public uint GetProcessID { get; } = (uint)System.Diagnostics.Process.GetCurrentProcess().Id;

        public SimpleAudioVolume SimpleAudioVolume { get; } = new SimpleAudioVolume();
    }

    public class SimpleAudioVolume
    {
        public float Volume { get; set; } = 1f;
    }
}
