/*
 * XML schema node for a status line that navigates: label, status, status icon, navigation target
 * and navigation parameters. The constructor creates the model, initialise copies the navigation
 * target as plain text, and bind passes the other four values' raw text to the model attributes
 * with the binder.
 */
using System;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    // ------------ XML Schema --------------

    public class _EUIStatusAndNavigation : _EUIEnabledControl
    {
        /// <summary>
        /// Each constant names both the XML attribute and the key given to bind, so the two stay in
        /// step.
        /// </summary>
        protected const String LABEL_ATTR = "label";
        [System.Xml.Serialization.XmlAttribute(LABEL_ATTR)] 
        public string label;

        protected const String STATUS_ATTR = "status";
        [System.Xml.Serialization.XmlAttribute(STATUS_ATTR)]
        public string status;
        
        protected const String STATUSICON_ATTR = "statusicon";
        [System.Xml.Serialization.XmlAttribute(STATUSICON_ATTR)]
        public string statusicon;
        
        /// <summary>
        /// The unnamed XmlAttribute reads the attribute called "navigation"; unlike the other
        /// fields it is never bound, only copied onto the model in initialise.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string navigation;
        
        protected const String NAVIGATIONPARAMETERS_ATTR = "navigationparameters";
        [System.Xml.Serialization.XmlAttribute(NAVIGATIONPARAMETERS_ATTR)]
        public string navigationparameters;

        public _EUIStatusAndNavigation()
        {
            _uiObj = new EUIStatusAndNavigation();
        }
        
        // ------------ Accessors --------------
        internal EUIStatusAndNavigation uiObj { get { return _uiObj as EUIStatusAndNavigation; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);
            uiObj.Navigation = navigation;
        }

        internal override void bind(_IEUIBinder binder)
        {
            // Bind item-local attributes.
            base.bind(binder);

            // Bind persistent (UI) attributes.
            uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
            uiObj.Status.bind(uiObj, binder, STATUS_ATTR, status);
            uiObj.StatusIcon.bind(uiObj, binder, STATUSICON_ATTR, statusicon);
            uiObj.NavigationParameters.bind(uiObj, binder, NAVIGATIONPARAMETERS_ATTR, navigationparameters);
        }
    }
}
