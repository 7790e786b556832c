// Stand-in for the host that loads pattern templates (the IDE behind the Artech.* namespaces), which is
// not to be had here: only the members that the template and src/ call, plus the empty namespaces that
// the template's using lines name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Artech.Template.Base
{
	public class Template
	{
		protected void Write(TextWriter writer, object value)
		{
			writer.Write(value);
		}
	}
	public interface ITemplateInterface
	{
		Artech.Helper.PropertyTable PropertiesObject { get; set; }
		void RenderCode(TextWriter writer);
	}
	public interface ITemplateInfoInterface
	{
	}
	public interface IMainTemplateInterface
	{
	}
}

namespace Artech.Helper
{
	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
		}
	}
	public class PropertyTable
	{
		private Dictionary<string, object> values = new Dictionary<string, object>();
		public List<PropertySpec> Properties { get; } = new List<PropertySpec>();
		public object this[string name]
		{
			get
			{
				object value;
				values.TryGetValue(name, out value);
				return value;
			}
			set
			{
				values[name] = value;
			}
		}
	}
}

namespace Artech.Architecture.Common.Objects
{
	public class KBModel
	{
		public Dictionary<string, XmlDocument> PatternSettings { get; } = new Dictionary<string, XmlDocument>();
	}
	public class KBObject
	{
		public KBModel Model { get; set; }
	}
	public class KBObjectPart
	{
	}
}

namespace Artech.Packages.Patterns.Objects
{
	public class PatternBasePart : Artech.Architecture.Common.Objects.KBObjectPart
	{
		private XmlDocument document;
		public PatternBasePart(XmlDocument document)
		{
			this.document = document;
		}
		public XmlDocument ToXmlDocument()
		{
			return document;
		}
	}
	public class PatternInstance : Artech.Architecture.Common.Objects.KBObject
	{
		public PatternBasePart PatternPart { get; set; }
		public Artech.Architecture.Common.Objects.KBObject Parent { get; set; }
	}
	public class PatternInstanceElement
	{
		public string InternalPath { get; set; }
	}
}

namespace Artech.Genexus.Common.Objects
{
	public class Transaction : Artech.Architecture.Common.Objects.KBObject
	{
		public IList<string> KeyAttributeNames { get; set; }
	}
}

namespace Artech.Genexus.Common
{
	public static class PartType
	{
		public static readonly Guid Procedure = new Guid("528d1c06-a9c2-420d-bd35-21dca83f12ff");
	}
}

namespace Artech.Architecture.Language.Parser { }
namespace Artech.Architecture.Language.Parser.Source { }
namespace Artech.Architecture.Common.Helpers { }
namespace Artech.Architecture.Common.Collections { }
namespace Artech.Architecture.Common.Descriptors { }
namespace Artech.Architecture.Common.Services { }
namespace Artech.Genexus.Common.Parts { }
namespace Artech.Genexus.Common.Parts.Procedure { }
namespace Artech.Genexus.Common.Parts.WebForm { }
namespace Artech.Genexus.Common.Types { }
namespace Artech.Genexus.Common.Helpers { }
namespace Artech.Genexus.ObjectTypes { }
namespace Artech.Udm.Framework { }
namespace Artech.Packages.Patterns.Parser { }
namespace Artech.Packages.Patterns.ParserKnowledgeBase { }
namespace Artech.Common.Helpers.Types { }
