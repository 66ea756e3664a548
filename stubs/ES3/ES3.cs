// Stand-in for ES3 (Easy Save 3 package): its settings enums and file deletion.
public static class ES3
{
    public enum Location
    {
        File
    }

    public enum Directory
    {
        PersistentDataPath
    }

    public static void DeleteFile(ES3Settings settings)
    {
        System.IO.File.Delete(settings.FullPath);
    }
}
