/*
 * Turns attribute strings and UI objects into the device property model of the owning
 * IEUIExtension. An attribute value written as {name} becomes a property that is created once per
 * name and kept in the binder's Properties; any other value is returned as a literal that becomes
 * the attribute's initial value. Each attribute or action tied to a property or command is also
 * listed in the binder, under the property's definition key or the command name.
 * createClassDefinition and createObject use reflection over public non-constant fields to
 * describe an EUIObject type and to copy an instance into an ObjectValue, recursing into nested
 * objects and List<> fields. initialise must run first, because every create call goes through the
 * owner it stores.
 */
namespace Janus.ExtensionUI
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Janus.Debug;
    using Crestron.RAD.Common.Enums;
    using Crestron.RAD.Common.Interfaces.ExtensionDevice;
    using Crestron.RAD.DeviceTypes.ExtensionDevice;

    public class EUIElement
    {
        /// <summary>
        /// Pattern that matches integers (with optional sign), or
        /// floating point such as 123 0.123 123.0 .123 .123e10
        /// </summary>
        protected static readonly Regex NUMBER_PATTERN = new Regex(@"^(((?!0)|[-+]|(?=0+\.))(\d*\.)?\d+([Ee]\d+)?)$", RegexOptions.Compiled);

        /// <summary>
        /// Matches a property name enclosed in braces.
        /// e.g {some/Path/To_Property}
        /// the parser expects the string to start at the left after stripping whitespace
        /// </summary>
        protected static readonly Regex PROPERTY_PATTERN = new Regex(@"^\{([^\}]+)\}", RegexOptions.Compiled);

        /// <summary>
        /// Maps a CLR type to the device property type used in property definitions; a type missing
        /// here cannot back a {name} property or a scalar class field.
        /// </summary>
        protected static readonly Dictionary<Type, DevicePropertyType> TYPE_MAP = new Dictionary<Type, DevicePropertyType>();

        /// <summary>
        /// Parsers for numeric literals; each returns its result boxed as exactly the keyed type,
        /// so the unboxing cast in the generic bindAttribute matches.
        /// </summary>
        protected static readonly Dictionary<Type, NumberParser> PARSER_MAP = new Dictionary<Type, NumberParser>();

        /// <summary>
        /// Setters that write a boxed field value into a named member of an ObjectValue; the cast
        /// in each unboxes, so the value's runtime type must equal the key type.
        /// </summary>
        protected internal static readonly Dictionary<Type, ValueAssigner> ASSIGNER_MAP = new Dictionary<Type, ValueAssigner>();

        protected readonly Debug DBG;

        protected IEUIExtension _owner;


        /// <summary>
        /// The maps are filled once, before any instance exists. Boolean and String have no parser,
        /// and ObjectList has no assigner, so list fields take their own path in createObject.
        /// </summary>
        static EUIElement()
        {
            TYPE_MAP[typeof(Boolean)] = DevicePropertyType.Boolean;
            TYPE_MAP[typeof(Int16)]   = DevicePropertyType.Int16;
            TYPE_MAP[typeof(Int32)]   = DevicePropertyType.Int32;
            TYPE_MAP[typeof(Int64)]   = DevicePropertyType.Int64;
            TYPE_MAP[typeof(UInt16)]  = DevicePropertyType.UInt16;
            TYPE_MAP[typeof(UInt32)]  = DevicePropertyType.UInt32;
            TYPE_MAP[typeof(UInt64)]  = DevicePropertyType.UInt64;
            TYPE_MAP[typeof(Single)]  = DevicePropertyType.Single;
            TYPE_MAP[typeof(Double)]  = DevicePropertyType.Double;
            TYPE_MAP[typeof(String)]  = DevicePropertyType.String;
            TYPE_MAP[typeof(ObjectList)]  = DevicePropertyType.ObjectList;

            PARSER_MAP[typeof(Int16)]  = v => { return Int16.Parse(v); };
            PARSER_MAP[typeof(Int32)]  = v => { return Int32.Parse(v); };
            PARSER_MAP[typeof(Int64)]  = v => { return Int64.Parse(v); };
            PARSER_MAP[typeof(UInt16)] = v => { return UInt16.Parse(v); };
            PARSER_MAP[typeof(UInt32)] = v => { return UInt32.Parse(v); };
            PARSER_MAP[typeof(UInt64)] = v => { return UInt64.Parse(v); };
            PARSER_MAP[typeof(Single)] = v => { return Single.Parse(v); };
            PARSER_MAP[typeof(Double)] = v => { return Double.Parse(v); };

            ASSIGNER_MAP[typeof(Boolean)] = (ov, m, v) => { ov.GetValue<Boolean>(m).Value = (Boolean)v; return; };
            ASSIGNER_MAP[typeof(Int16)]   = (ov, m, v) => { ov.GetValue<Int16>(m).Value   = (Int16)v;   return; };
            ASSIGNER_MAP[typeof(Int32)]   = (ov, m, v) => { ov.GetValue<Int32>(m).Value   = (Int32)v;   return; };
            ASSIGNER_MAP[typeof(Int64)]   = (ov, m, v) => { ov.GetValue<Int64>(m).Value   = (Int64)v;   return; };
            ASSIGNER_MAP[typeof(UInt16)]  = (ov, m, v) => { ov.GetValue<UInt16>(m).Value  = (UInt16)v;  return; };
            ASSIGNER_MAP[typeof(UInt32)]  = (ov, m, v) => { ov.GetValue<UInt32>(m).Value  = (UInt32)v;  return; };
            ASSIGNER_MAP[typeof(UInt64)]  = (ov, m, v) => { ov.GetValue<UInt64>(m).Value  = (UInt64)v;  return; };
            ASSIGNER_MAP[typeof(Single)]  = (ov, m, v) => { ov.GetValue<Single>(m).Value  = (Single)v;  return; };
            ASSIGNER_MAP[typeof(Double)]  = (ov, m, v) => { ov.GetValue<Double>(m).Value  = (Double)v;  return; };
            ASSIGNER_MAP[typeof(String)]  = (ov, m, v) => { ov.GetValue<String>(m).Value = (String)v;  return; };
        }

        private static void intAssign(ObjectValue objValue, string member, object value)
        {
            objValue.GetValue<int>(member).Value = (int)value;
        }

        protected EUIElement()
        {
            DBG = new Debug(this, debugOn: true);
        }

        internal virtual void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            // Every later property, list, class or object creation goes through this owner.
            _owner = owner;
        }

        internal bool bindAttribute(EUIAttributeBool attr, _IEUIBinder binder, string attrName, string attrValue)
        {
            PropertyValue<bool> prop = createProperty<bool>(binder, attrName, attrValue, attr.getPropDefParams());
            attr.setProperty(prop);
            _recordAttribute(attr, binder, prop);
            // Only the literal "#true" gives true; "true", null, a property reference or any other
            // text gives false.
            return attrValue == "#true";
        }

        internal T bindAttribute<T>(EUIAttribute<T> attr, _IEUIBinder binder, string attrName, string attrValue)
            where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
        {
            PropertyValue<T> prop = createProperty<T>(binder, attrName, attrValue, attr.getPropDefParams());
            attr.setProperty(prop);
            _recordAttribute(attr, binder, prop);
            // The literal is parsed only when no property was made and the text matches
            // NUMBER_PATTERN: "42" for Int32 gives 42, while "{Level}" or "abc" gives default(T),
            // here 0. A matching value outside T's range, such as "-5" for UInt16, makes Parse
            // throw.
            return (attrValue != null && prop == null && NUMBER_PATTERN.IsMatch(attrValue)) ? (T)PARSER_MAP[typeof(T)](attrValue) : default(T);
        }

        internal string bindAttribute(EUIAttributeString attr, _IEUIBinder binder, string attrName, string attrValue)
        {
            PropertyValue<string> prop = createProperty<string>(binder, attrName, attrValue, attr.getPropDefParams());
            attr.setProperty(prop);
            _recordAttribute(attr, binder, prop);
            // The raw text is returned even when it named a property, so "{Title}" also becomes
            // the initial text; null becomes an empty string.
            return (attrValue == null) ? "" : attrValue;
        }

        internal ObjectList bindAttribute(EUIAttributeList attr, _IEUIBinder binder, string attrName, string attrValue)
        {
            // The class definition is rebuilt from the attribute's element type on each call and
            // replaces any earlier entry for that type in binder.Classes.
            ClassDefinition cd = createClassDefinition(attr.getPropDefParams() as Type, binder);
            PropertyValue prop = createPropertyValue<ObjectList>(binder, attrName, attrValue, cd);
            ObjectList list = prop as ObjectList;
            if (prop != null && list == null)
            {
                DBG.e("Attribute " + attrName + ", property " + attrValue + " already defined as different type");
            }
            attr.setProperty(list);
            _recordAttribute(attr, binder, list);
            // A list attribute has no literal form, so its content comes only from the bound
            // property.
            return null;
        }

        private void _recordAttribute(object attr, _IEUIBinder binder, PropertyValue prop)
        {
            // Literal values produce no property and are not recorded. Attributes that share one
            // {name} are collected under the same definition key, so the binder holds every
            // attribute tied to that property.
            if (prop != null)
            {
                DBG.v("Recording attribute " + prop.DefinitionKey + ": " +
                  attr.GetType().ToString() + "#" + attr.GetHashCode().ToString("X8"));
                if (!binder.Attributes.ContainsKey(prop.DefinitionKey))
                {
                    binder.Attributes[prop.DefinitionKey] = new List<object>();
                }
                binder.Attributes[prop.DefinitionKey].Add(attr);
            }
        }

        internal void bindAction(IEUIAction action, _IEUIBinder binder, string command)
        {
            // Null means no action is bound; a value without the "command:" prefix is logged and
            // ignored.
            if (command == null)
            {
                return;
            }
            if (!command.StartsWith("command:"))
            {
                DBG.e("Invalid command: " + command);
                return;
            }
            // Strips the eight-character prefix, so "command:Power" is stored under "Power";
            // several actions can share one command name.
            command = command.Substring(8);
            if (!binder.Commands.ContainsKey(command))
            {
                binder.Commands[command] = new List<IEUIAction>();
            }
            binder.Commands[command].Add(action);
        }

        // creates a value for a specific type
        internal ObjectValue createObject(EUIObject obj, Dictionary<Type, ClassDefinition> knownClasses)
        {
            Type objType = obj.GetType();
            ObjectValue objValue = null;
            // Only types that createClassDefinition has put into knownClasses can be built; any
            // other type gives a null result.
            if (!knownClasses.ContainsKey(objType))
            {
                DBG.e(objType.FullName + " has not been registered as a Crestron UI class");
            }
            else
            {
                objValue = _owner.CreateObject(knownClasses[objType]);
                foreach (var property in objType.GetFields())
                {
                    // Ends the field loop when CreateObject gave nothing or an earlier field
                    // failed.
                    if (objValue == null)
                    {
                        break;
                    }
                    if (property.IsPublic && !property.IsLiteral && !property.IsSpecialName)
                    {
                        // Scalar fields whose types are in ASSIGNER_MAP are copied straight into
                        // the member of the same name.
                        if (ASSIGNER_MAP.ContainsKey(property.FieldType))
                        {
                            ASSIGNER_MAP[property.FieldType](objValue, property.Name, property.GetValue(obj));
                        }
                        else
                        {
                            bool isList;
                            Type listType;
                            if (property.FieldType.IsGenericType && property.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                            {
                                isList = true;
                                listType = property.FieldType.GetGenericArguments()[0];
                            }
                            else
                            {
                                isList = false;
                                listType = property.FieldType;
                            }

                            // A field whose type, or list element type, is not an EUIObject is
                            // skipped and gets no value.
                            if (typeof(EUIObject).IsAssignableFrom(listType))
                            {
                                if (!knownClasses.ContainsKey(listType))
                                {
                                    DBG.e(listType.FullName + " has not been registered as a Crestron UI class");
                                    // One unregistered nested type makes the whole object null,
                                    // and that null passes up through every enclosing createObject
                                    // call.
                                    objValue = null;
                                    break;
                                }
                                else if (isList)
                                {
                                    ObjectList objList = _owner.CreateList(
                                      new PropertyDefinition(property.Name, property.Name, DevicePropertyType.ObjectList, knownClasses[listType]));
                                    // A null list field gives an empty list.
                                    foreach(EUIObject listObj in (System.Collections.IEnumerable)property.GetValue(obj) ?? new EUIObject[0])
                                    {
                                        ObjectValue listVal = createObject(listObj, knownClasses);
                                        if (listVal == null)
                                        {
                                            objValue = null;
                                            // This break leaves only the element loop; the check
                                            // after the loop then ends the field loop too.
                                            break;
                                        }
                                        else
                                        {
                                            objList.AddObject(listVal);
                                        }
                                    }
                                    if (objValue == null)
                                    {
                                        break;
                                    }
                                    // The list is attached only after all of its elements were
                                    // built.
                                    objValue.SetListValue(property.Name, objList);
                                }
                                // A null nested object is left unset.
                                else if (property.GetValue(obj) != null)
                                {
                                    ObjectValue propValue = createObject((EUIObject)property.GetValue(obj), knownClasses);
                                    if(propValue == null)
                                    {
                                        objValue = null;
                                        break;
                                    }
                                    objValue.SetObjectValue(property.Name, propValue);
                                }
                            }
                        }
                    }
                }                
            }
            return objValue;
        }

        /// <summary>
        /// Range given as propDefParams so that a numeric property gets a minimum, maximum and
        /// step.
        /// </summary>
        internal class MinMaxStep
        {
            public double Min;
            public double Max;
            public double Step;

            public MinMaxStep(double min, double max, double step)
            {
                this.Min = min;
                this.Max = max;
                this.Step = step;
            }
        }


        internal PropertyValue<T> createProperty<T>(_IEUIBinder binder, string attrName, string attrValue, object propDefParams)
        {
            PropertyValue propValue = createPropertyValue<T>(binder, attrName, attrValue, propDefParams);
            PropertyValue<T> prop = propValue as PropertyValue<T>;
            // The cast fails when the name was first created with another type, for example
            // "{Level}" bound as Int32 and later as Boolean; the error is logged and null is
            // returned, so that attribute gets no property.
            if (propValue != null && prop == null)
            {
                DBG.e("Attribute " + attrName + ", property " + attrValue + " already defined as different type");
            }
            return prop;
        }

        internal PropertyValue createPropertyValue<T>(_IEUIBinder binder, string attrName, string attrValue, object propDefParams)
        {
            PropertyValue prop = null;
            Match m;
            string propName;
            // Only values starting with "{" name a property; values starting with "{." and all
            // others yield null and are treated as literals by the callers.
            if (attrValue != null && attrValue.StartsWith("{")
              && !attrValue.StartsWith("{."))
            {
                // The pattern needs a closing brace and ignores anything after it, so "{Vol} x"
                // names "Vol" while "{Vol" is rejected.
                m = PROPERTY_PATTERN.Match(attrValue);
                if (!m.Success)
                {
                    DBG.e("Attribute " + attrName + ", badly formed property name: " + attrValue);
                    return null;
                }
                propName = m.Groups[1].Value;
                // found a property. Check to see if we already have it
                if (binder.Properties.ContainsKey(propName))
                {
                    // A reused property keeps its first definition, and the propDefParams of later
                    // attributes are ignored.
                    prop = binder.Properties[propName];
                }
                else
                {
                    if (!TYPE_MAP.ContainsKey(typeof(T)))
                    {
                        DBG.e("Attribute " + attrName + ", cannot create property " + propName + " for type " + typeof(T));
                        return null;
                    }
                    PropertyDefinition pd;
                    // The runtime type of propDefParams picks the definition: a MinMaxStep gives a
                    // range, a set of available values gives a choice list, a class definition
                    // gives a property of that class, and anything else gives a plain property.
                    if (propDefParams is MinMaxStep)
                    {
                        MinMaxStep minMaxStep = propDefParams as MinMaxStep;
                        pd = new PropertyDefinition(propName, propName,
                          TYPE_MAP[typeof(T)],
                          minMaxStep.Min,
                          minMaxStep.Max,
                          minMaxStep.Step);
                    }
                    else if(propDefParams is IEnumerable<IPropertyAvailableValue>)
                    {
                        pd = new PropertyDefinition(propName, propName,
                          TYPE_MAP[typeof(T)],
                          (IEnumerable<IPropertyAvailableValue>)propDefParams);
                    }
                    else if (propDefParams is IClassDefinition)
                    {
                        pd = new PropertyDefinition(propName, propName,
                          TYPE_MAP[typeof(T)],
                          (IClassDefinition)propDefParams);
                    }
                    else
                    {
                        pd = new PropertyDefinition(propName, propName,
                          TYPE_MAP[typeof(T)]);
                    }
                    if (typeof(T) == typeof(ObjectList))
                    {
                        // special handling on how to create an object list as opposed to a simple property
                        prop = _owner.CreateList(pd);
                    }
                    else
                    {
                        prop = _owner.CreateProperty<T>(pd);
                    }
                    // Cached by name so that later attributes with the same {name} share this
                    // property.
                    binder.Properties[propName] = prop;
                }
            }
            return prop;
        }


        internal ClassDefinition createClassDefinition(Type t, _IEUIBinder binder)
        {
            // Recording the class before its fields lets a type that contains itself, directly
            // or through a list, reuse this definition, and lets createObject find it.
            ClassDefinition cd = _owner.CreateClassDefinition(t.FullName);
            binder.Classes[t] = cd;
            foreach (var property in t.GetFields())
            {
                if (property.IsPublic && !property.IsLiteral && !property.IsSpecialName)
                {
                    // Scalar fields become plain properties of their mapped type.
                    if (TYPE_MAP.ContainsKey(property.FieldType))
                    {
                        cd.AddProperty(new PropertyDefinition(property.Name, property.Name, TYPE_MAP[property.FieldType]));
                    }
                    else
                    {
                        Type listType;
                        DevicePropertyType devType;
                        ClassDefinition tmpcd = null;
                        // A List<X> field becomes an ObjectList of X and any other field an Object
                        // of its own type; in both cases X or the field type must derive from
                        // EUIObject.
                        if (property.FieldType.IsGenericType && property.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        {
                            devType = DevicePropertyType.ObjectList;
                            listType = property.FieldType.GetGenericArguments()[0];
                        }
                        else
                        {
                            devType = DevicePropertyType.Object;
                            listType = property.FieldType;
                        }
                        if (!typeof(EUIObject).IsAssignableFrom(listType))
                        {
                            // Such a field is logged and left out of the class definition.
                            DBG.e(t.FullName + "." + property.Name + ": objects can only be of EUIObject types");
                        }
                        else if (binder.Classes.ContainsKey(listType))
                        {
                            tmpcd = binder.Classes[listType];
                        }
                        else
                        {
                            tmpcd = createClassDefinition(listType, binder);
                        }
                        if (tmpcd != null)
                        {
                            cd.AddProperty(new PropertyDefinition(property.Name, property.Name, devType, tmpcd));
                        }
                    }
                }
            }
            return cd;
        }
        /// <summary>
        /// Returns the parsed number boxed, so callers cast it back to the exact type.
        /// </summary>
        protected delegate object NumberParser(string s);

        protected internal delegate void ValueAssigner(ObjectValue ov, string member, object value);
    }

    public class EUIVersion : EUIElement
    {
        /// <summary>
        /// The version text can be set only from within this assembly.
        /// </summary>
        public string Ver { get; internal set; }
    }
}
