/*
 * Model for a button control: a label, an icon, an action with its parameter string, a plain
 * navigation target and navigation parameters. Each attribute property returns one instance
 * created with the button, and its setter passes the given attribute to that instance's setValue
 * instead of replacing the field, so references obtained earlier stay in use.
 */
using System;

namespace Janus.ExtensionUI
{
    // ------------ Model --------------

    public class EUIButton : EUIEnabledControl
    {
        protected EUIAttributeString _label = new EUIAttributeString();
        public EUIAttributeString Label
        {
            get { return _label; }
            set { _label.setValue(value); }
        }
        
        protected EUIAttributeString _icon = new EUIAttributeString();
        public EUIAttributeString Icon
        {
            get { return _icon; }
            set { _icon.setValue(value); }
        }
        
        /// <summary>
        /// Action has only a getter, so the action object created here is never swapped for another
        /// one.
        /// </summary>
        protected EUIAction<EUIButton> _action = new EUIAction<EUIButton>();
        public EUIAction<EUIButton> Action
        {
            get { return _action; }
        }

        protected EUIAttributeString _actionparameters = new EUIAttributeString();
        public EUIAttributeString ActionParameters
        {
            get { return _actionparameters; }
            set { _actionparameters.setValue(value); }
        }
        
        /// <summary>
        /// Navigation is a plain string set from inside the assembly, not a bindable attribute like
        /// its parameters.
        /// </summary>
        public string Navigation { get; internal set; }
        
        protected EUIAttributeString _navigationparameters = new EUIAttributeString();
        public EUIAttributeString NavigationParameters
        {
            get { return _navigationparameters; }
            set { _navigationparameters.setValue(value); }
        }
    }
}
