using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
internal static class Consts
{
    /// <summary>
    /// The hex text is split across concatenated literals; the compiler joins them into one
    /// constant, so the line breaks do not change the value.
    /// </summary>
    internal const string SecretServerPublicKey =
                                                 "0024000004800000940000000602000000240000525341310004000001000100cf08003dc9d073782ce707" +
                                                 "1b14fa26f656852b39d04cb5bd29fbf240becedc26a8d39a0cf72cad78cef09f2515f7997025d96b57784f" +
                                                 "a280e46813659a814a3c7d692bd094113aac53c843dcb1e64bdaad396a10279f7cabf7bcf9825d262a92f3" +
                                                 "7482bfb920792d0181e447abe4754818900746f915a2191838e88da4f28caf";

    /// <summary>
    /// Same layout as above: one constant built from joined hex literals.
    /// </summary>
    internal const string ProxyGeneratorPublicKey =
                                                 "0024000004800000940000000602000000240000525341310004000001000100c54" +
                                                 "7cac37abd99c8db225ef2f6c8a3602f3b3606cc9891605d02baa56104f4cfc0734aa39b93bf7852f7d9" +
                                                 "266654753cc297e7d2edfe0bac1cdcf9f717241550e0a7b191195b7667bb4f64bcb8e2121380fd1d9d46" +
                                                 "ad2d92d2d15605093924cceaf74c4861eff62abf69b9291ed0a340e113be11e6a7d3113e92484cf7045cc7";
}
