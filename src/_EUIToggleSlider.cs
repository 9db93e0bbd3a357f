/*
 * The XML-parsed form of a toggle-slider over a value type T. The constructor creates the runtime
 * control. bind runs the base binding, then attaches the two labels, the toggle value and the
 * slider value from the raw text of the matching XML attributes.
 */
using System;
using Crestron.RAD.Common.Interfaces.Logging;
using Janus.Debug;
using System.Xml.Serialization;

namespace Janus.ExtensionUI
{
	public class _EUIToggleSlider<T> : _EUIEnabledControl where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
	{
		/// <summary>
		/// Each constant names both the XML attribute and the binding key, so the two stay in step.
		/// </summary>
		protected const string LABEL_ATTR = "label";
		[XmlAttribute(LABEL_ATTR)] public string label;

		protected const string SECONDARYLABEL_ATTR = "secondarylabel";
		[XmlAttribute(SECONDARYLABEL_ATTR)] public string secondarylabel;

		protected const string TOGGLEVALUE_ATTR = "togglevalue";
		[XmlAttribute(TOGGLEVALUE_ATTR)] public string togglevalue;

		protected const string SLIDERVALUE_ATTR = "slidervalue";
		[XmlAttribute(SLIDERVALUE_ATTR)] public string slidervalue;


		public _EUIToggleSlider()
		{
			_uiObj = new EUIToggleSlider<T>();
		}

		internal EUIToggleSlider<T> uiObj { get { return _uiObj as EUIToggleSlider<T>; } }


		internal override void bind(_IEUIBinder binder)
		{
			base.bind(binder);

			// An absent attribute passes null as the raw value. Each of the four fields is bound
			// once.
			uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
			uiObj.SecondaryLabel.bind(uiObj, binder, SECONDARYLABEL_ATTR, secondarylabel);
			uiObj.ToggleValue.bind(uiObj, binder, TOGGLEVALUE_ATTR, togglevalue);
			uiObj.SliderValue.bind(uiObj, binder, SLIDERVALUE_ATTR, slidervalue);
		}
	}
}
