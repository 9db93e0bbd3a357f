using System;
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces.Logging;
using Crestron.RAD.Common.Logging;
using Janus.Debug;
using Crestron.RAD.DeviceTypes.ExtensionDevice;
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
	/// <summary>
	/// List of EUIObjects mirrored into a bound ObjectList; every change updates both together.
	/// </summary>
	public class EUIAttributeList
	{
		public override string ToString()
		{
			if (_prop != null)
				return _prop.ToString();

			return "<unset list>";
		}

		protected EUIElement _owner;
		protected Type _memberType;
		protected List<EUIObject> _members = new List<EUIObject>();
		protected ObjectList _prop;

		//---------------------------------------------------------------------
		public void SetMemberType(Type t)
		{
			_memberType = t;
		}

		/// <summary>
		/// Needs bind to have run first, since _owner and _prop are used here.
		/// </summary>
		public void AddObject(EUIObject obj)
		{
			// check if object is detached. if so, need to create all the guts it needs.
			// NOTE - need to pass in owners known-classes to get valid names.
			if (obj.CrestronValue == null)
				obj.UnderlyingValue = _owner.createObject(obj, ((IEUIClassHolder)_owner).knownClasses);

			// The device list is updated before the local copy, so a failure there leaves _members
			// unchanged.
			_prop.AddObject(obj.CrestronValue);
			_members.Add(obj);
		}

		public void AddObjects(IEnumerable<EUIObject> objs)
		{
			foreach (EUIObject obj in objs)
				AddObject(obj);
		}

		/// <summary>
		/// Objects that never got a device value are only removed locally.
		/// </summary>
		public void RemoveObject(EUIObject obj)
		{
			// detached from a device may not actually ever have been IN this list.
			if (obj.CrestronValue != null)
				_prop.RemoveObject(obj.CrestronValue.Id);

			_members.Remove(obj);
		}

		public void Clear()
		{
			_prop.Clear();
			_members.Clear();
		}


		internal EUIObject findObject(string id)
		{
			return _members.Find(o => o.CrestronValue != null && o.CrestronValue.Id == id);
		}

		internal void setProperty(ObjectList prop)
		{
			_prop = prop;
		}

		/// <summary>
		/// The member type acts as definition parameters for creating the list property.
		/// </summary>
		internal object getPropDefParams()
		{
			return _memberType;
		}

		internal void bind(EUIElement owner, _IEUIBinder binder, string attrName, string attrValue)
		{
			// Remembered for AddObject, which builds device objects through the owner.
			_owner = owner;
			owner.bindAttribute(this, binder, attrName, attrValue);
		}
	}
}
