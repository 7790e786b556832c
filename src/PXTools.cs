using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	// The general settings shared by the pattern tools, loaded from the settings document.
	public static class GlobalConfigGeneral
	{
		// The module that generated objects are placed in; null or empty when none is set.
		public static string Module { get; private set; }
		public static void FromXml(XmlDocument settings)
		{
			XmlElement general = (XmlElement)settings.SelectSingleNode("settings/general");
			Module = general?.GetAttribute("module");
		}
	}
}
