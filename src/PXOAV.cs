using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXOAV
{
	// A PXOAV pattern instance, read from its instance document.
	public class PXOAVInstance
	{
		public PXOAVValues Values { get; private set; }
		// The names of the definition's attributes, in document order.
		public List<string> Definition { get; private set; }
		public static PXOAVInstance Load(PatternInstance instance)
		{
			XmlDocument document = instance.PatternPart.ToXmlDocument();
			XmlElement values = (XmlElement)document.SelectSingleNode("instance/values");
			PXOAVInstance oavInstance = new PXOAVInstance();
			oavInstance.Values = new PXOAVValues
			{
				AttributesPrefix = values.GetAttribute("attributesPrefix"),
				DeleteAttributeValue = values.GetAttribute("deleteAttributeValue"),
				AddAttributeString = values.GetAttribute("addAttributeString"),
				ParentTransaction = (Transaction)instance.Parent
			};
			oavInstance.Definition = document.SelectNodes("instance/definition/attributes/attribute/@name").Cast<XmlNode>().Select(name => name.Value).ToList();
			return oavInstance;
		}
	}
	// The values node of an instance: the attributes prefix, the names of the procedures that delete and
	// add a value, and the transaction that the instance is applied to.
	public class PXOAVValues
	{
		public string AttributesPrefix { get; set; }
		public string DeleteAttributeValue { get; set; }
		public string AddAttributeString { get; set; }
		public Transaction ParentTransaction { get; set; }
	}
	// The model-wide settings of the pattern, as the model stores them under the pattern's name.
	public class PXOAVSettings
	{
		public const string PatternName = "PXOAV";
		private XmlDocument document;
		public static PXOAVSettings Get(KBModel model)
		{
			PXOAVSettings settings = new PXOAVSettings();
			settings.document = model.PatternSettings[PatternName];
			return settings;
		}
		public XmlDocument ToXmlDocument()
		{
			return document;
		}
	}
}

namespace PuntoExe.Patterns.PXOAV.Helpers
{
	// The suffixes of the settings, filled by FromXml before any lookup.
	public class GlobalOAVConfig
	{
		public static GlobalOAVConfig Config { get; private set; }
		private XmlElement suffixes;
		public static void FromXml(PXOAVSettings settings)
		{
			Config = new GlobalOAVConfig();
			Config.suffixes = (XmlElement)settings.ToXmlDocument().SelectSingleNode("settings/suffixes");
		}
		// The prefix followed by the suffix set under key.
		public string Suffix(string key, string prefix)
		{
			return prefix + suffixes.GetAttribute(key);
		}
	}
	public static class ObjectNames
	{
		// The name qualified by the module of the general settings; the bare name when none is set.
		public static string ProcedureFullName(string name)
		{
			return String.IsNullOrEmpty(GlobalConfigGeneral.Module) ? name : GlobalConfigGeneral.Module + "." + name;
		}
	}
	public class DktOAVParameters
	{
		public DktOAVParameters(PXOAVInstance oavInstance, XmlNode elementNode)
		{
			XmlElement element = elementNode as XmlElement;
			HasDefinitionId = element != null && element.GetAttribute("definitionId") != "";
		}
		// Whether the element node carries a definition id; false for a null node.
		public bool HasDefinitionId { get; private set; }
	}
	public static class GlobalOAV
	{
		// The transaction's keys as variables: &Key1, &Key2.
		public static string ParmTrnKeysAsVariables(Transaction transaction)
		{
			return String.Join(", ", transaction.KeyAttributeNames.Select(name => "&" + name));
		}
		// Each definition attribute as a variable led by a comma: , &Attribute1, &Attribute2.
		public static string ParmDefinitionAttributesAsVariables(List<string> definition)
		{
			return String.Concat(definition.Select(name => ", &" + name));
		}
	}
}
