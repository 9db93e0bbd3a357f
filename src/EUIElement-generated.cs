/*
 * Holds attribute strings read from XML, one public field per XmlAttribute, and hands them to the
 * runtime EUIElement kept in _uiObj. This happens in two passes: initialise copies plain values
 * such as the control id, and bind connects attribute strings to properties through the shared
 * _IEUIBinder. Every override calls its base method first, so inherited attributes are handled
 * before a subclass's own. _uiObj must be set, and be of the type each subclass's uiObj expects,
 * before either pass runs.
 */
namespace Janus.ExtensionUI
{
    using System.Collections.Generic;
    using Janus.Debug;
    using System.Xml.Serialization;
    using Crestron.RAD.Common.Enums;
    using Crestron.RAD.Common.Interfaces.ExtensionDevice;
    using Crestron.RAD.DeviceTypes.ExtensionDevice;

    public class _EUIElement
    {
        protected readonly Debug DBG;

        protected EUIElement _uiObj;

        public _EUIElement()
        {
            DBG = new Debug(this, debugOn: true);
        }
        public EUIElement uiObj { get { return _uiObj; } }

        internal virtual void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
        }

        /// <summary>
        /// Elements that hold class lists receive the binder's registered classes, so that later
        /// object creation can look up class definitions.
        /// </summary>
        internal virtual void bind(_IEUIBinder binder)
        {
            if (_uiObj is IEUIClassHolder)
            {
                ((IEUIClassHolder)_uiObj).knownClasses = binder.Classes;
            }
        }
    }

    public class _EUILayoutItem : _EUIElement
    {
        protected const string VISIBLE_ATTR = "visible";

        [XmlAttribute(VISIBLE_ATTR)]
        public string visible;

        /// <summary>
        /// Shadows the base accessor with a downcast; the as-cast yields null when _uiObj is of
        /// another type.
        /// </summary>
        internal new EUILayoutItem uiObj { get { return _uiObj as EUILayoutItem; } }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);
            uiObj.Visible.bind(uiObj, binder, VISIBLE_ATTR, visible);
        }
    }

    public class _EUIControl : _EUILayoutItem
    {
        [XmlAttribute]
        public string id;

        internal new EUIControl uiObj { get { return _uiObj as EUIControl; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);
            // The id is copied as read; an absent attribute leaves it null.
            uiObj.Id = id;
        }
    }

    public class _EUIEnabledControl : _EUIControl
    {
        protected const string ENABLED_ATTR = "enabled";

        [XmlAttribute(ENABLED_ATTR)]
        public string enabled;

        internal new EUIEnabledControl uiObj { get { return _uiObj as EUIEnabledControl; } }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);
            uiObj.Enabled.bind(uiObj, binder, ENABLED_ATTR, enabled);
        }
    }
}
