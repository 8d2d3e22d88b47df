/*
 * Pairs a jar string with an Enable flag, both taken from the primary constructor.
 */
namespace BellaVik.Entities;

public class ModsFile(string jar, bool enable)
{
    public string jar { get; set; } = jar;
    public bool Enable { get; set; } = enable;
}
