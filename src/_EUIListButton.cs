/*
 * XML schema node for a list button: XmlSerializer fills the public string fields from the
 * element's attributes, and the constructor creates the model object they feed. initialise copies
 * the navigation target onto the model as plain text, and bind hands each other attribute's raw
 * text to the matching model attribute together with the binder.
 */
using System;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    // ------------ XML Schema --------------

    public class _EUIListButton : _EUIEnabledControl
    {
        /// <summary>
        /// Each constant serves both as the XML attribute name and as the name passed to the model
        /// attribute's bind, so changing one changes both.
        /// </summary>
        protected const String LABEL_ATTR = "label";
        [System.Xml.Serialization.XmlAttribute(LABEL_ATTR)]
        public string label;

        protected const String SOURCE_ATTR = "source";
        [System.Xml.Serialization.XmlAttribute(SOURCE_ATTR)]
        public string source;

        protected const String ITEMLABEL_ATTR = "itemlabel";
        [System.Xml.Serialization.XmlAttribute(ITEMLABEL_ATTR)]
        public string itemlabel;

        /// <summary>
        /// An XmlAttribute with no name uses the field name, here "action"; the action is later
        /// bound without an attribute name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string action;

        protected const String ACTIONPARAMETERS_ATTR = "actionparameters";
        [System.Xml.Serialization.XmlAttribute(ACTIONPARAMETERS_ATTR)]
        public string actionparameters;

        [System.Xml.Serialization.XmlAttribute]
        public string navigation;

        protected const String NAVIGATIONPARAMETERS_ATTR = "navigationparameters";
        [System.Xml.Serialization.XmlAttribute(NAVIGATIONPARAMETERS_ATTR)]
        public string navigationparameters;

        public _EUIListButton()
        {
            _uiObj = new EUIListButton();
        }
        
        // ------------ Accessors --------------
        internal EUIListButton uiObj { get { return _uiObj as EUIListButton; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);
            // Navigation is copied as-is rather than bound; when the XML lacks it, the model gets
            // null.
            uiObj.Navigation = navigation;
        }

        internal override void bind(_IEUIBinder binder)
        {
            // Bind item-local attributes.
            base.bind(binder);

            // Bind persistent (UI) attributes.
            uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
            uiObj.Source.bind(uiObj, binder, SOURCE_ATTR, source);
            uiObj.ItemLabel.bind(uiObj, binder, ITEMLABEL_ATTR, itemlabel);
            uiObj.Action.bind(uiObj, binder, action);
            uiObj.ActionParameters.bind(uiObj, binder, ACTIONPARAMETERS_ATTR, actionparameters);
            uiObj.NavigationParameters.bind(uiObj, binder, NAVIGATIONPARAMETERS_ATTR, navigationparameters);
        }
    }
}
