/*
 * The XML-parsed form of a thermostat over a value type T. The constructor creates the matching
 * runtime thermostat. bind runs the base binding, then hands the raw text of each of the twelve
 * XML attributes to the runtime attribute of the same meaning, under the same name. The runtime
 * attributes' types, not this class, decide how each string such as a setpoint or mode flag is
 * converted.
 */
using System;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.Common.Interfaces.Logging;
using Janus.Debug;
using System.Xml.Serialization;

namespace Janus.ExtensionUI
{
	public class _EUIThermostat<T> : _EUIEnabledControl where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
	{
		/// <summary>
		/// Each constant serves as the XML attribute name and as the name passed to the binder, so
		/// the parsed text and the bound attribute always refer to the same key.
		/// </summary>
		protected const string TOPLEFTICON_ATTR = "toplefticon";
		[XmlAttribute(TOPLEFTICON_ATTR)] public string toplefticon;

		protected const string TITLE_ATTR = "title";
		[XmlAttribute(TITLE_ATTR)] public string title;

		/// <summary>
		/// The three setpoints are read as text here like every other attribute; conversion happens
		/// during binding.
		/// </summary>
		protected const string SETPOINTHEAT_ATTR = "setpointheat";
		[XmlAttribute(SETPOINTHEAT_ATTR)] public string setpointheat;

		protected const string SETPOINTCOOL_ATTR = "setpointcool";
		[XmlAttribute(SETPOINTCOOL_ATTR)] public string setpointcool;

		protected const string SETPOINTAUTO_ATTR = "setpointauto";
		[XmlAttribute(SETPOINTAUTO_ATTR)] public string setpointauto;

		/// <summary>
		/// The mode-enabled flags are raw strings here; their bound attributes decide how the text
		/// is read.
		/// </summary>
		protected const string HEATMODEENABLED_ATTR = "heatmodeenabled";
		[XmlAttribute(HEATMODEENABLED_ATTR)] public string heatmodeenabled;

		protected const string COOLMODEENABLED_ATTR = "coolmodeenabled";
		[XmlAttribute(COOLMODEENABLED_ATTR)] public string coolmodeenabled;

		protected const string AUTOMODEENABLED_ATTR = "automodeenabled";
		[XmlAttribute(AUTOMODEENABLED_ATTR)] public string automodeenabled;

		protected const string MODEICON_ATTR = "modeicon";
		[XmlAttribute(MODEICON_ATTR)] public string modeicon;

		protected const string CURRENTTEMPERATURE_ATTR = "currenttemperature";
		[XmlAttribute(CURRENTTEMPERATURE_ATTR)] public string currenttemperature;

		protected const string CURRENTTEMPERATURELABEL_ATTR = "currenttemperaturelabel";
		[XmlAttribute(CURRENTTEMPERATURELABEL_ATTR)] public string currenttemperaturelabel;

		protected const string TEMPERATUREUNITS_ATTR = "temperatureunits";
		[XmlAttribute(TEMPERATUREUNITS_ATTR)] public string temperatureunits;


		/// <summary>
		/// The runtime thermostat is created together with the parsed element, so uiObj is
		/// available before initialise or bind run.
		/// </summary>
		public _EUIThermostat()
		{
			_uiObj = new EUIThermostat<T>();
		}

		/// <summary>
		/// `as` yields null if _uiObj holds some other type.
		/// </summary>
		internal EUIThermostat<T> uiObj { get { return _uiObj as EUIThermostat<T>; } }


		internal override void bind(_IEUIBinder binder)
		{
			// The base binding runs before any thermostat attribute is attached.
			base.bind(binder);

			// An absent XML attribute passes null as the raw value. Each of the twelve fields is
			// bound once.
			uiObj.TopLeftIcon.bind(uiObj, binder, TOPLEFTICON_ATTR, toplefticon);
			uiObj.Title.bind(uiObj, binder, TITLE_ATTR, title);
			uiObj.SetpointHeat.bind(uiObj, binder, SETPOINTHEAT_ATTR, setpointheat);
			uiObj.SetpointCool.bind(uiObj, binder, SETPOINTCOOL_ATTR, setpointcool);
			uiObj.SetpointAuto.bind(uiObj, binder, SETPOINTAUTO_ATTR, setpointauto);
			uiObj.HeatModeEnabled.bind(uiObj, binder, HEATMODEENABLED_ATTR, heatmodeenabled);
			uiObj.CoolModeEnabled.bind(uiObj, binder, COOLMODEENABLED_ATTR, coolmodeenabled);
			uiObj.AutoModeEnabled.bind(uiObj, binder, AUTOMODEENABLED_ATTR, automodeenabled);
			uiObj.ModeIcon.bind(uiObj, binder, MODEICON_ATTR, modeicon);

			// The current temperature is bound the same way as the setpoints, followed by its
			// label and units.
			uiObj.CurrentTemperature.bind(uiObj, binder, CURRENTTEMPERATURE_ATTR, currenttemperature);
			uiObj.CurrentTemperatureLabel.bind(uiObj, binder, CURRENTTEMPERATURELABEL_ATTR, currenttemperaturelabel);
			uiObj.TemperatureUnits.bind(uiObj, binder, TEMPERATUREUNITS_ATTR, temperatureunits);
		}
	}
}
