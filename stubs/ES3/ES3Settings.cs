// Stand-in for ES3Settings (Easy Save 3 package): where a save file lives; by default SaveFile.es3 in persistentDataPath.
public class ES3Settings
{
    public ES3.Location location = ES3.Location.File;
    public ES3.Directory directory = ES3.Directory.PersistentDataPath;
    public string path = "SaveFile.es3";

    internal string FullPath
    {
        get { return System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, path); }
    }
}
