namespace TAIGO.ECore.Entities.Enums;

/// <summary>The kind of game client a server runs.</summary>
public enum VersionType
{
    Vanilla,
    Forge,
    Fabric
}
