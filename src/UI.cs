/*
 * Turns an XML UI definition into runtime UI objects, then links their attributes to a binder.
 * Most underscore-prefixed classes are XML models whose constructors create a matching runtime
 * object in `_uiObj`. `BuildFromXML` deserializes the tree and runs `initialise`, which copies
 * plain values, builds the runtime child arrays and records layouts by id in one shared
 * dictionary. `Bind` must come afterwards: it walks the same tree and passes each raw attribute
 * string to its runtime attribute, together with a binder that holds class, command, property and
 * attribute maps. `TypedXmlReader` and `TypedNameTable` let an `@valuetype` comment rename the
 * next element, so the serializer picks a typed variant class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;

using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using Crestron.RAD.DeviceTypes.ExtensionDevice;

namespace Janus.ExtensionUI
{
    //IEUIActionSelectorButton
    public class _EUISelectorButton : _EUIEnabledControl
    {
        /// <summary>
        /// This constant is used both as the XML attribute name and as the name handed to `bind`,
        /// so the serialized name and the bound name always match.
        /// </summary>
        protected const string LABEL_ATTR = "label";

        [XmlAttribute(LABEL_ATTR)]
        public string label;

        /// <summary>
        /// This class never sets `_uiObj` itself, so the runtime object always comes from a
        /// subclass constructor. If `_uiObj` is not an `EUISelectorButton`, the cast gives null and
        /// `bind` fails.
        /// </summary>
        internal EUISelectorButton uiObj { get { return _uiObj as EUISelectorButton; } }

        /// <summary>
        /// The base controls are bound first, then the label. Subclasses call this before binding
        /// their own value.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
        }
    }

    /// <summary>
    /// This is the selector button variant whose value is kept as a string.
    /// </summary>
    public class _EUISelectorButtonString : _EUISelectorButton
    {
        protected const string VALUE_ATTR = "value";

        [XmlAttribute(VALUE_ATTR)]
        public string value;

        public _EUISelectorButtonString()
        {
            _uiObj = new EUISelectorButtonString();
        }

        /// <summary>
        /// `new` hides the base `uiObj`. Both properties return the same `_uiObj`, cast to
        /// different types.
        /// </summary>
        internal new EUISelectorButtonString uiObj { get { return _uiObj as EUISelectorButtonString; } }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Value.bind(uiObj, binder, VALUE_ATTR, value);
        }
    }

    /// <summary>
    /// This is the typed selector button variant. The constraints admit value types such as int or
    /// double. The XML value stays a string and is handed to `Value.bind` unchanged.
    /// </summary>
    public class _EUISelectorButton<T> : _EUISelectorButton
        where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
    {
        /// <summary>
        /// The constant is declared again here because this class does not derive from the string
        /// variant.
        /// </summary>
        protected const string VALUE_ATTR = "value";

        [XmlAttribute(VALUE_ATTR)]
        public string value;

        public _EUISelectorButton()
        {
            _uiObj = new EUISelectorButton<T>();
        }

        internal new EUISelectorButton<T> uiObj { get { return _uiObj as EUISelectorButton<T>; } }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Value.bind(uiObj, binder, VALUE_ATTR, value);
        }
    }

    //IEUIKeypad
    public class _EUIKeypad : _EUIEnabledControl
    {
        /// <summary>
        /// These strings repeat the literals in the `XmlAttribute` declarations below, so renaming
        /// an attribute means changing both places.
        /// </summary>
        protected const string FUNCTIONBUTTON1ENABLED_ATTR = "functionbutton1enabled";
        protected const string FUNCTIONBUTTON2ENABLED_ATTR = "functionbutton2enabled";
        protected const string FUNCTIONBUTTON1LABEL_ATTR = "functionbutton1label";
        protected const string FUNCTIONBUTTON2LABEL_ATTR = "functionbutton2label";

        /// <summary>
        /// No name constant is declared here because `ButtonPressAction.bind` takes no attribute
        /// name.
        /// </summary>
        [XmlAttribute()]
        public string buttonpressaction;

        [XmlAttribute("functionbutton1enabled")]
        public string functionbutton1enabled;

        [XmlAttribute("functionbutton2enabled")]
        public string functionbutton2enabled;

        [XmlAttribute("functionbutton1label")]
        public string functionbutton1label;

        [XmlAttribute("functionbutton2label")]
        public string functionbutton2label;

        public _EUIKeypad()
        {
            _uiObj = new EUIKeypad();
        }

        internal new EUIKeypad uiObj { get { return _uiObj as EUIKeypad; } }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            // The action is bound before the function-button attributes. Unlike the other members,
            // it is bound without an attribute name.
            uiObj.ButtonPressAction.bind(uiObj, binder, buttonpressaction);

            uiObj.FunctionButton1Enabled.bind(uiObj, binder, FUNCTIONBUTTON1ENABLED_ATTR, functionbutton1enabled);
            uiObj.FunctionButton2Enabled.bind(uiObj, binder, FUNCTIONBUTTON2ENABLED_ATTR, functionbutton2enabled);

            uiObj.FunctionButton1Label.bind(uiObj, binder, FUNCTIONBUTTON1LABEL_ATTR, functionbutton1label);
            uiObj.FunctionButton2Label.bind(uiObj, binder, FUNCTIONBUTTON2LABEL_ATTR, functionbutton2label);
        }
    }

    //IEUIToggleSlider<T>
    public class EUIToggleSlider<T> : EUIEnabledControl
        where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
    {
        /// <summary>
        /// Each setter copies into the existing attribute object through `setValue` and never
        /// reassigns the field, so a reference obtained from the getter stays current.
        /// </summary>
        protected EUIAttributeString _label = new EUIAttributeString();
        public EUIAttributeString Label { get { return this._label; } set { this._label.setValue(value); } }

        protected EUIAttributeString _secondarylabel = new EUIAttributeString();
        public EUIAttributeString SecondaryLabel { get { return this._secondarylabel; } set { this._secondarylabel.setValue(value); } }

        protected EUIAttributeBool _togglevalue = new EUIAttributeBool();
        public EUIAttributeBool ToggleValue { get { return this._togglevalue; } set { this._togglevalue.setValue(value); } }

        /// <summary>
        /// The slider value is typed by `T`, while the toggle is always a bool attribute.
        /// </summary>
        protected EUIAttribute<T> _slidervalue = new EUIAttribute<T>();
        public EUIAttribute<T> SliderValue { get { return this._slidervalue; } set { this._slidervalue.setValue(value); } }
    }

    public class EUISubHeader : EUIControl
    {
        protected EUIAttributeString _label = new EUIAttributeString();
        public EUIAttributeString Label { get { return this._label; } set { this._label.setValue(value); } }
    }


    /// <summary>
    /// `&lt;uidefinition&gt;` is the document root that `BuildFromXML` deserializes.
    /// </summary>
    [XmlRoot("uidefinition", IsNullable = false)]
    public class _EUIDefinition : _EUIElement
    {
        public _EUIVersion version;
        public _EUITile tile;

        /// <summary>
        /// Layouts are read from a wrapper element whose children are each `&lt;layout&gt;`.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("layout", typeof(_EUILayout))]
        public _EUILayout[] layouts;

        /// <summary>
        /// The child element name selects the subclass: `&lt;confirmation&gt;` gives
        /// `_EUIConfirmation` and `&lt;actionselector&gt;` gives `_EUIActionSelector`.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("confirmation", typeof(_EUIConfirmation))]
        [XmlArrayItem("actionselector", typeof(_EUIActionSelector))]
        public _EUIAlert[] alerts;

        /// <summary>
        /// The binder starts with four empty maps, which the `bind` calls across the tree then
        /// fill.
        /// </summary>
        protected class Binder : _IEUIBinder
        {
            public Dictionary<Type, ClassDefinition> Classes { get; protected set; }
            public Dictionary<string, List<IEUIAction>> Commands { get; protected set; }
            public Dictionary<string, PropertyValue> Properties { get; protected set; }
            public Dictionary<string, List<object>> Attributes { get; protected set; }

            public Binder()
            {
                Classes = new Dictionary<Type, ClassDefinition>();
                Commands = new Dictionary<string, List<IEUIAction>>();
                Properties = new Dictionary<string, PropertyValue>();
                Attributes = new Dictionary<string, List<object>>();
            }
        }

        /// <summary>
        /// This stays null until `Bind` runs, so before then `Commands` and `Attributes` return
        /// null.
        /// </summary>
        private _EUIDefinition.Binder _binder;

        public _EUIDefinition()
        {
            // The runtime definition gets a back-reference to this builder as soon as it is
            // created.
            _uiObj = new EUIDefinition();

            uiObj.setDefinitionBuilder(this);
        }

        [XmlIgnore]
        public Dictionary<string, List<IEUIAction>> Commands
        {
            get { return _binder != null ? _binder.Commands : null; }
        }

        [XmlIgnore]
        public Dictionary<string, List<object>> Attributes
        {
            get { return _binder != null ? _binder.Attributes : null; }
        }


        internal new EUIDefinition uiObj { get { return _uiObj as EUIDefinition; } }

        /// <summary>
        /// Deserializes and initialises but does not bind, so callers must call `Bind` before using
        /// `Commands` or `Attributes`. Unknown nodes and attributes are only logged.
        /// </summary>
        public static _EUIDefinition BuildFromXML(IEUIExtension owner, string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(_EUIDefinition));
            _EUIDefinition ED = null;

            serializer.UnknownNode += new XmlNodeEventHandler(_serializerUnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(_serializerUnknownAttribute);

            // The typed reader is required so that `@valuetype` comments change which element
            // class gets deserialized.
            using (XmlReader reader = new TypedXmlReader(new StringReader(xml)))
            {
                ED = (_EUIDefinition)serializer.Deserialize(reader);
            }

            // Every build starts from a fresh, empty id map, so ids never leak between
            // definitions.
            ED.initialise(owner, new Dictionary<string, EUIElement>());

            return ED;
        }

        /// <summary>
        /// Every call replaces the previous binder and its maps with new ones, so the public maps
        /// reflect only the latest call.
        /// </summary>
        public void Bind()
        {
            // create new binder
            _binder = new Binder();

            bind(_binder);
        }

        /// <summary>
        /// `version` and `tile` are dereferenced without a null check, so the XML must contain
        /// both. The runtime definition is initialised last, after all of its children have been
        /// assigned.
        /// </summary>
        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            version.initialise(owner, itemsById);
            tile.initialise(owner, itemsById);

            if (layouts != null)
            {
                EUILayout[] _layouts = new EUILayout[layouts.Length];

                // For each layout, the XML model initialises before its runtime object, so the
                // runtime side sees any values the model copied into it. For example, a layout's
                // runtime `initialise` records it under its `Id`.
                for (int i = 0; i < layouts.Length; ++i)
                {
                    _layouts[i] = layouts[i].uiObj;

                    layouts[i].initialise(owner, itemsById);
                    _layouts[i].initialise(owner, itemsById);
                }

                // The runtime array is assigned only when the XML contained the section. Otherwise
                // `Layouts` is left untouched.
                uiObj.Layouts = _layouts;
            }

            if (alerts != null)
            {
                EUIAlert[] _alerts = new EUIAlert[alerts.Length];

                for (int i = 0; i < alerts.Length; ++i)
                {
                    _alerts[i] = alerts[i].uiObj;

                    alerts[i].initialise(owner, itemsById);
                    _alerts[i].initialise(owner, itemsById);
                }

                uiObj.Alerts = _alerts;
            }

            uiObj.Version = version.uiObj;
            uiObj.Tile = tile.uiObj;

            uiObj.initialise(owner, itemsById);
        }

        /// <summary>
        /// Only the children are bound, in the order version, tile, layouts, alerts. Sections
        /// absent from the XML are skipped.
        /// </summary>
        internal override void bind(_IEUIBinder binder)
        {
            version.bind(binder);
            tile.bind(binder);

            if (layouts != null)
            {
                foreach (_EUILayout layout in layouts) { layout.bind(binder); }
            }

            if (alerts != null)
            {
                foreach (_EUIAlert alert in alerts) { alert.bind(binder); }
            }
        }

        /// <summary>
        /// Unknown nodes are written to the console and skipped, and deserialization continues.
        /// </summary>
        private static void _serializerUnknownNode(object sender, XmlNodeEventArgs e)
        {
            Console.WriteLine("Unknown Node:" + e.Name + "\t" + e.Text + "\t" + e.NodeType + "\t" + e.ObjectBeingDeserialized);
        }

        /// <summary>
        /// An unexpected attribute is logged with its name and value. It is otherwise ignored.
        /// </summary>
        private static void _serializerUnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            XmlAttribute attr = e.Attr;
            Console.WriteLine("Unknown attribute " + attr.Name + "='" + attr.Value + "'");
        }
    }



    /// <summary>
    /// Reader for '@valuetype' hints in XML comments. A comment like '<!--@valuetype double-->'
    /// before a tag appends a suffix to the next name read, so a raiselowerwithtext tag is read
    /// as the element raiselowerwithtext_double and deserializes to its double variant.
    /// </summary>
    class TypedXmlReader : XmlTextReader
    {
        private TypedNameTable _nt;
        private static readonly Regex TAG_PATTERN = new Regex(@"@valuetype\s+([a-z0-9]+)", RegexOptions.Compiled);

        public TypedXmlReader(TextReader input) : base(input, new TypedNameTable())
        {
            _nt = this.NameTable as TypedNameTable;
            // DTDs are refused and no resolver is set, so no external entities are loaded.
            DtdProcessing = DtdProcessing.Prohibit;
            XmlResolver = null;
        }

        /// <summary>
        /// Comments are still returned to the caller. This method only reads them to set the
        /// pending suffix.
        /// </summary>
        public override bool Read()
        {
            bool result = base.Read();
            if (result && NodeType == XmlNodeType.Comment)
            {
                Match match = TAG_PATTERN.Match(Value);

                // A later hint before any name is read replaces an earlier one; for
                // '<!--@valuetype double-->' the stored suffix is "_double".
                if (match.Success)
                    _nt.SuffixNext = '_' + match.Groups[1].Value;
            }
            return result;
        }
    }

    /// <summary>
    /// Name table for '@valuetype' hints in XML comments; depends on TypedXmlReader
    /// </summary>
    class TypedNameTable : NameTable
    {
        /// <summary>
        /// The reader sets this and the next `Add` call consumes it. Null means no suffix is
        /// pending.
        /// </summary>
        internal string SuffixNext { get; set; }

        /// <summary>
        /// The suffix is appended to whichever name is added next and then cleared, so it applies
        /// exactly once. For example, with "_double" pending, "raiselowerwithtext" becomes
        /// "raiselowerwithtext_double".
        /// </summary>
        public override string Add(string key)
        {
            if (SuffixNext != null)
            {
                key += SuffixNext;
                SuffixNext = null;
            }
            return base.Add(key);
        }

        /// <summary>
        /// The char-array overload goes through the string overload, so the suffix applies
        /// whichever overload the reader calls.
        /// </summary>
        public override string Add(char[] key, int start, int len)
        {
            return Add(new string(key, start, len));
        }
    }



    //IEUIActionSelector
    public class _EUIActionSelector : _EUIAlert
    {
        protected const string TITLE_ATTR = "title";

        [XmlAttribute(TITLE_ATTR)]
        public string title;

        [XmlAttribute()]
        public string inputparameters;

        /// <summary>
        /// Buttons appear as repeated `&lt;button&gt;` children with no wrapper element.
        /// </summary>
        [XmlElement("button", typeof(_EUIButton))]
        public _EUIButton[] buttons;

        public _EUIActionSelector()
        {
            _uiObj = new EUIActionSelector();
        }

        internal new EUIActionSelector uiObj { get { return _uiObj as EUIActionSelector; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            // Input parameters are copied once as a plain string and are not bound.
            uiObj.InputParameters = inputparameters;

            if (buttons != null)
            {
                EUIButton[] _buttons = new EUIButton[buttons.Length];

                for (int i = 0; i < buttons.Length; ++i)
                {
                    // As with layouts, each button's model initialises before its runtime object,
                    // and both share the same id map.
                    _buttons[i] = buttons[i].uiObj;

                    buttons[i].initialise(owner, itemsById);
                    _buttons[i].initialise(owner, itemsById);
                }

                uiObj.Buttons = _buttons;
            }
        }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Title.bind(uiObj, binder, TITLE_ATTR, title);

            // Buttons are bound after the title, and only when any were given.
            if (buttons != null) { foreach (_EUIButton button in buttons) { button.bind(binder); } }
        }
    }


    //IEUIControlGroup
    public class EUIControlGroup : EUILayoutItem
    {
        /// <summary>
        /// The runtime group initialises its children recursively with the same owner and id map.
        /// </summary>
        public EUILayoutItem[] Controls { get; internal set; }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            if (Controls != null)
            {
                foreach (EUILayoutItem item in Controls)
                {
                    item.initialise(owner, itemsById);
                }
            }
        }
    }

    public class _EUIVersion : _EUIElement
    {
        [XmlAttribute()]
        public string ver;

        public _EUIVersion()
        {
            _uiObj = new EUIVersion();
        }

        internal new EUIVersion uiObj { get { return _uiObj as EUIVersion; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            // The version text is copied as a plain string and is never bound.
            uiObj.Ver = ver;
        }
    }

    //IEUIToggle
    public class _EUIToggle : _EUIEnabledControl
    {
        protected const string LABEL_ATTR = "label";
        protected const string SECONDARYLABEL_ATTR = "secondarylabel";
        protected const string VALUE_ATTR = "value";
        protected const string NAVIGATIONPARAMETERS_ATTR = "navigationparameters";

        [XmlAttribute(LABEL_ATTR)]
        public string label;

        [XmlAttribute(SECONDARYLABEL_ATTR)]
        public string secondarylabel;

        [XmlAttribute(VALUE_ATTR)]
        public string value;

        /// <summary>
        /// `navigation` has no name constant because it is copied in `initialise` rather than
        /// bound. `navigationparameters` is bound.
        /// </summary>
        [XmlAttribute()]
        public string navigation;

        [XmlAttribute(NAVIGATIONPARAMETERS_ATTR)]
        public string navigationparameters;

        public _EUIToggle()
        {
            _uiObj = new EUIToggle();
        }

        internal new EUIToggle uiObj { get { return _uiObj as EUIToggle; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            uiObj.Navigation = navigation;
        }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
            uiObj.SecondaryLabel.bind(uiObj, binder, SECONDARYLABEL_ATTR, secondarylabel);
            uiObj.Value.bind(uiObj, binder, VALUE_ATTR, value);
            uiObj.NavigationParameters.bind(uiObj, binder, NAVIGATIONPARAMETERS_ATTR, navigationparameters);
        }
    }

    //IEUITextEntry
    public class _EUITextEntry : _EUIEnabledControl
    {
        protected const string LABEL_ATTR = "label";
        protected const string VALUE_ATTR = "value";
        protected const string ERRORTEXT_ATTR = "errortext";

        [XmlAttribute(LABEL_ATTR)]
        public string label;

        [XmlAttribute(VALUE_ATTR)]
        public string value;

        [XmlAttribute(ERRORTEXT_ATTR)]
        public string errortext;

        [XmlAttribute("obscureinput")]
        public string _obscureInputText;

        [XmlAttribute("numericinputonly")]
        public string _numericInputOnlyText;

        /// <summary>
        /// Only the exact text "#true" gives true. "true", any other text, or a missing attribute
        /// (null) gives false.
        /// </summary>
        [XmlIgnore]
        public bool obscureinput { get { return _obscureInputText == "#true"; } }

        [XmlIgnore]
        public bool numericinputonly { get { return _numericInputOnlyText == "#true"; } }

        public _EUITextEntry()
        {
            _uiObj = new EUITextEntry();
        }

        internal new EUITextEntry uiObj { get { return _uiObj as EUITextEntry; } }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            // These flags are copied once during `initialise` and are not bound, so later changes
            // to the attribute do not reach them.
            uiObj.ObscureInput = obscureinput;
            uiObj.NumericInputOnly = numericinputonly;
        }

        internal override void bind(_IEUIBinder binder)
        {
            base.bind(binder);

            uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
            uiObj.Value.bind(uiObj, binder, VALUE_ATTR, value);
            uiObj.ErrorText.bind(uiObj, binder, ERRORTEXT_ATTR, errortext);
        }
    }

    public class EUILayout : EUIElement // IEUILayout
    {
        public string Id { get; internal set; }

        protected EUIAttributeString _title = new EUIAttributeString();
        public EUIAttributeString Title { get { return this._title; } set { this._title.setValue(value); } }

        protected EUIAttributeString _subtitle = new EUIAttributeString();
        public EUIAttributeString Subtitle { get { return this._subtitle; } set { this._subtitle.setValue(value); } }

        public string InputParameters { get; internal set; }

        public bool IsDefaultLayout { get; internal set; }

        public EUILayoutControls[] Controls { get; internal set; }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            // The indexer overwrites silently, so with duplicate ids the last layout initialised
            // wins. A null `Id` throws.
            itemsById[this.Id] = this;

            if (Controls != null)
            {
                foreach (EUILayoutControls control in Controls)
                {
                    control.initialise(owner, itemsById);
                }
            }
        }
    }

    /// <summary>
    /// This is the view of the binder that `bind` methods receive. Its four maps are created by
    /// `_EUIDefinition.Binder`.
    /// </summary>
    internal interface _IEUIBinder
    {
        Dictionary<Type, ClassDefinition> Classes { get; }
        Dictionary<string, List<IEUIAction>> Commands { get; }
        Dictionary<string, PropertyValue> Properties { get; }
        Dictionary<string, List<object>> Attributes { get; }
    }

    internal interface IEUIClassHolder
    {
        Dictionary<Type, ClassDefinition> knownClasses { get; set; }
    }

    /// <summary>
    /// The owner is passed unchanged through every `initialise` call in the tree.
    /// </summary>
    public interface IEUIExtension
    {
        ClassDefinition CreateClassDefinition(string className);
        ObjectList CreateList(PropertyDefinition listDefinition);
        ObjectValue CreateObject(ClassDefinition classDefinition);
        PropertyValue<T> CreateProperty<T>(PropertyDefinition propertyDefinition);
    }
}
