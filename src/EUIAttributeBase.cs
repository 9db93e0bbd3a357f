/*
 * Holds one UI attribute value that is either local or backed by a device property. Reads go to
 * the attached PropertyValue once setProperty has run, and to the local value before that. Writes
 * through setValue reach only an attached property.
 */
using System;
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Crestron.RAD.Common.Transports;
using Janus.Debug;
using Crestron.RAD.DeviceTypes.ExtensionDevice;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
	public class EUIAttributeBase<T>
	{
		public static implicit operator T(EUIAttributeBase<T> n)
		{
			// For an unbound attribute the local value is returned, so an attribute made from
			// "abc" reads back "abc".
			if (n._prop == null)
				return n._value;

			return n._prop.Value;
		}
		public static implicit operator EUIAttributeBase<T>(T other)
		{
			return new EUIAttributeBase<T>() { _value = other };
		}

		public override string ToString()
		{
			T value = this;
			// T may be a reference type such as string, so an unset string value prints as "null".
			return value != null ? value.ToString() : "null";
		}

		public EventHandler<EUIValueChangeEventArgs<T>> OnChanged;

		protected PropertyValue<T> _prop;
		/// <summary>
		/// Holds either a MinMaxStep or an options list, whichever was set last.
		/// </summary>
		protected object _propDefParams;

		protected T _value;

		protected EUIAttributeBase()
		{
		}


		//---------------------------------------------------------------------
		public void SetAvailableOptions(IEnumerable<IPropertyAvailableValue> available)
		{
			_propDefParams = available;
		}



		//---------------------------------------------------------------------
		internal virtual void bind(EUIElement owner, _IEUIBinder binder, string attrName, string attrValue)
		{
		}

		internal void setProperty(PropertyValue<T> prop)
		{
			_prop = prop;
		}

		internal void setValue(EUIAttributeBase<T> value)
		{
			// Before setProperty has run, the write is dropped. Only the source attribute's local
			// value is copied, not what its own property holds.
			if (_prop != null) _prop.Value = value._value;
		}

		internal object getPropDefParams()
		{
			return _propDefParams;
		}
	}
}
