// Stand-in for the Windows audio devices (winmm's WaveIn): input device N is the WAV file named by
// the environment variable AUDIO_IN_N, recorded in real time. Built only where Windows is not.
namespace NAudio.Wave
{
    public class WaveIn : IDisposable
    {
        private readonly ManualResetEvent stopped = new ManualResetEvent(false);
        private WaveFileReader? reader;
        private Thread? thread;

        public int DeviceNumber { get; set; }
        public WaveFormat WaveFormat { get; set; } = new WaveFormat(8000, 16, 1);
        public int BufferMilliseconds { get; set; } = 100;
        public event EventHandler<WaveInEventArgs>? DataAvailable;

        public void StartRecording()
        {
            reader = new WaveFileReader(Environment.GetEnvironmentVariable("AUDIO_IN_" + DeviceNumber));
            if (!reader.WaveFormat.Equals(WaveFormat))
            {
                throw new ArgumentException("Device " + DeviceNumber + " cannot record in " + WaveFormat);
            }
            stopped.Reset();
            thread = new Thread(Record) { IsBackground = true };
            thread.Start();
        }

        private void Record()
        {
            var buffer = new byte[WaveFormat.ConvertLatencyToByteSize(BufferMilliseconds)];
            int count;
            // Recording ends silently when the file runs out, unlike NAudio's WaveIn, which keeps
            // recording until stopped.
            while (!stopped.WaitOne(BufferMilliseconds) && (count = reader!.Read(buffer, 0, buffer.Length)) > 0)
            {
                DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, count));
            }
        }

        public void StopRecording()
        {
            stopped.Set();
            thread?.Join();
        }

        public void Dispose()
        {
            // This only closes the file, unlike NAudio, where disposing also stops recording.
            reader?.Dispose();
        }
    }
}
