/*
 * Holds two long values, current and max, as plain settable properties.
 */
namespace BellaVik.Entities;

public class OnlineModel
{
    public long current { get; set; }
    public long max { get; set; }
}
