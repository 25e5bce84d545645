using System;
using System.Reflection;

[System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.6.133.12845")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
static class ThisAssembly {
    internal const string AssemblyConfiguration = "Release";
    internal const string AssemblyFileVersion = "2.20.40.0";
    internal const string AssemblyInformationalVersion = "2.20.40.0+9b6d0d99af";
    internal const string AssemblyName = "Evolution.Types";
    internal const string AssemblyTitle = "Evolution.Types";
    internal const string AssemblyVersion = "2.20.0.0";
    internal const string GitCommitId = "9b6d0d99af11b3647b3a52fca4ffeb600818379e";
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(638458383900000000L, System.DateTimeKind.Utc);
    internal const bool IsPrerelease = false;
    internal const bool IsPublicRelease = true;
    internal const string PublicKey = "0024000004800000940000000602000000240000525341310004000001000100efaee7c0b30d0ddd60d041b91cd1ea01aebca70d1a21c82e266f5a6cbf4344b0014ea703749e2219a6fbb44ab36e311c57b79d70823895ca0a3ccddc774f4774ed828344cc698bf71b2d7dc31c608b2420bee38790769485ccf2c71358752bd19a574723b62c3c31066047cace5ad33d3ffce1d7ad7d6de82ca5fe8d78758ad6";
    internal const string PublicKeyToken = "d40590f88448d085";
    internal const string RootNamespace = "Evolution.Types";
}
