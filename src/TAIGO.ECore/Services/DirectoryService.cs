namespace TAIGO.ECore.Services;

/// <summary>The folder that the game is installed in, kept in dir.data in the working directory.</summary>
public static class DirectoryService
{
    private const string FileName = "dir.data";

    public static string GetDirPath() => File.Exists(FileName)
        ? File.ReadAllText(FileName)
        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BellaVik");

    public static Task SetDirPath(string path) => File.WriteAllTextAsync(FileName, path);
}
