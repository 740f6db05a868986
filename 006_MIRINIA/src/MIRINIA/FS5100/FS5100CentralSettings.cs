/*
 * Adds no members; FS5100Settings casts its central settings to this type.
 */
namespace MIRINIA.FS5100
{
    public class FS5100CentralSettings : AbstractCentralSettings
    {
    }
}
