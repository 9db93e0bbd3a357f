using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Janus.Debug;

namespace Janus.ExtensionUI
{
	using ObjectValue = Crestron.RAD.DeviceTypes.ExtensionDevice.ObjectValue;

	/// <summary>
	/// Object stored in lists; it holds a placeholder until a device value is attached.
	/// </summary>
	public class EUIObject
	{
		internal IPropertyObjectValue UnderlyingValue
		{
			get { return _underlyingValue; }

			//INTERNAL DANGER - Details of the UnderlyingValue class. If this structure changes, this is one of the places you will break it.
			set
			{
				// The Enabled flag set while detached is carried over to the real device value.
				if (_underlyingValue is ValuePlaceholder && value is ObjectValue)
					((ObjectValue)value).Enabled = ((IPropertyValue)_underlyingValue).Enabled;

				_underlyingValue = value;
			}
		}
		private IPropertyObjectValue _underlyingValue;

		public ObjectValue CrestronValue
		{
			get { return _underlyingValue as ObjectValue; }
		}


		public bool Enabled
		{
			// INTERNAL DANGER - Details of the UnderlyingValue class. If this structure changes, this is one of the places you will break it.
			get
			{
				// Works for both the placeholder and a device value, since both expose
				// IPropertyValue.
				return ((IPropertyValue)_underlyingValue).Enabled;
			}
			

			set
			{
				// Any other underlying type would fail the cast below.
				if (_underlyingValue is ValuePlaceholder)
					((ValuePlaceholder)_underlyingValue).Enabled = value;
				else
					((ObjectValue)_underlyingValue).Enabled = value;
			}
		}

		protected EUIObject()
		{
			// Starts detached; AddObject checks CrestronValue for null to attach it.
			_underlyingValue = new ValuePlaceholder(); 
		}

		/// <summary>
		/// Copies the named fields (every public field when none is named) into the device value;
		/// an object not yet in a list has none.
		/// </summary>
		public void NotifyChanged(params string[] changedFields)
		{
			if (CrestronValue == null)
				return;

			foreach (FieldInfo field in GetType().GetFields())
			{
				if (!field.IsLiteral && EUIElement.ASSIGNER_MAP.ContainsKey(field.FieldType)
				  && (changedFields.Length == 0 || Array.IndexOf(changedFields, field.Name) >= 0))
					EUIElement.ASSIGNER_MAP[field.FieldType](CrestronValue, field.Name, field.GetValue(this));
			}
		}

		/// <summary>
		/// Stands in for a device value before attachment; only Enabled holds data.
		/// </summary>
		private class ValuePlaceholder : IPropertyObjectValue, IPropertyValue
		{
			public String DefinitionKey
			{
				get;
				private set;
			}

			public String Id
			{
				get;
				private set;
			}

			public bool IsRootProperty
			{
				get { return false; }
			}

			public bool IsValueAvailable
			{
				get { return false; }
			}

			public ReadOnlyCollection<string> MemberIds
			{
				get;
				private set;
			}

			public DevicePropertyType Type
			{
				get;
				private set;
			}

			public string SubType
			{
				get;
				private set;
			}

			public Boolean Enabled { get; set; }
		}
	}
}
