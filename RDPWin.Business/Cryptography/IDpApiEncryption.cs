namespace RDPWin.Business.Cryptography
{
    internal interface IDpApiEncryption
    {
        /// <summary>
        /// MstscFileGenerator writes the result as the "password 51" value of the .rdp file.
        /// </summary>
        string Encrypt(string toEncrypt);
    }
}
