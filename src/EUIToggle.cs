/*
 * A toggle control with two labels, a boolean value and a navigation target with parameters. Each
 * attribute setter writes through to the bound property and keeps the attribute object.
 */
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Janus.Debug;


namespace Janus.ExtensionUI
{
	public class EUIToggle : EUIEnabledControl
	{
		protected EUIAttributeString _label = new EUIAttributeString();
		public EUIAttributeString Label
		{
			get { return _label; }
			set { _label.setValue(value); }
		}

		protected EUIAttributeString _secondarylabel = new EUIAttributeString();
		public EUIAttributeString SecondaryLabel
		{
			get { return _secondarylabel; }
			set { _secondarylabel.setValue(value); }
		}

		protected EUIAttributeBool _value = new EUIAttributeBool();
		public EUIAttributeBool Value
		{
			get { return _value; }
			set { _value.setValue(value); }
		}

		/// <summary>
		/// A plain string rather than a bound attribute, settable only within this assembly.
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
