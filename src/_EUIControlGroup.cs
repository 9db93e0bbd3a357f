/*
 * XML schema node for a group of controls, and the bridge from its parsed children to the model
 * group. XmlSerializer fills controls from any of the listed child elements, in document order,
 * and records in _controlChoices which element name produced each entry. initialise then builds
 * the model group's Controls array from each child's model object, and bind passes the same binder
 * down to every child after binding the group's own attributes. The group's model object is
 * created in the constructor and reached through uiObj.
 */
using System.Xml.Serialization;

namespace Janus.ExtensionUI
{
    public class _EUIControlGroup : _EUILayoutItem
    {
        /// <summary>
        /// Each element name selects a control type; a type suffix chooses the generic argument and
        /// an unsuffixed name picks a default, for example "toggleslider" and "toggleslider_int"
        /// both give _EUIToggleSlider of int, while "selectorbutton" and "selectorbutton_string"
        /// both give _EUISelectorButtonString. Because several names share one type, XmlSerializer
        /// needs the choice identifier to know which name each entry came from and which to write
        /// back.
        /// </summary>
        [System.Xml.Serialization.XmlElement("segmentedslider_short", typeof(_EUISegmentedSlider<short>))]
        [System.Xml.Serialization.XmlElement("segmentedslider_int", typeof(_EUISegmentedSlider<int>))]
        [System.Xml.Serialization.XmlElement("segmentedslider_long", typeof(_EUISegmentedSlider<long>))]
        [System.Xml.Serialization.XmlElement("segmentedslider_ushort", typeof(_EUISegmentedSlider<ushort>))]
        [System.Xml.Serialization.XmlElement("segmentedslider_uint", typeof(_EUISegmentedSlider<uint>))]
        [System.Xml.Serialization.XmlElement("segmentedslider_ulong", typeof(_EUISegmentedSlider<ulong>))]
        [System.Xml.Serialization.XmlElement("segmentedslider_float", typeof(_EUISegmentedSlider<float>))]
        [System.Xml.Serialization.XmlElement("segmentedslider_double", typeof(_EUISegmentedSlider<double>))]
        [System.Xml.Serialization.XmlElement("segmentedslider", typeof(_EUISegmentedSlider<int>))]
        [System.Xml.Serialization.XmlElement("toggle", typeof(_EUIToggle))]
        [System.Xml.Serialization.XmlElement("statusandbutton", typeof(_EUIStatusAndButton))]
        [System.Xml.Serialization.XmlElement("statusandnavigation", typeof(_EUIStatusAndNavigation))]
        [System.Xml.Serialization.XmlElement("toggleslider_short", typeof(_EUIToggleSlider<short>))]
        [System.Xml.Serialization.XmlElement("toggleslider_int", typeof(_EUIToggleSlider<int>))]
        [System.Xml.Serialization.XmlElement("toggleslider_long", typeof(_EUIToggleSlider<long>))]
        [System.Xml.Serialization.XmlElement("toggleslider_ushort", typeof(_EUIToggleSlider<ushort>))]
        [System.Xml.Serialization.XmlElement("toggleslider_uint", typeof(_EUIToggleSlider<uint>))]
        [System.Xml.Serialization.XmlElement("toggleslider_ulong", typeof(_EUIToggleSlider<ulong>))]
        [System.Xml.Serialization.XmlElement("toggleslider_float", typeof(_EUIToggleSlider<float>))]
        [System.Xml.Serialization.XmlElement("toggleslider_double", typeof(_EUIToggleSlider<double>))]
        [System.Xml.Serialization.XmlElement("toggleslider", typeof(_EUIToggleSlider<int>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_short", typeof(_EUIRaiseLowerWithText<short>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_int", typeof(_EUIRaiseLowerWithText<int>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_long", typeof(_EUIRaiseLowerWithText<long>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_ushort", typeof(_EUIRaiseLowerWithText<ushort>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_uint", typeof(_EUIRaiseLowerWithText<uint>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_ulong", typeof(_EUIRaiseLowerWithText<ulong>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_float", typeof(_EUIRaiseLowerWithText<float>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext_double", typeof(_EUIRaiseLowerWithText<double>))]
        [System.Xml.Serialization.XmlElement("raiselowerwithtext", typeof(_EUIRaiseLowerWithText<int>))]
        [System.Xml.Serialization.XmlElement("radialgauge_short", typeof(_EUIRadialGauge<short>))]
        [System.Xml.Serialization.XmlElement("radialgauge_int", typeof(_EUIRadialGauge<int>))]
        [System.Xml.Serialization.XmlElement("radialgauge_long", typeof(_EUIRadialGauge<long>))]
        [System.Xml.Serialization.XmlElement("radialgauge_ushort", typeof(_EUIRadialGauge<ushort>))]
        [System.Xml.Serialization.XmlElement("radialgauge_uint", typeof(_EUIRadialGauge<uint>))]
        [System.Xml.Serialization.XmlElement("radialgauge_ulong", typeof(_EUIRadialGauge<ulong>))]
        [System.Xml.Serialization.XmlElement("radialgauge_float", typeof(_EUIRadialGauge<float>))]
        [System.Xml.Serialization.XmlElement("radialgauge_double", typeof(_EUIRadialGauge<double>))]
        [System.Xml.Serialization.XmlElement("radialgauge", typeof(_EUIRadialGauge<int>))]
        [System.Xml.Serialization.XmlElement("buttongroup", typeof(_EUIButtonGroup))]
        [System.Xml.Serialization.XmlElement("button", typeof(_EUIButton))]
        [System.Xml.Serialization.XmlElement("selectorbutton_short", typeof(_EUISelectorButton<short>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_int", typeof(_EUISelectorButton<int>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_long", typeof(_EUISelectorButton<long>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_ushort", typeof(_EUISelectorButton<ushort>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_uint", typeof(_EUISelectorButton<uint>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_ulong", typeof(_EUISelectorButton<ulong>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_float", typeof(_EUISelectorButton<float>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_double", typeof(_EUISelectorButton<double>))]
        [System.Xml.Serialization.XmlElement("selectorbutton_string", typeof(_EUISelectorButtonString))]
        [System.Xml.Serialization.XmlElement("selectorbutton", typeof(_EUISelectorButtonString))]
        [System.Xml.Serialization.XmlElement("listbutton", typeof(_EUIListButton))]
        [System.Xml.Serialization.XmlElement("dpad", typeof(_EUIDPad))]
        [System.Xml.Serialization.XmlElement("keypad", typeof(_EUIKeypad))]
        [System.Xml.Serialization.XmlElement("thermostat_short", typeof(_EUIThermostat<short>))]
        [System.Xml.Serialization.XmlElement("thermostat_int", typeof(_EUIThermostat<int>))]
        [System.Xml.Serialization.XmlElement("thermostat_long", typeof(_EUIThermostat<long>))]
        [System.Xml.Serialization.XmlElement("thermostat_ushort", typeof(_EUIThermostat<ushort>))]
        [System.Xml.Serialization.XmlElement("thermostat_uint", typeof(_EUIThermostat<uint>))]
        [System.Xml.Serialization.XmlElement("thermostat_ulong", typeof(_EUIThermostat<ulong>))]
        [System.Xml.Serialization.XmlElement("thermostat_float", typeof(_EUIThermostat<float>))]
        [System.Xml.Serialization.XmlElement("thermostat_double", typeof(_EUIThermostat<double>))]
        [System.Xml.Serialization.XmlElement("thermostat", typeof(_EUIThermostat<int>))]
        [System.Xml.Serialization.XmlElement("textentry", typeof(_EUITextEntry))]
        [System.Xml.Serialization.XmlElement("textdisplay", typeof(_EUITextDisplay))]
        [System.Xml.Serialization.XmlElement("checkbox", typeof(_EUICheckbox))]       
        [System.Xml.Serialization.XmlChoiceIdentifier("_controlChoices")]
        public _EUILayoutItem[] controls;

        /// <summary>
        /// Parallel to controls, one entry per control naming the element it was read from;
        /// XmlIgnore keeps it from being written as an element of its own.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GroupControlChoice[] _controlChoices;

        /// <summary>
        /// Member names must match the element names in the XmlElement list above, since the
        /// serializer maps between them by name; IncludeInSchema false keeps the enum out of
        /// generated schemas.
        /// </summary>
        [XmlType(IncludeInSchema = false)]
        public enum GroupControlChoice
        {
            /// <summary>
            /// None is the default value and matches no element name.
            /// </summary>
            None,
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
            /// <summary>
            /// A new control type needs both an XmlElement entry on controls and a member here with
            /// the same name, or the serializer cannot map that entry.
            /// </summary>
            checkbox,
        }

        /// <summary>
        /// The model group is created together with the schema node, so uiObj is available before
        /// initialise and bind run.
        /// </summary>
        public _EUIControlGroup()
        {
            _uiObj = new EUIControlGroup();
        }

        // ------------ Accessors --------------
        internal EUIControlGroup uiObj { get { return _uiObj as EUIControlGroup; } }

        /// <summary>
        /// Builds the model's control array from the parsed children, one slot per child; with no
        /// child elements controls stays null and the model's Controls is left unset.
        /// </summary>
        internal override void initialise(IEUIExtension owner, System.Collections.Generic.Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            if (controls != null)
            {
                // items has the same length as controls, so index i in both refers to the same
                // control.
                EUILayoutItem[] items = new EUILayoutItem[controls.Length];
                for (int i = 0; i < controls.Length; ++i)
                {
                    // The child's model object is captured, then the schema node is initialised
                    // before its model, so values the schema node copies onto its model, such as
                    // Navigation in _EUIListButton, are in place when the model item initialises.
                    items[i] = controls[i].uiObj;
                    controls[i].initialise(owner, itemsById);
                    items[i].initialise(owner, itemsById);
                }
                // Controls is assigned only after every child is initialised; e.g. three child
                // elements give a three-item array in document order.
                uiObj.Controls = items;
            }
        }

        /// <summary>
        /// Binds the group's own attributes first, then each child with the same binder in document
        /// order; with no children only the base step runs.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            // Bind item-local attributes.
            base.bind(binder);

            // Bind dependent attributes.
            if (controls != null)
            {
                foreach (_EUILayoutItem item in controls)
                {
                    item.bind(binder);
                }
            }
        }
    }
}
