using System.Xml.Serialization;

namespace Janus.ExtensionUI
{
    // Base class for all layout items
    // visible can be hard-coded or bound to an attribute provided by the device
    public class EUILayoutItem : EUIElement
    {
        // visible can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeBool Visible
        {
            get { return _visible; }
            set { _visible.setValue(value); }
        }

        /// <summary>
        /// Created with the item, so Visible is never null even when the XML leaves visibility
        /// unset.
        /// </summary>
        protected EUIAttributeBool _visible = new EUIAttributeBool();
    }


    public class EUIControl : EUILayoutItem
    {

        public string Id { get; internal set; }


        /// <summary>
        /// Second stage of the extension setup. Used to associate UI objects with each other and set up events.
        /// </summary>
        internal override void initialise(IEUIExtension owner, System.Collections.Generic.Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            // Registers by Id with the indexer, so a duplicate Id replaces the earlier control
            // instead of throwing.
            itemsById[Id] = this;
        }
    }

    public class EUIEnabledControl : EUIControl
    {

        // enabled can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeBool Enabled
        {
            get { return _enabled; }
            set { _enabled.setValue(value); }
        }

        protected EUIAttributeBool _enabled = new EUIAttributeBool();
    }

    /// <summary>
    /// Value slider whose value type is chosen by the XML element suffix. The constraint still
    /// admits non-numeric structs.
    /// </summary>
    public class EUISegmentedSlider<T> : EUIEnabledControl where T : struct, System.IComparable, System.IComparable<T>, System.IConvertible, System.IEquatable<T>, System.IFormattable /* Couldn't apply restriction to only numerical types */
    {
        // label can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Label
        {
            get { return _label; }
            set { _label.setValue(value); }
        }

        // value can be hard-coded or bound to an attribute provided by the device
        public EUIAttribute<T> Value
        {
            get { return _value; }
            set { _value.setValue(value); }
        }

        protected EUIAttributeString _label = new EUIAttributeString();
        protected EUIAttribute<T> _value = new EUIAttribute<T>();
    }

    /// <summary>
    /// XML form of a push button. Navigation is a plain string copied once during initialise and is
    /// never bound to the device.
    /// </summary>
    public class _EUIButton : _EUIEnabledControl
    {
        #region XML Serialisation 
        /// <summary>
        /// Attribute names passed to the binder. They must match the XmlAttribute names below.
        /// </summary>
        protected const string LABEL_ATTR = "label";
        protected const string ICON_ATTR = "icon";
        protected const string ACTIONPARAMETERS_ATTR = "actionparameters";
        protected const string NAVIGATIONPARAMETERS_ATTR = "navigationparameters";

        [XmlAttribute("label")]
        public string label;

        [XmlAttribute("icon")]
        public string icon;

        [XmlAttribute]
        public string action;

        [XmlAttribute("actionparameters")]
        public string actionparameters;

        [XmlAttribute]
        public string navigation;

        [XmlAttribute("navigationparameters")]
        public string navigationparameters;

        #endregion

        public _EUIButton()
        {
            this._uiObj = new EUIButton();
        }

        /// <summary>
        /// Property to provide access to the _Element property cast into it's EUIButton form
        /// </summary>
        internal EUIButton uiObj
        {
            get { return _uiObj as EUIButton; }
        }

        /// <summary>
        /// Second stage of the extension setup. Used to associate UI objects with each other and set up events.
        /// </summary>
        internal override void initialise(IEUIExtension owner, System.Collections.Generic.Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);
            // Copied here rather than bound, so a navigation target cannot change after setup.
            this.uiObj.Navigation = this.navigation;
        }

        /// <summary>
        /// Third stage of the extension setup. Used to bind all of the attributes and actions of the UI objects.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Label.bind(this.uiObj, binder, LABEL_ATTR, this.label);
            uiObj.Icon.bind(this.uiObj, binder, ICON_ATTR, this.icon);
            // An action takes only the command string and has no attribute name, unlike the bound
            // values around it.
            uiObj.Action.bind(this.uiObj, binder, this.action);
            uiObj.ActionParameters.bind(this.uiObj, binder, ACTIONPARAMETERS_ATTR, this.actionparameters);
            uiObj.NavigationParameters.bind(this.uiObj, binder, NAVIGATIONPARAMETERS_ATTR, this.navigationparameters);
        }
    }

    public class EUIButtonGroup : EUILayoutItem
    {
        public EUIEnabledControl[] Buttons { get; internal set; }

        /// <summary>
        /// Second stage of the extension setup. Used to associate UI objects with each other and set up events.
        /// </summary>
        internal override void initialise(IEUIExtension owner, System.Collections.Generic.Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            // A group with no buttons is allowed. Each button registers itself in itemsById
            // through its own initialise.
            if (Buttons != null) {
                foreach (EUIEnabledControl button in Buttons) {
                    button.initialise(owner, itemsById);
                }
            }
        }
    }

    /// <summary>
    /// Base for pop-up messages. It never sets _uiObj, so a derived class must create the runtime
    /// object or uiObj will be null.
    /// </summary>
    public class _EUIAlert : _EUIElement
    {
        #region XML Serialisation 
        [XmlAttribute]
        public string id;

        #endregion

        /// <summary>
        /// Property to provide access to the _Element property cast into it's EUIAlert form
        /// </summary>
        internal EUIAlert uiObj
        {
            get { return _uiObj as EUIAlert; }
        }

        /// <summary>
        /// Second stage of the extension setup. Used to associate UI objects with each other and set up events.
        /// </summary>
        internal override void initialise(IEUIExtension owner, System.Collections.Generic.Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);
            // Runs after the base stage, so the Id is not set when base.initialise runs.
            this.uiObj.Id = this.id;
        }
    }

    /// <summary>
    /// Confirmation dialog. The proceed action raises a command, and navigation and input
    /// parameters are fixed strings.
    /// </summary>
    public class _EUIConfirmation : _EUIAlert
    {
        #region XML Serialisation 
        protected const string MESSAGELABEL_ATTR = "messagelabel";
        protected const string PROCEEDBUTTONLABEL_ATTR = "proceedbuttonlabel";
        protected const string CANCELBUTTONLABEL_ATTR = "cancelbuttonlabel";
        protected const string NAVIGATIONPARAMETERS_ATTR = "navigationparameters";

        [XmlAttribute("messagelabel")]
        public string messagelabel;

        [XmlAttribute("proceedbuttonlabel")]
        public string proceedbuttonlabel;

        [XmlAttribute("cancelbuttonlabel")]
        public string cancelbuttonlabel;

        [XmlAttribute]
        public string proceedaction;

        [XmlAttribute]
        public string navigation;

        [XmlAttribute("navigationparameters")]
        public string navigationparameters;

        [XmlAttribute]
        public string inputparameters;

        #endregion

        public _EUIConfirmation()
        {
            this._uiObj = new EUIConfirmation();
        }

        /// <summary>
        /// Property to provide access to the _Element property cast into it's EUIConfirmation form
        /// </summary>
        internal EUIConfirmation uiObj
        {
            get { return _uiObj as EUIConfirmation; }
        }

        /// <summary>
        /// Second stage of the extension setup. Used to associate UI objects with each other and set up events.
        /// </summary>
        internal override void initialise(IEUIExtension owner, System.Collections.Generic.Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            this.uiObj.Navigation = this.navigation;
            // Like Navigation, this is a plain string copied once and is not bound to any device
            // attribute.
            this.uiObj.InputParameters = this.inputparameters;
        }

        /// <summary>
        /// Third stage of the extension setup. Used to bind all of the attributes and actions of the UI objects.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.MessageLabel.bind(this.uiObj, binder, MESSAGELABEL_ATTR, this.messagelabel);
            uiObj.ProceedButtonLabel.bind(this.uiObj, binder, PROCEEDBUTTONLABEL_ATTR, this.proceedbuttonlabel);
            uiObj.CancelButtonLabel.bind(this.uiObj, binder, CANCELBUTTONLABEL_ATTR, this.cancelbuttonlabel);
            uiObj.ProceedAction.bind(this.uiObj, binder, this.proceedaction);
            uiObj.NavigationParameters.bind(this.uiObj, binder, NAVIGATIONPARAMETERS_ATTR, this.navigationparameters);
        }
    }

    /// <summary>
    /// Thermostat with one set point per mode, all of the numeric type chosen by the XML element
    /// suffix.
    /// </summary>
    public class EUIThermostat<T> : EUIEnabledControl where T : struct, System.IComparable, System.IComparable<T>, System.IConvertible, System.IEquatable<T>, System.IFormattable /* Couldn't apply restriction to only numerical types */
    {

        // toplefticon can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString TopLeftIcon
        {
            get { return _toplefticon; }
            set { _toplefticon.setValue(value); }
        }

        // title can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Title
        {
            get { return _title; }
            set { _title.setValue(value); }
        }

        // setpoint when in heat mode. can be hard-coded or bound to an attribute provided by the device
        public EUIAttribute<T> SetpointHeat
        {
            get { return _setpointheat; }
            set { _setpointheat.setValue(value); }
        }

        // setpoint when in cool mode can be hard-coded or bound to an attribute provided by the device
        public EUIAttribute<T> SetpointCool
        {
            get { return _setpointcool; }
            set { _setpointcool.setValue(value); }
        }

        // setpoint when in auto mode. can be hard-coded or bound to an attribute provided by the device
        public EUIAttribute<T> SetpointAuto
        {
            get { return _setpointauto; }
            set { _setpointauto.setValue(value); }
        }

        // determines if heat mode menu option is visible in the menu. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeBool HeatModeEnabled
        {
            get { return _heatmodeenabled; }
            set { _heatmodeenabled.setValue(value); }
        }

        // determines if cool mode menu option is visible in the menu. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeBool CoolModeEnabled
        {
            get { return _coolmodeenabled; }
            set { _coolmodeenabled.setValue(value); }
        }

        // determines if auto mode menu option is visible in the menu. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeBool AutoModeEnabled
        {
            get { return _automodeenabled; }
            set { _automodeenabled.setValue(value); }
        }

        // bottom right corner icon that indicates the current mode. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString ModeIcon
        {
            get { return _modeicon; }
            set { _modeicon.setValue(value); }
        }

        // current temperature reported by the device. can be hard-coded or bound to an attribute provided by the device
        public EUIAttribute<T> CurrentTemperature
        {
            get { return _currenttemperature; }
            set { _currenttemperature.setValue(value); }
        }

        // label to display next to the current temperature. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString CurrentTemperatureLabel
        {
            get { return _currenttemperaturelabel; }
            set { _currenttemperaturelabel.setValue(value); }
        }

        // units used for the thermostat. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString TemperatureUnits
        {
            get { return _temperatureunits; }
            set { _temperatureunits.setValue(value); }
        }

        protected EUIAttributeString _toplefticon = new EUIAttributeString();
        protected EUIAttributeString _title = new EUIAttributeString();
        protected EUIAttribute<T> _setpointheat = new EUIAttribute<T>();
        protected EUIAttribute<T> _setpointcool = new EUIAttribute<T>();
        protected EUIAttribute<T> _setpointauto = new EUIAttribute<T>();
        protected EUIAttributeBool _heatmodeenabled = new EUIAttributeBool();
        protected EUIAttributeBool _coolmodeenabled = new EUIAttributeBool();
        protected EUIAttributeBool _automodeenabled = new EUIAttributeBool();
        protected EUIAttributeString _modeicon = new EUIAttributeString();
        protected EUIAttribute<T> _currenttemperature = new EUIAttribute<T>();
        protected EUIAttributeString _currenttemperaturelabel = new EUIAttributeString();
        protected EUIAttributeString _temperatureunits = new EUIAttributeString();
    }

    /// <summary>
    /// ObscureInput and NumericInputOnly are plain properties that no binding reaches.
    /// </summary>
    public class EUITextEntry : EUIEnabledControl
    {
        // label to display next to the text entry field. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Label
        {
            get { return _label; }
            set { _label.setValue(value); }
        }

        // value inside the text entry field. can be hard-coded or bound to an attribute provided by the device
        // note that this is not the get function - data belonging to this extension should be returned by direct property access
        public EUIAttributeString Value
        {
            get { return _value; }
            set { _value.setValue(value); }
        }

        // text returned to indicate errors in the user's input. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString ErrorText
        {
            get { return _errortext; }
            set { _errortext.setValue(value); }
        }

        // obscures the user's input so as to display as asterisks. will not be hooked up to device
        public bool ObscureInput { get; internal set; }

        // prevents any but numerical input. will not be hooked up to device
        public bool NumericInputOnly { get; internal set; }

        protected EUIAttributeString _label = new EUIAttributeString();
        protected EUIAttributeString _value = new EUIAttributeString();
        protected EUIAttributeString _errortext = new EUIAttributeString();
    }

    public class EUITextDisplay : EUIEnabledControl
    {
        // title to display in the text section. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Title
        {
            get { return _title; }
            set { _title.setValue(value); }
        }

        // 1st line to display in the text section. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Line1Label
        {
            get { return _line1label; }
            set { _line1label.setValue(value); }
        }


        // 2nd line to display in the text section. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Line2Label
        {
            get { return _line2label; }
            set { _line2label.setValue(value); }
        }


        // 3rd line to display in the text section. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Line3Label
        {
            get { return _line3label; }
            set { _line3label.setValue(value); }
        }

        protected EUIAttributeString _title = new EUIAttributeString();
        protected EUIAttributeString _line1label = new EUIAttributeString();
        protected EUIAttributeString _line2label = new EUIAttributeString();
        protected EUIAttributeString _line3label = new EUIAttributeString();
    }

    /// <summary>
    /// Combines bound text with a button whose press raises ButtonAction, and can switch to the
    /// fixed Navigation target.
    /// </summary>
    public class EUIStatusAndButton : EUIEnabledControl
    {
        // label to display on the left of the status and button layout item. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Label
        {
            get { return _label; }
            set { _label.setValue(value); }
        }

        // status to display on the left of the button. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Status
        {
            get { return _status; }
            set { _status.setValue(value); }
        }

        // label to display on the button. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString ButtonLabel
        {
            get { return _buttonlabel; }
            set { _buttonlabel.setValue(value); }
        }

        // Event for when the navigation button is pressed
        public EUIAction<EUIStatusAndButton> ButtonAction
        {
            // Read-only because handlers attach to the existing action object. Replacing it would
            // lose the binding made during setup.
            get { return _buttonaction; }
        }

        // parameters to be passed by the event sent from pressing the navigation button. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString ActionParameters
        {
            get { return _actionparameters; }
            set { _actionparameters.setValue(value); }
        }

        // navigation section to switch to when the button is pressed. Will not be hooked up to device
        public string Navigation { get; internal set; }

        // parameters to be passed to the navigation section when the button is pressed. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString NavigationParameters
        {
            get { return _navigationparameters; }
            set { _navigationparameters.setValue(value); }
        }

        // icon to display in the place of the status text. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString StatusIcon
        {
            get { return _statusicon; }
            set { _statusicon.setValue(value); }
        }


        protected EUIAttributeString _label = new EUIAttributeString();
        protected EUIAttributeString _status = new EUIAttributeString();
        protected EUIAttributeString _buttonlabel = new EUIAttributeString();
        protected EUIAction<EUIStatusAndButton> _buttonaction = new EUIAction<EUIStatusAndButton>();
        protected EUIAttributeString _actionparameters = new EUIAttributeString();
        protected EUIAttributeString _navigationparameters = new EUIAttributeString();
        protected EUIAttributeString _statusicon = new EUIAttributeString();
    }

    /// <summary>
    /// A keypad raises every key press through a single action and not one per key.
    /// </summary>
    public class EUIKeypad : EUIEnabledControl
    {
        // Event for when a button on the keypad is pressed
        public EUIAction<EUIKeypad> ButtonPressAction
        {
            // Read-only for the same reason as other actions: the bound instance must stay the one
            // handlers attach to.
            get { return _buttonpressaction; }
        }

        // enables the function button on the BOTTOM left of the keypad. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeBool FunctionButton1Enabled
        {
            get { return _functionbutton1enabled; }
            set { _functionbutton1enabled.setValue(value); }
        }

        // enables the function button on the BOTTOM right of the keypad. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeBool FunctionButton2Enabled
        {
            get { return _functionbutton2enabled; }
            set { _functionbutton2enabled.setValue(value); }
        }

        // Label of the function button on the BOTTOM left of the keypad. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString FunctionButton1Label
        {
            get { return _functionbutton1label; }
            set { _functionbutton1label.setValue(value); }
        }

        // Label of the function button on the BOTTOM right of the keypad. Can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString FunctionButton2Label
        {
            get { return _functionbutton2label; }
            set { _functionbutton2label.setValue(value); }
        }

        protected EUIAction<EUIKeypad> _buttonpressaction = new EUIAction<EUIKeypad>();
        protected EUIAttributeBool _functionbutton1enabled = new EUIAttributeBool();
        protected EUIAttributeBool _functionbutton2enabled = new EUIAttributeBool();
        protected EUIAttributeString _functionbutton1label = new EUIAttributeString();
        protected EUIAttributeString _functionbutton2label = new EUIAttributeString();
    }

    /// <summary>
    /// Display-only gauge. It has no action, only bound values and labels.
    /// </summary>
    public class EUIRadialGauge<T> : EUIEnabledControl where T : struct, System.IComparable, System.IComparable<T>, System.IConvertible, System.IEquatable<T>, System.IFormattable /* Couldn't apply restriction to only numerical types */
    {

        // label to display left of the radial value. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Label
        {
            get { return _label; }
            set { _label.setValue(value); }
        }

        // value displayed next to the radial gauge. can be hard-coded or bound to an attribute provided by the device
        public EUIAttribute<T> RadialValue
        {
            get { return _radialvalue; }
            set { _radialvalue.setValue(value); }
        }

        // 1st line of text displayed under the value. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Line1Label
        {
            get { return _line1label; }
            set { _line1label.setValue(value); }
        }

        // 2nd line of text displayed under the value. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Line2Label
        {
            get { return _line2label; }
            set { _line2label.setValue(value); }
        }

        // 3rd line of text displayed under the value. can be hard-coded or bound to an attribute provided by the device
        public EUIAttributeString Line3Label
        {
            get { return _line3label; }
            set { _line3label.setValue(value); }
        }

        // colour of the fill section of the radial gauge layout item
        public EUIAttributeString GaugeFillColor
        {
            get { return _gaugefillcolor; }
            set { _gaugefillcolor.setValue(value); }
        }

        protected EUIAttributeString _label = new EUIAttributeString();
        protected EUIAttribute<T> _radialvalue = new EUIAttribute<T>();
        protected EUIAttributeString _line1label = new EUIAttributeString();
        protected EUIAttributeString _line2label = new EUIAttributeString();
        protected EUIAttributeString _line3label = new EUIAttributeString();
        protected EUIAttributeString _gaugefillcolor = new EUIAttributeString();
    }
}
