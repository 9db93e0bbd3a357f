/*
 * XML schema node for a status display with a button: label, status text, status icon, button
 * label, button action with parameters, and a navigation target with parameters. XmlSerializer
 * fills the string fields and the constructor makes the model object. initialise copies navigation
 * verbatim, and bind hands each other value to the matching model attribute together with the
 * binder.
 */
using System;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    // ------------ XML Schema --------------

    public class _EUIStatusAndButton : _EUIEnabledControl
    {
        /// <summary>
        /// These constants double as XML attribute names and as the names given to bind, so
        /// renaming one changes both the file format and the binding.
        /// </summary>
        protected const String LABEL_ATTR = "label";
        [System.Xml.Serialization.XmlAttribute(LABEL_ATTR)] 
        public string label;

        protected const String STATUS_ATTR = "status";
        [System.Xml.Serialization.XmlAttribute(STATUS_ATTR)]
        public string status;
        
        protected const String BUTTONLABEL_ATTR = "buttonlabel";
        [System.Xml.Serialization.XmlAttribute(BUTTONLABEL_ATTR)]
        public string buttonlabel;
        
        /// <summary>
        /// An unnamed XmlAttribute, so the XML name is the field name "buttonaction"; it binds to
        /// the model's ButtonAction without an attribute name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string buttonaction;
        
        protected const String ACTIONPARAMETERS_ATTR = "actionparameters";
        [System.Xml.Serialization.XmlAttribute(ACTIONPARAMETERS_ATTR)]
        public string actionparameters;
        
        [System.Xml.Serialization.XmlAttribute]
        public string navigation;
        
        protected const String NAVIGATIONPARAMETERS_ATTR = "navigationparameters";
        [System.Xml.Serialization.XmlAttribute(NAVIGATIONPARAMETERS_ATTR)]
        public string navigationparameters;
        
        protected const String STATUSICON_ATTR = "statusicon";
        [System.Xml.Serialization.XmlAttribute(STATUSICON_ATTR)]
        public string statusicon;

        public _EUIStatusAndButton()
        {
            _uiObj = new EUIStatusAndButton();
        }
        
        // ------------ Accessors --------------
        internal EUIStatusAndButton uiObj { get { return _uiObj as EUIStatusAndButton; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);
            // Navigation is a plain string on the model, copied here rather than bound; if the XML
            // lacks it, it stays null.
            uiObj.Navigation = navigation;
        }

        internal override void bind(_IEUIBinder binder)
        {
            // Bind item-local attributes.
            base.bind(binder);

            // Bind persistent (UI) attributes.
            uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
            uiObj.Status.bind(uiObj, binder, STATUS_ATTR, status);
            uiObj.ButtonLabel.bind(uiObj, binder, BUTTONLABEL_ATTR, buttonlabel);
            uiObj.ButtonAction.bind(uiObj, binder, buttonaction);
            uiObj.ActionParameters.bind(uiObj, binder, ACTIONPARAMETERS_ATTR, actionparameters);
            uiObj.NavigationParameters.bind(uiObj, binder, NAVIGATIONPARAMETERS_ATTR, navigationparameters);
            uiObj.StatusIcon.bind(uiObj, binder, STATUSICON_ATTR, statusicon);
        }
    }
}
