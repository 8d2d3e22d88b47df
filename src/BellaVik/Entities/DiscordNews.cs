namespace Entities_RolePlay.Components.Pages;

/// <summary>A news entry of api/news; lowercase names as the feed spells them.</summary>
public class DiscordNews
{
    public string description { get; set; }
    public DateTime published { get; set; }
    public string author { get; set; }
}
