/*
 * The XML-parsed form of a button group. The serializer fills buttons from mixed child elements,
 * and initialise builds the matching runtime controls and hands them to the runtime group. bind
 * then binds each parsed button after the base binding.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Janus.ExtensionUI
{
	public class _EUIButtonGroup : _EUILayoutItem
	{
		/// <summary>
		/// The serializer fills this array with one entry per button, recording which element name
		/// each button came from.
		/// </summary>
		[XmlIgnore()] public ButtonControlChoice[] _controlChoices;

		/// <summary>
		/// "selectorbutton" and "selectorbutton_string" map to the same type, and only the choice
		/// array tells them apart.
		/// </summary>
		[XmlElement("button", typeof(_EUIButton))]
		[XmlElement("selectorbutton", typeof(_EUISelectorButtonString))]
		[XmlElement("selectorbutton_double", typeof(_EUISelectorButton<double>))]
		[XmlElement("selectorbutton_float", typeof(_EUISelectorButton<float>))]
		[XmlElement("selectorbutton_int", typeof(_EUISelectorButton<int>))]
		[XmlElement("selectorbutton_long", typeof(_EUISelectorButton<long>))]
		[XmlElement("selectorbutton_short", typeof(_EUISelectorButton<short>))]
		[XmlElement("selectorbutton_string", typeof(_EUISelectorButtonString))]
		[XmlElement("selectorbutton_uint", typeof(_EUISelectorButton<uint>))]
		[XmlElement("selectorbutton_ulong", typeof(_EUISelectorButton<ulong>))]
		[XmlElement("selectorbutton_ushort", typeof(_EUISelectorButton<ushort>))]
		[XmlChoiceIdentifier("_controlChoices")]
		public _EUIEnabledControl[] buttons;

		/// <summary>
		/// For the choice identifier to resolve, the member names must match the element names
		/// above. IncludeInSchema = false keeps the enum out of generated schemas.
		/// </summary>
		[XmlType(IncludeInSchema = false)]
		public enum ButtonControlChoice
		{
			None,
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
		}

		public _EUIButtonGroup()
		{
			_uiObj = new EUIButtonGroup();
		}

		internal EUIButtonGroup uiObj { get { return _uiObj as EUIButtonGroup; } }

		internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
		{
			base.initialise(owner, itemsById);


			if (buttons != null)
			{
				// newB[i] is paired with buttons[i]. Both the parsed entry and its runtime control
				// are initialised, the parsed one first.
				EUIEnabledControl[] newB = new EUIEnabledControl[buttons.Length];

				for (int i = 0; i < buttons.Length; i++)
				{
					newB[i] = buttons[i].uiObj;

					buttons[i].initialise(owner, itemsById);
					newB[i].initialise(owner, itemsById);
				}

				// When no button elements were present, Buttons is left as it was.
				uiObj.Buttons = newB;
			}

		}

		internal override void bind(_IEUIBinder binder)
		{
			base.bind(binder);

			if (buttons != null)
			{
				foreach (_EUIEnabledControl t in buttons)
					t.bind(binder);
			}


		}
	}
}
