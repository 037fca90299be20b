// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// Keys and values are kept in the file "securestorage" under the data folder (XFNG_DATA_DIR),
// one "key<TAB>value" line each, both base64-encoded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        static readonly object sync = new object();

        static string FilePath => Path.Combine(DataFolder.Path, "securestorage");

        public static Task<string> GetAsync(string key)
        {
            lock (sync)
                return Task.FromResult(Load().TryGetValue(key, out var value) ? value : null);
        }

        /// <summary>
        /// Encode writes a null value as an empty string, where Xamarin.Essentials throws
        /// ArgumentNullException.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            lock (sync)
            {
                var entries = Load();
                entries[key] = value;
                Save(entries);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (sync)
            {
                var entries = Load();
                if (!entries.Remove(key))
                    return false;
                Save(entries);
                return true;
            }
        }

        public static void RemoveAll()
        {
            lock (sync)
                File.Delete(FilePath);
        }

        static Dictionary<string, string> Load()
        {
            var entries = new Dictionary<string, string>();
            if (!File.Exists(FilePath))
                return entries;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var parts = line.Split('\t');
                if (parts.Length == 2)
                    entries[Decode(parts[0])] = Decode(parts[1]);
            }
            return entries;
        }

        static void Save(Dictionary<string, string> entries)
        {
            File.WriteAllLines(FilePath, entries.Select(e => Encode(e.Key) + "\t" + Encode(e.Value)));
        }

        static string Encode(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));

        static string Decode(string text) => Encoding.UTF8.GetString(Convert.FromBase64String(text));
    }
}
