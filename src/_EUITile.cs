/*
 * XML schema node for a tile: icon, secondary icon, alternative icon text, status, action,
 * navigation and two page-visibility flags. initialise copies the flags and navigation onto the
 * model as fixed values, and bind hands the other attributes' raw text to the model with the
 * binder.
 */
using System;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    // ------------ XML Schema --------------

    public class _EUITile : _EUIElement
    {
        protected const String ICON_ATTR = "icon";
        [System.Xml.Serialization.XmlAttribute(ICON_ATTR)] 
        public string icon;

        protected const String SECONDARYICON_ATTR = "secondaryicon";
        [System.Xml.Serialization.XmlAttribute(SECONDARYICON_ATTR)]
        public string secondaryicon;

        protected const String ALTICONTEXT_ATTR = "alticontext";
        [System.Xml.Serialization.XmlAttribute(ALTICONTEXT_ATTR)]
        public string alticontext;

        protected const String STATUS_ATTR = "status";
        [System.Xml.Serialization.XmlAttribute(STATUS_ATTR)]
        public string status;

        [System.Xml.Serialization.XmlAttribute]
        public string action;
        
        /// <summary>
        /// The flag is read as text and only the exact string "#true" counts: "#true" gives true,
        /// while "true", "#TRUE" or a missing attribute give false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("showinhomepage")] 
        public string _showInHomePageText;
        /// <summary>
        /// XmlIgnore keeps the computed bool out of serialization, so only the text field maps to
        /// the XML attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool showinhomepage { get { return _showInHomePageText == "#true"; } }

        [System.Xml.Serialization.XmlAttribute("showinroompage")] 
        public string _showInRoomPageText;
        [System.Xml.Serialization.XmlIgnore]
        public bool showinroompage { get { return _showInRoomPageText == "#true"; } }

        [System.Xml.Serialization.XmlAttribute]
        public string navigation;

        public _EUITile()
        {
            _uiObj = new EUITile();
        }
        
        // ------------ Accessors --------------
        internal EUITile uiObj { get { return _uiObj as EUITile; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);
            // The flags and navigation are resolved once here and not bound, so the binder never
            // sees them.
            uiObj.ShowInHomePage = showinhomepage;
            uiObj.ShowInRoomPage = showinroompage;
            uiObj.Navigation = navigation;
        }

        internal override void bind(_IEUIBinder binder)
        {
            // Bind item-local attributes.
            base.bind(binder);

            // Bind persistent (UI) attributes.
            uiObj.Icon.bind(uiObj, binder, ICON_ATTR, icon);
            uiObj.SecondaryIcon.bind(uiObj, binder, SECONDARYICON_ATTR, secondaryicon);
            uiObj.AltIconText.bind(uiObj, binder, ALTICONTEXT_ATTR, alticontext);
            uiObj.Status.bind(uiObj, binder, STATUS_ATTR, status);
            // The action binds without an attribute name, unlike the other tile attributes.
            uiObj.Action.bind(uiObj, binder, action);
        }
    }
}
