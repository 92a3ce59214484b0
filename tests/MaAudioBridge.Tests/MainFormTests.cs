/*
 * Drives MainForm through its private controls and handlers, reached by reflection, and checks
 * saved settings, which controls are enabled and the samples that reach the output WAV. The
 * constructor removes the settings file, writes a constant three-second input and points
 * AUDIO_IN_0 and AUDIO_OUT at temporary files; Dispose closes every opened form, then deletes both
 * files. A second Open within a test stands for the next launch, which reads what the first form
 * saved.
 */
using System.Reflection;
using NAudio.Wave;
using Norletix.Tools.Data;

namespace MaAudioBridge.Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly string input = Path.GetTempFileName();
        private readonly string output = Path.GetTempFileName();
        private readonly List<Form> forms = new List<Form>();

        public MainFormTests()
        {
            // Same path SaveDataManager uses; deleting it makes each test start from the
            // designer's values.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SaveData.txt"));
            // Three seconds of a constant signal, in the format the program records.
            using (var writer = new WaveFileWriter(input, new WaveFormat(44100, 16, 2)))
            {
                // 44100 Hz × 2 channels × 3 s = 264600 samples of 10000, so 60 % volume plays 6000
                // and 30 % plays 3000.
                writer.WriteSamples(Enumerable.Repeat((short)10000, 44100 * 2 * 3).ToArray(), 0, 44100 * 2 * 3);
            }
            Environment.SetEnvironmentVariable("AUDIO_IN_0", input);
            // DirectSoundOut.Init writes playback to the file this names, which Output reads back.
            Environment.SetEnvironmentVariable("AUDIO_OUT", output);
        }

        public void Dispose()
        {
            // Forms close before the files are deleted, which ends their recording and output.
            forms.ForEach(form => form.Close());
            File.Delete(input);
            File.Delete(output);
        }

        private MainForm Open()
        {
            // Installed before the form exists, so continuations it posts run during Wait's
            // DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new MainForm();
            forms.Add(form);
            form.Show();
            Wait(300);
            return form;
        }

        // Runs the window's messages (and so the awaits of start) for a while.
        private static void Wait(int milliseconds)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static T Get<T>(MainForm form, string field)
        {
            // Fields are found by their designer names, so renaming a control breaks these tests
            // only at run time.
            return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form)!;
        }

        private static void Raise(Control control, string method)
        {
            // Calls a protected On* method to fire the event without mouse or keyboard, such as
            // OnClick or OnMouseCaptureChanged.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void AssertRunning(MainForm form, bool running)
        {
            // Running means start disabled, stop enabled, and the input list and latency slider
            // locked; the volume slider isn't checked because it stays live while running.
            Assert.Equal(!running, Get<Button>(form, "button1").Enabled);
            Assert.Equal(running, Get<Button>(form, "button2").Enabled);
            Assert.Equal(!running, Get<ComboBox>(form, "comboBox1").Enabled);
            Assert.Equal(!running, Get<TrackBar>(form, "trackBar1").Enabled);
        }

        private short[] Output()
        {
            using (var reader = new WaveFileReader(output))
            {
                var bytes = new byte[reader.Length];
                reader.Read(bytes, 0, bytes.Length);
                // Reads the data as 16-bit samples and drops zeros, so Last is the final sample
                // actually played.
                return Enumerable.Range(0, bytes.Length / 2).Select(i => BitConverter.ToInt16(bytes, i * 2)).Where(s => s != 0).ToArray();
            }
        }

        [Fact]
        public void Launch_ShowsSavedSettings_OrTheDesignerValuesWithoutAFile()
        {
            var form = Open();
            // Designer defaults: first input, 60 % volume, 50 ms latency.
            Assert.Equal(0, Get<ComboBox>(form, "comboBox1").SelectedIndex);
            Assert.Equal("60 %", Get<Label>(form, "label5").Text);
            Assert.Equal("50 ms", Get<Label>(form, "label3").Text);

            var saved = new SaveData();
            saved.SetInt("input", 2);
            saved.SetInt("volume", 30);
            saved.SetInt("latency", 120);
            saved.SetBoolean("autoStart", false);
            SaveDataManager.Save(saved);
            form = Open();
            Assert.Equal(2, Get<ComboBox>(form, "comboBox1").SelectedIndex);
            Assert.Equal(30, Get<TrackBar>(form, "trackBar2").Value);
            Assert.Equal("30 %", Get<Label>(form, "label5").Text);
            Assert.Equal(120, Get<TrackBar>(form, "trackBar1").Value);
            Assert.Equal("120 ms", Get<Label>(form, "label3").Text);
            Assert.False(Get<CheckBox>(form, "checkBox1").Checked);
            AssertRunning(form, false);
        }

        [Fact]
        public void ReleasingASlider_SavesIt()
        {
            var form = Open();
            Get<TrackBar>(form, "trackBar1").Value = 80;
            // Raising the capture change stands for letting go of the slider; the next Open shows
            // that both values were saved.
            Raise(Get<TrackBar>(form, "trackBar1"), "OnMouseCaptureChanged");
            Get<TrackBar>(form, "trackBar2").Value = 40;
            Raise(Get<TrackBar>(form, "trackBar2"), "OnMouseCaptureChanged");

            form = Open();
            Assert.Equal(80, Get<TrackBar>(form, "trackBar1").Value);
            Assert.Equal(40, Get<TrackBar>(form, "trackBar2").Value);
        }

        [Fact]
        public void ClickingTheAutoStartBox_SavesItsNewState_AndTheNextLaunchStartsByItself()
        {
            var form = Open();
            // Toggles the box from unchecked to checked and raises Click, on which the form saves
            // the new state.
            Raise(Get<CheckBox>(form, "checkBox1"), "OnClick");
            Assert.True(Get<CheckBox>(form, "checkBox1").Checked);

            form = Open();
            Assert.True(Get<CheckBox>(form, "checkBox1").Checked);
            AssertRunning(form, true);

            Raise(Get<CheckBox>(form, "checkBox1"), "OnClick");
            // Unchecking is saved too: a further launch shows the box clear.
            Assert.False(Get<CheckBox>(Open(), "checkBox1").Checked);
        }

        [Fact]
        public void StartPlaysTheInputAtTheSlidersVolume_WhichFollowsTheSlider_UntilStop()
        {
            var form = Open();
            Get<Button>(form, "button1").PerformClick();
            AssertRunning(form, true);
            Wait(500);
            Get<TrackBar>(form, "trackBar2").Value = 30;
            Assert.Equal("30 %", Get<Label>(form, "label5").Text);
            Wait(500);
            Get<Button>(form, "button2").PerformClick();
            AssertRunning(form, false);

            var samples = Output();
            // 6000 comes from 10000 at the default 60 %; the ±1 allows for float rounding in the
            // volume multiply.
            Assert.Contains(samples, s => Math.Abs(s - 6000) <= 1);
            // The last nonzero sample was played after the slider moved to 30 %, giving about
            // 3000.
            Assert.InRange(samples.Last(), 2999, 3001);
        }

        [Fact]
        public void ClosingTheWindow_EndsRecordingAndOutput()
        {
            var form = Open();
            Get<Button>(form, "button1").PerformClick();
            Wait(300);
            form.Close();
            AssertRunning(form, false);
            var buffer = Get<BufferedWaveProvider>(form, "bufferedwaveprovider");
            // Bytes written plus bytes still queued; if recording or output went on, this sum
            // would grow during the wait.
            long length = new FileInfo(output).Length + buffer.BufferedBytes;
            Wait(300);
            Assert.Equal(length, new FileInfo(output).Length + buffer.BufferedBytes);
        }

        [Fact]
        public void StartOnAnInputWithoutAFile_LeavesTheWindowAsItWas()
        {
            var form = Open();
            Get<ComboBox>(form, "comboBox1").SelectedIndex = 1;
            Get<Button>(form, "button1").PerformClick();
            Wait(300);
            AssertRunning(form, false);
            // The next launch still shows index 1, so the choice is saved even though start
            // failed.
            Assert.Equal(1, Get<ComboBox>(Open(), "comboBox1").SelectedIndex);
        }

        [Fact]
        public void AChunkIsQueuedOnlyWhileNoMoreThanTheLatencyIsBuffered()
        {
            var form = Open();
            var buffer = new BufferedWaveProvider(new WaveFormat(44100, 16, 2)) { BufferDuration = TimeSpan.FromSeconds(1) };
            // Swaps in a one-second buffer so the test controls how much is queued.
            typeof(MainForm).GetField("bufferedwaveprovider", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(form, buffer);
            // 50 ms at 44100 Hz, 2 channels and 2 bytes per sample: 176400 bytes/s × 0.05 = 8820
            // bytes.
            var chunk = new byte[buffer.WaveFormat.ConvertLatencyToByteSize(50)];
            buffer.AddSamples(chunk, 0, chunk.Length);
            var dataAvailable = typeof(MainForm).GetMethod("WaveIn_DataAvailable", BindingFlags.NonPublic | BindingFlags.Instance)!;

            dataAvailable.Invoke(form, new object?[] { null, new WaveInEventArgs(chunk, chunk.Length) });
            // With 50 ms buffered, no more than the default 50 ms latency, the chunk is queued,
            // reaching 17640 bytes.
            Assert.Equal(2 * chunk.Length, buffer.BufferedBytes);
            dataAvailable.Invoke(form, new object?[] { null, new WaveInEventArgs(chunk, chunk.Length) });
            // Now 100 ms is buffered, above the latency, so the chunk is dropped and the count
            // stays at 17640.
            Assert.Equal(2 * chunk.Length, buffer.BufferedBytes);
        }
    }
}
