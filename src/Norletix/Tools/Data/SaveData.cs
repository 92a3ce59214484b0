/*
 * Keeps settings as text keyed by name: setters store ints and booleans as strings, and getters
 * parse them back or return the given default.
 */
namespace Norletix.Tools.Data
{
    public class SaveData
    {
        internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public void SetBoolean(string key, bool value)
        {
            values[key] = value.ToString();
        }

        public int GetInt(string key, int defaultValue)
        {
            // The default covers only a missing key; stored text that won't parse makes the parse
            // throw instead.
            return values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        public bool GetBoolean(string key, bool defaultValue)
        {
            return values.TryGetValue(key, out var value) ? bool.Parse(value) : defaultValue;
        }
    }
}
