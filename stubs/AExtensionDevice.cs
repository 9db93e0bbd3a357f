// Stand-in for the control system's SDK (Crestron.RAD.DeviceTypes.ExtensionDevice): the host's
// side of a driver. Commit prints what the host would receive; the public calls at the end are
// how the host reaches the driver.
using System;
using System.Collections.Generic;
using System.IO;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;

namespace Crestron.RAD.DeviceTypes.ExtensionDevice
{
	public abstract class AExtensionDevice
	{
		/// <summary>
		/// The file that GetUiDefinition reads in the folder it is given.
		/// </summary>
		public const string UI_DEFINITION_FILE = "uidefinition.xml";

		private readonly List<PropertyValue> _properties = new List<PropertyValue>();
		private readonly Dictionary<PropertyValue, string> _sent = new Dictionary<PropertyValue, string>();

		/// <summary>
		/// The folder the driver lives in, set by the host.
		/// </summary>
		public string DriverPath { get; set; }

		/// <summary>
		/// The device's root property under that key, or null.
		/// </summary>
		public PropertyValue GetProperty(string key)
		{
			return _properties.Find(p => p.IsRootProperty && p.DefinitionKey == key);
		}

		protected string GetUiDefinition(string folder)
		{
			return File.ReadAllText(Path.Combine(folder, UI_DEFINITION_FILE));
		}

		protected ClassDefinition CreateClassDefinition(string className)
		{
			return new ClassDefinition(className);
		}

		protected ObjectList CreateList(PropertyDefinition listDefinition)
		{
			ObjectList list = new ObjectList(listDefinition);
			_properties.Add(list);
			return list;
		}

		protected ObjectValue CreateObject(ClassDefinition classDefinition)
		{
			return new ObjectValue(classDefinition);
		}

		protected PropertyValue<T> CreateProperty<T>(PropertyDefinition propertyDefinition)
		{
			PropertyValue<T> property = new PropertyValue<T>(propertyDefinition);
			_properties.Add(property);
			return property;
		}

		/// <summary>
		/// Sends the host each root property whose value changed since the last commit, one line
		/// each.
		/// </summary>
		protected void Commit()
		{
			_properties.RemoveAll(p => !p.IsRootProperty);
			foreach (PropertyValue property in _properties)
			{
				string value = property.ToString();
				string sent;
				if (_sent.TryGetValue(property, out sent) && sent == value)
					continue;
				_sent[property] = value;
				Console.WriteLine(property.DefinitionKey + " = " + value);
			}
		}

		protected abstract IOperationResult DoCommand(string command, string[] parameters);

		protected abstract IOperationResult SetDriverPropertyValue<T>(string propertyKey, T value);

		protected abstract IOperationResult SetDriverPropertyValue<T>(string objectId, string propertyKey, T value);

		public IOperationResult ExecuteCommand(string command, string[] parameters)
		{
			return DoCommand(command, parameters);
		}

		public IOperationResult SetPropertyValue<T>(string propertyKey, T value)
		{
			return SetDriverPropertyValue(propertyKey, value);
		}

		public IOperationResult SetPropertyValue<T>(string objectId, string propertyKey, T value)
		{
			return SetDriverPropertyValue(objectId, propertyKey, value);
		}
	}
}
