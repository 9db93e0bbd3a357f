/*
 * Acts as the host for the lighting driver: Main sets the driver's folder, starts it, then sends a
 * fixed series of commands and property writes through send. send prints each request, runs it and
 * prints the result code with any message, so the lines that the driver's commits print fall
 * between a request and its result.
 */
using System;
using System.Linq;
using Crestron.RAD.Common.Interfaces.ExtensionDevice;
using Crestron.RAD.DeviceTypes.ExtensionDevice;

namespace Example
{
	/// <summary>
	/// Plays the host: starts the lighting driver, then sends it commands and property values.
	/// The lines without a "host" prefix are what the driver's commits sent.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			var driver = new LightingDriver();
			driver.DriverPath = args.Length > 0 ? args[0] : AppContext.BaseDirectory;

			Console.WriteLine("host: start the driver in " + driver.DriverPath);
			driver.Start();

			send("command scene(evening)", () => driver.ExecuteCommand("scene", new[] { "evening" }));
			send("Level = 55", () => driver.SetPropertyValue("Level", 55.0));
			send("Level = 150", () => driver.SetPropertyValue("Level", 150.0));
			send("Power = False", () => driver.SetPropertyValue("Power", false));
			send("command allOn", () => driver.ExecuteCommand("allOn", new string[0]));
			// The per-object overload of SetPropertyValue needs an object id, so it is read from
			// the first object of the device's Zones list.
			string kitchen = ((ObjectList)driver.GetProperty("Zones")).Objects.First().Id;
			send("zone #" + kitchen + " Level = 75", () => driver.SetPropertyValue(kitchen, "Level", 75.0));
			send("command dance", () => driver.ExecuteCommand("dance", new string[0]));
			send("command allOff", () => driver.ExecuteCommand("allOff", new string[0]));
		}

		private static void send(string what, Func<IOperationResult> call)
		{
			Console.WriteLine("host: send " + what);
			IOperationResult result = call();
			// Newlines in a message become spaces, so a refusal with the message "\nLevel 150 is
			// outside 0 to 100" prints as "Error: Level 150 is outside 0 to 100", and a null
			// message prints the code alone.
			Console.WriteLine("host: result " + result.Code + (result.Message == null ? "" : ":" + result.Message.Replace("\n", " ")));
		}
	}
}
