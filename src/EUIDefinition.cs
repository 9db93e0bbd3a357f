/*
 * Root model of a UI definition read from XML, and the dispatcher for incoming commands and
 * property changes. BuildFromXML parses through the schema builder, initialises the tree with one
 * shared id-to-element dictionary and returns the builder's model. Bind then binds attributes
 * through the builder, takes over its command and attribute tables and drops the builder.
 * DispatchCommand, OnPropertySet and OnObjectPropertySet read those tables, so they depend on Bind
 * having run first; the handlers share one event args object, and its error list decides between a
 * Success and an Error result.
 */
using System;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    public class EUIDefinition : EUIElement
    {
        /// <summary>
        /// Schema-side builder, set through setDefinitionBuilder and kept only until Bind clears
        /// it.
        /// </summary>
        protected _EUIDefinition _defBuilder;

        public EUIVersion Version { get; internal set; }
        public EUITile Tile { get; internal set; }
        public EUILayout[] Layouts { get; internal set; }
        public EUIAlert[] Alerts { get; internal set; }

        protected Dictionary<String, EUIElement> _items;
        /// <summary>
        /// Looks up an element by id in the dictionary kept by initialise; an unknown id throws
        /// KeyNotFoundException.
        /// </summary>
        public EUIElement this[String key]
        {
            get { return _items[key]; }
        }
        

        public static EUIDefinition BuildFromXML(IEUIExtension owner, String xml)
        {
            _EUIDefinition defBuilder = _EUIDefinition.BuildFromXML(owner, xml);

            // One fresh dictionary is passed down the whole tree, so all elements share a single
            // id table, which initialise also keeps for the indexer.
            defBuilder.initialise(owner, new Dictionary<String, EUIElement>());
            
            return defBuilder.uiObj;
        }

        public void Bind()
        {
            // Bind persistent attributes in UI Objects.
            _defBuilder.Bind();

            // Copy command and attribute tables.
            _commands = _defBuilder.Commands;
            _attributes = _defBuilder.Attributes;

            // Dispose of definition builder.
            _defBuilder = null;
        }

        /// <summary>
        /// Command name to its registered actions, and property key to the attributes bound under
        /// it; both are taken from the builder in Bind.
        /// </summary>
        internal Dictionary<String, List<IEUIAction>> _commands;
        internal Dictionary<String, List<object>> _attributes;
        
        public Crestron.RAD.DeviceTypes.ExtensionDevice.OperationResult DispatchCommand(String command, String[] parameters)
        {
            // An unknown command yields null rather than an error result, so an unhandled command
            // can be told apart from a failed one.
            if (!_commands.ContainsKey(command))
            {
                // No registered callback/s.  Return null.
                return null;
            }

            // Gather the responses of all registered listeners.
            //
            // Each callback either registers errors IF it failed, or registers nothing
            // when it is successful.
            String errors = "";
            // One event args object is shared by all actions, so the error messages of every
            // action collect in the same list.
            var evargs = new EUICommandEventArgs() { Command = command, Parameters = parameters, ErrorMessages = new List<String>() };
            foreach (IEUIAction action in _commands[command])
            {
                action.DispatchCommand(this, evargs);
            }

            // Gather response.
            foreach (String msg in evargs.ErrorMessages)
            {
                // Each message is prefixed by a newline, e.g. messages "A" and "B" give "\nA\nB";
                // even an empty message makes the text non-empty, so it counts as an error.
                errors += "\n" + msg;
            }

            // Generate result.
            if (errors.Length == 0)
            {
                return new Crestron.RAD.DeviceTypes.ExtensionDevice.OperationResult(
                                Crestron.RAD.Common.Interfaces.ExtensionDevice.OperationResultCode.Success);
            }
            else
            {
                return new Crestron.RAD.DeviceTypes.ExtensionDevice.OperationResult(
                                Crestron.RAD.Common.Interfaces.ExtensionDevice.OperationResultCode.Error, errors);
            }
        }

        public Crestron.RAD.Common.Interfaces.ExtensionDevice.IOperationResult OnPropertySet<T>(String propertyKey, T value)
        {
            if (!_attributes.ContainsKey(propertyKey))
            {
                // No registered callback/s.  Return null.

                return null;
            }

            // Gather the responses of all registered listeners.
            //
            // Each callback either registers errors IF it failed, or 
            // registers nothing when it is successful.
            String errors = "";
            var evargs = new EUIValueChangeEventArgs<T>() { Value = value, ErrorMessages = new List<String>() };
            foreach (object attr in _attributes[propertyKey])
            {
                // An attribute registered under this key whose value type is not T is logged and
                // skipped rather than failing the whole call.
                EUIAttributeBase<T> typedAttr = attr as EUIAttributeBase<T>;
                if (typedAttr == null)
                {
                    DBG.e("Property "+propertyKey+" ("+attr+") is not type "+typeof(T));
                    continue;
                }
                // Attributes without an OnChanged handler are skipped; if no handler runs, no
                // errors are added and the result is Success.
                if (typedAttr.OnChanged != null)
                {
                    typedAttr.OnChanged(typedAttr, evargs);
                }
            }
            // Gather response.
            foreach (String msg in evargs.ErrorMessages)
            {
                errors += "\n" + msg;
            }

            // Generate result.
            if (errors.Length == 0)
            {
                return new Crestron.RAD.DeviceTypes.ExtensionDevice.OperationResult(
                                Crestron.RAD.Common.Interfaces.ExtensionDevice.OperationResultCode.Success);
            }
            else
            {
                return new Crestron.RAD.DeviceTypes.ExtensionDevice.OperationResult(
                                Crestron.RAD.Common.Interfaces.ExtensionDevice.OperationResultCode.Error, errors);
            }
        }

        public Crestron.RAD.Common.Interfaces.ExtensionDevice.IOperationResult OnObjectPropertySet<T>(String objectId, String propertyKey, T value)
        {
            // Finds the object among the members of the lists bound by this definition.
            EUIObject obj = null;
            // Searches every attribute list under all keys and keeps the first object found; once
            // one is found, later lists are not asked.
            foreach (List<object> attrs in _attributes.Values)
            {
                foreach (object attr in attrs)
                {
                    if (obj == null && attr is EUIAttributeList)
                        obj = ((EUIAttributeList)attr).findObject(objectId);
                }
            }
            // Reflection looks for a public field of exactly type T: a long field set with an int
            // value is rejected, and a missing object or field returns null after logging.
            System.Reflection.FieldInfo field = (obj == null) ? null : obj.GetType().GetField(propertyKey);
            if (field == null || field.FieldType != typeof(T))
            {
                DBG.e("Object " + objectId + " has no field " + propertyKey + " of type " + typeof(T));
                return null;
            }

            field.SetValue(obj, value);
            obj.NotifyChanged(propertyKey);
            return new Crestron.RAD.DeviceTypes.ExtensionDevice.OperationResult(
                            Crestron.RAD.Common.Interfaces.ExtensionDevice.OperationResultCode.Success);
        }

        internal void setDefinitionBuilder(_EUIDefinition defBuilder)
        {
            _defBuilder = defBuilder;
        }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            _items = itemsById;

            // Version and Tile are initialised without a null check, while Layouts and Alerts may
            // be absent.
            Version.initialise(owner, itemsById);
            Tile.initialise(owner, itemsById);
            if (Layouts != null)
            {
                foreach (EUILayout layout in Layouts)
                {
                    layout.initialise(owner, itemsById);
                }
            }
            if (Alerts != null)
            {
                foreach (EUIAlert alert in Alerts)
                {
                    alert.initialise(owner, itemsById);
                }
            }
        }
    }
}
