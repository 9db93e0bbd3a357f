// Stand-in for the control system's SDK (Crestron.RAD.Common.Enums): only what the library uses.
namespace Crestron.RAD.Common.Enums
{
	public enum DevicePropertyType
	{
		Boolean,
		Int16,
		Int32,
		Int64,
		UInt16,
		UInt32,
		UInt64,
		Single,
		Double,
		String,
		Object,
		ObjectList,
	}
}
