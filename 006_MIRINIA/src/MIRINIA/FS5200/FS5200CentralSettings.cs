/*
 * Adds no members; FS5200Settings casts its central settings to this type.
 */
namespace MIRINIA.FS5200
{
    public class FS5200CentralSettings : AbstractCentralSettings
    {
    }
}
