using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("RDPWin")]
[assembly: InternalsVisibleTo("RDPWin.Tests")]
[assembly: InternalsVisibleTo("DynamicProxyGenAssembly2, PublicKey=" + Consts.ProxyGeneratorPublicKey)]
