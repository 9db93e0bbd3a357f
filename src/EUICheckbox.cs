/*
 * A checkbox control with a label, a secondary label and a boolean value. Each setter pushes the
 * assigned value into the existing attribute's property rather than replacing the attribute
 * object, so an assignment made before binding is dropped.
 */
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Janus.Debug;


namespace Janus.ExtensionUI
{
	public class EUICheckbox : EUIEnabledControl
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
	}
}
