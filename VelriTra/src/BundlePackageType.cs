/*
 * Distinguishes regular packages from system packages.
 */
namespace VelriTra
{
    public enum BundlePackageType
    {
        Regular = 0,
        System = 1,
    }
}
