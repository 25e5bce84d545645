[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.6.133.12845")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
	/// <summary>The assembly version: 2.20.0.0.</summary>
	internal const string AssemblyVersion = "2.20.0.0";
	/// <summary>The file version: 2.20.40.0.</summary>
	internal const string AssemblyFileVersion = "2.20.40.0";
	/// <summary>The informational version: 2.20.40.0+9b6d0d99af.</summary>
	internal const string AssemblyInformationalVersion = "2.20.40.0+9b6d0d99af";
	/// <summary>Gets the name of the assembly, which may include modifying prefix and/or suffix.</summary>
	internal const string AssemblyName = "Evolution.Core.Async";
	/// <summary>Gets the title of the assembly.</summary>
	internal const string AssemblyTitle = "Evolution.Core.Async";
	/// <summary>Gets the name of the root namespace of the assembly.</summary>
	internal const string RootNamespace = "Evolution.Core.Async";
	/// <summary>The Git commit ID.</summary>
	internal const string GitCommitId = "9b6d0d99af11b3647b3a52fca4ffeb600818379e";
	/// <summary>Gets a value indicating whether this is a prerelease build.</summary>
	internal const bool IsPrerelease = false;
	/// <summary>Gets a value indicating whether this is a public release.</summary>
	internal const bool IsPublicRelease = true;
	/// <summary>Gets the configuration of this build: Debug/Release.</summary>
	internal const string AssemblyConfiguration = "Release";
	/// <summary>Gets the date of the Git commit with your current checkout.</summary>
	internal static readonly System.DateTime GitCommitDate = new System.DateTime(638458383900000000L, System.DateTimeKind.Utc);
}
