namespace RDPWin.Business
{
    /// <summary>
    /// What every launcher reads from the link: the user's credentials and whether to record.
    /// </summary>
    internal class ConfigurationBase
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool RecordSession { get; set; }
    }
}
