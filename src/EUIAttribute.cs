/*
 * An attribute for value types such as int or double. It can be created straight from a T, it can
 * carry min/max/step limits for its property definition, and it takes its initial value from the
 * owner's binding of a named XML attribute.
 */
using System;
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


	public class EUIAttribute<T> : EUIAttributeBase<T> where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
	{
		public static implicit operator EUIAttribute<T>(T other)
		{
			return new EUIAttribute<T>() { _value = other };
		}



		//---------------------------------------------------------------------
		public void SetMinMax(double min, double max)
		{
			// Shorthand for a step of 1: SetMinMax(0, 100) records min 0, max 100 and step 1.
			SetMinMaxStep(min, max, 1);
		}

		public void SetMinMaxStep(double min, double max, double step)
		{
			// The limits share one field with any options list set through SetAvailableOptions, so
			// whichever was set last is the one getPropDefParams returns.
			_propDefParams = new EUIElement.MinMaxStep(min, max, step);
		}


		//---------------------------------------------------------------------
		internal override void bind(EUIElement owner, _IEUIBinder binder, string attrName, string attrValue)
		{
			// The owner's binding result becomes the local value, which is read only while no
			// property is attached.
			_value = owner.bindAttribute<T>(this, binder, attrName, attrValue);
		}
	}
}
