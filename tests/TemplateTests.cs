/*
 * Renders the template the way the host would and checks the procedure source it writes. Render
 * puts the given settings in a model, attaches a fixed two-attribute instance to a transaction
 * keyed by CustomerId and CompanyId, sets the Instance and Element properties, and captures what
 * RenderCode writes. The settings decide whether a module is set, and the element path decides
 * whether the chosen node has a definition id. The last test checks only the factory.
 */
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.Template.Base;
using Artech.TemplateEngine;
using Xunit;

// One class, so that no two renders share the static configs at once.
public class TemplateTests
{
	/// <summary>
	/// The values node has a definitionId, so the path instance/values picks a node that has one,
	/// while instance/definition picks a node without one. The two definition attributes render as
	/// , &amp;ObjectName, &amp;ClassCode.
	/// </summary>
	private const string Instance = "<instance><definition><attributes><attribute name='ObjectName'/><attribute name='ClassCode'/></attributes></definition>"
		+ "<values attributesPrefix='Att' deleteAttributeValue='CustomerDeleteAttributeValue' addAttributeString='CustomerAddAttributeString' definitionId='DefinitionId'/></instance>";

	// The host's part: settings in the model, the instance on its transaction, the template by name.
	private static string Render(string settings, string elementPath)
	{
		KBModel model = new KBModel();
		model.PatternSettings[PuntoExe.Patterns.PXOAV.PXOAVSettings.PatternName] = Document(settings);
		// The output keeps the key order: &CustomerId, &CompanyId.
		Transaction transaction = new Transaction { KeyAttributeNames = new[] { "CustomerId", "CompanyId" } };
		// PXOAVInstance.Load casts Parent to Transaction, so Parent must be a transaction.
		PatternInstance instance = new PatternInstance { Model = model, PatternPart = new PatternBasePart(Document(Instance)), Parent = transaction };
		ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance("ValuesUpdateAttributeDateProcedureSource");
		template.PropertiesObject["Instance"] = instance;
		template.PropertiesObject["Element"] = new PatternInstanceElement { InternalPath = elementPath };
		StringWriter writer = new StringWriter();
		template.RenderCode(writer);
		return writer.ToString();
	}

	private static XmlDocument Document(string xml)
	{
		XmlDocument document = new XmlDocument();
		document.LoadXml(xml);
		return document;
	}

	[Fact]
	public void RendersDeleteThenAddWithIdAndModule()
	{
		string output = Render("<settings><general module='Sales'/><suffixes ValuesWORIAttributes='WORI' ValuesWORIId='Id'/></settings>", "instance/values");
		// The comparison is exact, including the CRLF line endings and the trailing blank lines.
		// The type GUID equals PartType.Procedure.
		Assert.Equal("<Part type=\"528d1c06-a9c2-420d-bd35-21dca83f12ff\">\r\n<Source><![CDATA["
			+ "call(Sales.CustomerDeleteAttributeValue,&CustomerId, &CompanyId, &AttWORIId )\r\n"
			+ "Sales.CustomerAddAttributeString.Call(&CustomerId, &CompanyId, &AttWORIId ,&OAVAttributeId ,&ValueDate.ToString(), &ObjectName, &ClassCode)\r\n"
			+ "]]>\r\n\t</Source>\r\n</Part>\r\n\r\n\r\n", output);
	}

	// An element path that matches nothing, or a node with no definition id, passes &OAVAttributeId.
	[Theory]
	[InlineData("instance/missing")]
	[InlineData("instance/definition")]
	public void RendersWithoutDefinitionIdOrModule(string elementPath)
	{
		// With no general node, Module stays null, so procedure names come out without a module
		// prefix.
		string output = Render("<settings><suffixes ValuesWORIAttributes='WORI' ValuesWORIId='Id'/></settings>", elementPath);
		Assert.Contains("call(CustomerDeleteAttributeValue,&CustomerId, &CompanyId, &OAVAttributeId )\r\n"
			+ "CustomerAddAttributeString.Call(&CustomerId, &CompanyId ,&OAVAttributeId ,&ValueDate.ToString(), &ObjectName, &ClassCode)\r\n", output);
	}

	[Fact]
	public void FactoryKnowsOnlyItsOwnName()
	{
		Template first = TemplatesClassesFactory.GetTemplateInstance("ValuesUpdateAttributeDateProcedureSource");
		Assert.IsType<ValuesUpdateAttributeDateProcedureSource>(first);
		// Each call builds a new template, so properties set on one template do not reach the
		// next.
		Assert.NotSame(first, TemplatesClassesFactory.GetTemplateInstance("ValuesUpdateAttributeDateProcedureSource"));
		Assert.Null(TemplatesClassesFactory.GetTemplateInstance("Other"));
		Assert.Null(TemplatesClassesFactory.GetTemplateInstance(null));
	}
}
