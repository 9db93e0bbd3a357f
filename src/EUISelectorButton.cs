/*
 * The base for selector buttons, holding only a label attribute. The typed and string subclasses
 * each add a Value attribute.
 */
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Janus.Debug;
using Crestron.RAD.DeviceTypes.ExtensionDevice;

namespace Janus.ExtensionUI
{
	public class EUISelectorButton : EUIEnabledControl
	{
		protected EUIAttributeString _label = new EUIAttributeString();
		public EUIAttributeString Label
		{
			get { return _label; }
			set { _label.setValue(value); }
		}
	}
}
