/*
 * Maps the element names of an extension layout's XML onto wrapper types, so that XmlSerializer
 * builds one wrapper per layout item and records which element name each came from. Each wrapper
 * creates its UI object in its constructor and keeps the raw attribute strings. Setup then runs in
 * two stages: initialise builds the array of UI objects and lets each item register itself, then
 * bind hands each item's attribute strings and command names to the binder. The directional pad
 * wrapper only binds five button actions by command name.
 */
#pragma warning disable 1591 // Ignore missing documentation warnings

namespace Janus.ExtensionUI
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using Crestron.RAD.Common.Interfaces;
    using Crestron.RAD.DeviceTypes.ProcessorDevice;

    /// <summary>
    /// Contains all of the layout controls of the extension
    /// </summary>
    public class _EUILayoutControls : _EUIElement
    {
        /// <summary>
        /// Each element name picks both the wrapper class and, for generic ones, the numeric type
        /// argument; for example &lt;radialgauge_float&gt; is read as _EUIRadialGauge&lt;float&gt;.
        /// The bare names segmentedslider, toggleslider, raiselowerwithtext, radialgauge and
        /// thermostat all fall back to int, and selectorbutton falls back to the string selector.
        /// Because several names share one type, XmlChoiceIdentifier is needed to keep track of
        /// which name was actually used.
        /// </summary>
        [XmlElement("toggleslider_ulong", typeof(_EUIToggleSlider<ulong>))]
        [XmlElement("segmentedslider_int", typeof(_EUISegmentedSlider<int>))]
        [XmlElement("segmentedslider_long", typeof(_EUISegmentedSlider<long>))]
        [XmlElement("segmentedslider_ushort", typeof(_EUISegmentedSlider<ushort>))]
        [XmlElement("segmentedslider_uint", typeof(_EUISegmentedSlider<uint>))]
        [XmlElement("segmentedslider_ulong", typeof(_EUISegmentedSlider<ulong>))]
        [XmlElement("segmentedslider_float", typeof(_EUISegmentedSlider<float>))]
        [XmlElement("segmentedslider_double", typeof(_EUISegmentedSlider<double>))]
        [XmlElement("segmentedslider", typeof(_EUISegmentedSlider<int>))]
        [XmlElement("toggle", typeof(_EUIToggle))]
        [XmlElement("statusandbutton", typeof(_EUIStatusAndButton))]
        [XmlElement("statusandnavigation", typeof(_EUIStatusAndNavigation))]
        [XmlElement("toggleslider_short", typeof(_EUIToggleSlider<short>))]
        [XmlElement("toggleslider_int", typeof(_EUIToggleSlider<int>))]
        [XmlElement("toggleslider_long", typeof(_EUIToggleSlider<long>))]
        [XmlElement("toggleslider_ushort", typeof(_EUIToggleSlider<ushort>))]
        [XmlElement("toggleslider_uint", typeof(_EUIToggleSlider<uint>))]
        [XmlElement("selectorbutton_string", typeof(_EUISelectorButtonString))]
        [XmlElement("segmentedslider_short", typeof(_EUISegmentedSlider<short>))]
        [XmlElement("toggleslider_double", typeof(_EUIToggleSlider<double>))]
        [XmlElement("toggleslider", typeof(_EUIToggleSlider<int>))]
        [XmlElement("raiselowerwithtext_short", typeof(_EUIRaiseLowerWithText<short>))]
        [XmlElement("raiselowerwithtext_int", typeof(_EUIRaiseLowerWithText<int>))]
        [XmlElement("raiselowerwithtext_long", typeof(_EUIRaiseLowerWithText<long>))]
        [XmlElement("raiselowerwithtext_ushort", typeof(_EUIRaiseLowerWithText<ushort>))]
        [XmlElement("raiselowerwithtext_uint", typeof(_EUIRaiseLowerWithText<uint>))]
        [XmlElement("raiselowerwithtext_ulong", typeof(_EUIRaiseLowerWithText<ulong>))]
        [XmlElement("raiselowerwithtext_float", typeof(_EUIRaiseLowerWithText<float>))]
        [XmlElement("raiselowerwithtext_double", typeof(_EUIRaiseLowerWithText<double>))]
        [XmlElement("raiselowerwithtext", typeof(_EUIRaiseLowerWithText<int>))]
        [XmlElement("radialgauge_short", typeof(_EUIRadialGauge<short>))]
        [XmlElement("radialgauge_int", typeof(_EUIRadialGauge<int>))]
        [XmlElement("radialgauge_long", typeof(_EUIRadialGauge<long>))]
        [XmlElement("radialgauge_ushort", typeof(_EUIRadialGauge<ushort>))]
        [XmlElement("radialgauge_uint", typeof(_EUIRadialGauge<uint>))]
        [XmlElement("radialgauge_ulong", typeof(_EUIRadialGauge<ulong>))]
        [XmlElement("radialgauge_float", typeof(_EUIRadialGauge<float>))]
        [XmlElement("radialgauge_double", typeof(_EUIRadialGauge<double>))]
        [XmlElement("radialgauge", typeof(_EUIRadialGauge<int>))]
        [XmlElement("buttongroup", typeof(_EUIButtonGroup))]
        [XmlElement("button", typeof(_EUIButton))]
        [XmlElement("selectorbutton_short", typeof(_EUISelectorButton<short>))]
        [XmlElement("selectorbutton_int", typeof(_EUISelectorButton<int>))]
        [XmlElement("selectorbutton_long", typeof(_EUISelectorButton<long>))]
        [XmlElement("selectorbutton_ushort", typeof(_EUISelectorButton<ushort>))]
        [XmlElement("selectorbutton_uint", typeof(_EUISelectorButton<uint>))]
        [XmlElement("selectorbutton_ulong", typeof(_EUISelectorButton<ulong>))]
        [XmlElement("selectorbutton_float", typeof(_EUISelectorButton<float>))]
        [XmlElement("selectorbutton_double", typeof(_EUISelectorButton<double>))]
        [XmlElement("toggleslider_float", typeof(_EUIToggleSlider<float>))]
        [XmlElement("selectorbutton", typeof(_EUISelectorButtonString))]
        [XmlElement("listbutton", typeof(_EUIListButton))]
        [XmlElement("dpad", typeof(_EUIDPad))]
        [XmlElement("keypad", typeof(_EUIKeypad))]
        [XmlElement("thermostat_short", typeof(_EUIThermostat<short>))]
        [XmlElement("thermostat_int", typeof(_EUIThermostat<int>))]
        [XmlElement("thermostat_long", typeof(_EUIThermostat<long>))]
        [XmlElement("thermostat_ushort", typeof(_EUIThermostat<ushort>))]
        [XmlElement("thermostat_uint", typeof(_EUIThermostat<uint>))]
        [XmlElement("thermostat_ulong", typeof(_EUIThermostat<ulong>))]
        [XmlElement("thermostat_float", typeof(_EUIThermostat<float>))]
        [XmlElement("thermostat_double", typeof(_EUIThermostat<double>))]
        [XmlElement("subheader", typeof(_EUISubHeader))]
        [XmlElement("textentry", typeof(_EUITextEntry))]
        [XmlElement("textdisplay", typeof(_EUITextDisplay))]
        [XmlElement("controlgroup", typeof(_EUIControlGroup))]
        [XmlElement("thermostat", typeof(_EUIThermostat<int>))]
        [XmlElement("checkbox", typeof(_EUICheckbox))]
        [XmlChoiceIdentifier("_controlChoices")]
        public _EUILayoutItem[] controls = null;

        /// <summary>
        /// Runs parallel to controls: _controlChoices[i] is the enum member named after the element
        /// that produced controls[i]. It is XmlIgnore so it is not written as an element of its
        /// own. It is the only record of the source name when two names map to one type, as
        /// segmentedslider and segmentedslider_int both do.
        /// </summary>
        [XmlIgnore]
        public LayoutControlChoice[] _controlChoices = null;

        #region XML Serialisation 
        /// <summary>
        /// XmlChoiceIdentifier matches enum members to element names by name, so adding a control
        /// means adding an XmlElement above and a member here with exactly the same spelling.
        /// IncludeInSchema = false keeps the enum out of any generated schema.
        /// </summary>
        [XmlType(IncludeInSchema = false)]
        public enum LayoutControlChoice
        {
            /// <summary>
            /// No element above is named None, so reading XML never produces this member.
            /// </summary>
            None,
            controlgroup,
            subheader,
            segmentedslider_short,
            segmentedslider_int,
            segmentedslider_long,
            segmentedslider_ushort,
            segmentedslider_uint,
            segmentedslider_ulong,
            segmentedslider_float,
            segmentedslider_double,
            segmentedslider,
            toggle,
            statusandbutton,
            statusandnavigation,
            toggleslider_short,
            toggleslider_int,
            toggleslider_long,
            toggleslider_ushort,
            toggleslider_uint,
            toggleslider_ulong,
            toggleslider_float,
            toggleslider_double,
            toggleslider,
            raiselowerwithtext_short,
            raiselowerwithtext_int,
            raiselowerwithtext_long,
            raiselowerwithtext_ushort,
            raiselowerwithtext_uint,
            raiselowerwithtext_ulong,
            raiselowerwithtext_float,
            raiselowerwithtext_double,
            raiselowerwithtext,
            radialgauge_short,
            radialgauge_int,
            radialgauge_long,
            radialgauge_ushort,
            radialgauge_uint,
            radialgauge_ulong,
            radialgauge_float,
            radialgauge_double,
            radialgauge,
            buttongroup,
            button,
            selectorbutton_short,
            selectorbutton_int,
            selectorbutton_long,
            selectorbutton_ushort,
            selectorbutton_uint,
            selectorbutton_ulong,
            selectorbutton_float,
            selectorbutton_double,
            selectorbutton_string,
            selectorbutton,
            listbutton,
            dpad,
            keypad,
            thermostat_short,
            thermostat_int,
            thermostat_long,
            thermostat_ushort,
            thermostat_uint,
            thermostat_ulong,
            thermostat_float,
            thermostat_double,
            thermostat,
            textentry,
            textdisplay,
            checkbox,
        }

        #endregion

        public _EUILayoutControls()
        {
            // XmlSerializer calls this parameterless constructor, so the UI object exists before
            // any setup stage runs and uiObj is never null at that point.
            this._uiObj = new EUILayoutControls();
        }

        /// <summary>
        /// Property to provide access to the _Element property cast into it's EUILayoutControls form
        /// </summary>
        internal EUILayoutControls uiObj
        {
            // The as cast returns null instead of throwing if _uiObj holds some other type.
            get { return _uiObj as EUILayoutControls; }
        }

        /// <summary>
        /// Second stage of the extension setup. Used to associate UI objects with each other and set up events.
        /// </summary>
        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            // Runs the shared setup of the base wrapper first, before any child is touched.
            base.initialise(owner, itemsById);

            // If the XML has no child controls, this stays null and uiObj.Controls is left unset.
            if (this.controls != null) {
                // This local holds the UI objects and hides the field of the same name, which
                // holds the wrappers. Index i in one array matches index i in the other.
                EUILayoutItem[] controls = new EUILayoutItem[this.controls.Length];
                for (int i = 0; i < this.controls.Length; i++) {
                    controls[i] = this.controls[i].uiObj;
                    // The wrapper is initialised before its UI object. A button wrapper, for
                    // example, copies its navigation string onto its UI object here. The UI
                    // object's own initialise then writes itemsById[Id] = this for controls, and a
                    // button group goes on to initialise each of its buttons. Because this is an
                    // indexer assignment, a later control with the same Id replaces an earlier one
                    // in the dictionary.
                    this.controls[i].initialise(owner, itemsById);
                    controls[i].initialise(owner, itemsById);
                }
                // The array is published only once the loop has finished, after every item has
                // gone through both initialise calls.
                this.uiObj.Controls = controls;
            }
        }

        /// <summary>
        /// Third stage of the extension setup. Used to bind all of the attributes and actions of the UI objects.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            // Must run after initialise. The base wrapper is bound first, and then each child
            // binds its own attributes and actions through the same binder.
            base.bind(binder);

            if (this.controls != null) {
                // Each wrapper's bind is virtual, so every control type binds its own fields. A
                // button, for instance, binds its label, icon, action and both parameter strings.
                foreach (_EUILayoutItem ctrl in this.controls) {
                    ctrl.bind(binder);
                }
            }
        }
    }
    /// <summary>
    /// Wraps the directional pad. Each XML attribute holds the command name that is bound to one of
    /// the pad's five buttons.
    /// </summary>
    public class _EUIDPad : _EUIEnabledControl
    {
        #region XML Serialisation 
        [XmlAttribute]
        public string buttonpadup;

        [XmlAttribute]
        public string buttonpaddown;

        [XmlAttribute]
        public string buttonpadleft;

        [XmlAttribute]
        public string buttonpadright;

        [XmlAttribute]
        public string buttonpadcenter;

        #endregion

        public _EUIDPad()
        {
            // Creates the EUIDPad that the uiObj property casts back to.
            this._uiObj = new EUIDPad();
        }

        /// <summary>
        /// Property to provide access to the _Element property cast into it's EUIDPad form
        /// </summary>
        internal EUIDPad uiObj {
            get { return _uiObj as EUIDPad; }
        }

        /// <summary>
        /// Third stage of the extension setup. Used to bind all of the attributes and actions of the UI objects.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            // EUIAction.bind stores the EUIDPad as the action's owner and calls bindAction with
            // the command string. When that command is later dispatched, DispatchCommand wraps the
            // event args with Source set to this pad, and it raises OnCommand only if a handler is
            // attached.
            uiObj.ButtonPadUp.bind(this.uiObj, binder, this.buttonpadup);
            uiObj.ButtonPadDown.bind(this.uiObj, binder, this.buttonpaddown);
            uiObj.ButtonPadLeft.bind(this.uiObj, binder, this.buttonpadleft);
            uiObj.ButtonPadRight.bind(this.uiObj, binder, this.buttonpadright);
            uiObj.ButtonPadCenter.bind(this.uiObj, binder, this.buttonpadcenter);
        }
    }
}
