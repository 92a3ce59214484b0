/*
 * Writes a SaveData's entries to a text file beside the program as key=value lines and reads them
 * back; with no file, Load gives an empty SaveData.
 */
namespace Norletix.Tools.Data
{
    public static class SaveDataManager
    {
        // One "key=value" line per setting, in the program's folder.
        private static readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SaveData.txt");

        public static void Save(SaveData data)
        {
            // Overwrites the whole file, so the file holds exactly the keys in data.
            File.WriteAllLines(path, data.values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static SaveData Load()
        {
            var data = new SaveData();
            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    // Splits at the first '=', so "a=b=c" loads key "a" with value "b=c".
                    int i = line.IndexOf('=');
                    data.values[line.Substring(0, i)] = line.Substring(i + 1);
                }
            }
            return data;
        }
    }
}
