/*
 * XML schema node for a raise/lower control with text, generic over the value type chosen by the
 * element name in a control group. It has no initialise override of its own; bind passes the
 * label, value and value-format text to the model's attributes along with the binder.
 */
using System;

namespace Janus.ExtensionUI
{
    // ------------ XML Schema --------------

    public class _EUIRaiseLowerWithText<T> : _EUIEnabledControl
      where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable // generic bounds
    {
        protected const String LABEL_ATTR = "label";
        [System.Xml.Serialization.XmlAttribute(LABEL_ATTR)] 
        public string label;

        protected const String VALUE_ATTR = "value";
        [System.Xml.Serialization.XmlAttribute(VALUE_ATTR)] 
        public string value;

        protected const String VALUEFORMAT_ATTR = "valueformat";
        [System.Xml.Serialization.XmlAttribute(VALUEFORMAT_ATTR)] 
        public string valueformat;
        
        public _EUIRaiseLowerWithText()
        {
            _uiObj = new EUIRaiseLowerWithText<T>();
        }
        
        // ------------ Accessors --------------
        internal EUIRaiseLowerWithText<T> uiObj { get { return _uiObj as EUIRaiseLowerWithText<T>; } }
        internal override void bind(_IEUIBinder binder)
        {
            // Bind item-local attributes.
            base.bind(binder);

            // Bind persistent (UI) attributes.
            uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
            // The value arrives as raw XML text and is handed to an attribute typed on T; e.g. an
            // element read as raiselowerwithtext_float binds it to a float attribute.
            uiObj.Value.bind(uiObj, binder, VALUE_ATTR, value);
            uiObj.ValueFormat.bind(uiObj, binder, VALUEFORMAT_ATTR, valueformat);
        }
    }
}
