/*
 * Generates the source text of a procedure part for one pattern instance element. The part's CDATA
 * body first calls one procedure to delete an attribute value, then calls another to add the value
 * of &ValueDate as a string. The template reads its inputs (Object, Part, Instance, Element) from
 * a property table that CreatePropertiesTable builds. RenderCode reads Instance and Element, so
 * both must be set before it runs. RenderCode loads the instance and the model settings, pushes
 * the settings into global configuration, derives the variable names and then writes the text. The
 * factory at the end maps its single template name to a new template and returns null for any
 * other name.
 */
using System;
using System.Xml;
using System.IO;
using Artech.Architecture.Language.Parser;
using Artech.Architecture.Language.Parser.Source;
using Artech.Architecture.Common.Helpers;
using Artech.Architecture.Common.Collections;
using Artech.Architecture.Common.Descriptors;
using Artech.Architecture.Common.Services;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Parts;
using Artech.Genexus.Common.Parts.Procedure;
using Artech.Genexus.Common.Parts.WebForm;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Types;
using Artech.Genexus.Common.Helpers;
using Artech.Genexus.ObjectTypes;
using Artech.Udm.Framework;
using Artech.Packages.Patterns.Parser;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.ParserKnowledgeBase;
using Artech.Common.Helpers.Types;
using Artech.Template.Base;

namespace Artech.TemplateEngine
{
	// class 'ValuesUpdateAttributeDateProcedureSource'
	[System.SerializableAttribute()]
	public class ValuesUpdateAttributeDateProcedureSource : Artech.Template.Base.Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
	{
		/// <summary>
		/// Static, so every instance shares it: setting DirectoryName through any one instance
		/// changes it for all of them.
		/// </summary>
		private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for MelmeLia\\DktCompiler\\PXOAV\\";
		public virtual bool IsMainTemplate {
			get {
				return true;
			}
		}
		public virtual string DirectoryName {
			get {
				return myDirectoryName;
			}
			set {
				myDirectoryName = value;
			}
		}
		/// <summary>
		/// Like the directory name, these static strings back the instance properties and are
		/// shared by every instance of the template.
		/// </summary>
		public static string myLanguageString = "C#";
		public virtual string LanguageString {
			get {
				return myLanguageString;
			}
			set {
				myLanguageString = value;
			}
		}
		public static string myDescription = "Selection Web Form";
		public virtual string Description {
			get {
				return myDescription;
			}
			set {
				myDescription = value;
			}
		}
		public static string myTargetLanguage = "GX";
		public virtual string TargetLanguage {
			get {
				return myTargetLanguage;
			}
			set {
				myTargetLanguage = value;
			}
		}
		/* Costructor */
		public ValuesUpdateAttributeDateProcedureSource() : base()
		{
		}
		/* PropertiesObject */
		protected Artech.Helper.PropertyTable m_Properties = CreatePropertiesTable();
		/// <summary>
		/// Assigning a new table swaps the backing store of Object, Part, Instance and Element at
		/// once.
		/// </summary>
		public virtual Artech.Helper.PropertyTable PropertiesObject {
			get {
				return m_Properties;
			}
			set {
				m_Properties = value;
			}
		}
		[System.ComponentModel.DescriptionAttribute("")]
		public virtual Artech.Architecture.Common.Objects.KBObject Object {
			get {
				// The getter casts whatever is stored under this key, so a stored value of another
				// type throws InvalidCastException here.
				return ((Artech.Architecture.Common.Objects.KBObject)(m_Properties["Object"]));
			}
			set {
				m_Properties["Object"] = value;
			}
		}
		[System.ComponentModel.DescriptionAttribute("")]
		public virtual Artech.Architecture.Common.Objects.KBObjectPart Part {
			get {
				return ((Artech.Architecture.Common.Objects.KBObjectPart)(m_Properties["Part"]));
			}
			set {
				m_Properties["Part"] = value;
			}
		}
		[System.ComponentModel.DescriptionAttribute("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstance Instance {
			get {
				return ((Artech.Packages.Patterns.Objects.PatternInstance)(m_Properties["Instance"]));
			}
			set {
				m_Properties["Instance"] = value;
			}
		}
		[System.ComponentModel.DescriptionAttribute("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstanceElement Element {
			get {
				return ((Artech.Packages.Patterns.Objects.PatternInstanceElement)(m_Properties["Element"]));
			}
			set {
				m_Properties["Element"] = value;
			}
		}
		/// <summary>
		/// Discards all four stored values by replacing the table with a fresh one.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			this.m_Properties = CreatePropertiesTable();
		}
		public virtual void RenderCode(System.IO.TextWriter writer)
		{
			PuntoExe.Patterns.PXOAV.PXOAVInstance oavInstance = PuntoExe.Patterns.PXOAV.PXOAVInstance.Load(Instance);
			PuntoExe.Patterns.PXOAV.PXOAVSettings settings = PuntoExe.Patterns.PXOAV.PXOAVSettings.Get(Instance.Model);
			// Runs before the Suffix calls below, which read GlobalOAVConfig.Config, so moving
			// these loads later would derive names from the earlier configuration.
			PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.FromXml(settings);
			PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(settings.ToXmlDocument());
			XmlDocument instanceDocument = Instance.PatternPart.ToXmlDocument();
			// InternalPath is used as an XPath query into the pattern part's XML. SelectSingleNode
			// yields null when nothing matches, and that null is passed straight into the
			// parameters object.
			XmlNode elementNode = instanceDocument.SelectSingleNode(Element.InternalPath);
			PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters oavParameters = new PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters(oavInstance, elementNode);
			string attributesPrefix = oavInstance.Values.AttributesPrefix;
			// The names are chained: the WORI attributes name is derived from the prefix, and the
			// id name is then derived from that result.
			string woriAttributes = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("ValuesWORIAttributes", attributesPrefix);
			string idFromControl = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("ValuesWORIId", woriAttributes);
			Transaction parentTransaction = oavInstance.Values.ParentTransaction;
			// Builds the parent transaction's keys as a text of variable arguments, and the same
			// text is reused in both calls.
			string parmKeysAsScalarVar = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAV.ParmTrnKeysAsVariables(parentTransaction);
			#region Template
Write(writer, "<Part type=\"");
Write(writer, Artech.Genexus.Common.PartType.Procedure );
Write(writer, "\">\r\n<Source><![CDATA[call(");
Write(writer, PuntoExe.Patterns.PXOAV.Helpers.ObjectNames.ProcedureFullName(oavInstance.Values.DeleteAttributeValue) );
Write(writer, ",");
Write(writer, parmKeysAsScalarVar );
Write(writer, ", &");
// With a definition id, the first call passes the derived id variable. Without one, it falls back
// to the fixed &OAVAttributeId.
Write(writer, (oavParameters.HasDefinitionId) ? idFromControl : "OAVAttributeId");
Write(writer, " ");
Write(writer, ")\r\n");
Write(writer, PuntoExe.Patterns.PXOAV.Helpers.ObjectNames.ProcedureFullName(oavInstance.Values.AddAttributeString) );
Write(writer, ".Call(");
Write(writer, parmKeysAsScalarVar );
// In the second call the id argument appears only when HasDefinitionId is true. Otherwise it is
// dropped, so the argument count differs between the two cases. For example, if the keys text were
// "&A" and there were no definition id, this yields "Call(&A ,&OAVAttributeId
// ,&ValueDate.ToString()".
Write(writer, (oavParameters.HasDefinitionId) ? ", &"+idFromControl : "" );
Write(writer, " ");
Write(writer, ",&OAVAttributeId ,&ValueDate.ToString()");
Write(writer, PuntoExe.Patterns.PXOAV.Helpers.GlobalOAV.ParmDefinitionAttributesAsVariables(oavInstance.Definition) );
// Closes the CDATA section, then the Source and Part elements opened above.
Write(writer, ")\r\n]]>\r\n\t</Source>\r\n</Part>\r\n\r\n\r\n");
			#endregion
		}
		/// <summary>
		/// Has nothing to release.
		/// </summary>
		public virtual void DisposeDomain()
		{
		}		
		/* Protected static methods */
		private static Artech.Helper.PropertyTable CreatePropertiesTable() 
		{
			// The spec names must match the keys the accessors above use, or their lookups will
			// not find these entries.
			Artech.Helper.PropertyTable propertyTable = new Artech.Helper.PropertyTable();

			Artech.Helper.PropertySpec propertySpec;

			propertySpec = new Artech.Helper.PropertySpec("Object", typeof(Artech.Architecture.Common.Objects.KBObject), "", "");
			propertyTable.Properties.Add(propertySpec);

			propertySpec = new Artech.Helper.PropertySpec("Part", typeof(Artech.Architecture.Common.Objects.KBObjectPart), "", "");
			propertyTable.Properties.Add(propertySpec);

			propertySpec = new Artech.Helper.PropertySpec("Instance", typeof(Artech.Packages.Patterns.Objects.PatternInstance), "", "");
			propertyTable.Properties.Add(propertySpec);

			propertySpec = new Artech.Helper.PropertySpec("Element", typeof(Artech.Packages.Patterns.Objects.PatternInstanceElement), "", "");
			propertyTable.Properties.Add(propertySpec);


			return propertyTable;
		}
	}

	// class 'TemplatesClassesFactory'
	[System.SerializableAttribute()]
	public class TemplatesClassesFactory
	{
		// An private constructor so no instances can be created
		private TemplatesClassesFactory()
		{
		}
		// the static method to call the constructors of the classes
		public static Artech.Template.Base.Template GetTemplateInstance(string templateName)
		{
			// An exact, case-sensitive ordinal string comparison, so any other spelling returns
			// null.
			if (templateName == "ValuesUpdateAttributeDateProcedureSource")
			{
				return new Artech.TemplateEngine.ValuesUpdateAttributeDateProcedureSource();
			}
			else
				return null;
		}
	}
}
