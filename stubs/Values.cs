// Stand-in for the control system's SDK (Crestron.RAD.DeviceTypes.ExtensionDevice): the
// definitions and values of a device's properties, lists and objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;

namespace Crestron.RAD.DeviceTypes.ExtensionDevice
{
	public class OperationResult : IOperationResult
	{
		public OperationResult(OperationResultCode code)
		{
			Code = code;
		}

		public OperationResult(OperationResultCode code, string message)
		{
			Code = code;
			Message = message;
		}

		public OperationResultCode Code { get; private set; }
		public string Message { get; private set; }
	}

	public class PropertyDefinition
	{
		public PropertyDefinition(string key, string name, DevicePropertyType type)
		{
			Key = key;
			Type = type;
		}

		public PropertyDefinition(string key, string name, DevicePropertyType type, double min, double max, double step)
			: this(key, name, type)
		{
			Min = min;
			Max = max;
			Step = step;
		}

		public PropertyDefinition(string key, string name, DevicePropertyType type, IEnumerable<IPropertyAvailableValue> availableValues)
			: this(key, name, type)
		{
			AvailableValues = availableValues;
		}

		public PropertyDefinition(string key, string name, DevicePropertyType type, IClassDefinition classDefinition)
			: this(key, name, type)
		{
			ClassDefinition = classDefinition;
		}

		public string Key { get; private set; }
		public DevicePropertyType Type { get; private set; }
		public double Min { get; private set; }
		public double Max { get; private set; }
		public double Step { get; private set; }
		public IEnumerable<IPropertyAvailableValue> AvailableValues { get; private set; }
		public IClassDefinition ClassDefinition { get; private set; }
	}

	public class ClassDefinition : IClassDefinition
	{
		internal readonly List<PropertyDefinition> Properties = new List<PropertyDefinition>();

		public ClassDefinition(string className)
		{
			Name = className;
		}

		public string Name { get; private set; }

		public void AddProperty(PropertyDefinition property)
		{
			Properties.Add(property);
		}
	}

	public abstract class PropertyValue : IPropertyValue
	{
		protected PropertyValue(PropertyDefinition definition)
		{
			Definition = definition;
			Enabled = true;
		}

		public PropertyDefinition Definition { get; private set; }
		public string DefinitionKey { get { return Definition.Key; } }
		public bool Enabled { get; set; }

		/// <summary>
		/// False once the value became a member of an object, so the device no longer sends it
		/// on its own.
		/// </summary>
		internal bool IsRootProperty = true;
	}

	public class PropertyValue<T> : PropertyValue
	{
		public PropertyValue(PropertyDefinition definition)
			: base(definition)
		{
		}

		public T Value { get; set; }

		public override string ToString()
		{
			return Value == null ? "null" : Convert.ToString(Value, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// An object of a class definition, holding one member for each of its properties.
	/// </summary>
	public class ObjectValue : PropertyValue, IPropertyObjectValue
	{
		private static int _lastId;
		private readonly Dictionary<string, PropertyValue> _members = new Dictionary<string, PropertyValue>();

		public ObjectValue(ClassDefinition classDefinition)
			: base(new PropertyDefinition(classDefinition.Name, classDefinition.Name, DevicePropertyType.Object, classDefinition))
		{
			Id = Interlocked.Increment(ref _lastId).ToString(CultureInfo.InvariantCulture);
			foreach (PropertyDefinition member in classDefinition.Properties)
				_members[member.Key] = newMember(member);
		}

		public string Id { get; private set; }

		public PropertyValue<T> GetValue<T>(string member)
		{
			return (PropertyValue<T>)_members[member];
		}

		public void SetListValue(string member, ObjectList list)
		{
			list.IsRootProperty = false;
			_members[member] = list;
		}

		public void SetObjectValue(string member, ObjectValue value)
		{
			value.IsRootProperty = false;
			_members[member] = value;
		}

		public override string ToString()
		{
			List<string> members = new List<string>();
			foreach (KeyValuePair<string, PropertyValue> member in _members)
				members.Add(member.Key + "=" + (member.Value == null ? "null" : member.Value.ToString()));
			return "#" + Id + "{" + string.Join(", ", members) + "}" + (Enabled ? "" : " (disabled)");
		}

		private static PropertyValue newMember(PropertyDefinition definition)
		{
			switch (definition.Type)
			{
				case DevicePropertyType.Boolean: return new PropertyValue<bool>(definition);
				case DevicePropertyType.Int16: return new PropertyValue<short>(definition);
				case DevicePropertyType.Int32: return new PropertyValue<int>(definition);
				case DevicePropertyType.Int64: return new PropertyValue<long>(definition);
				case DevicePropertyType.UInt16: return new PropertyValue<ushort>(definition);
				case DevicePropertyType.UInt32: return new PropertyValue<uint>(definition);
				case DevicePropertyType.UInt64: return new PropertyValue<ulong>(definition);
				case DevicePropertyType.Single: return new PropertyValue<float>(definition);
				case DevicePropertyType.Double: return new PropertyValue<double>(definition);
				case DevicePropertyType.String: return new PropertyValue<string>(definition);
				case DevicePropertyType.ObjectList: return new ObjectList(definition);
				default: return null;
			}
		}
	}

	public class ObjectList : PropertyValue
	{
		private readonly List<ObjectValue> _objects = new List<ObjectValue>();

		public ObjectList(PropertyDefinition definition)
			: base(definition)
		{
		}

		public IEnumerable<ObjectValue> Objects { get { return _objects; } }

		public void AddObject(ObjectValue value)
		{
			_objects.Add(value);
		}

		public void RemoveObject(string id)
		{
			_objects.RemoveAll(o => o.Id == id);
		}

		public void Clear()
		{
			_objects.Clear();
		}

		public override string ToString()
		{
			return "[" + string.Join(", ", _objects) + "]";
		}
	}
}
