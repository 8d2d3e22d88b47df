namespace TAIGO.ECore.Entities.Installers;

/// <summary>A sub-server of a game server.</summary>
public class ClientSubserver
{
}
