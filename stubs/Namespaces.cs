// Stand-in for the control system's SDK: namespaces that the library only names in a using. A
// namespace exists in an assembly only through a type, so each holds one empty internal type.
namespace Crestron.RAD.Common.Interfaces.Logging { internal static class Placeholder { } }
namespace Crestron.RAD.Common.Logging { internal static class Placeholder { } }
namespace Crestron.RAD.Common.Transports { internal static class Placeholder { } }
namespace Crestron.RAD.DeviceTypes.ProcessorDevice { internal static class Placeholder { } }
