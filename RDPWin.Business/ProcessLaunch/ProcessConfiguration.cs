namespace RDPWin.Business.ProcessLaunch
{
    internal class ProcessConfiguration : ConfigurationBase
    {
    }
}
