/*
 * An alert that also carries a title, input parameters and an optional set of buttons. On
 * initialisation it first registers itself by Id through the alert base, then initialises each
 * button against the same owner and item table.
 */
using System.Collections.Generic;
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Janus.Debug;
using Crestron.RAD.DeviceTypes.ExtensionDevice;
using System.Xml.Serialization;

namespace Janus.ExtensionUI
{
	public class EUIActionSelector : EUIAlert
	{
		protected EUIAttributeString _title = new EUIAttributeString();
		public EUIAttributeString Title
		{
			get { return _title; }
			set { _title.setValue(value); }
		}

		public EUIButton[] Buttons;

		public string InputParameters
		{
			get;
			internal set;
		}

		internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
		{
			base.initialise(owner, itemsById);

			// Buttons stays null when none were assigned, and the loop is then skipped. Each
			// button shares the owner and the itemsById map with this selector.
			if (Buttons != null)
			{
				foreach (EUIButton btn in Buttons)
					btn.initialise(owner, itemsById);
			}
		}
	}
}
