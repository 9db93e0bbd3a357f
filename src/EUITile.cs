/*
 * A tile element with icons, alt text, status, an action, page-visibility flags and a navigation
 * target. The attribute setters write through to the bound properties and keep the attribute
 * objects.
 */
using System;
using Crestron.RAD.Common.Enums;
using Janus.Debug;


namespace Janus.ExtensionUI
{
	public class EUITile : EUIElement
	{
		public EUIAttributeString Icon
		{
			get { return _icon; }
			set { _icon.setValue(value); }
		}
		protected EUIAttributeString _icon = new EUIAttributeString();

		public EUIAttributeString SecondaryIcon
		{
			get { return _secondaryicon; }
			set { _secondaryicon.setValue(value); }
		}
		protected EUIAttributeString _secondaryicon = new EUIAttributeString();

		public EUIAttributeString AltIconText
		{
			get { return _alticontext; }
			set { _alticontext.setValue(value); }
		}
		protected EUIAttributeString _alticontext = new EUIAttributeString();

		public EUIAttributeString Status
		{
			get { return _status; }
			set { _status.setValue(value); }
		}
		protected EUIAttributeString _status = new EUIAttributeString();

		/// <summary>
		/// Getter only: the action object is created with the tile and cannot be replaced.
		/// </summary>
		public EUIAction<EUITile> Action
		{
			get { return _action; }
		}
		protected EUIAction<EUITile> _action = new EUIAction<EUITile>();

		/// <summary>
		/// Plain flags rather than bound attributes, settable only within this assembly.
		/// </summary>
		public bool ShowInHomePage
		{
			get;
			internal set;
		}

		public bool ShowInRoomPage
		{
			get;
			internal set;
		}

		public string Navigation
		{
			get;
			internal set;
		}
	}
}
