/*
 * Holds one server's settings as plain get/set properties with no logic, implementing
 * IDefaultServer and carrying a list of ClientSubserver entries in servers.
 */
using TAIGO.ECore.Entities;
using TAIGO.ECore.Entities.Enums;
using TAIGO.ECore.Entities.Installers;

namespace BellaVik.Entities;

public class ClientServer : IDefaultServer
{
    public string id { get; set; }
    public int minPermissionId { get; set; }

    public string name { get; set; }
    public string VMinecraft { get; set; }
    public VersionType Type { get; set; }

    public string VType { get; set; }

    public bool ErrorAnalyst { get; set; }
    public bool EnableClientsMods { get; set; }
    public bool DisableVerificationMods { get; set; }
    public bool DisableNetworkTest { get; set; }
    /// <summary>
    /// None of the four lists is initialized, so each stays null until something assigns it.
    /// </summary>
    public List<string> AssemblyNames { get; set; }
    public List<string> additionalJVMArguments { get; set; }
    public List<string> additionalArguments { get; set; }

    public List<ClientSubserver> servers { get; set; }
}
