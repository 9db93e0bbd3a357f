/*
 * A string attribute that can be assigned straight from a string and takes its initial value from
 * the owner's binding of the named XML attribute.
 */
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Crestron.RAD.Common.Transports;
using Janus.Debug;
using Crestron.RAD.DeviceTypes.ExtensionDevice;

namespace Janus.ExtensionUI
{
	using ObjectList = Crestron.RAD.DeviceTypes.ExtensionDevice.ObjectList;
	using ObjectValue = Crestron.RAD.DeviceTypes.ExtensionDevice.ObjectValue;
	using PropertyValue = Crestron.RAD.DeviceTypes.ExtensionDevice.PropertyValue<string>;


	public class EUIAttributeString : EUIAttributeBase<string>
	{
		public static implicit operator EUIAttributeString(string other)
		{
			// A string becomes a fresh unbound attribute, so `Label = "Off"` hands setValue an
			// attribute whose local value is "Off".
			return new EUIAttributeString() { _value = other };
		}


		//---------------------------------------------------------------------
		internal override void bind(EUIElement owner, _IEUIBinder binder, string attrName, string attrValue)
		{
			// The owner's binding result is kept as the local value, which is read only until a
			// property is attached.
			_value = owner.bindAttribute(this, binder, attrName, attrValue);
		}
	}
}
