/*
 * Holds one node of an extension's configuration tree: a name, attribute name/value pairs,
 * optional text, child nodes, and a parent that is either the extension or another node. Attribute
 * and text reads swap resource-name values for strings from the plugin descriptor of the owning
 * extension, which is found by walking up the parent chain. InstantiateExtension reads an
 * executable spec from an attribute, from the text, or from a nested child node, then loads the
 * type through the chosen plugin and creates an instance. Each failure is logged through Platform
 * and thrown as CoreException. Callers set the parent, name, attributes, text and children after
 * construction, and lookups before SetAttributes return null.
 */
using System;
using System.Collections;

using LANRITEC.Util;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Runtime.Impl.Registry
{
	/// <summary>
	/// 插件描述中用<code>&lt;extension&gt;</code>描述的扩展定义点下的配置定义节点 element 为每个配置节点的描述。与<code>Element</code>不同的是，<code>ConfigurationElement</code>的实例有<code>children</code> 和<code>parent</code>，而<code>Element</code>则没有；这样是为了使两者的数据尽量少，提供效率。<code>ConfigurationElement.create()</code> 方法可以完成从<code>Element</code>生成<code>ConfigurationElement</code>实例。<code>RuntimPlugin.getExtensionRegistry(Plugin plugin)</code> 返回所有已启动的扩展。
	/// </summary>
	/// <seealso cref="LANRITEC.Core.Runtime.Registry.IConfigurationElement" />
	internal class ConfigurationElement : LANRITEC.Core.Runtime.Registry.IConfigurationElement
	{
		/// <summary>
		/// These names are read from the first child node when the executable spec is written as
		/// nested markup, with plugin and class attributes and parameter children that each carry a
		/// name and a value.
		/// </summary>
		public const  string XmlAttrExecPlugin    = "plugin";
		public const  string XmlAttrExecClass     = "class"; 
		public const  string XmlElemExecParameter = "parameter";
		public const  string XmlAttrExecParameterName = "name";
		public const  string XmlAttrExecParameterValue = "value";

		/// <summary> 定义这个<code>ConfigurationElement</code>实例所属的<code>Extension</code>对象或<code>ConfigurationElement</code>实例；<code>ConfigurationElement</code>实例的<code>parent</code>属性必须被设置。若<code>parent</code>不是<code>Extension</code>实例时，应该是<code>ConfigurationElement</code>对象。</summary>
		private object parent;

		/// <summary> 配置定义节点的名称。 </summary>
		private string name;

		/// <summary> 配置定义节点的属性列表。 </summary>
		private Attributes attributes = null;

		/// <summary> 配置定义节点的文字，<code>ConfigurationElement</code>实例的<code>value</code>属性的原始版本。这可能是一个资源字符串（包含"%<code>resource_name</code>"）；要用"%"字符作为表示字符，应双写这个字符，如"%%"。</summary>
		private string textValue;
		
		/// <summary> 配置定义节点的子节点列表；</summary>
		private LANRITEC.Core.Runtime.Registry.IConfigurationElement[] children;

		//~ constructors ......................

		/// <summary> 构造一个新的<code>ConfigurationElement</code>实例，<code>parent</code>属性被设置为传进的对象。</summary>
		/// <param name="parent">父对象</param>
		public ConfigurationElement(object parent)
		{
			// The Parent setter assigns the field with no checks, so the value is not validated
			// here.
			this.Parent = parent;
		}

		//~ methods ...........................

		/// <summary> 激活一个扩展定义。
		/// <p> 扩展定义可通过两个途径获得，一个是属性，一个是配置节点；根节点中读出的配置节点，在部分扩展点定义中，有元素格式的扩展节点，这就是一个扩展定义。如：</p>
		/// <pre>
		/// &lt;extension id="cmd1" point="org.eclipse.ui.commands"&gt;
		///   &lt;command name="%workbench.command.about" id="org.eclipse.ui.help.aboutAction"
		///        category="org.eclipse.ui.category.help" categoryName="%workbench.command.category.help"
		///        helpContextId="org.eclipse.ui.about_command_context"&gt;
		///   &lt;/command&gt;
		/// &lt;/extension&gt;
		/// </pre>
		/// <p>在这个例子中，<code>command</code>为一个扩展定义，<code>category</code>与<code>helpContextId</code>不是扩展定义。若工作台的插件描述文件中还有：</p>
		/// <pre>
		/// &lt;extension point="org.eclipse.ui.actionDefinitions"&gt;
		///   &lt;definition id="org.eclipse.ui.help.aboutAction" class="some-action-class-full-name" /&gt;
		/// &lt;/extension&gt;
		/// </pre>
		/// <p>则<code>definition</code>节点的<code>class</code>属性也是一个扩展定义。</p>
		/// <p>在配置定义节点中找到的第一个扩展定义。如上面前一例子中，<code>ConfigurationElement</code>实例的<code>parent</code>属性的属性值为<code>LANRITEC.Core.Runtime.Impl.Registry.ConfigurationElement.XmlAttrExecClass</code> 即<code>class</code>的<code>command</code>元素<code>ConfigurationElement</code>实例即被认为是找到的扩展定义。</p>
		/// </summary>
		/// <returns> 指向一个扩展定义的对象。</returns>
		public object InstantiateExtension(string attributeName)
		{
			string execValue = null;

			string execPluginName = null;
			string execClassName = null;
			object execData = null;

			// When a name is given, the spec comes from that attribute with resources resolved and
			// without trimming. When the name is null, the spec comes from the trimmed text, and
			// text that is only whitespace counts as missing.
			if (attributeName != null)
				execValue = GetAttribute(attributeName);
			else
			{
				execValue = this.Value;
				if (execValue != null)
				{
					execValue = execValue.Trim();
					if (execValue.Equals(String.Empty))
						execValue = null;
				}
			}

			if (execValue != null)
			{
				string execClass = null;

				// The value is split at the first colon, so "my.Plugin/My.Type:arg" gives the
				// class part "my.Plugin/My.Type" and the data string "arg". Without a colon the
				// data stays null.
				int ind = execValue.IndexOf(':');
				if (ind != -1)
				{
					execClass = execValue.Substring(0, (ind) - (0)).Trim();
					execData = execValue.Substring(ind + 1).Trim();
				}
				else
					execClass = execValue;

				// The first slash in the class part separates the plugin id from the type name, so
				// "my.Plugin/My.Type" gives plugin "my.Plugin" and class "My.Type". With no slash
				// the plugin name stays null, and the extension's own plugin is used.
				ind = execClass.IndexOf('/');
				if (ind != -1)
				{
					execPluginName = execClass.Substring(0, (ind) - (0)).Trim();
					execClassName = execClass.Substring(ind + 1).Trim();
				}
				else
					execClassName = execClass;
			}
			else
			{
				// This branch runs only when no attribute value or text was found. Only the first
				// child with the matching name supplies the plugin, class and parameters, and any
				// later matches are ignored.
				LANRITEC.Core.Runtime.Registry.IConfigurationElement[] execNodes = GetChildren(attributeName);
				if (execNodes.Length > 0)
				{
					LANRITEC.Core.Runtime.Registry.IConfigurationElement execNode = execNodes[0];

					execPluginName = execNode.GetAttribute(XmlAttrExecPlugin);
					execClassName = execNode.GetAttribute(XmlAttrExecClass);

					LANRITEC.Core.Runtime.Registry.IConfigurationElement[] execParameterNodes = execNode.GetChildren(XmlElemExecParameter);
					if (execParameterNodes.Length > 0)
					{
						// Each parameter child becomes a Hashtable entry keyed by its name
						// attribute. Entries without a name are skipped, a repeated name keeps the
						// last value, and a value may be null. The table is passed as data only
						// when it holds at least one entry.
						System.Collections.Hashtable exParas = new System.Collections.Hashtable(execParameterNodes.Length);
						for (int indPara = 0; indPara < execParameterNodes.Length; indPara++)
						{
							string exParaName = execParameterNodes[indPara].GetAttribute(XmlAttrExecParameterName);
							if (exParaName != null)
								exParas[exParaName] = execParameterNodes[indPara].GetAttribute(XmlAttrExecParameterValue);
						}
						if (exParas.Count > 0)
							execData = exParas;
					}
				}
			}
			// A missing or empty class name, such as from an attribute whose value is "", is
			// logged and thrown through ThrowException. Because of this, the call below always
			// receives a class name.
			if (execClassName == null || execClassName.Equals(String.Empty))
			{
				string msg = RuntimePlugin.Message.Format("Plugin.ExtDefNotFound", new object[]{ (attributeName != null ? attributeName : "null") });
				ThrowException(msg, null);
			}

			// The owning extension must be reachable here, because its plugin is the default
			// loader when the spec names no other plugin.
			return InstantiateExtension(Extension.PluginDescriptor.Plugin, execPluginName, execClassName, execData, this, attributeName);
		}

		/// <summary> 配置定义节点所属的扩展定义节点。如果<code>parent</code>属性是另一个<code>ConfigurationElement</code>实例，可通过递归的方式查找到扩展定义节点。这个属性不被设置或无法被设置（<code>Value</code>为<code>null</code>）时为<code>null</code>。<see cref="LANRITEC.Core.Runtime.Impl.Registry.ConfigurationElement.Parent"/></summary>
		public LANRITEC.Core.Runtime.Registry.IExtension Extension
		{
			get
			{
				// A direct extension parent is returned at once. Otherwise the loop climbs through
				// node parents until it reaches an extension, and returns null if the chain ends
				// in null or in any other kind of object.
				if (parent is LANRITEC.Core.Runtime.Registry.IExtension)
					return (LANRITEC.Core.Runtime.Registry.IExtension) parent;
				if (parent is LANRITEC.Core.Runtime.Registry.IConfigurationElement)
				{
					LANRITEC.Core.Runtime.Registry.IConfigurationElement ele = (LANRITEC.Core.Runtime.Registry.IConfigurationElement) parent;
					while (ele != null)
					{
						object obj = ele.Parent;
						if (obj is LANRITEC.Core.Runtime.Registry.IExtension)
							return (LANRITEC.Core.Runtime.Registry.IExtension) obj;
						if (obj is LANRITEC.Core.Runtime.Registry.IConfigurationElement)
							ele = (LANRITEC.Core.Runtime.Registry.IConfigurationElement) obj;
						else
							ele = null;
					}
				}

			return null;
			}
		}

		/// <summary> 配置定义节点的名称。这不可被设置为<code>null</code>或设置后为<code>null</code>。<see cref="LANRITEC.Core.Runtime.Impl.Registry.ConfigurationElement.Name"/></summary>
		public string Name
		{

			set
			{
				// Surrounding whitespace is trimmed, and an empty result is stored as null, so
				// both "" and "  " leave the name null.
				this.name = value != null?value.Trim():null;
				if (this.name == String.Empty)
					this.name = null;
			}

			get
			{
				return name;
			}
		}

		/// <summary> 返回所有属性字符串。如果没有属性则返回空数组。</summary>
		public string[] AttributeNames
		{

			get
			{
				// When no attributes are set, the shared empty array is returned, so callers must
				// not write into the result.
				return attributes != null?attributes.names:theEmptyAttributeNamesArray;
			}
		}

		/// <summary> 返回给定名称的属性字符串。在属性不存在时返回<code>null</code>，且方法执行时不出现错误，在属性值存在时，返回此值；如果此值有资源键值，则返回此资源键值的字符串。</summary>
		public string GetAttribute(string name)
		{
			string value = GetAttributeAsIs(name);
			if (value != null)
			{
				// The check is made on the trimmed value, but the untrimmed value is passed to the
				// lookup. If the lookup returns null, the raw value is kept. A resource value
				// requires Extension to be non-null, or the dereference fails.
				if (PluginDescriptor.IsResourceName(value.Trim()))
				{
					 string resValue = this.Extension.PluginDescriptor.GetResourceString(value);
					 if (resValue != null)
						value = resValue;
				}
			}
			return value;
		}


		/// <summary> 返回给定名称的属性字符串，跟<code>IConfigurationElement.getAttribute()</code>不同的是 如果属性字符串含有资源名并被此实例所属插件描述解析，则返回资源名所表达的资源字符串。</summary>
		/// <seealso cref="LANRITEC.Core.Runtime.IConfigurationElement#getAttribute(java.lang.String)" />
		public string GetAttributeAsIs(string name)
		{
			if (attributes == null)
			{
				return null;
			}
			// A linear scan over the parallel arrays with ordinal string equality. If a name
			// repeats, the first match wins. A name that is not found returns null rather than
			// throwing.
			for (int i = 0, len = attributes.names.Length; i < len; i++)
			{
				if (attributes.names[i] == name)
				{
					return attributes.values[i];
				}
			}
			return null;
		}

		/// <summary> 子节点的定义节点。</summary>
		public LANRITEC.Core.Runtime.Registry.IConfigurationElement[] Children
		{
			set
			{
				this.children = value;
			}

			get
			{
				// When unset, the shared empty array is returned instead of null, so callers can
				// iterate without a check but must not modify the result.
				return children != null?children:theEmptyConfigurationsArray;
			}
		}

		/// <summary> 返回指定名称的子节点列表；若没有节点则返回长度为 0 的数组。</summary>
		/// <seealso cref="LANRITEC.Core.Runtime.IConfigurationElement#getChildren(java.lang.String)" />
		public LANRITEC.Core.Runtime.Registry.IConfigurationElement[] GetChildren(string name)
		{
			ArrayList list = new ArrayList();
			if (children != null)
			{
				// Children are compared by Name with ordinal equality and kept in their original
				// order. Because the Name setter turns empty names into null, a null argument
				// matches unnamed children.
				for (int i = 0, imax = children.Length; i < imax; i++)
				{
					if (children[i].Name == name)
						list.Add(children[i]);
				}
			}
			// A new array is built on every call, so callers may keep or modify it, and it has
			// length 0 when nothing matches.
			LANRITEC.Core.Runtime.Registry.IConfigurationElement[] result = new LANRITEC.Core.Runtime.Registry.IConfigurationElement[list.Count];
			list.CopyTo(result);

			return result;
		}

		/// <summary> 实例属性<code>valueAsIs</code>的整理版本。当<code>valueAsIs</code>的值为一至少含有三对连续<code>"%"</code>字符的字符串 <code>Element.isResourceName(this.valueAsIs.trim())<code>， 或含三对连续<code>"%"</code> 字符字符串的值，本属性返回<code>Extension.PluginDescriptor</code> 所表达的资源字符串。若 <code>this.valueAsIs</code> 的值除双<code>"%"</code>字符外没有其他<code>"%"</code>字符字符串，本属性等于<code>this.valueAsIs</code>。</summary>
		public string Value
		{
			get
			{
				string value = ValueAsIs;
				if (value != null)
				{
					// The text goes through the same resource lookup as GetAttribute, and the raw
					// text is kept when the lookup returns null.
					if (PluginDescriptor.IsResourceName(value.Trim()))
					{
						string resValue = this.Extension.PluginDescriptor.GetResourceString(value);
						if (resValue != null)
							value = resValue;
					}
				}
				return value;
			}
		}

		/// <summary> 配置定义节点的文字，<code>IConfigurationElement</code>实例的<code>value</code>属性的原始版本。这可能是一个资源字符串（包含"%<code>resource_name</code>"）；若要使用'%'作为字符常量，需要用两个'%'作为字符串，eg "%%"。</summary>
		/// <seealso cref="LANRITEC.Core.Runtime.IConfigurationElement#getText()" />
		public string ValueAsIs
		{
			set
			{
				this.textValue = value;
			}

			get
			{
				return textValue;
			}
		}

		/// <summary>
		/// Returns the text (Value) of the first child element of the given name, or null when there
		/// is none.
		/// </summary>
		public string GetText(string childName)
		{
			// Only the first matching child is read, and its Value is returned, so resource names
			// in its text are resolved.
			LANRITEC.Core.Runtime.Registry.IConfigurationElement[] found = GetChildren(childName);
			return found.Length > 0 ? found[0].Value : null;
		}

        public object Parent {
            get{
                return parent;
            }

            set{
                parent = value;
            }
        }


		/// <summary> 激活一个扩展定义。
		/// <p> 如果提供的扩展定义中的插件名称并不是扩展定义所在的扩展点的插件，则此方法用此名称的插件激活这个扩展。</p>
		/// </summary>
		/// <param name="plugin">提供的扩展点</param>
		/// <param name="pluginName">用于激活扩展定义的插件名称</param>
		/// <param name="className">扩展点类或属性名</param>
		/// <param name="initData">激活对象的初始数据</param>
		/// <param name="config">对象所在的配置对象。</param>
		/// <returns> 指向一个扩展定义的对象，或者为 <code>null</code> ，但不进行错误处理（不报错），当这个配置不包含扩展定义，与<code>RuntimePlugins.message(Status)</code>兼容。</returns>
		protected object InstantiateExtension(Plugin plugin, string pluginName, string className, object initData, LANRITEC.Core.Runtime.Registry.IConfigurationElement config, string attributeName)
		{
			// The plugin is switched only when pluginName is non-empty and differs from the given
			// plugin's identifier. Otherwise the given plugin loads the class.
			if (pluginName != null && !pluginName.Equals(String.Empty) && !pluginName.Equals(plugin.Descriptor.Identifier))
				plugin = Platform.GetPlugin(pluginName);
			return InstantiateExtension(plugin, className, initData, config, attributeName);
		}
		/// <summary> 激活一个扩展定义。
		/// <p> 当扩展定义含有全名称时，确认全名称使用正确的插件；如果自变量<code>pluginDescriptor</code>与本身的插件名称不相同则用<code>Plugins.getPlugin</code>方法保证扩展定义的正确性。</p>
		/// <p>若无扩展定义，按错误等级记录操作。</p>
		/// <p>方法先激活与<code>instance_or_plugin_name</code>相对应的插件，然后激活<code>class_or_property_name</code>， 且设置激活对象的<code>initializationData</code>该初始为化数据类对象的初始值。 </p>
		/// </summary>
		public object InstantiateExtension(Plugin plugin, string className, object initData, LANRITEC.Core.Runtime.Registry.IConfigurationElement config, string attributeName)
		{
			Type instantClass = null;
			try
			{
				// Any exception from the type lookup is logged and rethrown with the plugin
				// identifier, its version and the class name.
				instantClass = plugin.GetType(className);
			}
			catch (Exception t)
			{
				string err = RuntimePlugin.Message.Format("Plugin.GetTypeError", new object[]{plugin.Descriptor.Identifier, plugin.Descriptor.Version, className});
				ThrowException(err, t);
			}

			object instantObj = null;
			try
			{
				// The constructor that takes initData as its single argument is tried first. Any
				// failure is swallowed so that the parameterless constructor below gets a chance.
				instantObj = System.Activator.CreateInstance(instantClass, new object[] { initData });
			}
			catch
			{
			}
			if (instantObj == null)
			{
				try
				{
					// This runs only when the one-argument attempt produced nothing. Its failure
					// is reported, so a type without a usable constructor ends in CoreException.
					instantObj = System.Activator.CreateInstance(instantClass);
				}
				catch (Exception e)
				{
					string error = RuntimePlugin.Message.Format("Plugin.CreateInstanceError", new object[]{plugin.Descriptor.Identifier, plugin.Descriptor.Version, className});
					ThrowException(error, e);
				}
			} 
			return instantObj;
		} 
		
		/// <summary> 错误处理方法， 记录出错信息，抛出<code>CoreException</code>。</summary>
		private void ThrowException(string message, Exception e)
		{
			// The status carries error severity, the runtime identifier and code 0. It is logged
			// before throwing, so the failure is recorded even if a caller catches the exception.
			IStatus status = new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, message, e);
			Platform.Log(status);
			throw new CoreException(status);
		}

		/// <summary> 为属性列表赋值，这会移去已有的属性列表。</summary>
		/// <param name="names">属性列表</param>
		/// <param name="values">与属性列表对应的值</param>
		public void SetAttributes(string[] names, string[] values)
		{
			// Both arrays must be non-null and of equal length so that their indexes pair up. They
			// are stored as given, replacing any earlier attributes.
			Assert.IsNotNull(names);
			Assert.IsNotNull(values);
			Assert.IsValid(names.Length == values.Length);
			this.attributes = new Attributes(names, values);
		}

		
		/// <summary>
		/// The names and values are kept as parallel arrays, so entry i of names goes with entry i
		/// of values. GetAttributeAsIs relies on this pairing.
		/// </summary>
		private class Attributes
		{
			public System.String[] names;
			public System.String[] values;
			
			public Attributes(System.String[] names, System.String[] values)
			{
				this.names = names;
				this.values = values;
			}
		}

        #region 插件的静态成员变量
		/// <summary> 所有<code>getAttribute*()</code>方法的空返回值前置；这有利于优化内存。</summary>
		protected static string[] theEmptyAttributeNamesArray = new string[] {};

		/// <summary> 所有<code>getChildren()</code>方法的空返回值前置；这有利于优化内存。</summary>
		protected static LANRITEC.Core.Runtime.Registry.IConfigurationElement[] theEmptyConfigurationsArray = new LANRITEC.Core.Runtime.Registry.IConfigurationElement[]{};
		
        #endregion		
	}
}
