// Stand-in for the control system's SDK (Crestron.RAD.Common.Interfaces.ExtensionDevice): the
// interfaces that the library and its drivers use.
namespace Crestron.RAD.Common.Interfaces.ExtensionDevice
{
	public enum OperationResultCode
	{
		Success,
		Error,
	}

	public interface IOperationResult
	{
		OperationResultCode Code { get; }
		string Message { get; }
	}

	/// <summary>
	/// One choice that a property offers; a driver supplies its own.
	/// </summary>
	public interface IPropertyAvailableValue
	{
	}

	public interface IClassDefinition
	{
	}

	public interface IPropertyValue
	{
		bool Enabled { get; }
	}

	public interface IPropertyObjectValue
	{
	}
}
