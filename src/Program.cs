namespace MaAudioBridge
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            // Blocks until the main form closes; its FormClosing handler stops the audio.
            Application.Run(new MainForm());
        }
    }
}
