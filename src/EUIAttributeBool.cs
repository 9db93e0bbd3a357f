/*
 * A boolean attribute that can be assigned straight from a bool and takes its initial value from
 * the owner's binding of the named XML attribute.
 */
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Crestron.RAD.Common.Transports;
using Janus.Debug;

namespace Janus.ExtensionUI
{
	using ObjectList = Crestron.RAD.DeviceTypes.ExtensionDevice.ObjectList;
	using ObjectValue = Crestron.RAD.DeviceTypes.ExtensionDevice.ObjectValue;
	using PropertyValue = Crestron.RAD.DeviceTypes.ExtensionDevice.PropertyValue<bool>;


	public class EUIAttributeBool : EUIAttributeBase<bool>
	{
		/// <summary>
		/// A bool becomes a fresh unbound attribute. Property setters then hand it to setValue,
		/// which copies its value into the bound property.
		/// </summary>
		public static implicit operator EUIAttributeBool(bool other)
		{
			return new EUIAttributeBool() { _value = other };
		}


		//---------------------------------------------------------------------
		internal override void bind(EUIElement owner, _IEUIBinder binder, string attrName, string attrValue)
		{
			// Overload resolution on this type picks the non-generic bindAttribute. Its result is
			// kept as the local value, which is used until a property is attached.
			_value = owner.bindAttribute(this, binder, attrName, attrValue);
		}
	}
}
