// Stand-in for the Windows audio devices (DirectSound): the default output device is the WAV file
// named by the environment variable AUDIO_OUT, written in real time at this process's session
// volume. Built only where Windows is not.
using NAudio.CoreAudioApi;

namespace NAudio.Wave
{
    public class DirectSoundOut : IDisposable
    {
        // This process's session on the default output device, opened by its first Play.
        private static AudioSessionControl? session;
        private readonly ManualResetEvent stopped = new ManualResetEvent(false);
        private readonly int latency;
        private IWaveProvider? provider;
        private WaveFileWriter? writer;
        private Thread? thread;

        public DirectSoundOut(int latency)
        {
            this.latency = latency;
        }

        public void Init(IWaveProvider waveProvider)
        {
            writer = new WaveFileWriter(Environment.GetEnvironmentVariable("AUDIO_OUT"), waveProvider.WaveFormat);
            provider = waveProvider;
        }

        public void Play()
        {
            if (session == null)
            {
                session = new AudioSessionControl();
                MMDevice.Render.AudioSessionManager.Sessions.list.Add(session);
            }
            stopped.Reset();
            thread = new Thread(Write) { IsBackground = true };
            thread.Start();
        }

        private void Write()
        {
            var buffer = new byte[provider!.WaveFormat.ConvertLatencyToByteSize(latency)];
            while (!stopped.WaitOne(latency))
            {
                int count = provider.Read(buffer, 0, buffer.Length);
                float volume = session!.SimpleAudioVolume.Volume;
                for (int i = 0; i + 1 < count; i += 2)
                {
                    short sample = (short)(BitConverter.ToInt16(buffer, i) * volume);
                    buffer[i] = (byte)sample;
                    buffer[i + 1] = (byte)(sample >> 8);
                }
                writer!.Write(buffer, 0, count);
            }
        }

        public void Stop()
        {
            stopped.Set();
            thread?.Join();
        }

        public void Dispose()
        {
            writer?.Dispose();
        }
    }
}
