/*
 * A control that shows a label, a status text and a status icon, plus a navigation target with its
 * parameters. The setters for the bound attributes write through to their properties and keep the
 * attribute objects.
 */
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Janus.Debug;

namespace Janus.ExtensionUI
{
	public class EUIStatusAndNavigation : EUIEnabledControl
	{
		protected EUIAttributeString _label = new EUIAttributeString();
		public EUIAttributeString Label
		{
			get { return _label; }
			set { _label.setValue(value); }
		}

		protected EUIAttributeString _status = new EUIAttributeString();
		public EUIAttributeString Status
		{
			get { return _status; }
			set { _status.setValue(value); }
		}

		protected EUIAttributeString _statusicon = new EUIAttributeString();
		public EUIAttributeString StatusIcon
		{
			get { return _statusicon; }
			set { _statusicon.setValue(value); }
		}

		/// <summary>
		/// A plain string rather than a bound attribute, and only code in this assembly can set it.
		/// </summary>
		public string Navigation
		{
			get;
			internal set;
		}

		protected EUIAttributeString _navigationparameters = new EUIAttributeString();
		public EUIAttributeString NavigationParameters
		{
			get { return _navigationparameters; }
			set { _navigationparameters.setValue(value); }
		}
	}
}
