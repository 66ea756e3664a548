// Stand-in for ES3File (Easy Save 3 package): a key/value cache of a save file, read when made and written whole as JSON by Sync.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class ES3File
{
    private readonly ES3Settings settings;
    private readonly Dictionary<string, JsonElement> cache = new Dictionary<string, JsonElement>();

    public ES3File(ES3Settings settings)
    {
        this.settings = settings;
        if (File.Exists(settings.FullPath))
        {
            cache = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(settings.FullPath));
        }
    }

    /// <summary>
    /// The saved value, or defaultValue when the key was never saved.
    /// </summary>
    public T Load<T>(string key, T defaultValue)
    {
        return cache.TryGetValue(key, out JsonElement value) ? value.Deserialize<T>() : defaultValue;
    }

    public void Save<T>(string key, T value)
    {
        cache[key] = JsonSerializer.SerializeToElement(value);
    }

    public void Sync()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(settings.FullPath));
        File.WriteAllText(settings.FullPath, JsonSerializer.Serialize(cache, new JsonSerializerOptions { WriteIndented = true }));
    }
}
