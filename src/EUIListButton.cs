/*
 * Model for a list button: a label, a source list, a per-item label, an action with parameters,
 * and a navigation target with parameters. It also implements IEUIClassHolder, holding a map from
 * types to class definitions. Attribute setters pass the new value to the existing instance's
 * setValue, while Source has only a getter.
 */
using System;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    // ------------ Model --------------
    
    public class EUIListButton : EUIEnabledControl, IEUIClassHolder
    {
        /// <summary>
        /// Explicit interface implementation, so the class map is reachable only through an
        /// IEUIClassHolder reference, not through EUIListButton itself.
        /// </summary>
        System.Collections.Generic.Dictionary<Type, Crestron.RAD.DeviceTypes.ExtensionDevice.ClassDefinition> IEUIClassHolder.knownClasses { get; set; }

        protected EUIAttributeString _label = new EUIAttributeString();
        public EUIAttributeString Label
        {
            get { return _label; }
            set { _label.setValue(value); }
        }
        
        protected EUIAttributeList _source = new EUIAttributeList();
        public EUIAttributeList Source
        {
            get { return _source; }
        }
       
        protected EUIAttributeString _itemlabel = new EUIAttributeString();
        public EUIAttributeString ItemLabel
        {
            get { return _itemlabel; }
            set { _itemlabel.setValue(value); }
        }
       
        protected EUIAction<EUIListButton> _action = new EUIAction<EUIListButton>();
        public EUIAction<EUIListButton> Action
        {
            get { return _action; }
        }

        protected EUIAttributeString _actionparameters = new EUIAttributeString();
        public EUIAttributeString ActionParameters
        {
            get { return _actionparameters; }
            set { _actionparameters.setValue(value); }
        }
        
        public string Navigation { get; internal set; }
        
        protected EUIAttributeString _navigationparameters = new EUIAttributeString();
        public EUIAttributeString NavigationParameters
        {
            get { return _navigationparameters; }
            set { _navigationparameters.setValue(value); }
        }        
    }
}
