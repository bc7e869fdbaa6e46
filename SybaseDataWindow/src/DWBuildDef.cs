/*
 * Holds build and version constants for use inside the assembly.
 */
namespace Sybase.DataWindow
{
    internal class DWBuildDef
    {
        /// <summary>
        /// Readonly, not const, so uses read it at run time.
        /// </summary>
        internal static readonly string PublicKeyToken = "cc0f66dd9541b3da";
        internal const string DWNET_ASSEMBLYVERSION = "2.5.0.0";
        internal const string DWNET_BUILDVERSION = "2.5.0.7205";
    }
}
