/*
 * A selector button whose Value is an attribute for value types such as int or double. Assigning
 * Value writes through to the bound property and keeps the same attribute object.
 */
using System;
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Janus.Debug;
using Crestron.RAD.DeviceTypes.ExtensionDevice;

namespace Janus.ExtensionUI
{
	public class EUISelectorButton<T> : EUISelectorButton where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
	{
		protected EUIAttribute<T> _value = new EUIAttribute<T>();
		public EUIAttribute<T> Value
		{
			get { return _value; }
			set { _value.setValue(value); }
		}
	}
}
