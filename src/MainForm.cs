/*
 * Captures audio from the input device chosen in the combo box with NAudio's WaveIn and plays it
 * straight back through DirectSound, with a BufferedWaveProvider between the two. start tears down
 * any earlier pipeline, rebuilds it from the current control values, and locks the input and
 * latency controls until stop runs. Settings are saved through SaveDataManager on start and on
 * most control interactions, then restored on load, which can trigger an automatic start. Volume
 * is applied to this process's audio session rather than to the device.
 */
using NAudio.Wave;
using NAudio.CoreAudioApi;
using Norletix.Tools.Data;

namespace MaAudioBridge
{
    public partial class MainForm : Form
    {
        private WaveIn waveIn;
        private DirectSoundOut directOut;
        private BufferedWaveProvider bufferedwaveprovider;

        public MainForm()
        {
            InitializeComponent();
            // Set before load runs, so load falls back to index 0 when no input has been saved.
            comboBox1.SelectedIndex = 0;
        }

        private async void MainForm_Load(object sender, EventArgs e)
        {
            load();
            if(checkBox1.Checked)
            {
	            await start();
            }
        }

        private void init()
        {
            waveIn = new WaveIn()
            {
                DeviceNumber = comboBox1.SelectedIndex
            };
            waveIn.DataAvailable += WaveIn_DataAvailable;
            // The format is 44.1 kHz, 16-bit stereo, and the buffered provider below reuses it so
            // capture and playback formats match.
            waveIn.WaveFormat = new NAudio.Wave.WaveFormat(44100, 16, 2);
            waveIn.BufferMilliseconds = trackBar1.Value;
            // Playback latency and the capture block size both take the slider value, for example
            // 50 ms each.
            directOut = new DirectSoundOut(trackBar1.Value);

            bufferedwaveprovider = new BufferedWaveProvider(waveIn.WaveFormat);
            // Samples are dropped instead of raising an error when the buffer is full.
            bufferedwaveprovider.DiscardOnBufferOverflow = true;

            directOut.Init(bufferedwaveprovider);
            GC.Collect();
        }

        private void save()
        {
	        var sd = new SaveData();
	        sd.SetInt("input", comboBox1.SelectedIndex);
	        sd.SetInt("latency", trackBar1.Value);
	        sd.SetInt("volume", trackBar2.Value);
	        sd.SetBoolean("autoStart", checkBox1.Checked);
	        SaveDataManager.Save(sd);
        }

        private void load()
        {
	        var sd = SaveDataManager.Load();
	        comboBox1.SelectedIndex = sd.GetInt("input", comboBox1.SelectedIndex);
	        trackBar1.Value  = sd.GetInt("latency", trackBar1.Value);
	        trackBar2.Value  = sd.GetInt("volume", trackBar2.Value);
	        checkBox1.Checked  = sd.GetBoolean("autoStart", checkBox1.Checked);
        }

        private async Task start()
        {
            try
	        {
	            // Releases any running pipeline before init builds a new one; stop's own catch
	            // absorbs failures when nothing has been created yet.
	            stop();
	            
	            init();
	            waveIn.StartRecording();
	            directOut.Play();
                button1.Enabled = false;
                trackBar1.Enabled = false;
                comboBox1.Enabled = false;
                button2.Enabled = true;
                // setVolume only changes sessions that already exist, so it waits slightly longer
                // than the latency, for example 60 ms when the latency is 50.
                await Task.Delay(trackBar1.Value + 10);
                setVolume();
                save();
	        }
	        catch (Exception ex)
	        {
                // Any setup failure only beeps, and the controls keep whatever state they reached
                // before the error.
                Console.Beep();
	        }
        }

        private void stop()
        {
	        try
	        {
	            directOut.Stop();
	            waveIn.StopRecording();
	            directOut.Dispose();
	            waveIn.Dispose();
	        }
	        catch (Exception ex)
	        {
	        }
            button1.Enabled = true;
            trackBar1.Enabled = true;
            button2.Enabled = false;
            comboBox1.Enabled = true;
        }

        private void setVolume()
        {
	        // Maps the 0–100 slider to 0.0–1.0, so 60 gives 0.6.
	        float v = trackBar2.Value / 100f;
	        using var mm = new MMDeviceEnumerator();
	        using var dev = mm.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
	        var sessions = dev.AudioSessionManager.Sessions;
	        int pid = System.Diagnostics.Process.GetCurrentProcess().Id;

	        for (int i = 0; i < sessions.Count; i++)
	        {
                // Only sessions owned by this process are changed, so other applications keep
                // their volume.
                if(sessions[i].GetProcessID == pid)
                {
	                sessions[i].SimpleAudioVolume.Volume = v;
                }
	        }
        }

        private async void button1_Click(object sender, EventArgs e)
        {
	        // Saving before start keeps the chosen settings even if start fails.
	        save();
            await start();
            ActiveControl = null;
        }

        private void button2_Click(object sender, EventArgs e)
        {
	        stop();
            ActiveControl = null;
        }

        private void WaveIn_DataAvailable(object? sender, WaveInEventArgs e)
        {
            // A block is queued only while buffered audio is at or below the latency. Since each
            // block is about that long, 50 ms keeps the queue under roughly 100 ms.
            if (bufferedwaveprovider.BufferedDuration.TotalMilliseconds <= trackBar1.Value)
            {
                bufferedwaveprovider.AddSamples(e.Buffer, 0, e.BytesRecorded);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
	        stop();
        }

        private void trackBar2_ValueChanged(object sender, EventArgs e)
        {
            label5.Text = trackBar2.Value.ToString() + " %";
            // Applies the new volume immediately while audio is playing; when this process has no
            // session, the loop changes nothing.
            setVolume();
        }

        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            label3.Text = trackBar1.Value.ToString() + " ms";
        }

        private void trackBar1_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Saves when the drag begins or ends rather than on every value change.
            save();
        }

        private void trackBar2_MouseCaptureChanged(object sender, EventArgs e)
        {
            save();
            ActiveControl = null;
        }

        private void checkBox1_Click(object sender, EventArgs e)
        {
            save();
            ActiveControl = null;
        }
    }
}
