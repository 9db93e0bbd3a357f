/*
 * The XML-parsed form of a layout. initialise copies id, input parameters and the default flag to
 * the runtime EUILayout and builds its controls array from the parsed entries. bind then attaches
 * the title and subtitle from their raw XML text, followed by each control.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Janus.Debug;

namespace Janus.ExtensionUI
{
	public class _EUILayout : _EUIElement
	{
		[XmlAttribute] public string id;

		/// <summary>
		/// Each constant names both the XML attribute and the binding, so the two stay in step.
		/// </summary>
		protected const string TITLE_ATTR = "title";
		[XmlAttribute(TITLE_ATTR)] public string title;

		protected const string SUBTITLE_ATTR = "subtitle";
		[XmlAttribute(SUBTITLE_ATTR)] public string subtitle;

		[XmlAttribute] public string inputparameters;

		[XmlAttribute("isdefaultlayout")] public string _isDefaultLayoutText;
		/// <summary>
		/// Only the exact text "#true" counts: "true" or a missing attribute gives false.
		/// </summary>
		[XmlIgnore] public bool isdefaultlayout { get { return _isDefaultLayoutText == "#true"; } }


		[XmlElement("controls", typeof(_EUILayoutControls))]
		public _EUILayoutControls[] controls;


		public _EUILayout()
		{
			_uiObj = new EUILayout();
		}

		/// <summary>
		/// `as` yields null if _uiObj holds some other type.
		/// </summary>
		internal EUILayout uiObj { get { return _uiObj as EUILayout; } }

		internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
		{
			base.initialise(owner, itemsById);

			uiObj.Id = id;
			uiObj.InputParameters = inputparameters;
			uiObj.IsDefaultLayout = isdefaultlayout;

			if (controls != null)
			{
				// newC[i] is paired with controls[i], and both are initialised, the parsed entry
				// first.
				EUILayoutControls[] newC = new EUILayoutControls[controls.Length];

				for (int i = 0; i < controls.Length; i++)
				{
					newC[i] = controls[i].uiObj;

					controls[i].initialise(owner, itemsById);
					newC[i].initialise(owner, itemsById);
				}

				uiObj.Controls = newC;
			}
		}

		internal override void bind(_IEUIBinder binder)
		{
			base.bind(binder);

			// Title and Subtitle are bound from the raw attribute text, which may be null when the
			// attribute is absent. The controls are bound after them.
			uiObj.Title.bind(uiObj, binder, TITLE_ATTR, title);
			uiObj.Subtitle.bind(uiObj, binder, SUBTITLE_ATTR, subtitle);

			if (controls != null)
			{
				foreach (_EUILayoutControls lc in controls)
					lc.bind(binder);
			}
		}
	}
}
