// Does the host's part for the template: Example <instance.xml> <settings.xml> <element path> <key>...
// prints the procedure Part that the template renders.
using System;
using System.Linq;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.Template.Base;
using Artech.TemplateEngine;
using PuntoExe.Patterns.PXOAV;

XmlDocument instanceDocument = new XmlDocument();
instanceDocument.Load(args[0]);
XmlDocument settingsDocument = new XmlDocument();
settingsDocument.Load(args[1]);
KBModel model = new KBModel();
// PXOAVSettings.Get reads the settings back from this dictionary under the same pattern name, so
// the key must match.
model.PatternSettings[PXOAVSettings.PatternName] = settingsDocument;
// Every argument after the element path becomes a key attribute, in order. Keys A and B come out
// as &A, &B.
Transaction transaction = new Transaction { KeyAttributeNames = args.Skip(3).ToList() };
PatternInstance instance = new PatternInstance { Model = model, PatternPart = new PatternBasePart(instanceDocument), Parent = transaction };
// The factory returns null for a name it does not know, and the next line then throws.
ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance("ValuesUpdateAttributeDateProcedureSource");
template.PropertiesObject["Instance"] = instance;
template.PropertiesObject["Element"] = new PatternInstanceElement { InternalPath = args[2] };
template.RenderCode(Console.Out);
