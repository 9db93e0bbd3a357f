/*
 * Model for a confirmation, extending the alert model with a message label, proceed and cancel
 * button labels, a proceed action, and a navigation target with parameters. Attribute setters hand
 * the new value to the existing instance's setValue, so the same attribute object stays in place.
 */
namespace Janus.ExtensionUI
{
    // ------------ Model --------------

    public class EUIConfirmation : EUIAlert
    {
        protected EUIAttributeString _messagelabel = new EUIAttributeString();
        public EUIAttributeString MessageLabel
        {
            get { return _messagelabel; }
            set { _messagelabel.setValue(value); }
        }
        
        protected EUIAttributeString _proceedbuttonlabel = new EUIAttributeString();
        public EUIAttributeString ProceedButtonLabel
        {
            get { return _proceedbuttonlabel; }
            set { _proceedbuttonlabel.setValue(value); }
        }
        
        protected EUIAttributeString _cancelbuttonlabel = new EUIAttributeString();
        public EUIAttributeString CancelButtonLabel
        {
            get { return _cancelbuttonlabel; }
            set { _cancelbuttonlabel.setValue(value); }
        }
        
        /// <summary>
        /// Only proceeding has an action: the model holds a label for cancel but no cancel action.
        /// </summary>
        protected EUIAction<EUIConfirmation> _proceedaction = new EUIAction<EUIConfirmation>();
        public EUIAction<EUIConfirmation> ProceedAction
        {
            get { return _proceedaction; }
        }

        public string Navigation { get; internal set; }
        
        protected EUIAttributeString _navigationparameters = new EUIAttributeString();
        public EUIAttributeString NavigationParameters
        {
            get { return _navigationparameters; }
            set { _navigationparameters.setValue(value); }
        }
        /// <summary>
        /// InputParameters, like Navigation, is a plain string settable only inside the assembly,
        /// not an attribute that can be bound.
        /// </summary>
        public string InputParameters { get; internal set; }
    }
}
