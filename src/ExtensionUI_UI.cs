using System;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    /// <summary>
    /// Untyped payload of a command raised by the device side. ErrorMessages is passed along with
    /// the command and is not built here.
    /// </summary>
    public class EUICommandEventArgs : EventArgs
    {
        public string Command { get; internal set; }
        public string[] Parameters { get; internal set; }
        public List<string> ErrorMessages { get; internal set; }
    }

    public class EUICommandEventArgs<EUIT> : EUICommandEventArgs
    {
        public EUIT Source { get; internal set; }

        public EUICommandEventArgs() { }

        /// <summary>
        /// Copies the command, parameters and error list references from the untyped event and adds
        /// the typed sender. The lists are shared, not cloned.
        /// </summary>
        public EUICommandEventArgs(EUIT source, EUICommandEventArgs untyped)
        {
            Source = source;
            Command = untyped.Command;
            Parameters = untyped.Parameters;
            ErrorMessages = untyped.ErrorMessages;
        }
    }

    /// <summary>
    /// Used to declare and bind actions available on an interface
    /// </summary>
    public abstract class IEUIAction
    {
        /// <summary>
        /// Lets the owner dispatch a command without knowing the action's type parameter.
        /// </summary>
        internal abstract void DispatchCommand(object sender, EUICommandEventArgs e);
    }

    /// <summary>
    /// A single command slot on a UI object. Handlers attached to OnCommand receive the owning
    /// object as a typed Source.
    /// </summary>
    public class EUIAction<EUIT> : IEUIAction where EUIT : EUIElement
    {
        public EventHandler<EUICommandEventArgs<EUIT>> OnCommand = null;

        protected EUIT _owner;

        /// <summary>
        /// Binds action to its parent object and UI binder
        /// </summary>
        /// <param name="owner">Reference to the UI object</param>
        /// <param name="binder">Reference to the UI object binder</param>
        /// <param name="command">Command associating the event handler to the UI command</param>
        internal void bind(EUIT owner, _IEUIBinder binder, string command)
        {
            // The owner is stored before registering, so a command dispatched during or after
            // registration already has a Source.
            this._owner = owner;
            owner.bindAction(this, binder, command);
        }

        internal override void DispatchCommand(object sender, EUICommandEventArgs e)
        {
            // With no handler attached, an incoming command is dropped without error.
            if (OnCommand != null) {
                EUICommandEventArgs<EUIT> extendedSource = new EUICommandEventArgs<EUIT>(this._owner, e);
                OnCommand(sender, extendedSource);
            }
        }
    }
}
