namespace TAIGO.ECore.Models;

/// <summary>An optional mod of a server as api/mods/{serverId} lists it.</summary>
public class OptionMod
{
    public string Name { get; set; }
    public string Description { get; set; }
    public bool ActiveInDefault { get; set; }
}
