using System;
using System.Xml.Serialization;
using Crestron.RAD.Common.Interfaces;
using Crestron.RAD.DeviceTypes.ProcessorDevice;

namespace Janus.ExtensionUI
{
    /// <summary>
    /// XML form of the segmented slider. T must match the generic argument chosen by the XML
    /// element name.
    /// </summary>
    public class _EUISegmentedSlider<T> : _EUIEnabledControl where T : struct, System.IComparable, System.IComparable<T>, System.IConvertible, System.IEquatable<T>, System.IFormattable
    {
        #region XML Serialisation 
        protected const string LABEL_ATTR = "label";
        protected const string VALUE_ATTR = "value";

        [XmlAttribute("label")]
        public string label;

        [XmlAttribute("value")]
        public string value;
        #endregion

        public _EUISegmentedSlider()
        {
            this._uiObj = new EUISegmentedSlider<T>();
        }

        /// <summary>
        /// Property to provide access to the _Element property cast into it's EUISegmentedSlider form
        /// </summary>
        internal EUISegmentedSlider<T> uiObj
        {
            get { return _uiObj as EUISegmentedSlider<T>; }
        }

        /// <summary>
        /// Third stage of the extension setup. Used to bind all of the attributes and actions of the UI objects.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);
            // Label and value are bound by attribute name, so the constants must match the XML
            // attribute names.
            uiObj.Label.bind(this.uiObj, binder, LABEL_ATTR, this.label);
            uiObj.Value.bind(this.uiObj, binder, VALUE_ATTR, this.value);
        }
    }

    /// <summary>
    /// XML form of a checkbox with a main label, a secondary label and a bound value.
    /// </summary>
    public class _EUICheckbox : _EUIEnabledControl
    {
        #region XML Serialisation 
        protected const string LABEL_ATTR = "label";
        protected const string SECONDARYLABEL_ATTR = "secondarylabel";
        protected const string VALUE_ATTR = "value";

        [XmlAttribute("label")]
        public string label;

        [XmlAttribute("secondarylabel")]
        public string secondarylabel;

        [XmlAttribute("value")]
        public string value;
        #endregion

        public _EUICheckbox()
        {
            this._uiObj = new EUICheckbox();
        }

        /// <summary>
        /// Property to provide access to the _Element property cast into it's EUICheckbox form
        /// </summary>
        internal EUICheckbox uiObj
        {
            get { return _uiObj as EUICheckbox; }
        }

        /// <summary>
        /// Third stage of the extension setup. Used to bind all of the attributes and actions of the UI objects.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Label.bind(this.uiObj, binder, LABEL_ATTR, this.label);
            uiObj.SecondaryLabel.bind(this.uiObj, binder, SECONDARYLABEL_ATTR, this.secondarylabel);
            uiObj.Value.bind(this.uiObj, binder, VALUE_ATTR, this.value);
        }
    }
}
