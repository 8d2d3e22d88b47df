/*
 * Pairs a mod's jar, name and description with an Enable flag, all copied from the constructor
 * parameters.
 */
namespace BellaVik.Entities;

public class ModsDisplay(string jar, string name, string description, bool enable)
{
    public string jar { get; set; } = jar;
    public string name { get; set; } = name;
    public string description { get; set; } = description;
    public bool Enable { get; set; } = enable;
}
