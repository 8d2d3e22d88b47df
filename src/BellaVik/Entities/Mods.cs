/*
 * Mod record whose jar, name and description must each be set when it is created.
 */
namespace BellaVik.Entities;

public class Mods
{
    public required string jar { get; set; }
    public required string name { get; set; }
    public required string description { get; set; }
}
