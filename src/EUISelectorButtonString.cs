/*
 * A selector button whose Value is a string attribute. Assigning Value writes through to the bound
 * property and keeps the same attribute object.
 */
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Janus.Debug;
using Crestron.RAD.DeviceTypes.ExtensionDevice;

namespace Janus.ExtensionUI
{
	public class EUISelectorButtonString : EUISelectorButton
	{
		protected EUIAttributeString _value = new EUIAttributeString();
		public EUIAttributeString Value
		{
			get { return _value; }
			set { _value.setValue(value); }
		}
	}
}
