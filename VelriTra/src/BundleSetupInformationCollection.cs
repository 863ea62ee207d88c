namespace VelriTra
{
    /// <summary>
    /// Bundle setup information collection class
    /// </summary>
    public class BundleSetupInformationCollection : XMLAwareEventCollection<BundleSetupInformation>
    {
    }
}
