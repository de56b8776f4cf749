/*
 * Adds SiLA command documentation to the WSDL that WCF exports for a service.
 * WsdlDocumentationAttribute acts as a contract behavior, an operation behavior and a WSDL export
 * extension at once. Its ApplyDispatchBehavior overloads record whether it is attached to a
 * contract or to an operation, and ExportContract uses that record to write either a port-type
 * Summary or an operation-level SiLACommandDescription element. For operations, reflection reads
 * the parameters and return value of the synchronous method, and each
 * WsdlParamOrReturnDocumentationAttribute on them becomes a Parameter or Response element.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Serialization;

namespace AITester {
        /// <summary>
        /// One class serves as contract or operation behavior depending on where it is applied. In
        /// both cases the Text or WsdlDocElement given to it becomes the content of the Summary
        /// element.
        /// </summary>
        public class WsdlDocumentationAttribute : System.Attribute, System.ServiceModel.Description.IContractBehavior,
        	System.ServiceModel.Description.IOperationBehavior, System.ServiceModel.Description.IWsdlExportExtension
        {
        	
        	/// <summary>
        	/// This element is optional. It is deep-imported into the WSDL's own document and
        	/// placed after the Summary text.
        	/// </summary>
        	private System.Xml.XmlElement customWsdlDocElement;
        	
        	private string text;
        	
        	/// <summary>
        	/// Only the contract-level ApplyDispatchBehavior sets this. When it is non-null,
        	/// ExportContract writes port-type documentation and stops there.
        	/// </summary>
        	private System.ServiceModel.Description.ContractDescription contractDescription;
        	
        	/// <summary>
        	/// The operation-level ApplyDispatchBehavior sets this. ExportContract uses it to find
        	/// the WSDL operation, and both Insert helpers use its SyncMethod for reflection, so it
        	/// must be set before export reaches the operation branch.
        	/// </summary>
        	private System.ServiceModel.Description.OperationDescription operationDescription;
        	
        	/// <summary>
        	/// In this text-only form WsdlDocElement stays null, so Summary holds just this text.
        	/// </summary>
        	public WsdlDocumentationAttribute(string text)
        	{
        		this.text = text;
        	}
        	
        	/// <summary>
        	/// In this element form Text stays null unless it is later set through the property, so
        	/// Summary gets no leading text.
        	/// </summary>
        	public WsdlDocumentationAttribute(System.Xml.XmlElement wsdlDocElement)
        	{
        		this.customWsdlDocElement = wsdlDocElement;
        	}
        	
        	public System.Xml.XmlElement WsdlDocElement
        	{
        		get
        		{
        			return this.customWsdlDocElement;
        		}
        		set
        		{
        			this.customWsdlDocElement = value;
        		}
        	}
        	
        	public string Text
        	{
        		get
        		{
        			return this.text;
        		}
        		set
        		{
        			this.text = value;
        		}
        	}
        	
        	/// <summary>
        	/// This is written into the isCommonCommand attribute in lower case, "true" or "false",
        	/// because bool.ToString yields "True" or "False".
        	/// </summary>
        	public bool IsCommonCommand { get; set; }
        	
        	/// <summary>
        	/// This is copied verbatim into estimatedDuration, and only when it is non-empty. No
        	/// duration format is checked here.
        	/// </summary>
        	public string EstimatedDuration { get; set; }

        	#region IWsdlExportExtension Members

        	/// <summary>
        	/// This runs during WSDL generation. Which branch runs depends on which
        	/// ApplyDispatchBehavior stored a description: a contract-level instance documents the
        	/// port type, and an operation-level instance documents its own WSDL operation.
        	/// </summary>
        	public void ExportContract(System.ServiceModel.Description.WsdlExporter exporter,
        		System.ServiceModel.Description.WsdlContractConversionContext context)
        	{
        		// PortType
        		if (contractDescription != null)
        		{
        			// The plain documentation string is emptied, and the content comes from the
        			// Summary element appended below.
        			context.WsdlPortType.Documentation = string.Empty;
        			System.Xml.XmlElement customDocElement =
        				context.WsdlPortType.DocumentationElement.OwnerDocument.CreateElement("Summary");
        			// InnerText is set before the imported element is appended. Assigning
        			// InnerText replaces all child nodes, so doing it afterwards would drop the
        			// custom element.
        			customDocElement.InnerText = this.Text;
        			// ImportNode with deep set to true copies the element and its subtree into the
        			// WSDL's document, because a node owned by another XmlDocument cannot be
        			// appended directly.
        			if (this.customWsdlDocElement != null)
        				customDocElement.AppendChild(customDocElement.OwnerDocument.ImportNode(this.customWsdlDocElement, true));
        			context.WsdlPortType.DocumentationElement.AppendChild(customDocElement);
        			// Returning here keeps a contract-level instance from also writing operation
        			// documentation.
        			return;
        		}
        		
        		// Operation
        		System.Web.Services.Description.Operation operation = context.GetOperation(this.operationDescription);
        		// GetOperation maps the stored OperationDescription to its WSDL operation, and
        		// documentation is written only when one is found.
        		if (operation != null)
        		{
        			operation.Documentation = string.Empty;

        			// Add new Documentation element, containing the SilaCommandDescriptionElement
        			System.Xml.XmlDocument bindingDoc = operation.DocumentationElement.OwnerDocument;
        			// The result has the shape <SiLACommandDescription
        			// xsi:noNamespaceSchemaLocation=...
        			// isCommonCommand="false"><Summary>text</Summary><Parameter/>...<Response/>...</SiLACommandDescription>,
        			// with estimatedDuration added when set.
        			System.Xml.XmlElement SiLACommandDescriptionXmlElement = 
        				bindingDoc.CreateElement("SiLACommandDescription");

        			// The schema location attribute lives in the XML Schema instance namespace
        			// under the xsi prefix. InsertReturnInfo reuses this prefix for its xsi:type
        			// attributes.
        			System.Xml.XmlAttribute xsiSchema = 
        				bindingDoc.CreateAttribute("noNamespaceSchemaLocation", 
        				                            "http://www.w3.org/2001/XMLSchema-instance");
        			xsiSchema.Prefix = "xsi";
        			xsiSchema.InnerText = "http://sila-standard.org/schemata/SoapAnnotation 1.2.xsd";
        			SiLACommandDescriptionXmlElement.Attributes.Append(xsiSchema);
        			System.Xml.XmlAttribute isCommonCommandAttribute = 
        			                            bindingDoc.CreateAttribute("isCommonCommand");
        			isCommonCommandAttribute.Value = this.IsCommonCommand.ToString().ToLower();
        			SiLACommandDescriptionXmlElement.Attributes.Append(isCommonCommandAttribute);

		        	if( !string.IsNullOrEmpty(this.EstimatedDuration))
		        	{
		        		// estimatedDuration="P0Y0M0DT0H0M10.5S"
		        		XmlAttribute estimatedDurationAttribute = bindingDoc.CreateAttribute("estimatedDuration");
		        		estimatedDurationAttribute.Value = this.EstimatedDuration;
		        		SiLACommandDescriptionXmlElement.Attributes.Append(estimatedDurationAttribute);
		        	}

        			System.Xml.XmlElement summaryElement = bindingDoc.CreateElement("Summary");
        			summaryElement.InnerText = this.Text;
        			if (this.customWsdlDocElement != null)
        				summaryElement.AppendChild(bindingDoc.ImportNode(this.customWsdlDocElement, true));
        			SiLACommandDescriptionXmlElement.AppendChild(summaryElement);
        			// The description is attached before the helpers run, and they append to this
        			// same element. Its children therefore come in the order Summary, then
        			// Parameters, then Responses.
        			operation.DocumentationElement.AppendChild(SiLACommandDescriptionXmlElement);

        			InsertParameterInfo(bindingDoc, SiLACommandDescriptionXmlElement);
        			// xsiSchema is passed in only so that each Response's type attribute gets the
        			// same prefix as the schema location.
        			InsertReturnInfo(bindingDoc, SiLACommandDescriptionXmlElement, xsiSchema);
        		}
        	}

        	/// <summary>
        	/// No endpoint-level documentation is written.
        	/// </summary>
        	public void ExportEndpoint(System.ServiceModel.Description.WsdlExporter exporter,
        		System.ServiceModel.Description.WsdlEndpointConversionContext context)
        	{
        	}
        	
        	/// <summary>
        	/// This builds Parameter elements from the stored operation's synchronous method, in
        	/// parameter declaration order.
        	/// </summary>
        	private void InsertParameterInfo(System.Xml.XmlDocument owner, System.Xml.XmlElement commandDesc)
       		{
        		System.Reflection.ParameterInfo[] parameters = operationDescription.SyncMethod.GetParameters();
        		for (int i = 0; i < parameters.Length; i++)
        		{
        			object[] paramAttribs = parameters[i].GetCustomAttributes(typeof(WsdlParamOrReturnDocumentationAttribute),
        			                                                          false);

        			// A parameter with no attribute, or with several (AllowMultiple permits that),
        			// gets no Parameter element at all.
        			if (paramAttribs.Length == 1)
        			{
        				WsdlParamOrReturnDocumentationAttribute paramOrReturnAttribute =
        					(WsdlParamOrReturnDocumentationAttribute)paramAttribs[0];

        				System.Xml.XmlElement parameterElement = owner.CreateElement("Parameter");

        				System.Xml.XmlAttribute parameterNameAttribute = owner.CreateAttribute("name");
        				parameterNameAttribute.Value = parameters[i].Name;
        				parameterElement.InnerText = paramOrReturnAttribute.ParamComment;
        				parameterElement.Attributes.Append(parameterNameAttribute);

        				// These four optional attributes are tested against null, not empty, so an
        				// empty string is still emitted as an empty attribute.
        				if (paramOrReturnAttribute.MinValue != null)
        				{
        					XmlAttribute minV = owner.CreateAttribute("minValue");
        					minV.Value = paramOrReturnAttribute.MinValue;
        					parameterElement.Attributes.Append(minV);
        				}

        				if (paramOrReturnAttribute.MaxValue != null)
        				{
        					XmlAttribute maxV = owner.CreateAttribute("maxValue");
        					maxV.Value = paramOrReturnAttribute.MaxValue;
        					parameterElement.Attributes.Append(maxV);
        				}

        				if (paramOrReturnAttribute.Unit != null)
        				{
        					XmlAttribute unit = owner.CreateAttribute("unit");
        					unit.Value = paramOrReturnAttribute.Unit;
        					parameterElement.Attributes.Append(unit);
        				}
        				
        				if (paramOrReturnAttribute.DefaultValue != null)
        				{
        					XmlAttribute defaultValueAttribute = owner.CreateAttribute("defaultValue");
        					defaultValueAttribute.Value = paramOrReturnAttribute.DefaultValue;
        					parameterElement.Attributes.Append(defaultValueAttribute);
        				}

        				// Insert complex Parameter proerties
        				if (paramOrReturnAttribute.Type ==
        				    WsdlParamOrReturnDocumentationAttribute.ResponseType.complexParameter)
        				{
        					// Only complexParameter adds typeName and a type attribute holding the
        					// enum member name. For example, TypeName "Plate" gives
        					// typeName="Plate" type="complexParameter", while standardParameter
        					// and other values emit neither attribute.
        					parameterElement.SetAttribute("typeName", paramOrReturnAttribute.TypeName);

	        				XmlAttribute paramType = owner.CreateAttribute("type");
        					paramType.InnerText = paramOrReturnAttribute.Type.ToString();
        					parameterElement.Attributes.Append(paramType);
        				}
        				
        				commandDesc.AppendChild(parameterElement);
        			}
        		}
        	}

        	/// <summary>
        	/// This adds one Response element for each WsdlParamOrReturnDocumentationAttribute on
        	/// the method's return value. With none, the command description gets no Response.
        	/// </summary>
        	private void InsertReturnInfo(System.Xml.XmlDocument owner, System.Xml.XmlElement commandDesc, System.Xml.XmlAttribute schema)
        	{
        		//Return param type
        		object[] returnAttributes = operationDescription.SyncMethod.ReturnParameter.GetCustomAttributes(typeof(WsdlParamOrReturnDocumentationAttribute ),
        		                                                                                                 false);

        		if( returnAttributes.Length > 0 )
        		{
        			foreach (WsdlParamOrReturnDocumentationAttribute currRetAttrib in returnAttributes)
        			{
        				System.Xml.XmlElement returns = owner.CreateElement("Response");
        				// The enum member name is both the xsi:type value and the key for the
        				// branches below, so renaming a ResponseType member changes the emitted
        				// WSDL.
        				string responseType = currRetAttrib.Type.ToString();

        				System.Xml.XmlAttribute returnXsiType = owner.CreateAttribute("type",
        				                                                              "http://www.w3.org/2001/XMLSchema-instance");
        				returnXsiType.Prefix = schema.Prefix;
        				returnXsiType.InnerText = responseType;
        				returns.Attributes.Append(returnXsiType);

        				// Return description
        				System.Xml.XmlElement returnComment = owner.CreateElement("Description");
        				returnComment.InnerText = currRetAttrib.ParamComment;
        				returns.AppendChild(returnComment);

        				// complexResponse adds a TypeName child, and standardResponse adds
        				// parameterSetCount and up to eight Value children. Any other Type adds
        				// only Description and, if set, Version.
        				if (responseType.CompareTo(WsdlParamOrReturnDocumentationAttribute.ResponseType.complexResponse.ToString()) == 0)
        				{
        					System.Xml.XmlElement responseDataTypeName = owner.CreateElement("TypeName");
        					responseDataTypeName.InnerText = currRetAttrib.TypeName;
        					returns.AppendChild(responseDataTypeName);
        				}
        				else if (responseType.CompareTo(WsdlParamOrReturnDocumentationAttribute.ResponseType.standardResponse.ToString()) == 0)
        				{
        					System.Xml.XmlAttribute returnParameterSetCount =
        						owner.CreateAttribute("parameterSetCount");
        					// For example, ParameterSetCount 2 with Value1Name "Temp", Value1Type
        					// "double", Value1Unit "C" and the other names null gives
        					// parameterSetCount="2" and a single <Value name="Temp" type="double"
        					// unit="C"/>. An unset count is written as "0".
        					returnParameterSetCount.Value = currRetAttrib.ParameterSetCount.ToString();
        					returns.Attributes.Append(returnParameterSetCount);

        					// Value1
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value1Name,
        					                      currRetAttrib.Value1Type,
        					                      currRetAttrib.Value1Unit);

        					// Value2
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value2Name,
        					                      currRetAttrib.Value2Type,
        					                      currRetAttrib.Value2Unit);

        					// Value3
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value3Name,
        					                      currRetAttrib.Value3Type,
        					                      currRetAttrib.Value3Unit);

        					// Value4
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value4Name,
        					                      currRetAttrib.Value4Type,
        					                      currRetAttrib.Value4Unit);

        					// Value5
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value5Name,
        					                      currRetAttrib.Value5Type,
        					                      currRetAttrib.Value5Unit);

        					// Value6
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value6Name,
        					                      currRetAttrib.Value6Type,
        					                      currRetAttrib.Value6Unit);

        					// Value7
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value7Name,
        					                      currRetAttrib.Value7Type,
        					                      currRetAttrib.Value7Unit);

        					// Value8
        					InsertValueAttributes(owner, returns,
        					                      currRetAttrib.Value8Name,
        					                      currRetAttrib.Value8Type,
        					                      currRetAttrib.Value8Unit);
        				}
        				// Version is appended last, after any TypeName or Value children, and only
        				// when it is non-empty.
        				string version = currRetAttrib.Version;

        				if (!string.IsNullOrEmpty(version))
        				{
        					System.Xml.XmlElement returnVersionComment = owner.CreateElement("Version");
        					returnVersionComment.InnerText = version;
        					returns.AppendChild(returnVersionComment);
        				}

        				commandDesc.AppendChild(returns);
        			}
        		}
        	}

        	/// <summary>
        	/// A slot whose name is null or empty is skipped entirely, even if its type or unit is
        	/// set. Type and unit are independent optional attributes, so a slot with only a name
        	/// yields a bare &lt;Value name="..."/&gt;.
        	/// </summary>
        	private static void InsertValueAttributes(System.Xml.XmlDocument owner, System.Xml.XmlElement returnsElement,
        	                                          string name, string type, string unit)
        	{
        		if( string.IsNullOrEmpty(name) )
        			return;
        		
        		System.Xml.XmlElement valueElem = owner.CreateElement("Value");
        		
        		XmlAttribute nameAttrib = owner.CreateAttribute("name");
        		nameAttrib.Value = name;
        		valueElem.Attributes.Append(nameAttrib);
        		
        		if( !string.IsNullOrEmpty(type) )
        		{
        			System.Xml.XmlAttribute typeAttrib = owner.CreateAttribute("type");
        			typeAttrib.Value = type;
        			valueElem.Attributes.Append(typeAttrib);
        		}
        		
        		if( !string.IsNullOrEmpty(unit) )
        		{
        			System.Xml.XmlAttribute unitAttrib = owner.CreateAttribute("unit");
        			unitAttrib.Value = unit;
        			valueElem.Attributes.Append(unitAttrib);
        		}
        		
        		returnsElement.AppendChild(valueElem);
        	}

        	#endregion

        	#region IContractBehavior Members

        	/// <summary>
        	/// This and the other empty behavior members are required by the interfaces and change
        	/// nothing in bindings, proxies or validation.
        	/// </summary>
        	public void AddBindingParameters(System.ServiceModel.Description.ContractDescription description,
        		System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection parameters)
        	{
        	}

        	public void ApplyClientBehavior(System.ServiceModel.Description.ContractDescription description,
        		System.ServiceModel.Description.ServiceEndpoint endpoint,
                                                          System.ServiceModel.Dispatcher.ClientRuntime proxy)
        	{
        	}

        	/// <summary>
        	/// This only stores the contract, which switches ExportContract to port-type
        	/// documentation. The dispatch runtime is left untouched.
        	/// </summary>
        	public void ApplyDispatchBehavior(System.ServiceModel.Description.ContractDescription description,
        		System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.DispatchRuntime dispatch)
        	{
        		this.contractDescription = description;
        	}

        	public void Validate(System.ServiceModel.Description.ContractDescription description,
        		System.ServiceModel.Description.ServiceEndpoint endpoint)
        	{
        	}

        	#endregion

        	#region IOperationBehavior Members

        	public void AddBindingParameters(System.ServiceModel.Description.OperationDescription description,
        		System.ServiceModel.Channels.BindingParameterCollection parameters)
        	{
        	}

        	public void ApplyClientBehavior(System.ServiceModel.Description.OperationDescription description,
        		System.ServiceModel.Dispatcher.ClientOperation proxy)
        	{
        	}

        	/// <summary>
        	/// This only stores the operation, so that ExportContract can find its WSDL operation
        	/// and reflect over its synchronous method.
        	/// </summary>
        	public void ApplyDispatchBehavior(System.ServiceModel.Description.OperationDescription description,
        		System.ServiceModel.Dispatcher.DispatchOperation dispatch)
        	{
        		this.operationDescription = description;
        	}

        	public void Validate(System.ServiceModel.Description.OperationDescription description)
        	{
        	}
        	#endregion
        }
        #region General Sila definitions and enumerations
        /// <summary>
        /// This custom attribute is used to add documentation elements to the WSDL document.
        /// </summary>
        [AttributeUsage(AttributeTargets.GenericParameter | AttributeTargets.Parameter |
        AttributeTargets.ReturnValue, AllowMultiple = true)]
        public class WsdlParamOrReturnDocumentationAttribute : Attribute
        {
        	/// <summary>
        	/// Member names are written out as text: the response kinds go into xsi:type on
        	/// Response, and complexParameter goes into type on Parameter. An unset Type is
        	/// noResponse, which yields a Response with only Description and Version.
        	/// </summary>
        	public enum ResponseType
        	{
        		noResponse = 0 ,
        		standardResponse = 1,
        		complexResponse = 2,
        		
        		standardParameter = 3,
        		complexParameter = 4,
        	}

        	/// <summary>
        	/// docComment becomes the inner text of a Parameter element or the Description text of
        	/// a Response.
        	/// </summary>
        	public WsdlParamOrReturnDocumentationAttribute(string docComment)
        	{
        		this.ParamComment = docComment;
        	}
        	
        	public string ParamComment { get; set; }

        	/// <summary>
        	/// MinValue, MaxValue, Unit and DefaultValue appear only on Parameter elements.
        	/// </summary>
        	public string MinValue { get; set; }
        	public string MaxValue { get; set; }
        	public string Unit { get; set; }
        	public string DefaultValue { get; set; }
        	public WsdlParamOrReturnDocumentationAttribute.ResponseType Type { get; set; }
        	/// <summary>
        	/// TypeName becomes a typeName attribute for complexParameter and a TypeName element
        	/// for complexResponse.
        	/// </summary>
        	public string TypeName { get; set; }
        	public string ParameterName { get; set; }
        	/// <summary>
        	/// This is written as parameterSetCount, only for standardResponse.
        	/// </summary>
        	public int ParameterSetCount { get; set; }
        	public string Version { get; set; }
        	/// <summary>
        	/// There are eight name, type and unit groups, processed in order 1 to 8. Each becomes
        	/// a Value element under a standardResponse when its name is non-empty.
        	/// </summary>
        	public string Value1Name { get; set; }
        	public string Value1Type { get; set; }
        	public string Value1Unit { get; set; }
        	public string Value2Name { get; set; }
        	public string Value2Type { get; set; }
        	public string Value2Unit { get; set; }
        	public string Value3Name { get; set; }
        	public string Value3Type { get; set; }
        	public string Value3Unit { get; set; }
        	public string Value4Name { get; set; }
        	public string Value4Type { get; set; }
        	public string Value4Unit { get; set; }
        	public string Value5Name { get; set; }
        	public string Value5Type { get; set; }
        	public string Value5Unit { get; set; }
        	public string Value6Name { get; set; }
        	public string Value6Type { get; set; }
        	public string Value6Unit { get; set; }
        	public string Value7Name { get; set; }
        	public string Value7Type { get; set; }
        	public string Value7Unit { get; set; }
        	public string Value8Name { get; set; }
        	public string Value8Type { get; set; }
        	public string Value8Unit { get; set; }
        }
	#endregion
}
