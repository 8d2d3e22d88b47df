namespace TAIGO.ECore.Entities;

/// <summary>A game server as the launcher API lists it.</summary>
public interface IDefaultServer
{
}
