namespace MaAudioBridge
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            button1 = new Button();
            button2 = new Button();
            label1 = new Label();
            label2 = new Label();
            trackBar1 = new TrackBar();
            label3 = new Label();
            comboBox1 = new ComboBox();
            label4 = new Label();
            trackBar2 = new TrackBar();
            label5 = new Label();
            checkBox1 = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)trackBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trackBar2).BeginInit();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new Point(72, 119);
            button1.Name = "button1";
            button1.Size = new Size(81, 39);
            button1.TabIndex = 0;
            button1.Text = "start";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // button2
            // 
            button2.Enabled = false;
            button2.Location = new Point(159, 119);
            button2.Name = "button2";
            button2.Size = new Size(81, 39);
            button2.TabIndex = 1;
            button2.Text = "stop";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // label1
            // 
            label1.Location = new Point(10, 8);
            label1.Name = "label1";
            label1.Size = new Size(59, 19);
            label1.TabIndex = 3;
            label1.Text = "Input";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.Location = new Point(10, 60);
            label2.Name = "label2";
            label2.Size = new Size(58, 19);
            label2.TabIndex = 4;
            label2.Text = "Latency";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // trackBar1
            // 
            trackBar1.Location = new Point(67, 61);
            trackBar1.Maximum = 200;
            trackBar1.Minimum = 30;
            trackBar1.Name = "trackBar1";
            trackBar1.Size = new Size(108, 45);
            trackBar1.TabIndex = 5;
            trackBar1.TickStyle = TickStyle.None;
            trackBar1.Value = 50;
            trackBar1.ValueChanged += trackBar1_ValueChanged;
            trackBar1.MouseCaptureChanged += trackBar1_MouseCaptureChanged;
            // 
            // label3
            // 
            label3.Location = new Point(191, 60);
            label3.Name = "label3";
            label3.Size = new Size(48, 19);
            label3.TabIndex = 6;
            label3.Text = "50 ms";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8" });
            comboBox1.Location = new Point(75, 7);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(94, 23);
            comboBox1.TabIndex = 7;
            // 
            // label4
            // 
            label4.Location = new Point(10, 34);
            label4.Name = "label4";
            label4.Size = new Size(58, 19);
            label4.TabIndex = 8;
            label4.Text = "Volume";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // trackBar2
            // 
            trackBar2.Location = new Point(67, 36);
            trackBar2.Maximum = 100;
            trackBar2.Name = "trackBar2";
            trackBar2.Size = new Size(108, 45);
            trackBar2.TabIndex = 9;
            trackBar2.TickStyle = TickStyle.None;
            trackBar2.Value = 60;
            trackBar2.ValueChanged += trackBar2_ValueChanged;
            trackBar2.MouseCaptureChanged += trackBar2_MouseCaptureChanged;
            // 
            // label5
            // 
            label5.Location = new Point(191, 34);
            label5.Name = "label5";
            label5.Size = new Size(48, 19);
            label5.TabIndex = 10;
            label5.Text = "60 %";
            label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(75, 95);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(166, 19);
            checkBox1.TabIndex = 11;
            checkBox1.Text = "アプリ起動時に自動的に開始";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.Click += checkBox1_Click;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(259, 167);
            Controls.Add(checkBox1);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(trackBar1);
            Controls.Add(label5);
            Controls.Add(trackBar2);
            Controls.Add(label4);
            Controls.Add(comboBox1);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "MainForm";
            Text = "MaAudioBridge";
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            ((System.ComponentModel.ISupportInitialize)trackBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)trackBar2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button button1;
        private Button button2;
        private Label label1;
        private Label label2;
        private TrackBar trackBar1;
        private Label label3;
        private ComboBox comboBox1;
        private Label label4;
        private TrackBar trackBar2;
        private Label label5;
        private CheckBox checkBox1;
    }
}
