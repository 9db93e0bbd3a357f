/*
 * The base for extension devices whose UI is described in XML. BindToUI builds the UI definition
 * from the driver's uidefinitions path, binds it and commits; after that, commands and property
 * sets arrive here and are routed to that definition. A routed call that returns a result is
 * followed by Commit, while a null result is turned into an Error result and nothing is committed.
 * BindToUI must run before any command or property set, because _ui is null until then.
 */
using Crestron.RAD.Common.Interfaces.Logging;
using System.Resources;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.DeviceTypes.ExtensionDevice;
using Crestron.RAD.Common.Enums;
using Crestron.RAD.Common.Interfaces;
using Janus.Debug;

namespace Janus.ExtensionUI
{
	public abstract class EUIExtensionDevice : AExtensionDevice, IEUIExtension
	{
		static Debug.Debug DBG = new Debug.Debug(typeof(EUIExtensionDevice).FullName);

		protected EUIDefinition UI { get { return _ui; } }
		private EUIDefinition _ui;

		public EUIExtensionDevice()
			: base()
		{
		}


		// re-expose the factory method stuff from Service base. just so code referring to the conceptual UI layer doesn't need to reference data services directly
		public new ClassDefinition CreateClassDefinition(string className)
		{
			return base.CreateClassDefinition(className);
		}

		public new ObjectList CreateList(PropertyDefinition listDefinition)
		{
			return base.CreateList(listDefinition);
		}

		public new ObjectValue CreateObject(ClassDefinition classDefinition)
		{
			return base.CreateObject(classDefinition);
		}

		public new PropertyValue<T> CreateProperty<T>(PropertyDefinition propertyDefinition)
		{
			return base.CreateProperty<T>(propertyDefinition);
		}


		protected void BindToUI()
		{
			// The definition is built from the driver's uidefinitions file before either hook
			// runs.
			_ui = EUIDefinition.BuildFromXML(this, GetUiDefinition(DriverPath + "/uidefinitions"));

			// OnUICreated runs before Bind, so a subclass sees the definition before its
			// attributes are attached. OnUIBound runs after that step.
			OnUICreated(_ui);

			_ui.Bind();

			OnUIBound(_ui);

			Commit(); // post-initialise flush.
		}

		protected override IOperationResult DoCommand(string command, string[] parameters)
		{
			IOperationResult retVal = _ui.DispatchCommand(command, parameters);
			if (retVal == null)
				retVal = new OperationResult(OperationResultCode.Error);
			else
				Commit();

			return retVal;
		}

		protected override IOperationResult SetDriverPropertyValue<T>(string propertyKey, T value)
		{
			IOperationResult retVal = _ui.OnPropertySet(propertyKey, value);
			if (retVal == null)
				retVal = new OperationResult(OperationResultCode.Error);
			else
				Commit();

			return retVal;
		}

		protected override IOperationResult SetDriverPropertyValue<T>(string objectId, string propertyKey, T value)
		{
			IOperationResult retVal = _ui.OnObjectPropertySet<T>(objectId, propertyKey, value);
			if (retVal == null)
				retVal = new OperationResult(OperationResultCode.Error);
			else
				Commit();

			return retVal;
		}

		protected virtual void OnUICreated(EUIDefinition ui)
		{
		}

		protected virtual void OnUIBound(EUIDefinition ui)
		{
		}
	}
}
