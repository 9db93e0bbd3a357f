using System;
using System.IO;
using Xunit;

// Tests read what the stand-in host prints, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Janus.ExtensionUI.Tests
{
	/// <summary>
	/// A driver as a test writes one: each test attaches its own work to OnUICreated and
	/// OnUIBound.
	/// </summary>
	public class TestDriver : EUIExtensionDevice
	{
		public Action<EUIDefinition> Created;
		public Action<EUIDefinition> Bound;

		public EUIDefinition Ui { get { return UI; } }

		/// <summary>
		/// Starts the driver as a host does, from a folder whose uidefinitions/ holds the
		/// definition; returns what the host received.
		/// </summary>
		public string Start(string xml)
		{
			DriverPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(DriverPath + "/uidefinitions");
			File.WriteAllText(DriverPath + "/uidefinitions/" + UI_DEFINITION_FILE, xml);
			try
			{
				return Output(BindToUI);
			}
			finally
			{
				Directory.Delete(DriverPath, true);
			}
		}

		protected override void OnUICreated(EUIDefinition ui)
		{
			if (Created != null) Created(ui);
		}

		protected override void OnUIBound(EUIDefinition ui)
		{
			if (Bound != null) Bound(ui);
		}

		/// <summary>
		/// A definition with the given tile attributes, one default layout holding the controls,
		/// and the alerts.
		/// </summary>
		public static string Definition(string tile, string controls, string alerts = "")
		{
			return "<uidefinition><version ver='1.0'/><tile " + tile + "/><layouts>"
				+ "<layout id='main' isdefaultlayout='#true'><controls>" + controls + "</controls></layout>"
				+ "</layouts><alerts>" + alerts + "</alerts></uidefinition>";
		}

		/// <summary>
		/// Runs the action and returns what it printed.
		/// </summary>
		public static string Output(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}
	}
}
