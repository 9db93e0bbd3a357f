/*
 * The XML-parsed form of a sub-header. It creates the runtime control and binds its label from the
 * raw "label" attribute text.
 */
using Crestron.RAD.Common.Interfaces.Logging;
using System.Xml.Serialization;
using Janus.Debug;

namespace Janus.ExtensionUI
{
	public class _EUISubHeader : _EUIControl
	{
		protected const string LABEL_ATTR = "label";
		[XmlAttribute(LABEL_ATTR)] public string label;


		public _EUISubHeader()
		{
			_uiObj = new EUISubHeader();
		}

		internal EUISubHeader uiObj { get { return _uiObj as EUISubHeader; } }


		internal override void bind(_IEUIBinder binder)
		{
			base.bind(binder);

			// The base binding runs first, then the label attribute.
			uiObj.Label.bind(uiObj, binder, LABEL_ATTR, label);
		}
	}
}
