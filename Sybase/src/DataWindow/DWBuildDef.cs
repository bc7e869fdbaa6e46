using System.Resources;

namespace Sybase.DataWindow
{
	//=========================== DWBuildDef ============================

	/// <summary>
	/// Internal class for build definition
	/// </summary>

	internal class DWBuildDef
	{	
		/// <summary>
		/// The assembly version stays fixed while the build version carries the build number, so
		/// both must change together only on a new release line.
		/// </summary>
		internal const string DWNET_ASSEMBLYVERSION = "2.5.0.0";
		internal const string DWNET_BUILDVERSION    = "2.5.0.7205";
		internal static readonly string	PublicKeyToken = "cc0f66dd9541b3da" ;	
	
		//--------------------- ctor ------------------------

		/// <summary>
		/// DWBuildDef
		/// </summary>
		public DWBuildDef()
		{
		}
	}
}
