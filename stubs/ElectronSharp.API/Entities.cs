// Stand-in for ElectronSharp.API.Entities (see Electron.cs): the open dialog's options.
namespace ElectronSharp.API.Entities;

public class OpenDialogOptions
{
    public OpenDialogProperty[] Properties { get; set; }
}

public enum OpenDialogProperty
{
    openDirectory
}
